#pragma warning disable 1591

namespace SELLELOR.Controller.PanelServiceController {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class panel_settingClient : System.ServiceModel.ClientBase<panel_setting>, panel_setting {
        
        public panel_settingClient() {
        }
        
        public panel_settingClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public panel_settingClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public panel_settingClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public panel_settingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_service_informationResponse1 PanelServiceController.panel_setting.get_service_information(PanelServiceController.get_service_informationRequest1 request) {
            return base.Channel.get_service_information(request);
        }
        
        public PanelServiceController.get_service_informationResponse get_service_information(PanelServiceController.get_service_informationRequest get_service_informationRequest) {
            PanelServiceController.get_service_informationRequest1 inValue = new PanelServiceController.get_service_informationRequest1();
            inValue.get_service_informationRequest = get_service_informationRequest;
            PanelServiceController.get_service_informationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_service_information(inValue);
            return retVal.get_service_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.set_panel_configurationResponse1 PanelServiceController.panel_setting.set_panel_configuration(PanelServiceController.set_panel_configurationRequest1 request) {
            return base.Channel.set_panel_configuration(request);
        }
        
        public PanelServiceController.set_panel_configurationResponse set_panel_configuration(PanelServiceController.set_panel_configurationRequest set_panel_configurationRequest) {
            PanelServiceController.set_panel_configurationRequest1 inValue = new PanelServiceController.set_panel_configurationRequest1();
            inValue.set_panel_configurationRequest = set_panel_configurationRequest;
            PanelServiceController.set_panel_configurationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).set_panel_configuration(inValue);
            return retVal.set_panel_configurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_configurationResponse1 PanelServiceController.panel_setting.get_panel_configuration(PanelServiceController.get_panel_configurationRequest1 request) {
            return base.Channel.get_panel_configuration(request);
        }
        
        public PanelServiceController.get_panel_configurationResponse get_panel_configuration(PanelServiceController.get_panel_configurationRequest get_panel_configurationRequest) {
            PanelServiceController.get_panel_configurationRequest1 inValue = new PanelServiceController.get_panel_configurationRequest1();
            inValue.get_panel_configurationRequest = get_panel_configurationRequest;
            PanelServiceController.get_panel_configurationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_configuration(inValue);
            return retVal.get_panel_configurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.add_one_touch_keyResponse1 PanelServiceController.panel_setting.add_one_touch_key(PanelServiceController.add_one_touch_keyRequest request) {
            return base.Channel.add_one_touch_key(request);
        }
        
        public PanelServiceController.add_one_touch_keyResponse add_one_touch_key(PanelServiceController.ONE_TOUCH_KEY_ENTRY[] add_one_touch_keyRequest1) {
            PanelServiceController.add_one_touch_keyRequest inValue = new PanelServiceController.add_one_touch_keyRequest();
            inValue.add_one_touch_keyRequest1 = add_one_touch_keyRequest1;
            PanelServiceController.add_one_touch_keyResponse1 retVal = ((PanelServiceController.panel_setting)(this)).add_one_touch_key(inValue);
            return retVal.add_one_touch_keyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.update_one_touch_keyResponse1 PanelServiceController.panel_setting.update_one_touch_key(PanelServiceController.update_one_touch_keyRequest request) {
            return base.Channel.update_one_touch_key(request);
        }
        
        public PanelServiceController.update_one_touch_keyResponse update_one_touch_key(PanelServiceController.ONE_TOUCH_KEY_ENTRY[] update_one_touch_keyRequest1) {
            PanelServiceController.update_one_touch_keyRequest inValue = new PanelServiceController.update_one_touch_keyRequest();
            inValue.update_one_touch_keyRequest1 = update_one_touch_keyRequest1;
            PanelServiceController.update_one_touch_keyResponse1 retVal = ((PanelServiceController.panel_setting)(this)).update_one_touch_key(inValue);
            return retVal.update_one_touch_keyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.delete_one_touch_keyResponse1 PanelServiceController.panel_setting.delete_one_touch_key(PanelServiceController.delete_one_touch_keyRequest request) {
            return base.Channel.delete_one_touch_key(request);
        }
        
        public PanelServiceController.delete_one_touch_keyResponse delete_one_touch_key(int[] delete_one_touch_keyRequest1) {
            PanelServiceController.delete_one_touch_keyRequest inValue = new PanelServiceController.delete_one_touch_keyRequest();
            inValue.delete_one_touch_keyRequest1 = delete_one_touch_keyRequest1;
            PanelServiceController.delete_one_touch_keyResponse1 retVal = ((PanelServiceController.panel_setting)(this)).delete_one_touch_key(inValue);
            return retVal.delete_one_touch_keyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.search_one_touch_key_by_idResponse1 PanelServiceController.panel_setting.search_one_touch_key_by_id(PanelServiceController.search_one_touch_key_by_idRequest1 request) {
            return base.Channel.search_one_touch_key_by_id(request);
        }
        
        public PanelServiceController.search_one_touch_key_by_idResponse search_one_touch_key_by_id(PanelServiceController.search_one_touch_key_by_idRequest search_one_touch_key_by_idRequest) {
            PanelServiceController.search_one_touch_key_by_idRequest1 inValue = new PanelServiceController.search_one_touch_key_by_idRequest1();
            inValue.search_one_touch_key_by_idRequest = search_one_touch_key_by_idRequest;
            PanelServiceController.search_one_touch_key_by_idResponse1 retVal = ((PanelServiceController.panel_setting)(this)).search_one_touch_key_by_id(inValue);
            return retVal.search_one_touch_key_by_idResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_one_touch_key_countResponse1 PanelServiceController.panel_setting.get_one_touch_key_count(PanelServiceController.get_one_touch_key_countRequest1 request) {
            return base.Channel.get_one_touch_key_count(request);
        }
        
        public PanelServiceController.get_one_touch_key_countResponse get_one_touch_key_count(PanelServiceController.get_one_touch_key_countRequest get_one_touch_key_countRequest) {
            PanelServiceController.get_one_touch_key_countRequest1 inValue = new PanelServiceController.get_one_touch_key_countRequest1();
            inValue.get_one_touch_key_countRequest = get_one_touch_key_countRequest;
            PanelServiceController.get_one_touch_key_countResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_one_touch_key_count(inValue);
            return retVal.get_one_touch_key_countResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.create_one_touch_key_enumerationResponse1 PanelServiceController.panel_setting.create_one_touch_key_enumeration(PanelServiceController.create_one_touch_key_enumerationRequest1 request) {
            return base.Channel.create_one_touch_key_enumeration(request);
        }
        
        public PanelServiceController.create_one_touch_key_enumerationResponse create_one_touch_key_enumeration(PanelServiceController.create_one_touch_key_enumerationRequest create_one_touch_key_enumerationRequest) {
            PanelServiceController.create_one_touch_key_enumerationRequest1 inValue = new PanelServiceController.create_one_touch_key_enumerationRequest1();
            inValue.create_one_touch_key_enumerationRequest = create_one_touch_key_enumerationRequest;
            PanelServiceController.create_one_touch_key_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).create_one_touch_key_enumeration(inValue);
            return retVal.create_one_touch_key_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_one_touch_key_listResponse1 PanelServiceController.panel_setting.get_one_touch_key_list(PanelServiceController.get_one_touch_key_listRequest1 request) {
            return base.Channel.get_one_touch_key_list(request);
        }
        
        public PanelServiceController.get_one_touch_key_listResponse get_one_touch_key_list(PanelServiceController.get_one_touch_key_listRequest get_one_touch_key_listRequest) {
            PanelServiceController.get_one_touch_key_listRequest1 inValue = new PanelServiceController.get_one_touch_key_listRequest1();
            inValue.get_one_touch_key_listRequest = get_one_touch_key_listRequest;
            PanelServiceController.get_one_touch_key_listResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_one_touch_key_list(inValue);
            return retVal.get_one_touch_key_listResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.destroy_one_touch_key_enumerationResponse1 PanelServiceController.panel_setting.destroy_one_touch_key_enumeration(PanelServiceController.destroy_one_touch_key_enumerationRequest1 request) {
            return base.Channel.destroy_one_touch_key_enumeration(request);
        }
        
        public PanelServiceController.destroy_one_touch_key_enumerationResponse destroy_one_touch_key_enumeration(PanelServiceController.destroy_one_touch_key_enumerationRequest destroy_one_touch_key_enumerationRequest) {
            PanelServiceController.destroy_one_touch_key_enumerationRequest1 inValue = new PanelServiceController.destroy_one_touch_key_enumerationRequest1();
            inValue.destroy_one_touch_key_enumerationRequest = destroy_one_touch_key_enumerationRequest;
            PanelServiceController.destroy_one_touch_key_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).destroy_one_touch_key_enumeration(inValue);
            return retVal.destroy_one_touch_key_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.add_panel_programResponse1 PanelServiceController.panel_setting.add_panel_program(PanelServiceController.add_panel_programRequest1 request) {
            return base.Channel.add_panel_program(request);
        }
        
        public PanelServiceController.add_panel_programResponse add_panel_program(PanelServiceController.add_panel_programRequest add_panel_programRequest) {
            PanelServiceController.add_panel_programRequest1 inValue = new PanelServiceController.add_panel_programRequest1();
            inValue.add_panel_programRequest = add_panel_programRequest;
            PanelServiceController.add_panel_programResponse1 retVal = ((PanelServiceController.panel_setting)(this)).add_panel_program(inValue);
            return retVal.add_panel_programResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.update_panel_programResponse1 PanelServiceController.panel_setting.update_panel_program(PanelServiceController.update_panel_programRequest1 request) {
            return base.Channel.update_panel_program(request);
        }
        
        public PanelServiceController.update_panel_programResponse update_panel_program(PanelServiceController.update_panel_programRequest update_panel_programRequest) {
            PanelServiceController.update_panel_programRequest1 inValue = new PanelServiceController.update_panel_programRequest1();
            inValue.update_panel_programRequest = update_panel_programRequest;
            PanelServiceController.update_panel_programResponse1 retVal = ((PanelServiceController.panel_setting)(this)).update_panel_program(inValue);
            return retVal.update_panel_programResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.delete_panel_programResponse1 PanelServiceController.panel_setting.delete_panel_program(PanelServiceController.delete_panel_programRequest request) {
            return base.Channel.delete_panel_program(request);
        }
        
        public PanelServiceController.delete_panel_programResponse delete_panel_program(int[] delete_panel_programRequest1) {
            PanelServiceController.delete_panel_programRequest inValue = new PanelServiceController.delete_panel_programRequest();
            inValue.delete_panel_programRequest1 = delete_panel_programRequest1;
            PanelServiceController.delete_panel_programResponse1 retVal = ((PanelServiceController.panel_setting)(this)).delete_panel_program(inValue);
            return retVal.delete_panel_programResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.search_panel_program_by_idResponse1 PanelServiceController.panel_setting.search_panel_program_by_id(PanelServiceController.search_panel_program_by_idRequest1 request) {
            return base.Channel.search_panel_program_by_id(request);
        }
        
        public PanelServiceController.search_panel_program_by_idResponse search_panel_program_by_id(PanelServiceController.search_panel_program_by_idRequest search_panel_program_by_idRequest) {
            PanelServiceController.search_panel_program_by_idRequest1 inValue = new PanelServiceController.search_panel_program_by_idRequest1();
            inValue.search_panel_program_by_idRequest = search_panel_program_by_idRequest;
            PanelServiceController.search_panel_program_by_idResponse1 retVal = ((PanelServiceController.panel_setting)(this)).search_panel_program_by_id(inValue);
            return retVal.search_panel_program_by_idResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_program_countResponse1 PanelServiceController.panel_setting.get_panel_program_count(PanelServiceController.get_panel_program_countRequest1 request) {
            return base.Channel.get_panel_program_count(request);
        }
        
        public PanelServiceController.get_panel_program_countResponse get_panel_program_count(PanelServiceController.get_panel_program_countRequest get_panel_program_countRequest) {
            PanelServiceController.get_panel_program_countRequest1 inValue = new PanelServiceController.get_panel_program_countRequest1();
            inValue.get_panel_program_countRequest = get_panel_program_countRequest;
            PanelServiceController.get_panel_program_countResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_program_count(inValue);
            return retVal.get_panel_program_countResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.create_panel_program_enumerationResponse1 PanelServiceController.panel_setting.create_panel_program_enumeration(PanelServiceController.create_panel_program_enumerationRequest1 request) {
            return base.Channel.create_panel_program_enumeration(request);
        }
        
        public PanelServiceController.create_panel_program_enumerationResponse create_panel_program_enumeration(PanelServiceController.create_panel_program_enumerationRequest create_panel_program_enumerationRequest) {
            PanelServiceController.create_panel_program_enumerationRequest1 inValue = new PanelServiceController.create_panel_program_enumerationRequest1();
            inValue.create_panel_program_enumerationRequest = create_panel_program_enumerationRequest;
            PanelServiceController.create_panel_program_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).create_panel_program_enumeration(inValue);
            return retVal.create_panel_program_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_program_listResponse1 PanelServiceController.panel_setting.get_panel_program_list(PanelServiceController.get_panel_program_listRequest1 request) {
            return base.Channel.get_panel_program_list(request);
        }
        
        public PanelServiceController.get_panel_program_listResponse get_panel_program_list(PanelServiceController.get_panel_program_listRequest get_panel_program_listRequest) {
            PanelServiceController.get_panel_program_listRequest1 inValue = new PanelServiceController.get_panel_program_listRequest1();
            inValue.get_panel_program_listRequest = get_panel_program_listRequest;
            PanelServiceController.get_panel_program_listResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_program_list(inValue);
            return retVal.get_panel_program_listResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.destroy_panel_program_enumerationResponse1 PanelServiceController.panel_setting.destroy_panel_program_enumeration(PanelServiceController.destroy_panel_program_enumerationRequest1 request) {
            return base.Channel.destroy_panel_program_enumeration(request);
        }
        
        public PanelServiceController.destroy_panel_program_enumerationResponse destroy_panel_program_enumeration(PanelServiceController.destroy_panel_program_enumerationRequest destroy_panel_program_enumerationRequest) {
            PanelServiceController.destroy_panel_program_enumerationRequest1 inValue = new PanelServiceController.destroy_panel_program_enumerationRequest1();
            inValue.destroy_panel_program_enumerationRequest = destroy_panel_program_enumerationRequest;
            PanelServiceController.destroy_panel_program_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).destroy_panel_program_enumeration(inValue);
            return retVal.destroy_panel_program_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_workflow_information_countResponse1 PanelServiceController.panel_setting.get_workflow_information_count(PanelServiceController.get_workflow_information_countRequest1 request) {
            return base.Channel.get_workflow_information_count(request);
        }
        
        public PanelServiceController.get_workflow_information_countResponse get_workflow_information_count(PanelServiceController.get_workflow_information_countRequest get_workflow_information_countRequest) {
            PanelServiceController.get_workflow_information_countRequest1 inValue = new PanelServiceController.get_workflow_information_countRequest1();
            inValue.get_workflow_information_countRequest = get_workflow_information_countRequest;
            PanelServiceController.get_workflow_information_countResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_workflow_information_count(inValue);
            return retVal.get_workflow_information_countResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.create_workflow_information_enumerationResponse1 PanelServiceController.panel_setting.create_workflow_information_enumeration(PanelServiceController.create_workflow_information_enumerationRequest1 request) {
            return base.Channel.create_workflow_information_enumeration(request);
        }
        
        public PanelServiceController.create_workflow_information_enumerationResponse create_workflow_information_enumeration(PanelServiceController.create_workflow_information_enumerationRequest create_workflow_information_enumerationRequest) {
            PanelServiceController.create_workflow_information_enumerationRequest1 inValue = new PanelServiceController.create_workflow_information_enumerationRequest1();
            inValue.create_workflow_information_enumerationRequest = create_workflow_information_enumerationRequest;
            PanelServiceController.create_workflow_information_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).create_workflow_information_enumeration(inValue);
            return retVal.create_workflow_information_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_workflow_information_listResponse1 PanelServiceController.panel_setting.get_workflow_information_list(PanelServiceController.get_workflow_information_listRequest1 request) {
            return base.Channel.get_workflow_information_list(request);
        }
        
        public PanelServiceController.get_workflow_information_listResponse get_workflow_information_list(PanelServiceController.get_workflow_information_listRequest get_workflow_information_listRequest) {
            PanelServiceController.get_workflow_information_listRequest1 inValue = new PanelServiceController.get_workflow_information_listRequest1();
            inValue.get_workflow_information_listRequest = get_workflow_information_listRequest;
            PanelServiceController.get_workflow_information_listResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_workflow_information_list(inValue);
            return retVal.get_workflow_information_listResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.destroy_workflow_information_enumerationResponse1 PanelServiceController.panel_setting.destroy_workflow_information_enumeration(PanelServiceController.destroy_workflow_information_enumerationRequest1 request) {
            return base.Channel.destroy_workflow_information_enumeration(request);
        }
        
        public PanelServiceController.destroy_workflow_information_enumerationResponse destroy_workflow_information_enumeration(PanelServiceController.destroy_workflow_information_enumerationRequest destroy_workflow_information_enumerationRequest) {
            PanelServiceController.destroy_workflow_information_enumerationRequest1 inValue = new PanelServiceController.destroy_workflow_information_enumerationRequest1();
            inValue.destroy_workflow_information_enumerationRequest = destroy_workflow_information_enumerationRequest;
            PanelServiceController.destroy_workflow_information_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).destroy_workflow_information_enumeration(inValue);
            return retVal.destroy_workflow_information_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_detail_workflow_informationResponse1 PanelServiceController.panel_setting.get_detail_workflow_information(PanelServiceController.get_detail_workflow_informationRequest request) {
            return base.Channel.get_detail_workflow_information(request);
        }
        
        public PanelServiceController.get_detail_workflow_informationResponse get_detail_workflow_information(PanelServiceController.WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_workflow_informationRequest1) {
            PanelServiceController.get_detail_workflow_informationRequest inValue = new PanelServiceController.get_detail_workflow_informationRequest();
            inValue.get_detail_workflow_informationRequest1 = get_detail_workflow_informationRequest1;
            PanelServiceController.get_detail_workflow_informationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_detail_workflow_information(inValue);
            return retVal.get_detail_workflow_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.add_workflow_informationResponse1 PanelServiceController.panel_setting.add_workflow_information(PanelServiceController.add_workflow_informationRequest1 request) {
            return base.Channel.add_workflow_information(request);
        }
        
        public PanelServiceController.add_workflow_informationResponse add_workflow_information(PanelServiceController.add_workflow_informationRequest add_workflow_informationRequest) {
            PanelServiceController.add_workflow_informationRequest1 inValue = new PanelServiceController.add_workflow_informationRequest1();
            inValue.add_workflow_informationRequest = add_workflow_informationRequest;
            PanelServiceController.add_workflow_informationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).add_workflow_information(inValue);
            return retVal.add_workflow_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.update_workflow_informationResponse1 PanelServiceController.panel_setting.update_workflow_information(PanelServiceController.update_workflow_informationRequest request) {
            return base.Channel.update_workflow_information(request);
        }
        
        public PanelServiceController.update_workflow_informationResponse update_workflow_information(PanelServiceController.WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_workflow_informationRequest1) {
            PanelServiceController.update_workflow_informationRequest inValue = new PanelServiceController.update_workflow_informationRequest();
            inValue.update_workflow_informationRequest1 = update_workflow_informationRequest1;
            PanelServiceController.update_workflow_informationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).update_workflow_information(inValue);
            return retVal.update_workflow_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.delete_workflow_informationResponse1 PanelServiceController.panel_setting.delete_workflow_information(PanelServiceController.delete_workflow_informationRequest request) {
            return base.Channel.delete_workflow_information(request);
        }
        
        public PanelServiceController.delete_workflow_informationResponse delete_workflow_information(PanelServiceController.WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_workflow_informationRequest1) {
            PanelServiceController.delete_workflow_informationRequest inValue = new PanelServiceController.delete_workflow_informationRequest();
            inValue.delete_workflow_informationRequest1 = delete_workflow_informationRequest1;
            PanelServiceController.delete_workflow_informationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).delete_workflow_information(inValue);
            return retVal.delete_workflow_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.delete_all_workflow_informationResponse1 PanelServiceController.panel_setting.delete_all_workflow_information(PanelServiceController.delete_all_workflow_informationRequest1 request) {
            return base.Channel.delete_all_workflow_information(request);
        }
        
        public PanelServiceController.delete_all_workflow_informationResponse delete_all_workflow_information(PanelServiceController.delete_all_workflow_informationRequest delete_all_workflow_informationRequest) {
            PanelServiceController.delete_all_workflow_informationRequest1 inValue = new PanelServiceController.delete_all_workflow_informationRequest1();
            inValue.delete_all_workflow_informationRequest = delete_all_workflow_informationRequest;
            PanelServiceController.delete_all_workflow_informationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).delete_all_workflow_information(inValue);
            return retVal.delete_all_workflow_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.search_workflow_information_by_nameResponse1 PanelServiceController.panel_setting.search_workflow_information_by_name(PanelServiceController.search_workflow_information_by_nameRequest1 request) {
            return base.Channel.search_workflow_information_by_name(request);
        }
        
        public PanelServiceController.search_workflow_information_by_nameResponse search_workflow_information_by_name(PanelServiceController.search_workflow_information_by_nameRequest search_workflow_information_by_nameRequest) {
            PanelServiceController.search_workflow_information_by_nameRequest1 inValue = new PanelServiceController.search_workflow_information_by_nameRequest1();
            inValue.search_workflow_information_by_nameRequest = search_workflow_information_by_nameRequest;
            PanelServiceController.search_workflow_information_by_nameResponse1 retVal = ((PanelServiceController.panel_setting)(this)).search_workflow_information_by_name(inValue);
            return retVal.search_workflow_information_by_nameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.search_workflow_information_by_idResponse1 PanelServiceController.panel_setting.search_workflow_information_by_id(PanelServiceController.search_workflow_information_by_idRequest1 request) {
            return base.Channel.search_workflow_information_by_id(request);
        }
        
        public PanelServiceController.search_workflow_information_by_idResponse search_workflow_information_by_id(PanelServiceController.search_workflow_information_by_idRequest search_workflow_information_by_idRequest) {
            PanelServiceController.search_workflow_information_by_idRequest1 inValue = new PanelServiceController.search_workflow_information_by_idRequest1();
            inValue.search_workflow_information_by_idRequest = search_workflow_information_by_idRequest;
            PanelServiceController.search_workflow_information_by_idResponse1 retVal = ((PanelServiceController.panel_setting)(this)).search_workflow_information_by_id(inValue);
            return retVal.search_workflow_information_by_idResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_job_default_configurationResponse1 PanelServiceController.panel_setting.get_job_default_configuration(PanelServiceController.get_job_default_configurationRequest1 request) {
            return base.Channel.get_job_default_configuration(request);
        }
        
        public PanelServiceController.get_job_default_configurationResponse get_job_default_configuration(PanelServiceController.get_job_default_configurationRequest get_job_default_configurationRequest) {
            PanelServiceController.get_job_default_configurationRequest1 inValue = new PanelServiceController.get_job_default_configurationRequest1();
            inValue.get_job_default_configurationRequest = get_job_default_configurationRequest;
            PanelServiceController.get_job_default_configurationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_job_default_configuration(inValue);
            return retVal.get_job_default_configurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.set_panel_quick_setup_registrationResponse1 PanelServiceController.panel_setting.set_panel_quick_setup_registration(PanelServiceController.set_panel_quick_setup_registrationRequest1 request) {
            return base.Channel.set_panel_quick_setup_registration(request);
        }
        
        public PanelServiceController.set_panel_quick_setup_registrationResponse set_panel_quick_setup_registration(PanelServiceController.set_panel_quick_setup_registrationRequest set_panel_quick_setup_registrationRequest) {
            PanelServiceController.set_panel_quick_setup_registrationRequest1 inValue = new PanelServiceController.set_panel_quick_setup_registrationRequest1();
            inValue.set_panel_quick_setup_registrationRequest = set_panel_quick_setup_registrationRequest;
            PanelServiceController.set_panel_quick_setup_registrationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).set_panel_quick_setup_registration(inValue);
            return retVal.set_panel_quick_setup_registrationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_quick_setup_registrationResponse1 PanelServiceController.panel_setting.get_panel_quick_setup_registration(PanelServiceController.get_panel_quick_setup_registrationRequest1 request) {
            return base.Channel.get_panel_quick_setup_registration(request);
        }
        
        public PanelServiceController.get_panel_quick_setup_registrationResponse get_panel_quick_setup_registration(PanelServiceController.get_panel_quick_setup_registrationRequest get_panel_quick_setup_registrationRequest) {
            PanelServiceController.get_panel_quick_setup_registrationRequest1 inValue = new PanelServiceController.get_panel_quick_setup_registrationRequest1();
            inValue.get_panel_quick_setup_registrationRequest = get_panel_quick_setup_registrationRequest;
            PanelServiceController.get_panel_quick_setup_registrationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_quick_setup_registration(inValue);
            return retVal.get_panel_quick_setup_registrationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.set_panel_shortcut_settingResponse1 PanelServiceController.panel_setting.set_panel_shortcut_setting(PanelServiceController.set_panel_shortcut_settingRequest1 request) {
            return base.Channel.set_panel_shortcut_setting(request);
        }
        
        public PanelServiceController.set_panel_shortcut_settingResponse set_panel_shortcut_setting(PanelServiceController.set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest) {
            PanelServiceController.set_panel_shortcut_settingRequest1 inValue = new PanelServiceController.set_panel_shortcut_settingRequest1();
            inValue.set_panel_shortcut_settingRequest = set_panel_shortcut_settingRequest;
            PanelServiceController.set_panel_shortcut_settingResponse1 retVal = ((PanelServiceController.panel_setting)(this)).set_panel_shortcut_setting(inValue);
            return retVal.set_panel_shortcut_settingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_shortcut_settingResponse1 PanelServiceController.panel_setting.get_panel_shortcut_setting(PanelServiceController.get_panel_shortcut_settingRequest1 request) {
            return base.Channel.get_panel_shortcut_setting(request);
        }
        
        public PanelServiceController.get_panel_shortcut_settingResponse get_panel_shortcut_setting(PanelServiceController.get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest) {
            PanelServiceController.get_panel_shortcut_settingRequest1 inValue = new PanelServiceController.get_panel_shortcut_settingRequest1();
            inValue.get_panel_shortcut_settingRequest = get_panel_shortcut_settingRequest;
            PanelServiceController.get_panel_shortcut_settingResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_shortcut_setting(inValue);
            return retVal.get_panel_shortcut_settingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.add_digital_noteResponse1 PanelServiceController.panel_setting.add_digital_note(PanelServiceController.add_digital_noteRequest request) {
            return base.Channel.add_digital_note(request);
        }
        
        public PanelServiceController.add_digital_noteResponse add_digital_note(PanelServiceController.DIGITAL_NOTE_INFORMATION_ENTRY[] add_digital_noteRequest1) {
            PanelServiceController.add_digital_noteRequest inValue = new PanelServiceController.add_digital_noteRequest();
            inValue.add_digital_noteRequest1 = add_digital_noteRequest1;
            PanelServiceController.add_digital_noteResponse1 retVal = ((PanelServiceController.panel_setting)(this)).add_digital_note(inValue);
            return retVal.add_digital_noteResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.update_digital_noteResponse1 PanelServiceController.panel_setting.update_digital_note(PanelServiceController.update_digital_noteRequest request) {
            return base.Channel.update_digital_note(request);
        }
        
        public PanelServiceController.update_digital_noteResponse update_digital_note(PanelServiceController.DIGITAL_NOTE_INFORMATION_ENTRY[] update_digital_noteRequest1) {
            PanelServiceController.update_digital_noteRequest inValue = new PanelServiceController.update_digital_noteRequest();
            inValue.update_digital_noteRequest1 = update_digital_noteRequest1;
            PanelServiceController.update_digital_noteResponse1 retVal = ((PanelServiceController.panel_setting)(this)).update_digital_note(inValue);
            return retVal.update_digital_noteResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.delete_digital_noteResponse1 PanelServiceController.panel_setting.delete_digital_note(PanelServiceController.delete_digital_noteRequest request) {
            return base.Channel.delete_digital_note(request);
        }
        
        public PanelServiceController.delete_digital_noteResponse delete_digital_note(int[] delete_digital_noteRequest1) {
            PanelServiceController.delete_digital_noteRequest inValue = new PanelServiceController.delete_digital_noteRequest();
            inValue.delete_digital_noteRequest1 = delete_digital_noteRequest1;
            PanelServiceController.delete_digital_noteResponse1 retVal = ((PanelServiceController.panel_setting)(this)).delete_digital_note(inValue);
            return retVal.delete_digital_noteResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.search_digital_note_by_idResponse1 PanelServiceController.panel_setting.search_digital_note_by_id(PanelServiceController.search_digital_note_by_idRequest1 request) {
            return base.Channel.search_digital_note_by_id(request);
        }
        
        public PanelServiceController.search_digital_note_by_idResponse search_digital_note_by_id(PanelServiceController.search_digital_note_by_idRequest search_digital_note_by_idRequest) {
            PanelServiceController.search_digital_note_by_idRequest1 inValue = new PanelServiceController.search_digital_note_by_idRequest1();
            inValue.search_digital_note_by_idRequest = search_digital_note_by_idRequest;
            PanelServiceController.search_digital_note_by_idResponse1 retVal = ((PanelServiceController.panel_setting)(this)).search_digital_note_by_id(inValue);
            return retVal.search_digital_note_by_idResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.change_priority_digital_noteResponse1 PanelServiceController.panel_setting.change_priority_digital_note(PanelServiceController.change_priority_digital_noteRequest1 request) {
            return base.Channel.change_priority_digital_note(request);
        }
        
        public PanelServiceController.change_priority_digital_noteResponse change_priority_digital_note(PanelServiceController.change_priority_digital_noteRequest change_priority_digital_noteRequest) {
            PanelServiceController.change_priority_digital_noteRequest1 inValue = new PanelServiceController.change_priority_digital_noteRequest1();
            inValue.change_priority_digital_noteRequest = change_priority_digital_noteRequest;
            PanelServiceController.change_priority_digital_noteResponse1 retVal = ((PanelServiceController.panel_setting)(this)).change_priority_digital_note(inValue);
            return retVal.change_priority_digital_noteResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_digital_note_countResponse1 PanelServiceController.panel_setting.get_digital_note_count(PanelServiceController.get_digital_note_countRequest1 request) {
            return base.Channel.get_digital_note_count(request);
        }
        
        public PanelServiceController.get_digital_note_countResponse get_digital_note_count(PanelServiceController.get_digital_note_countRequest get_digital_note_countRequest) {
            PanelServiceController.get_digital_note_countRequest1 inValue = new PanelServiceController.get_digital_note_countRequest1();
            inValue.get_digital_note_countRequest = get_digital_note_countRequest;
            PanelServiceController.get_digital_note_countResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_digital_note_count(inValue);
            return retVal.get_digital_note_countResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.create_digital_note_enumerationResponse1 PanelServiceController.panel_setting.create_digital_note_enumeration(PanelServiceController.create_digital_note_enumerationRequest1 request) {
            return base.Channel.create_digital_note_enumeration(request);
        }
        
        public PanelServiceController.create_digital_note_enumerationResponse create_digital_note_enumeration(PanelServiceController.create_digital_note_enumerationRequest create_digital_note_enumerationRequest) {
            PanelServiceController.create_digital_note_enumerationRequest1 inValue = new PanelServiceController.create_digital_note_enumerationRequest1();
            inValue.create_digital_note_enumerationRequest = create_digital_note_enumerationRequest;
            PanelServiceController.create_digital_note_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).create_digital_note_enumeration(inValue);
            return retVal.create_digital_note_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_digital_note_listResponse1 PanelServiceController.panel_setting.get_digital_note_list(PanelServiceController.get_digital_note_listRequest1 request) {
            return base.Channel.get_digital_note_list(request);
        }
        
        public PanelServiceController.get_digital_note_listResponse get_digital_note_list(PanelServiceController.get_digital_note_listRequest get_digital_note_listRequest) {
            PanelServiceController.get_digital_note_listRequest1 inValue = new PanelServiceController.get_digital_note_listRequest1();
            inValue.get_digital_note_listRequest = get_digital_note_listRequest;
            PanelServiceController.get_digital_note_listResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_digital_note_list(inValue);
            return retVal.get_digital_note_listResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.destroy_digital_note_enumerationResponse1 PanelServiceController.panel_setting.destroy_digital_note_enumeration(PanelServiceController.destroy_digital_note_enumerationRequest1 request) {
            return base.Channel.destroy_digital_note_enumeration(request);
        }
        
        public PanelServiceController.destroy_digital_note_enumerationResponse destroy_digital_note_enumeration(PanelServiceController.destroy_digital_note_enumerationRequest destroy_digital_note_enumerationRequest) {
            PanelServiceController.destroy_digital_note_enumerationRequest1 inValue = new PanelServiceController.destroy_digital_note_enumerationRequest1();
            inValue.destroy_digital_note_enumerationRequest = destroy_digital_note_enumerationRequest;
            PanelServiceController.destroy_digital_note_enumerationResponse1 retVal = ((PanelServiceController.panel_setting)(this)).destroy_digital_note_enumeration(inValue);
            return retVal.destroy_digital_note_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_home_menu_item_capabilityResponse1 PanelServiceController.panel_setting.get_panel_home_menu_item_capability(PanelServiceController.get_panel_home_menu_item_capabilityRequest1 request) {
            return base.Channel.get_panel_home_menu_item_capability(request);
        }
        
        public PanelServiceController.get_panel_home_menu_item_capabilityResponse get_panel_home_menu_item_capability(PanelServiceController.get_panel_home_menu_item_capabilityRequest get_panel_home_menu_item_capabilityRequest) {
            PanelServiceController.get_panel_home_menu_item_capabilityRequest1 inValue = new PanelServiceController.get_panel_home_menu_item_capabilityRequest1();
            inValue.get_panel_home_menu_item_capabilityRequest = get_panel_home_menu_item_capabilityRequest;
            PanelServiceController.get_panel_home_menu_item_capabilityResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_home_menu_item_capability(inValue);
            return retVal.get_panel_home_menu_item_capabilityResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.set_panel_home_menu_itemResponse1 PanelServiceController.panel_setting.set_panel_home_menu_item(PanelServiceController.set_panel_home_menu_itemRequest1 request) {
            return base.Channel.set_panel_home_menu_item(request);
        }
        
        public PanelServiceController.set_panel_home_menu_itemResponse set_panel_home_menu_item(PanelServiceController.set_panel_home_menu_itemRequest set_panel_home_menu_itemRequest) {
            PanelServiceController.set_panel_home_menu_itemRequest1 inValue = new PanelServiceController.set_panel_home_menu_itemRequest1();
            inValue.set_panel_home_menu_itemRequest = set_panel_home_menu_itemRequest;
            PanelServiceController.set_panel_home_menu_itemResponse1 retVal = ((PanelServiceController.panel_setting)(this)).set_panel_home_menu_item(inValue);
            return retVal.set_panel_home_menu_itemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_home_menu_itemResponse1 PanelServiceController.panel_setting.get_panel_home_menu_item(PanelServiceController.get_panel_home_menu_itemRequest1 request) {
            return base.Channel.get_panel_home_menu_item(request);
        }
        
        public PanelServiceController.get_panel_home_menu_itemResponse get_panel_home_menu_item(PanelServiceController.get_panel_home_menu_itemRequest get_panel_home_menu_itemRequest) {
            PanelServiceController.get_panel_home_menu_itemRequest1 inValue = new PanelServiceController.get_panel_home_menu_itemRequest1();
            inValue.get_panel_home_menu_itemRequest = get_panel_home_menu_itemRequest;
            PanelServiceController.get_panel_home_menu_itemResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_home_menu_item(inValue);
            return retVal.get_panel_home_menu_itemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_function_key_assign_item_capabilityResponse1 PanelServiceController.panel_setting.get_panel_function_key_assign_item_capability(PanelServiceController.get_panel_function_key_assign_item_capabilityRequest1 request) {
            return base.Channel.get_panel_function_key_assign_item_capability(request);
        }
        
        public PanelServiceController.get_panel_function_key_assign_item_capabilityResponse get_panel_function_key_assign_item_capability(PanelServiceController.get_panel_function_key_assign_item_capabilityRequest get_panel_function_key_assign_item_capabilityRequest) {
            PanelServiceController.get_panel_function_key_assign_item_capabilityRequest1 inValue = new PanelServiceController.get_panel_function_key_assign_item_capabilityRequest1();
            inValue.get_panel_function_key_assign_item_capabilityRequest = get_panel_function_key_assign_item_capabilityRequest;
            PanelServiceController.get_panel_function_key_assign_item_capabilityResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_function_key_assign_item_capability(inValue);
            return retVal.get_panel_function_key_assign_item_capabilityResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.set_panel_function_key_assign_itemResponse1 PanelServiceController.panel_setting.set_panel_function_key_assign_item(PanelServiceController.set_panel_function_key_assign_itemRequest1 request) {
            return base.Channel.set_panel_function_key_assign_item(request);
        }
        
        public PanelServiceController.set_panel_function_key_assign_itemResponse set_panel_function_key_assign_item(PanelServiceController.set_panel_function_key_assign_itemRequest set_panel_function_key_assign_itemRequest) {
            PanelServiceController.set_panel_function_key_assign_itemRequest1 inValue = new PanelServiceController.set_panel_function_key_assign_itemRequest1();
            inValue.set_panel_function_key_assign_itemRequest = set_panel_function_key_assign_itemRequest;
            PanelServiceController.set_panel_function_key_assign_itemResponse1 retVal = ((PanelServiceController.panel_setting)(this)).set_panel_function_key_assign_item(inValue);
            return retVal.set_panel_function_key_assign_itemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_function_key_assign_itemResponse1 PanelServiceController.panel_setting.get_panel_function_key_assign_item(PanelServiceController.get_panel_function_key_assign_itemRequest1 request) {
            return base.Channel.get_panel_function_key_assign_item(request);
        }
        
        public PanelServiceController.get_panel_function_key_assign_itemResponse get_panel_function_key_assign_item(PanelServiceController.get_panel_function_key_assign_itemRequest get_panel_function_key_assign_itemRequest) {
            PanelServiceController.get_panel_function_key_assign_itemRequest1 inValue = new PanelServiceController.get_panel_function_key_assign_itemRequest1();
            inValue.get_panel_function_key_assign_itemRequest = get_panel_function_key_assign_itemRequest;
            PanelServiceController.get_panel_function_key_assign_itemResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_function_key_assign_item(inValue);
            return retVal.get_panel_function_key_assign_itemResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_home_menu_setting_capabilityResponse1 PanelServiceController.panel_setting.get_panel_home_menu_setting_capability(PanelServiceController.get_panel_home_menu_setting_capabilityRequest1 request) {
            return base.Channel.get_panel_home_menu_setting_capability(request);
        }
        
        public PanelServiceController.get_panel_home_menu_setting_capabilityResponse get_panel_home_menu_setting_capability(PanelServiceController.get_panel_home_menu_setting_capabilityRequest get_panel_home_menu_setting_capabilityRequest) {
            PanelServiceController.get_panel_home_menu_setting_capabilityRequest1 inValue = new PanelServiceController.get_panel_home_menu_setting_capabilityRequest1();
            inValue.get_panel_home_menu_setting_capabilityRequest = get_panel_home_menu_setting_capabilityRequest;
            PanelServiceController.get_panel_home_menu_setting_capabilityResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_home_menu_setting_capability(inValue);
            return retVal.get_panel_home_menu_setting_capabilityResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.set_panel_home_menu_settingResponse1 PanelServiceController.panel_setting.set_panel_home_menu_setting(PanelServiceController.set_panel_home_menu_settingRequest1 request) {
            return base.Channel.set_panel_home_menu_setting(request);
        }
        
        public PanelServiceController.set_panel_home_menu_settingResponse set_panel_home_menu_setting(PanelServiceController.set_panel_home_menu_settingRequest set_panel_home_menu_settingRequest) {
            PanelServiceController.set_panel_home_menu_settingRequest1 inValue = new PanelServiceController.set_panel_home_menu_settingRequest1();
            inValue.set_panel_home_menu_settingRequest = set_panel_home_menu_settingRequest;
            PanelServiceController.set_panel_home_menu_settingResponse1 retVal = ((PanelServiceController.panel_setting)(this)).set_panel_home_menu_setting(inValue);
            return retVal.set_panel_home_menu_settingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PanelServiceController.get_panel_home_menu_settingResponse1 PanelServiceController.panel_setting.get_panel_home_menu_setting(PanelServiceController.get_panel_home_menu_settingRequest1 request) {
            return base.Channel.get_panel_home_menu_setting(request);
        }
        
        public PanelServiceController.get_panel_home_menu_settingResponse get_panel_home_menu_setting(PanelServiceController.get_panel_home_menu_settingRequest get_panel_home_menu_settingRequest) {
            PanelServiceController.get_panel_home_menu_settingRequest1 inValue = new PanelServiceController.get_panel_home_menu_settingRequest1();
            inValue.get_panel_home_menu_settingRequest = get_panel_home_menu_settingRequest;
            PanelServiceController.get_panel_home_menu_settingResponse1 retVal = ((PanelServiceController.panel_setting)(this)).get_panel_home_menu_setting(inValue);
            return retVal.get_panel_home_menu_settingResponse;
        }
    }
}

#pragma warning restore 1591
