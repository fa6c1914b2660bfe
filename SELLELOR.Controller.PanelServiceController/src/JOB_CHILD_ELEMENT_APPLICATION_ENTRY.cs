namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class JOB_CHILD_ELEMENT_APPLICATION_ENTRY {
        
        private string registration_nameField;

        private string application_kindField;

        private string sidField;

        private string psp_idField;

        private string metadata_pathField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string registration_name {
            get {
                return this.registration_nameField;
            }
            set {
                this.registration_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string application_kind {
            get {
                return this.application_kindField;
            }
            set {
                this.application_kindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string sid {
            get {
                return this.sidField;
            }
            set {
                this.sidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string psp_id {
            get {
                return this.psp_idField;
            }
            set {
                this.psp_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string metadata_path {
            get {
                return this.metadata_pathField;
            }
            set {
                this.metadata_pathField = value;
            }
        }
    }
}
