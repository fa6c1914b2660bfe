namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PROPERTY_ENTRY {
        
        private WORKFLOW_TEXT_SETTINGS_ENTRY workflow_text_settingsField;
        
        private WORKFLOW_LIST_SETTINGS_ENTRY workflow_list_settingsField;
        
        private WORKFLOW_DATETIME_SETTINGS_ENTRY workflow_datetime_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WORKFLOW_TEXT_SETTINGS_ENTRY workflow_text_settings {
            get {
                return this.workflow_text_settingsField;
            }
            set {
                this.workflow_text_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public WORKFLOW_LIST_SETTINGS_ENTRY workflow_list_settings {
            get {
                return this.workflow_list_settingsField;
            }
            set {
                this.workflow_list_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public WORKFLOW_DATETIME_SETTINGS_ENTRY workflow_datetime_settings {
            get {
                return this.workflow_datetime_settingsField;
            }
            set {
                this.workflow_datetime_settingsField = value;
            }
        }
    }
}
