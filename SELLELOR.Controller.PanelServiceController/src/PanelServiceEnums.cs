namespace SELLELOR.Controller.PanelServiceController
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum FUNCTION_KEY_ASSIGN_ITEM_TYPE {
        
        COPY,
        
        SEND,
        
        FAX,
        
        USER_BOX,
        
        JOB_BOX,
        
        EASY_BOX,
        
        FAX_BOX,
        
        PROGRAM,
        
        APPLICATION,
        
        INTERNET,
        
        FIERY,
        
        PULL_PRINT,
        
        SCAN_TO_ME_EMAIL,
        
        SCAN_TO_ME_SMB,
        
        BOX_TO_ME_EMAIL,
        
        BOX_TO_ME_SMB,
        
        FAX_POLLING_BOX,
        
        WIZARD,
        
        SCENARIO,
        
        NONE,
        
        FAX_SERVER,
        
        FAX_CONFIRMATION_BOX,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum PANEL_SETTING_ENTRY_TYPE {
        
        ALL,
        
        MAIN_AREA,
        
        UTILITY_AREA,
        
        BACKGROUND,
        
        UTILITY_AREA_ALWAYS_DISPLAYED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum RESULT_CODE_TYPE {
        
        SUCCESS,
        
        ACCESS_ERROR,
        
        INTERNAL_ERROR,
        
        INVALID_VALUE_ERROR,
        
        INDIVIDUAL_ERROR,
        
        CAPABILITY_ERROR,
        
        PREPARING_NOW,
        
        OVERLAPED_ID_ERROR,
        
        ALL_GET_COMPLETE,
        
        SYSTEM_BUSY_ERROR,
        
        MAXIMUM_INFORMATION_ERROR,
        
        INFORMATION_NOT_FOUND_ERROR,
        
        NOT_SUPPORTED_ERROR,
        
        DEEP_SLEEP_NOW_ERROR,
        
        INVALID_PASSWORD_ERROR,
        
        MACHINE_CODE_ERROR,
        
        NOT_ACCEPTED_ERROR,
    }
}
