namespace SELLELOR.Controller.PanelServiceController {

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", ConfigurationName="panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface panel_setting {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_service_i" +
            "nformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_service_informationResponse1 get_service_information(get_service_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/set_panel_confi" +
            "guration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        set_panel_configurationResponse1 set_panel_configuration(set_panel_configurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_confi" +
            "guration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_configurationResponse1 get_panel_configuration(get_panel_configurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/add_one_touch_" +
            "key", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        add_one_touch_keyResponse1 add_one_touch_key(add_one_touch_keyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/update_one_tou" +
            "ch_key", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        update_one_touch_keyResponse1 update_one_touch_key(update_one_touch_keyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/delete_one_tou" +
            "ch_key", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_one_touch_keyResponse1 delete_one_touch_key(delete_one_touch_keyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/search_one_to" +
            "uch_key_by_id", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_one_touch_key_by_idResponse1 search_one_touch_key_by_id(search_one_touch_key_by_idRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_one_touch_" +
            "key_count", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_one_touch_key_countResponse1 get_one_touch_key_count(get_one_touch_key_countRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/create_one_to" +
            "uch_key_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        create_one_touch_key_enumerationResponse1 create_one_touch_key_enumeration(create_one_touch_key_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_one_touch_" +
            "key_list", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_one_touch_key_listResponse1 get_one_touch_key_list(get_one_touch_key_listRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/destroy_one_t" +
            "ouch_key_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        destroy_one_touch_key_enumerationResponse1 destroy_one_touch_key_enumeration(destroy_one_touch_key_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/add_panel_prog" +
            "ram", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        add_panel_programResponse1 add_panel_program(add_panel_programRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/update_panel_p" +
            "rogram", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        update_panel_programResponse1 update_panel_program(update_panel_programRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/delete_panel_p" +
            "rogram", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_panel_programResponse1 delete_panel_program(delete_panel_programRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/search_panel_" +
            "program_by_id", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_panel_program_by_idResponse1 search_panel_program_by_id(search_panel_program_by_idRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_prog" +
            "ram_count", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_program_countResponse1 get_panel_program_count(get_panel_program_countRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/create_panel_" +
            "program_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        create_panel_program_enumerationResponse1 create_panel_program_enumeration(create_panel_program_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_prog" +
            "ram_list", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_program_listResponse1 get_panel_program_list(get_panel_program_listRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/destroy_panel" +
            "_program_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        destroy_panel_program_enumerationResponse1 destroy_panel_program_enumeration(destroy_panel_program_enumerationRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_workflow_i" +
            "nformation_count", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_workflow_information_countResponse1 get_workflow_information_count(get_workflow_information_countRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/create_workfl" +
            "ow_information_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        create_workflow_information_enumerationResponse1 create_workflow_information_enumeration(create_workflow_information_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_workflow_i" +
            "nformation_list", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_workflow_information_listResponse1 get_workflow_information_list(get_workflow_information_listRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/destroy_workfl" +
            "ow_information_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        destroy_workflow_information_enumerationResponse1 destroy_workflow_information_enumeration(destroy_workflow_information_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_detail_wor" +
            "kflow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_detail_workflow_informationResponse1 get_detail_workflow_information(get_detail_workflow_informationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/add_workflow_i" +
            "nformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        add_workflow_informationResponse1 add_workflow_information(add_workflow_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/update_workfl" +
            "ow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        update_workflow_informationResponse1 update_workflow_information(update_workflow_informationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/delete_workfl" +
            "ow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_workflow_informationResponse1 delete_workflow_information(delete_workflow_informationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/delete_all_wo" +
            "rkflow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_all_workflow_informationResponse1 delete_all_workflow_information(delete_all_workflow_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/search_workflo" +
            "w_information_by_name", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_workflow_information_by_nameResponse1 search_workflow_information_by_name(search_workflow_information_by_nameRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/search_workflow" +
            "_information_by_id", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_workflow_information_by_idResponse1 search_workflow_information_by_id(search_workflow_information_by_idRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_job_defaul" +
            "t_configuration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_job_default_configurationResponse1 get_job_default_configuration(get_job_default_configurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/set_panel_quic" +
            "k_setup_registration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        set_panel_quick_setup_registrationResponse1 set_panel_quick_setup_registration(set_panel_quick_setup_registrationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_quic" +
            "k_setup_registration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_quick_setup_registrationResponse1 get_panel_quick_setup_registration(get_panel_quick_setup_registrationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/set_panel_shor" +
            "tcut_setting", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        set_panel_shortcut_settingResponse1 set_panel_shortcut_setting(set_panel_shortcut_settingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_shor" +
            "tcut_setting", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_shortcut_settingResponse1 get_panel_shortcut_setting(get_panel_shortcut_settingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/add_digital_no" +
            "te", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        add_digital_noteResponse1 add_digital_note(add_digital_noteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/update_digital" +
            "_note", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        update_digital_noteResponse1 update_digital_note(update_digital_noteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/delete_digita" +
            "l_note", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_digital_noteResponse1 delete_digital_note(delete_digital_noteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/search_digita" +
            "l_note_by_id", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_digital_note_by_idResponse1 search_digital_note_by_id(search_digital_note_by_idRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/change_priorit" +
            "y_digital_note", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        change_priority_digital_noteResponse1 change_priority_digital_note(change_priority_digital_noteRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_digital_n" +
            "ote_count", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_digital_note_countResponse1 get_digital_note_count(get_digital_note_countRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/create_digita" +
            "l_note_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        create_digital_note_enumerationResponse1 create_digital_note_enumeration(create_digital_note_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_digital_n" +
            "ote_list", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_digital_note_listResponse1 get_digital_note_list(get_digital_note_listRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/destroy_digit" +
            "al_note_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        destroy_digital_note_enumerationResponse1 destroy_digital_note_enumeration(destroy_digital_note_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_home" +
            "_menu_item_capability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_home_menu_item_capabilityResponse1 get_panel_home_menu_item_capability(get_panel_home_menu_item_capabilityRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/set_panel_home" +
            "_menu_item", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        set_panel_home_menu_itemResponse1 set_panel_home_menu_item(set_panel_home_menu_itemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_home" +
            "_menu_item", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_home_menu_itemResponse1 get_panel_home_menu_item(get_panel_home_menu_itemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_func" +
            "tion_key_assign_item_capability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_function_key_assign_item_capabilityResponse1 get_panel_function_key_assign_item_capability(get_panel_function_key_assign_item_capabilityRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/set_panel_func" +
            "tion_key_assign_item", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        set_panel_function_key_assign_itemResponse1 set_panel_function_key_assign_item(set_panel_function_key_assign_itemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_func" +
            "tion_key_assign_item", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_function_key_assign_itemResponse1 get_panel_function_key_assign_item(get_panel_function_key_assign_itemRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_home" +
            "_menu_setting_capability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_home_menu_setting_capabilityResponse1 get_panel_home_menu_setting_capability(get_panel_home_menu_setting_capabilityRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/set_panel_home" +
            "_menu_setting", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        set_panel_home_menu_settingResponse1 set_panel_home_menu_setting(set_panel_home_menu_settingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting/get_panel_home" +
            "_menu_setting", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_panel_home_menu_settingResponse1 get_panel_home_menu_setting(get_panel_home_menu_settingRequest1 request);
    }
}
