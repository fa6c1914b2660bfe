namespace LanreraService.SellelorServiceController {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", ConfigurationName="sellelor_settings")]
    public interface sellelor_settings {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_service_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_service_informationResponse1 get_service_information(get_service_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/login_system", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        login_systemResponse1 login_system(login_systemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/logout_system", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        logout_systemResponse1 logout_system(logout_systemRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_authentication_status", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_authentication_statusResponse1 get_authentication_status(get_authentication_statusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_user_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_user_informationResponse1 get_user_information(get_user_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_sending_workflow_information_count", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_sending_workflow_information_countResponse1 get_sending_workflow_information_count(get_sending_workflow_information_countRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/create_sending_workflow_information_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        create_sending_workflow_information_enumerationResponse1 create_sending_workflow_information_enumeration(create_sending_workflow_information_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_sending_workflow_information_list", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_sending_workflow_information_listResponse1 get_sending_workflow_information_list(get_sending_workflow_information_listRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/destroy_sending_workflow_information_enumeration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        destroy_sending_workflow_information_enumerationResponse1 destroy_sending_workflow_information_enumeration(destroy_sending_workflow_information_enumerationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_detail_sending_worklow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_detail_sending_worklow_informationResponse1 get_detail_sending_worklow_information(get_detail_sending_worklow_informationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/add_sending_workflow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        add_sending_workflow_informationResponse1 add_sending_workflow_information(add_sending_workflow_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/update_sending_workflow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        update_sending_workflow_informationResponse1 update_sending_workflow_information(update_sending_workflow_informationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/delete_sending_workflow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_sending_workflow_informationResponse1 delete_sending_workflow_information(delete_sending_workflow_informationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/delete_all_sending_workflow_information", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        delete_all_sending_workflow_informationResponse1 delete_all_sending_workflow_information(delete_all_sending_workflow_informationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/search_sending_workflow_information_by_name", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_sending_workflow_information_by_nameResponse1 search_sending_workflow_information_by_name(search_sending_workflow_information_by_nameRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/search_sending_workflow_information_by_id", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        search_sending_workflow_information_by_idResponse1 search_sending_workflow_information_by_id(search_sending_workflow_information_by_idRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.jalrovikmita.com/ws/sellelor_settings/get_metadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        get_metadataResponse1 get_metadata(get_metadataRequest1 request);
    }
}
