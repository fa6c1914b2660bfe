namespace SELLELOR.Controller.PanelServiceController {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_LIST_ERROR_INFORMATION_ENTRY {
        
        private WORKFLOW_INFORMATION_ENTRY workflow_informationField;
        
        private string resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WORKFLOW_INFORMATION_ENTRY workflow_information {
            get {
                return this.workflow_informationField;
            }
            set {
                this.workflow_informationField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_INFORMATION_ENTRY {
        
        private string passwordField;
        
        private WORKFLOW_COMMON_ENTRY commonField;
        
        private JOB_WORKFLOW_INFORMATION_ENTRY job_workflow_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public WORKFLOW_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public JOB_WORKFLOW_INFORMATION_ENTRY job_workflow_settings {
            get {
                return this.job_workflow_settingsField;
            }
            set {
                this.job_workflow_settingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_COMMON_ENTRY {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string workflow_typeField;
        
        private string display_typeField;
        
        private string workflow_nameField;
        
        private string owner_nameField;
        
        private string owner_typeField;
        
        private string published_settingField;
        
        private string data_retention_typeField;
        
        private string job_typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string workflow_type {
            get {
                return this.workflow_typeField;
            }
            set {
                this.workflow_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string display_type {
            get {
                return this.display_typeField;
            }
            set {
                this.display_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string workflow_name {
            get {
                return this.workflow_nameField;
            }
            set {
                this.workflow_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string owner_name {
            get {
                return this.owner_nameField;
            }
            set {
                this.owner_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string owner_type {
            get {
                return this.owner_typeField;
            }
            set {
                this.owner_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string published_setting {
            get {
                return this.published_settingField;
            }
            set {
                this.published_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string data_retention_type {
            get {
                return this.data_retention_typeField;
            }
            set {
                this.data_retention_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string job_type {
            get {
                return this.job_typeField;
            }
            set {
                this.job_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_WORKFLOW_INFORMATION_ENTRY {
        
        private COMMON_WORKFLOW_INFORMATION_ENTRY common_workflow_settingsField;
        
        private COPY_WORKFLOW_INFORMATION_ENTRY copy_workflow_settingsField;
        
        private SEND_WORKFLOW_INFORMATION_ENTRY send_workflow_settingsField;
        
        private FAX_WORKFLOW_INFORMATION_ENTRY fax_workflow_settingsField;
        
        private EXT_SEND_WORKFLOW_INFORMATION_ENTRY ext_send_workflow_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public COMMON_WORKFLOW_INFORMATION_ENTRY common_workflow_settings {
            get {
                return this.common_workflow_settingsField;
            }
            set {
                this.common_workflow_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COPY_WORKFLOW_INFORMATION_ENTRY copy_workflow_settings {
            get {
                return this.copy_workflow_settingsField;
            }
            set {
                this.copy_workflow_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SEND_WORKFLOW_INFORMATION_ENTRY send_workflow_settings {
            get {
                return this.send_workflow_settingsField;
            }
            set {
                this.send_workflow_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public FAX_WORKFLOW_INFORMATION_ENTRY fax_workflow_settings {
            get {
                return this.fax_workflow_settingsField;
            }
            set {
                this.fax_workflow_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public EXT_SEND_WORKFLOW_INFORMATION_ENTRY ext_send_workflow_settings {
            get {
                return this.ext_send_workflow_settingsField;
            }
            set {
                this.ext_send_workflow_settingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COMMON_WORKFLOW_INFORMATION_ENTRY {
        
        private string[] display_itemField;
        
        private DESTINATION_ENTRY metadata_destination_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute("display_item", Order=0)]
        public string[] display_item {
            get {
                return this.display_itemField;
            }
            set {
                this.display_itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DESTINATION_ENTRY metadata_destination_settings {
            get {
                return this.metadata_destination_settingsField;
            }
            set {
                this.metadata_destination_settingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DESTINATION_ENTRY {
        
        private JOB_CHILD_ELEMENT_SMB_ENTRY smb_settingsField;
        
        private JOB_CHILD_ELEMENT_FTP_ENTRY ftp_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public JOB_CHILD_ELEMENT_SMB_ENTRY smb_settings {
            get {
                return this.smb_settingsField;
            }
            set {
                this.smb_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public JOB_CHILD_ELEMENT_FTP_ENTRY ftp_settings {
            get {
                return this.ftp_settingsField;
            }
            set {
                this.ftp_settingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_SMB_ENTRY {
        
        private string server_nameField;
        
        private string file_pathField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private string login_nameField;
        
        private string login_passwordField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_FTP_ENTRY {
        
        private string server_nameField;
        
        private string file_pathField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private string login_nameField;
        
        private string login_passwordField;
        
        private string secure_sendField;
        
        private string[] encrypt_typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("encrypt_type", Order=6)]
        public string[] encrypt_type {
            get {
                return this.encrypt_typeField;
            }
            set {
                this.encrypt_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COPY_WORKFLOW_INFORMATION_ENTRY {
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY job_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PANEL_PROGRAM_JOB_SETTING_ENTRY job_settings {
            get {
                return this.job_settingsField;
            }
            set {
                this.job_settingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class PANEL_PROGRAM_JOB_SETTING_ENTRY {
        
        private JOB_NAME_ENTRY job_nameField;
        
        private JOB_FINISH_NOTICE_ENTRY job_finish_noticeField;
        
        private string priority_override_settingField;
        
        private SCAN_SETTING_ENTRY scan_settingField;
        
        private PRINT_SETTING_ENTRY print_settingField;
        
        private BATES_STAMP_ENTRY bates_stampField;
        
        private IMAGE_EDIT_SETTING_ENTRY image_edit_settingField;
        
        private FILE_SETTING_ENTRY file_settingField;
        
        private COPY_SETTING_ENTRY copy_settingField;
        
        private FINISHING_PROCESS_SETTING_ENTRY finishing_process_settingField;
        
        private SEND_SETTING_ENTRY send_settingField;
        
        private SEND_AND_STORE_SETTING_ENTRY send_and_store_settingField;
        
        private TIMER_SEND_SETTING_ENTRY timer_send_settingField;
        
        private RECEPTION_SETTING_ENTRY reception_settingField;
        
        private SEND_AND_PRINT_SETTING_ENTRY send_and_print_settingField;
        
        private string auto_file_deletionField;
        
        private FILE_REGISTER_SETTING_ENTRY file_register_settingField;
        
        private JOB_CHILD_ELEMENT_ENTRY job_child_element_settingField;
        
        private string result_report_settingField;
        
        private string display_sending_file_sizeField;
        
        private OUTPUT_CUSTOM_RANGE_SETTING_ENTRY custom_range_settingField;
        
        private string silent_modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public JOB_NAME_ENTRY job_name {
            get {
                return this.job_nameField;
            }
            set {
                this.job_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public JOB_FINISH_NOTICE_ENTRY job_finish_notice {
            get {
                return this.job_finish_noticeField;
            }
            set {
                this.job_finish_noticeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string priority_override_setting {
            get {
                return this.priority_override_settingField;
            }
            set {
                this.priority_override_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SCAN_SETTING_ENTRY scan_setting {
            get {
                return this.scan_settingField;
            }
            set {
                this.scan_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public PRINT_SETTING_ENTRY print_setting {
            get {
                return this.print_settingField;
            }
            set {
                this.print_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BATES_STAMP_ENTRY bates_stamp {
            get {
                return this.bates_stampField;
            }
            set {
                this.bates_stampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public IMAGE_EDIT_SETTING_ENTRY image_edit_setting {
            get {
                return this.image_edit_settingField;
            }
            set {
                this.image_edit_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public FILE_SETTING_ENTRY file_setting {
            get {
                return this.file_settingField;
            }
            set {
                this.file_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public COPY_SETTING_ENTRY copy_setting {
            get {
                return this.copy_settingField;
            }
            set {
                this.copy_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public FINISHING_PROCESS_SETTING_ENTRY finishing_process_setting {
            get {
                return this.finishing_process_settingField;
            }
            set {
                this.finishing_process_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public SEND_SETTING_ENTRY send_setting {
            get {
                return this.send_settingField;
            }
            set {
                this.send_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public SEND_AND_STORE_SETTING_ENTRY send_and_store_setting {
            get {
                return this.send_and_store_settingField;
            }
            set {
                this.send_and_store_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public TIMER_SEND_SETTING_ENTRY timer_send_setting {
            get {
                return this.timer_send_settingField;
            }
            set {
                this.timer_send_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public RECEPTION_SETTING_ENTRY reception_setting {
            get {
                return this.reception_settingField;
            }
            set {
                this.reception_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public SEND_AND_PRINT_SETTING_ENTRY send_and_print_setting {
            get {
                return this.send_and_print_settingField;
            }
            set {
                this.send_and_print_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string auto_file_deletion {
            get {
                return this.auto_file_deletionField;
            }
            set {
                this.auto_file_deletionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public FILE_REGISTER_SETTING_ENTRY file_register_setting {
            get {
                return this.file_register_settingField;
            }
            set {
                this.file_register_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public JOB_CHILD_ELEMENT_ENTRY job_child_element_setting {
            get {
                return this.job_child_element_settingField;
            }
            set {
                this.job_child_element_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string result_report_setting {
            get {
                return this.result_report_settingField;
            }
            set {
                this.result_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string display_sending_file_size {
            get {
                return this.display_sending_file_sizeField;
            }
            set {
                this.display_sending_file_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public OUTPUT_CUSTOM_RANGE_SETTING_ENTRY custom_range_setting {
            get {
                return this.custom_range_settingField;
            }
            set {
                this.custom_range_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string silent_mode {
            get {
                return this.silent_modeField;
            }
            set {
                this.silent_modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_NAME_ENTRY {
        
        private string job_nameField;
        
        private string additional_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string job_name {
            get {
                return this.job_nameField;
            }
            set {
                this.job_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string additional_information {
            get {
                return this.additional_informationField;
            }
            set {
                this.additional_informationField = value;
            }
        }
    }
}
