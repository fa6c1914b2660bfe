namespace SELLELOR.Controller.PanelServiceController {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_panel_home_menu_settingRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_settingRequest get_panel_home_menu_settingRequest;
        
        public get_panel_home_menu_settingRequest1() {
        }
        
        public get_panel_home_menu_settingRequest1(get_panel_home_menu_settingRequest get_panel_home_menu_settingRequest) {
            this.get_panel_home_menu_settingRequest = get_panel_home_menu_settingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class get_panel_home_menu_settingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_settingResponse get_panel_home_menu_settingResponse;
        
        public get_panel_home_menu_settingResponse1() {
        }
        
        public get_panel_home_menu_settingResponse1(get_panel_home_menu_settingResponse get_panel_home_menu_settingResponse) {
            this.get_panel_home_menu_settingResponse = get_panel_home_menu_settingResponse;
        }
    }
}
