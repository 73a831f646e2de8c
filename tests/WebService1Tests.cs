using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using WebApplication25.ServiceReference1;
using Xunit;

namespace WebApplication25.Tests
{
    public class WebService1Tests : IClassFixture<Site>
    {
        const string Connection = "Data Source=localhost;User ID=attendance;Password=attendance";
        static readonly XNamespace tempuri = "http://tempuri.org/";
        readonly WebService1SoapClient client = new WebService1SoapClient(new BasicHttpBinding(), new EndpointAddress(Site.Address + "WebService1.asmx"));
        readonly string user = "user_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        // Runs a statement through the SQL Server stand-in with the values as @p0, @p1, ...; a select fills the table.
        static DataTable Sql(string sql, params string[] values)
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter(sql, Connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
                }
                // Fill runs any statement, not only a select; for an insert it leaves the table
                // empty.
                adapter.Fill(table);
            }
            return table;
        }

        static void AddDay(string username, string password, string date, string attendance)
        {
            Sql("insert into AttendanceTbl (Username, Password, designation, Date, Attendance) values (@p0, @p1, @p2, @p3, @p4)", username, password, "Employee", date, attendance);
        }

        static DataRow Day(string date)
        {
            // Single throws unless exactly one row has that date, which the per-test user in each
            // date keeps true.
            return Sql("select * from AttendanceTbl where Date = @p0", date).Rows.Cast<DataRow>().Single();
        }

        // A plain SOAP 1.1 call, for the methods that the proxy lacks; returns the response element.
        static XElement Soap(string method, params string[] namesAndValues)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var call = new XElement(tempuri + method);
            // Names and values alternate: ("username", u, "password", "secret") gives a username
            // element holding u and a password element holding secret, both in the tempuri
            // namespace.
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                call.Add(new XElement(tempuri + namesAndValues[i], namesAndValues[i + 1]));
            }
            var web = new WebClient();
            web.Headers["Content-Type"] = "text/xml; charset=utf-8";
            web.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            string response = web.UploadString(Site.Address + "WebService1.asmx", new XElement(soap + "Envelope", new XElement(soap + "Body", call)).ToString());
            // Output parameters, such as s in Login, come back as sibling elements of the result
            // inside this response element.
            return XDocument.Parse(response).Descendants(tempuri + method + "Response").Single();
        }

        [Fact]
        public void HelloWorldAnswersThroughTheProxy()
        {
            Assert.Equal("Hello World", client.HelloWorld());
        }

        [Fact]
        public void ButtonStoresTheLeaveRequestOfToday()
        {
            // The count only rises if the stored Dates value equals this current-culture short
            // date text exactly.
            string[] request = { "demo_user", DateTime.Now.ToShortDateString(), "PL", "xyz", "demo_manager" };
            string find = "select * from RequestTbl where EmployeName = @p0 and Dates = @p1 and Reqtype = @p2 and Reason = @p3 and ManagerName = @p4";
            // Counting before and after, instead of expecting one row, allows rows left by earlier
            // runs with the same fixed values.
            int before = Sql(find, request).Rows.Count;
            var web = new WebClient();
            string page = web.DownloadString(Site.Address + "WebForm1.aspx");
            var form = new NameValueCollection { { "Button1", "Button" } };
            // The pattern expects the attributes in the order type, name, id, value; the posted
            // hidden fields and Button1 let the page treat the post as that button's click.
            foreach (Match hidden in Regex.Matches(page, "type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                form.Add(hidden.Groups[1].Value, WebUtility.HtmlDecode(hidden.Groups[2].Value));
            }
            web.UploadValues(Site.Address + "WebForm1.aspx", form);
            Assert.Equal(before + 1, Sql(find, request).Rows.Count);
        }

        [Fact]
        public void LoginReturnsTheUserAndDesignationOnlyForTheRightPassword()
        {
            AddDay(user, "secret", user + "-day", "absent");
            var right = Soap("Login", "username", user, "password", "secret");
            Assert.Equal(user, right.Element(tempuri + "LoginResult").Value);
            Assert.Equal("Employee", right.Element(tempuri + "s").Value);
            var wrong = Soap("Login", "username", user, "password", "Secret");
            // A password that differs only in case gets these fixed values back instead of the
            // user and designation.
            Assert.Equal("hellofdse___///ihnn", wrong.Element(tempuri + "LoginResult").Value);
            Assert.Equal("mei", wrong.Element(tempuri + "s").Value);
        }

        [Fact]
        public void InsertreqStoresALongRequest()
        {
            string reason = new string('r', 4000);
            Soap("insertreq", "employeename", user, "date", "12/24/2026", "LeaveType", "CL", "reson", reason, "manager", "demo_manager");
            var row = Sql("select Reqtype, Dates, Reason, ManagerName from RequestTbl where EmployeName = @p0", user).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "CL", "12/24/2026", reason, "demo_manager" }, row.ItemArray);
        }

        [Fact]
        public void GetalldataReturnsOnlyTheUsersPresentDays()
        {
            AddDay(user, "", user + "-1", "present");
            AddDay(user, "", user + "-2", "absent");
            // This user's name starts with the test user's name, so the result also shows whether
            // matching is exact.
            AddDay(user + "x", "", user + "-3", "present");
            var day = client.getalldata(user).Rows.Cast<DataRow>().Single();
            Assert.Equal(user + "-1", day["Date"]);
            // AddDay never sets statuss, so a null here means getalldata changed nothing.
            Assert.Equal(DBNull.Value, day["statuss"]);
        }

        [Fact]
        public void BothRecordQueriesReturnAllTheUsersDays()
        {
            AddDay(user, "", user + "-1", "present");
            AddDay(user, "", user + "-2", "absent");
            AddDay(user + "x", "", user + "-3", "present");
            foreach (var records in new[] { client.getallreqofEmployee(user), client.GetAllEmployeereq(user) })
            {
                // Sorting the dates makes the comparison independent of the row order each query
                // returns.
                Assert.Equal(new[] { user + "-1", user + "-2" }, records.Rows.Cast<DataRow>().Select(r => (string)r["Date"]).OrderBy(d => d));
            }
        }

        [Fact]
        public void GivestatusbymagerApprovesOnlyThatDateAndOnlyOnApprove()
        {
            AddDay(user, "", user + "-1", "absent");
            AddDay(user, "", user + "-2", "absent");
            client.givestatusbymager("Approve", user + "-1");
            client.givestatusbymager("Reject", user + "-2");
            DataRow approved = Day(user + "-1"), rejected = Day(user + "-2");
            Assert.Equal(new[] { "Approve", "present" }, new[] { approved["statuss"], approved["Attendance"] });
            // Reject must leave both columns as AddDay wrote them: statuss null and attendance
            // absent.
            Assert.Equal(new object[] { DBNull.Value, "absent" }, new[] { rejected["statuss"], rejected["Attendance"] });
        }

        [Fact]
        public void GetAllreqforleavebymanagerMarksOnlyThatDate()
        {
            AddDay(user, "", user + "-1", "absent");
            AddDay(user, "", user + "-2", "absent");
            client.GetAllreqforleavebymanager("Pending", user + "-1", "SL", "demo_manager");
            var marked = Day(user + "-1");
            Assert.Equal(new[] { "Pending", "SL" }, new[] { marked["Findreq"], marked["ReqType"] });
            // The other date of the same user must stay unmarked.
            Assert.Equal(DBNull.Value, Day(user + "-2")["Findreq"]);
        }
    }
}
