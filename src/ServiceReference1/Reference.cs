namespace WebApplication25.ServiceReference1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "ServiceReference1.WebService1Soap")]
    public interface WebService1Soap
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/HelloWorld", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        string HelloWorld();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/HelloWorld", ReplyAction = "*")]
        System.Threading.Tasks.Task<string> HelloWorldAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/getalldata", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataTable getalldata(string username);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/getalldata", ReplyAction = "*")]
        System.Threading.Tasks.Task<System.Data.DataTable> getalldataAsync(string username);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/getallreqofEmployee", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataTable getallreqofEmployee(string username);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/getallreqofEmployee", ReplyAction = "*")]
        System.Threading.Tasks.Task<System.Data.DataTable> getallreqofEmployeeAsync(string username);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/givestatusbymager", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        void givestatusbymager(string s, string date);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/givestatusbymager", ReplyAction = "*")]
        System.Threading.Tasks.Task givestatusbymagerAsync(string s, string date);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetAllreqforleavebymanager", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        void GetAllreqforleavebymanager(string s, string date, string reqtype, string ManagerName);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetAllreqforleavebymanager", ReplyAction = "*")]
        System.Threading.Tasks.Task GetAllreqforleavebymanagerAsync(string s, string date, string reqtype, string ManagerName);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetAllEmployeereq", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataTable GetAllEmployeereq(string username);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetAllEmployeereq", ReplyAction = "*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAllEmployeereqAsync(string username);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WebService1SoapClient : System.ServiceModel.ClientBase<WebApplication25.ServiceReference1.WebService1Soap>, WebApplication25.ServiceReference1.WebService1Soap
    {
        public WebService1SoapClient()
        {
        }

        public WebService1SoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public WebService1SoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public WebService1SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public WebService1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string HelloWorld()
        {
            return base.Channel.HelloWorld();
        }

        public System.Threading.Tasks.Task<string> HelloWorldAsync()
        {
            return base.Channel.HelloWorldAsync();
        }

        public System.Data.DataTable getalldata(string username)
        {
            return base.Channel.getalldata(username);
        }

        public System.Threading.Tasks.Task<System.Data.DataTable> getalldataAsync(string username)
        {
            return base.Channel.getalldataAsync(username);
        }

        public System.Data.DataTable getallreqofEmployee(string username)
        {
            return base.Channel.getallreqofEmployee(username);
        }

        public System.Threading.Tasks.Task<System.Data.DataTable> getallreqofEmployeeAsync(string username)
        {
            return base.Channel.getallreqofEmployeeAsync(username);
        }

        public void givestatusbymager(string s, string date)
        {
            base.Channel.givestatusbymager(s, date);
        }

        public System.Threading.Tasks.Task givestatusbymagerAsync(string s, string date)
        {
            return base.Channel.givestatusbymagerAsync(s, date);
        }

        public void GetAllreqforleavebymanager(string s, string date, string reqtype, string ManagerName)
        {
            base.Channel.GetAllreqforleavebymanager(s, date, reqtype, ManagerName);
        }

        public System.Threading.Tasks.Task GetAllreqforleavebymanagerAsync(string s, string date, string reqtype, string ManagerName)
        {
            return base.Channel.GetAllreqforleavebymanagerAsync(s, date, reqtype, ManagerName);
        }

        public System.Data.DataTable GetAllEmployeereq(string username)
        {
            return base.Channel.GetAllEmployeereq(username);
        }

        public System.Threading.Tasks.Task<System.Data.DataTable> GetAllEmployeereqAsync(string username)
        {
            return base.Channel.GetAllEmployeereqAsync(username);
        }
    }
}
