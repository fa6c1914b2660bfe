namespace SELLELOR.Controller.AuthServiceController {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class get_service_informationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class JOB_AUTHORIZATION_ENTRY {
        
        private string print_restriction_black_and_whiteField;
        
        private string print_restriction_full_colorField;
        
        private string copy_restriction_black_and_whiteField;
        
        private string copy_restriction_single_colorField;
        
        private string copy_restriction_full_colorField;
        
        private string send_restrictionField;
        
        private string fax_send_restrictionField;
        
        private string storing_restriction_in_boxField;
        
        private string storing_restriction_in_memoryField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string print_restriction_black_and_white {
            get {
                return this.print_restriction_black_and_whiteField;
            }
            set {
                this.print_restriction_black_and_whiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string print_restriction_full_color {
            get {
                return this.print_restriction_full_colorField;
            }
            set {
                this.print_restriction_full_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string copy_restriction_black_and_white {
            get {
                return this.copy_restriction_black_and_whiteField;
            }
            set {
                this.copy_restriction_black_and_whiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string copy_restriction_single_color {
            get {
                return this.copy_restriction_single_colorField;
            }
            set {
                this.copy_restriction_single_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string copy_restriction_full_color {
            get {
                return this.copy_restriction_full_colorField;
            }
            set {
                this.copy_restriction_full_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string send_restriction {
            get {
                return this.send_restrictionField;
            }
            set {
                this.send_restrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string fax_send_restriction {
            get {
                return this.fax_send_restrictionField;
            }
            set {
                this.fax_send_restrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string storing_restriction_in_box {
            get {
                return this.storing_restriction_in_boxField;
            }
            set {
                this.storing_restriction_in_boxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string storing_restriction_in_memory {
            get {
                return this.storing_restriction_in_memoryField;
            }
            set {
                this.storing_restriction_in_memoryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class USER_INFORMATION_ENTRY {
        
        private string access_levelField;
        
        private string user_nameField;
        
        private string email_addressField;
        
        private JOB_AUTHORIZATION_ENTRY job_authorizationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string access_level {
            get {
                return this.access_levelField;
            }
            set {
                this.access_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string email_address {
            get {
                return this.email_addressField;
            }
            set {
                this.email_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public JOB_AUTHORIZATION_ENTRY job_authorization {
            get {
                return this.job_authorizationField;
            }
            set {
                this.job_authorizationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class USERTOKEN_ENTRY {
        
        private string encodeField;
        
        private string tokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string encode {
            get {
                return this.encodeField;
            }
            set {
                this.encodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class get_service_informationResponse {
        
        private string resultField;
        
        private string informationField;
        
        private string versionField;
        
        private string release_dateField;
        
        private string model_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string release_date {
            get {
                return this.release_dateField;
            }
            set {
                this.release_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string model_name {
            get {
                return this.model_nameField;
            }
            set {
                this.model_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class login_systemRequest {
        
        private string useridField;
        
        private string passwordField;
        
        private string authentication_methodField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string authentication_method {
            get {
                return this.authentication_methodField;
            }
            set {
                this.authentication_methodField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class login_systemResponse {
        
        private USERTOKEN_ENTRY usertokenField;
        
        private string resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class logout_systemRequest {
        
        private USERTOKEN_ENTRY usertokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class logout_systemResponse {
        
        private string resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class get_authentication_statusRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class get_authentication_statusResponse {
        
        private string authentication_methodField;
        
        private string resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string authentication_method {
            get {
                return this.authentication_methodField;
            }
            set {
                this.authentication_methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class get_user_informationRequest {
        
        private USERTOKEN_ENTRY usertokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public class get_user_informationResponse {
        
        private USER_INFORMATION_ENTRY user_informationField;
        
        private string resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public USER_INFORMATION_ENTRY user_information {
            get {
                return this.user_informationField;
            }
            set {
                this.user_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_service_informationRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.get_service_informationRequest get_service_informationRequest;
        
        public get_service_informationRequest1() {
        }
        
        public get_service_informationRequest1(SELLELOR.Controller.AuthServiceController.get_service_informationRequest get_service_informationRequest) {
            this.get_service_informationRequest = get_service_informationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_service_informationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.get_service_informationResponse get_service_informationResponse;
        
        public get_service_informationResponse1() {
        }
        
        public get_service_informationResponse1(SELLELOR.Controller.AuthServiceController.get_service_informationResponse get_service_informationResponse) {
            this.get_service_informationResponse = get_service_informationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class login_systemRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.login_systemRequest login_systemRequest;
        
        public login_systemRequest1() {
        }
        
        public login_systemRequest1(SELLELOR.Controller.AuthServiceController.login_systemRequest login_systemRequest) {
            this.login_systemRequest = login_systemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class login_systemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.login_systemResponse login_systemResponse;
        
        public login_systemResponse1() {
        }
        
        public login_systemResponse1(SELLELOR.Controller.AuthServiceController.login_systemResponse login_systemResponse) {
            this.login_systemResponse = login_systemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logout_systemRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.logout_systemRequest logout_systemRequest;
        
        public logout_systemRequest1() {
        }
        
        public logout_systemRequest1(SELLELOR.Controller.AuthServiceController.logout_systemRequest logout_systemRequest) {
            this.logout_systemRequest = logout_systemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logout_systemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.logout_systemResponse logout_systemResponse;
        
        public logout_systemResponse1() {
        }
        
        public logout_systemResponse1(SELLELOR.Controller.AuthServiceController.logout_systemResponse logout_systemResponse) {
            this.logout_systemResponse = logout_systemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_authentication_statusRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest get_authentication_statusRequest;
        
        public get_authentication_statusRequest1() {
        }
        
        public get_authentication_statusRequest1(SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest get_authentication_statusRequest) {
            this.get_authentication_statusRequest = get_authentication_statusRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_authentication_statusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.get_authentication_statusResponse get_authentication_statusResponse;
        
        public get_authentication_statusResponse1() {
        }
        
        public get_authentication_statusResponse1(SELLELOR.Controller.AuthServiceController.get_authentication_statusResponse get_authentication_statusResponse) {
            this.get_authentication_statusResponse = get_authentication_statusResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_user_informationRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.get_user_informationRequest get_user_informationRequest;
        
        public get_user_informationRequest1() {
        }
        
        public get_user_informationRequest1(SELLELOR.Controller.AuthServiceController.get_user_informationRequest get_user_informationRequest) {
            this.get_user_informationRequest = get_user_informationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_user_informationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", Order=0)]
        public SELLELOR.Controller.AuthServiceController.get_user_informationResponse get_user_informationResponse;
        
        public get_user_informationResponse1() {
        }
        
        public get_user_informationResponse1(SELLELOR.Controller.AuthServiceController.get_user_informationResponse get_user_informationResponse) {
            this.get_user_informationResponse = get_user_informationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class authentication_authorizationClient : System.ServiceModel.ClientBase<SELLELOR.Controller.AuthServiceController.authentication_authorization>, SELLELOR.Controller.AuthServiceController.authentication_authorization {
        
        public authentication_authorizationClient() {
        }
        
        public authentication_authorizationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public authentication_authorizationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public authentication_authorizationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public authentication_authorizationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SELLELOR.Controller.AuthServiceController.get_service_informationResponse1 SELLELOR.Controller.AuthServiceController.authentication_authorization.get_service_information(SELLELOR.Controller.AuthServiceController.get_service_informationRequest1 request) {
            return base.Channel.get_service_information(request);
        }
        
        public SELLELOR.Controller.AuthServiceController.get_service_informationResponse get_service_information(SELLELOR.Controller.AuthServiceController.get_service_informationRequest get_service_informationRequest) {
            SELLELOR.Controller.AuthServiceController.get_service_informationRequest1 inValue = new SELLELOR.Controller.AuthServiceController.get_service_informationRequest1();
            inValue.get_service_informationRequest = get_service_informationRequest;
            SELLELOR.Controller.AuthServiceController.get_service_informationResponse1 retVal = ((SELLELOR.Controller.AuthServiceController.authentication_authorization)(this)).get_service_information(inValue);
            return retVal.get_service_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SELLELOR.Controller.AuthServiceController.login_systemResponse1 SELLELOR.Controller.AuthServiceController.authentication_authorization.login_system(SELLELOR.Controller.AuthServiceController.login_systemRequest1 request) {
            return base.Channel.login_system(request);
        }
        
        public SELLELOR.Controller.AuthServiceController.login_systemResponse login_system(SELLELOR.Controller.AuthServiceController.login_systemRequest login_systemRequest) {
            SELLELOR.Controller.AuthServiceController.login_systemRequest1 inValue = new SELLELOR.Controller.AuthServiceController.login_systemRequest1();
            inValue.login_systemRequest = login_systemRequest;
            SELLELOR.Controller.AuthServiceController.login_systemResponse1 retVal = ((SELLELOR.Controller.AuthServiceController.authentication_authorization)(this)).login_system(inValue);
            return retVal.login_systemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SELLELOR.Controller.AuthServiceController.logout_systemResponse1 SELLELOR.Controller.AuthServiceController.authentication_authorization.logout_system(SELLELOR.Controller.AuthServiceController.logout_systemRequest1 request) {
            return base.Channel.logout_system(request);
        }
        
        public SELLELOR.Controller.AuthServiceController.logout_systemResponse logout_system(SELLELOR.Controller.AuthServiceController.logout_systemRequest logout_systemRequest) {
            SELLELOR.Controller.AuthServiceController.logout_systemRequest1 inValue = new SELLELOR.Controller.AuthServiceController.logout_systemRequest1();
            inValue.logout_systemRequest = logout_systemRequest;
            SELLELOR.Controller.AuthServiceController.logout_systemResponse1 retVal = ((SELLELOR.Controller.AuthServiceController.authentication_authorization)(this)).logout_system(inValue);
            return retVal.logout_systemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SELLELOR.Controller.AuthServiceController.get_authentication_statusResponse1 SELLELOR.Controller.AuthServiceController.authentication_authorization.get_authentication_status(SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest1 request) {
            return base.Channel.get_authentication_status(request);
        }
        
        public SELLELOR.Controller.AuthServiceController.get_authentication_statusResponse get_authentication_status(SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest get_authentication_statusRequest) {
            SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest1 inValue = new SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest1();
            inValue.get_authentication_statusRequest = get_authentication_statusRequest;
            SELLELOR.Controller.AuthServiceController.get_authentication_statusResponse1 retVal = ((SELLELOR.Controller.AuthServiceController.authentication_authorization)(this)).get_authentication_status(inValue);
            return retVal.get_authentication_statusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SELLELOR.Controller.AuthServiceController.get_user_informationResponse1 SELLELOR.Controller.AuthServiceController.authentication_authorization.get_user_information(SELLELOR.Controller.AuthServiceController.get_user_informationRequest1 request) {
            return base.Channel.get_user_information(request);
        }
        
        public SELLELOR.Controller.AuthServiceController.get_user_informationResponse get_user_information(SELLELOR.Controller.AuthServiceController.get_user_informationRequest get_user_informationRequest) {
            SELLELOR.Controller.AuthServiceController.get_user_informationRequest1 inValue = new SELLELOR.Controller.AuthServiceController.get_user_informationRequest1();
            inValue.get_user_informationRequest = get_user_informationRequest;
            SELLELOR.Controller.AuthServiceController.get_user_informationResponse1 retVal = ((SELLELOR.Controller.AuthServiceController.authentication_authorization)(this)).get_user_information(inValue);
            return retVal.get_user_informationResponse;
        }
    }
    
    public class AuthServiceController {
    }
}

public static class AuthServiceController_ACCESS_LEVEL_TYPE {
    
    public const string DEFAULT_ADMINISTRATOR = "DEFAULT_ADMINISTRATOR";
    
    public const string ADMINISTRATOR = "ADMINISTRATOR";
    
    public const string USER = "USER";
}

public static class AuthServiceController_AUTHENTICATION_STATUS_TYPE {
    
    public const string LOCAL_AUTHENTICATION = "LOCAL_AUTHENTICATION";
    
    public const string NETWORK_AUTHENTICATION = "NETWORK_AUTHENTICATION";
    
    public const string OFF = "OFF";
}

public static class AuthServiceController_AUTHENTICATION_TYPE {
    
    public const string LOCAL_AUTHENTICATION = "LOCAL_AUTHENTICATION";
    
    public const string NETWORK_AUTHENTICATION = "NETWORK_AUTHENTICATION";
}

public static class AuthServiceController_ENCODE_TYPE {
    
    public const string HEX = "HEX";
    
    public const string BASE64 = "BASE64";
}

public static class AuthServiceController_FAULT_SUB_CODE_TYPE {
    
    public const string AUTHENTICATE_FAILED = "AUTHENTICATE_FAILED";
    
    public const string AUTHORIZE_FAILED = "AUTHORIZE_FAILED";
}

public static class AuthServiceController_PERMIT_PROHIBIT_TYPE {
    
    public const string PERMIT = "PERMIT";
    
    public const string PROHIBIT = "PROHIBIT";
}

public static class AuthServiceController_RESULT_CODE_TYPE {
    
    public const string SUCCESS = "SUCCESS";
    
    public const string OUT_OF_LOGIN_SESSION_ERROR = "OUT_OF_LOGIN_SESSION_ERROR";
    
    public const string INTERNAL_ERROR = "INTERNAL_ERROR";
    
    public const string INVALID_PASSWORD_OR_USERID_ERROR = "INVALID_PASSWORD_OR_USERID_ERROR";
    
    public const string INVALID_USERID_ERROR = "INVALID_USERID_ERROR";
    
    public const string INVALID_PASSWORD_ERROR = "INVALID_PASSWORD_ERROR";
    
    public const string INVALID_AUTHENTICATION_TYPE_ERROR = "INVALID_AUTHENTICATION_TYPE_ERROR";
    
    public const string INVALID_TOKEN_ERROR = "INVALID_TOKEN_ERROR";
    
    public const string DOMAIN_NAME_ERROR = "DOMAIN_NAME_ERROR";
    
    public const string KERBEROS_SKEW_ERROR = "KERBEROS_SKEW_ERROR";
    
    public const string NOT_SUPPORTED_ERROR = "NOT_SUPPORTED_ERROR";
    
    public const string ACCOUNT_LOCKOUT_ERROR = "ACCOUNT_LOCKOUT_ERROR";
    
    public const string DEEP_SLEEP_NOW_ERROR = "DEEP_SLEEP_NOW_ERROR";
}
namespace SELLELOR.Controller.AuthServiceController {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", ConfigurationName="authentication_authorization")]
    public interface authentication_authorization {
        
        // CODEGEN: Generating message contract since the wrapper name (get_service_informationRequest) of message get_service_informationRequest does not match the default value (get_service_information)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization/get_serv" +
            "ice_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SELLELOR.Controller.AuthServiceController.get_service_informationResponse1 get_service_information(SELLELOR.Controller.AuthServiceController.get_service_informationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (login_systemRequest) of message login_systemRequest does not match the default value (login_system)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization/login_" +
            "system", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SELLELOR.Controller.AuthServiceController.login_systemResponse1 login_system(SELLELOR.Controller.AuthServiceController.login_systemRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (logout_systemRequest) of message logout_systemRequest does not match the default value (logout_system)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization/logout_" +
            "system", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SELLELOR.Controller.AuthServiceController.logout_systemResponse1 logout_system(SELLELOR.Controller.AuthServiceController.logout_systemRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (get_authentication_statusRequest) of message get_authentication_statusRequest does not match the default value (get_authentication_status)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization/get_auth" +
            "entication_status", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SELLELOR.Controller.AuthServiceController.get_authentication_statusResponse1 get_authentication_status(SELLELOR.Controller.AuthServiceController.get_authentication_statusRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (get_user_informationRequest) of message get_user_informationRequest does not match the default value (get_user_information)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization/get_user" +
            "_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SELLELOR.Controller.AuthServiceController.get_user_informationResponse1 get_user_information(SELLELOR.Controller.AuthServiceController.get_user_informationRequest1 request);
    }
}
