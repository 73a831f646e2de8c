/*
 * ASMX web service that reads and writes the AttendanceTbl and RequestTbl tables of the SQL Server
 * database named by the "conn" connection string. Every method of an instance shares one
 * SqlConnection. Command-based methods open it just before executing and close it in a finally
 * block. Adapter-based reads leave opening and closing to Fill, which opens a closed connection
 * and closes it again afterwards. Lookups return DataTables filtered by Username, and the two
 * updates match rows only by their Date text.
 */
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace WebApplication25
{
    /// <summary>
    /// Summary description for WebService1
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService1 : System.Web.Services.WebService
    {
        /// <summary>
        /// dt and dr are instance fields that each call overwrites, so they hold only the latest
        /// result.
        /// </summary>
        DataTable dt;
        SqlDataReader dr;
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }
        /// <summary>
        /// Built when the service object is constructed, so a missing "conn" entry fails on
        /// construction before any method runs.
        /// </summary>
        SqlConnection sqlconn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["conn"].ConnectionString);

        [WebMethod]
        public string Login(string username, string password, out string s)
        {
           SqlCommand sqlcmd = new SqlCommand("select * from AttendanceTbl where Username = @username and Password = @password", sqlconn);
            // The ?? "" turns a null argument into an empty string, because AddWithValue with a
            // null value leaves the parameter unsent and the query fails.
            sqlcmd.Parameters.AddWithValue("@username", username ?? "");
            sqlcmd.Parameters.AddWithValue("@password", password ?? "");
            // s keeps this value when no row matches, and takes the first matching row's
            // designation column on success.
            s = "mei";
            sqlconn.Open();
            try
            {
                dr = sqlcmd.ExecuteReader();
                // Only the first matching row is read. A match returns the username itself, and no
                // match returns the fixed string below.
                if (dr.Read())
                {
                    s = dr["designation"].ToString();
                    return username;
                }
                else
                {
                    return "hellofdse___///ihnn";
                }
            }
            finally
            {
                sqlconn.Close();
            }
        }

        [WebMethod]
        public DataTable getalldata(string username)
        {
            // A DataTable needs a name to be XML-serialized as a web method result, and every
            // lookup uses this same fixed name whatever username is passed.
            dt = new DataTable("demo_user");
            SqlDataAdapter sqdat = new SqlDataAdapter("select  * from AttendanceTbl where Attendance = 'present' and Username = @username", sqlconn);
            sqdat.SelectCommand.Parameters.AddWithValue("@username", username ?? "");
            sqdat.Fill(dt);

          
            return dt;
        }

        [WebMethod]
        public DataTable getallreqofEmployee(string username)
        {
            dt = new DataTable("demo_user");
            // Unlike getalldata, there is no Attendance filter, so every row for the user comes
            // back.
            SqlDataAdapter sqdat = new SqlDataAdapter("select  * from AttendanceTbl where Username = @username", sqlconn);
            sqdat.SelectCommand.Parameters.AddWithValue("@username", username ?? "");
            sqdat.Fill(dt);
          
            return dt;
        }


        [WebMethod]
        public void givestatusbymager(string s, string date)
        {

            // Only the exact, case-sensitive text "Approve" updates anything. Any other value,
            // including null, returns without touching the database.
            if (s == "Approve")
            {

                // The WHERE clause matches on Date alone, so every user's row with that date is
                // set to Approve and present.
                SqlCommand sqlcmd = new SqlCommand("update AttendanceTbl set statuss = @status , Attendance=@attendance where Date =@date", sqlconn);
                sqlcmd.Parameters.AddWithValue("@status", "Approve");
                sqlcmd.Parameters.AddWithValue("@attendance", "present");
                // A null date throws here, before the connection is opened.
                sqlcmd.Parameters.AddWithValue("@date", date.ToString());
                sqlconn.Open();
                try
                {
                    sqlcmd.ExecuteNonQuery();
                }
                finally
                {
                    sqlconn.Close();
                }
            }

        }

        [WebMethod]
        public void insertreq(string employeename, string date,string LeaveType, string reson, string manager)
        {
            // Argument-to-column mapping is LeaveType to Reqtype and date to Dates, with every
            // null argument stored as an empty string.
            SqlCommand sqlcmd = new SqlCommand("insert into RequestTbl(EmployeName ,Reqtype,Dates, Reason, ManagerName ) values(@employeename , @LeaveType, @date , @reson , @manager)", sqlconn);
            sqlcmd.Parameters.AddWithValue("@employeename", employeename ?? "");
            sqlcmd.Parameters.AddWithValue("@LeaveType", LeaveType ?? "");
            sqlcmd.Parameters.AddWithValue("@date", date ?? "");
            sqlcmd.Parameters.AddWithValue("@reson", reson ?? "");
            sqlcmd.Parameters.AddWithValue("@manager", manager ?? "");
            sqlconn.Open();
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            finally
            {
                sqlconn.Close();
            }
        }

        [WebMethod]
        public void GetAllreqforleavebymanager(string s, string date , string reqtype, string ManagerName)
        {
            // Despite the lookup-style name, this writes Findreq and ReqType on every
            // AttendanceTbl row whose Date matches. A null s, reqtype or date throws on ToString
            // before the connection opens.
            SqlCommand sqlcmd = new SqlCommand("update AttendanceTbl set Findreq = @findreq , ReqType =@reqtype where Date =@date", sqlconn);
            sqlcmd.Parameters.AddWithValue("@findreq", s.ToString());
            sqlcmd.Parameters.AddWithValue("@reqtype", reqtype.ToString());
            sqlcmd.Parameters.AddWithValue("@date", date.ToString());
            sqlconn.Open();
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            finally
            {
                sqlconn.Close();
            }
        }

        [WebMethod]
        public DataTable GetAllEmployeereq(string username)
        {
            dt = new DataTable("demo_user");
            SqlDataAdapter sqdat = new SqlDataAdapter("select  * from AttendanceTbl where Username = @username", sqlconn);
            sqdat.SelectCommand.Parameters.AddWithValue("@username", username ?? "");
            sqdat.Fill(dt);
            return dt;
        }

    }


}
