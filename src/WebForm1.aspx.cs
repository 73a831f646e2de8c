/*
 * Page code-behind whose button handler files a leave request for a fixed user through a
 * WebService1 instance created in-process, then calls that service's attendance, login and request
 * lookups and ignores what they return.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using WebApplication25.ServiceReference1;

namespace WebApplication25
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        WebService1SoapClient ws = new WebService1SoapClient();
        DataTable dt = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string username = "demo_user";
            string password = "<password>";
            string s = "";
            WebService1 service = new WebService1();
            // insertreq runs before the try, so a database error while inserting reaches the page,
            // while errors from the three later calls are caught and dropped.
            service.insertreq("demo_user", DateTime.Now.ToShortDateString(), "PL", "xyz", "demo_manager");
             
            try
            {
                service.getalldata("demo_user");
                service.Login(username, password, out s);
                service.GetAllEmployeereq("demo_user");
            }
            catch (Exception ex) { }
        }
    }
}
