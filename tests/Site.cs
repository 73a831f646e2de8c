/*
 * The constructor blocks until WebService1.asmx downloads, and Dispose ends the script's process,
 * so a test class using this fixture has a running site for its whole life.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace WebApplication25.Tests
{
    // Starts the site the README's way, through ./start, waits for it, and stops it after the tests.
    public class Site : IDisposable
    {
        public const string Address = "http://localhost:8080/";
        readonly Process start;

        public Site()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            start = Process.Start(new ProcessStartInfo("bash", "start") { WorkingDirectory = root, UseShellExecute = false });
            for (int i = 0; ; i++)
            {
                try
                {
                    new WebClient().DownloadString(Address + "WebService1.asmx");
                    return;
                }
                catch (WebException) when (i < 180 && !start.HasExited)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        public void Dispose()
        {
            Process.Start("kill", start.Id.ToString()).WaitForExit();
            start.WaitForExit();
        }
    }
}
