namespace SWCoreSharp.SWAuthorization.SWAuthClients.SWAuthService {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="SWAuthService.IEasiRegisterWcfService")]
    public interface IEasiRegisterWcfService {
        
        [OperationContractAttribute(Action="http://tempuri.org/IEasiRegisterWcfService/GetEasiCode", ReplyAction="http://tempuri.org/IEasiRegisterWcfService/GetEasiCodeResponse")]
        string GetEasiCode();
        
        [OperationContractAttribute(Action="http://tempuri.org/IEasiRegisterWcfService/RegisteredFactory", ReplyAction="http://tempuri.org/IEasiRegisterWcfService/RegisteredFactoryResponse")]
        string RegisteredFactory(string authString);
        
        [OperationContractAttribute(Action="http://tempuri.org/IEasiRegisterWcfService/RegisteredCheck", ReplyAction="http://tempuri.org/IEasiRegisterWcfService/RegisteredCheckResponse")]
        string RegisteredCheck(string authString);
        
        [OperationContractAttribute(Action="http://tempuri.org/IEasiRegisterWcfService/AntiActivatedFactory", ReplyAction="http://tempuri.org/IEasiRegisterWcfService/AntiActivatedFactoryResponse")]
        string AntiActivatedFactory(string authString);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IEasiRegisterWcfServiceChannel : SWAuthService.IEasiRegisterWcfService, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class EasiRegisterWcfServiceClient : System.ServiceModel.ClientBase<SWAuthService.IEasiRegisterWcfService>, SWAuthService.IEasiRegisterWcfService {
        
        /// <remarks/>
        public EasiRegisterWcfServiceClient() {
        }
        
        /// <remarks/>
        public EasiRegisterWcfServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public EasiRegisterWcfServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public EasiRegisterWcfServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public EasiRegisterWcfServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public string GetEasiCode() {
            return base.Channel.GetEasiCode();
        }
        
        /// <remarks/>
        public string RegisteredFactory(string authString) {
            return base.Channel.RegisteredFactory(authString);
        }
        
        /// <remarks/>
        public string RegisteredCheck(string authString) {
            return base.Channel.RegisteredCheck(authString);
        }
        
        /// <remarks/>
        public string AntiActivatedFactory(string authString) {
            return base.Channel.AntiActivatedFactory(authString);
        }
    }
}
