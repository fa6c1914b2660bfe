namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class EXT_SEND_WORKFLOW_INFORMATION_ENTRY {
        
        private DESTINATION_ENTRY destination_settingsField;
        
        private WORKFLOW_SETTINGS_ENTRY[] workflow_settingsField;
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY job_settingsField;
        
        private string job_startField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DESTINATION_ENTRY destination_settings {
            get {
                return this.destination_settingsField;
            }
            set {
                this.destination_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("workflow_settings", Order=1)]
        public WORKFLOW_SETTINGS_ENTRY[] workflow_settings {
            get {
                return this.workflow_settingsField;
            }
            set {
                this.workflow_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PANEL_PROGRAM_JOB_SETTING_ENTRY job_settings {
            get {
                return this.job_settingsField;
            }
            set {
                this.job_settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string job_start {
            get {
                return this.job_startField;
            }
            set {
                this.job_startField = value;
            }
        }
    }
}
