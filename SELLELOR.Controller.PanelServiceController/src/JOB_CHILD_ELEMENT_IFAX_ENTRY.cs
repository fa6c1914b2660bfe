namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class JOB_CHILD_ELEMENT_IFAX_ENTRY {
        
        private string addressField;

        private string modeField;
        
        private string[] send_resolutionField;
        
        private string file_formatField;
        
        private string file_sizeField;
        
        private string sending_modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("send_resolution", Order=2)]
        public string[] send_resolution {
            get {
                return this.send_resolutionField;
            }
            set {
                this.send_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string sending_mode {
            get {
                return this.sending_modeField;
            }
            set {
                this.sending_modeField = value;
            }
        }
    }
}
