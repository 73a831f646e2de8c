// Stands in for SQL Server, which cannot be had here: listens on localhost port 1433, speaks the part
// of TDS that the site's SqlClient uses (../../../shared/tds.md) and runs each statement on SQLite.
// Usage: SqlServer <schema script> <database file>; a missing database file is made from the script.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Program
    {
        static string database;
        static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static void Main(string[] args)
        {
            database = "Data Source=" + args[1];
            if (!File.Exists(args[1]))
            {
                using (var db = new SqliteConnection(database))
                {
                    db.Open();
                    var create = db.CreateCommand();
                    create.CommandText = File.ReadAllText(args[0]);
                    create.ExecuteNonQuery();
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)).Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (var db = new SqliteConnection(database))
            {
                db.Open();
                var stream = client.GetStream();
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = Receive(stream, out type)) != null)
                    {
                        var reply = new BinaryWriter(new MemoryStream());
                        if (type == 0x12)
                        {
                            // PRELOGIN: VERSION at 11, 6 bytes; ENCRYPTION at 17, 1 byte: 2, not supported
                            reply.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 0, 0, 0, 0, 0, 0, 2 });
                        }
                        else if (type == 0x10)
                        {
                            // Any LOGIN7 message gets this success reply without being read, so no
                            // user name or password is checked, unlike SQL Server, which refuses a
                            // login it cannot authenticate.
                            reply.Write((byte)0xE3);
                            reply.Write((ushort)8);
                            reply.Write(new byte[] { 7, 5 });
                            reply.Write(collation);
                            reply.Write((byte)0);
                            reply.Write((byte)0xAD);
                            reply.Write((ushort)(1 + 4 + 1 + 2 * "SqlServer".Length + 4));
                            reply.Write(new byte[] { 1, 0x74, 0, 0, 4 });
                            WriteText(reply, "SqlServer");
                            reply.Write(new byte[] { 1, 0, 0, 0 });
                            Done(reply, 0, 0);
                        }
                        else
                        {
                            Run(reply, Command(db, type, message));
                        }
                        Send(stream, ((MemoryStream)reply.BaseStream).ToArray());
                    }
                }
                catch (Exception e) when (e is SqliteException || e is IOException)
                {
                    // no error token: the connection is dropped and the error shown here
                    Console.Error.WriteLine(e.Message);
                }
            }
        }

        // SQL batch: ALL_HEADERS, then the text. RPC sp_executesql: ALL_HEADERS, 0xFFFF, proc id, option
        // flags, then the statement, its declarations and the named values.
        static SqliteCommand Command(SqliteConnection db, byte type, byte[] message)
        {
            var command = db.CreateCommand();
            int headers = BitConverter.ToInt32(message, 0);
            if (type == 0x01)
            {
                command.CommandText = Encoding.Unicode.GetString(message, headers, message.Length - headers);
                return command;
            }
            var request = new BinaryReader(new MemoryStream(message));
            request.ReadBytes(headers + 6);
            var values = new List<KeyValuePair<string, string>>();
            while (request.BaseStream.Position < message.Length)
            {
                string name = Encoding.Unicode.GetString(request.ReadBytes(request.ReadByte() * 2));
                request.ReadBytes(2);
                ushort max = request.ReadUInt16();
                request.ReadBytes(5);
                // Every parameter value is read as UTF-16 text whatever type the client declared,
                // so it reaches SQLite as a string or DBNull, while SQL Server keeps the declared
                // type.
                values.Add(new KeyValuePair<string, string>(name, max == 0xFFFF ? ReadLongValue(request) : ReadValue(request)));
            }
            command.CommandText = values[0].Value;
            for (int i = 2; i < values.Count; i++)
            {
                command.Parameters.AddWithValue(values[i].Key, (object)values[i].Value ?? DBNull.Value);
            }
            return command;
        }

        static void Run(BinaryWriter reply, SqliteCommand command)
        {
            using (var reader = command.ExecuteReader())
            {
                long count = 0;
                int columns = reader.FieldCount;
                if (columns > 0)
                {
                    reply.Write((byte)0x81);
                    reply.Write((ushort)columns);
                    for (int i = 0; i < columns; i++)
                    {
                        reply.Write(0);
                        reply.Write((ushort)1);
                        // Every column is reported as nvarchar of 8000 bytes and each value is
                        // sent as its invariant-culture text, unlike SQL Server, which reports
                        // each column's own type.
                        reply.Write((byte)0xE7);
                        reply.Write((ushort)8000);
                        reply.Write(collation);
                        WriteText(reply, reader.GetName(i));
                    }
                    while (reader.Read())
                    {
                        reply.Write((byte)0xD1);
                        for (int i = 0; i < columns; i++)
                        {
                            if (reader.IsDBNull(i))
                            {
                                reply.Write((ushort)0xFFFF);
                                continue;
                            }
                            byte[] value = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                            reply.Write((ushort)value.Length);
                            reply.Write(value);
                        }
                        count++;
                    }
                }
                reader.Close();
                Done(reply, 0x10, columns > 0 ? count : reader.RecordsAffected);
            }
        }

        static void Done(BinaryWriter reply, ushort status, long count)
        {
            reply.Write((byte)0xFD);
            reply.Write(status);
            reply.Write((ushort)0);
            reply.Write(count);
        }

        static void WriteText(BinaryWriter reply, string text)
        {
            reply.Write((byte)text.Length);
            reply.Write(Encoding.Unicode.GetBytes(text));
        }

        static string ReadValue(BinaryReader request)
        {
            ushort length = request.ReadUInt16();
            return length == 0xFFFF ? null : Encoding.Unicode.GetString(request.ReadBytes(length));
        }

        // nvarchar(max): u64 total length, all ones for NULL, then chunks of u32 length, ended by 0
        static string ReadLongValue(BinaryReader request)
        {
            if (request.ReadUInt64() == ulong.MaxValue)
            {
                return null;
            }
            var text = new MemoryStream();
            for (int length = request.ReadInt32(); length > 0; length = request.ReadInt32())
            {
                text.Write(request.ReadBytes(length));
            }
            return Encoding.Unicode.GetString(text.ToArray());
        }

        // A message is read packet by packet until the one whose status says it is the last.
        static byte[] Receive(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (stream.ReadAtLeast(header, 8, false) < 8)
                {
                    return null;
                }
                type = header[0];
                var data = new byte[(header[2] << 8 | header[3]) - 8];
                if (stream.ReadAtLeast(data, data.Length, false) < data.Length)
                {
                    return null;
                }
                message.Write(data);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        static void Send(Stream stream, byte[] reply)
        {
            byte id = 1;
            int at = 0;
            do
            {
                int length = Math.Min(4096 - 8, reply.Length - at);
                bool last = at + length == reply.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0 });
                stream.Write(reply, at, length);
                at += length;
            }
            while (at < reply.Length);
        }
    }
}
