namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class FAX_WORKFLOW_INFORMATION_ENTRY {
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY fax_job_settingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PANEL_PROGRAM_JOB_SETTING_ENTRY fax_job_settings {
            get {
                return this.fax_job_settingsField;
            }
            set {
                this.fax_job_settingsField = value;
            }
        }
    }
}
