namespace SWCoreSharp.SWAuthorization.SWAuthClients.SWAuthService {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="SWAuthService.ISWSoftwareAuthService")]
    public interface ISWSoftwareAuthService {
        
        [OperationContractAttribute(Action="http://tempuri.org/ISWSoftwareAuthService/GenerateCheckCode", ReplyAction="http://tempuri.org/ISWSoftwareAuthService/GenerateCheckCodeResponse")]
        string GenerateCheckCode();
        
        [OperationContractAttribute(Action="http://tempuri.org/ISWSoftwareAuthService/Register", ReplyAction="http://tempuri.org/ISWSoftwareAuthService/RegisterResponse")]
        string Register(string authRequestString);
        
        [OperationContractAttribute(Action="http://tempuri.org/ISWSoftwareAuthService/VerifyRegister", ReplyAction="http://tempuri.org/ISWSoftwareAuthService/VerifyRegisterResponse")]
        string VerifyRegister(string authRequestString);
        
        [OperationContractAttribute(Action="http://tempuri.org/ISWSoftwareAuthService/AntiRegister", ReplyAction="http://tempuri.org/ISWSoftwareAuthService/AntiRegisterResponse")]
        string AntiRegister(string authRequestString);
        
        [OperationContractAttribute(Action="http://tempuri.org/ISWSoftwareAuthService/Log", ReplyAction="http://tempuri.org/ISWSoftwareAuthService/LogResponse")]
        void Log(string authLogString);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISWSoftwareAuthServiceChannel : SWAuthService.ISWSoftwareAuthService, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SWSoftwareAuthServiceClient : System.ServiceModel.ClientBase<SWAuthService.ISWSoftwareAuthService>, SWAuthService.ISWSoftwareAuthService {
        
        /// <remarks/>
        public SWSoftwareAuthServiceClient() {
        }
        
        /// <remarks/>
        public SWSoftwareAuthServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SWSoftwareAuthServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SWSoftwareAuthServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SWSoftwareAuthServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public string GenerateCheckCode() {
            return base.Channel.GenerateCheckCode();
        }
        
        /// <remarks/>
        public string Register(string authRequestString) {
            return base.Channel.Register(authRequestString);
        }
        
        /// <remarks/>
        public string VerifyRegister(string authRequestString) {
            return base.Channel.VerifyRegister(authRequestString);
        }
        
        /// <remarks/>
        public string AntiRegister(string authRequestString) {
            return base.Channel.AntiRegister(authRequestString);
        }
        
        /// <remarks/>
        public void Log(string authLogString) {
            base.Channel.Log(authLogString);
        }
    }
}
