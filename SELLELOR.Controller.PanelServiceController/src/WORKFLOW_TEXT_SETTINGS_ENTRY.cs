namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class WORKFLOW_TEXT_SETTINGS_ENTRY {
        
        private string initial_textField;
        
        private string prohibit_inputField;
        
        private string maskField;
        
        private int upper_limitField;
        
        private bool upper_limitFieldSpecified;
        
        private string multi_lineField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string initial_text {
            get {
                return this.initial_textField;
            }
            set {
                this.initial_textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string prohibit_input {
            get {
                return this.prohibit_inputField;
            }
            set {
                this.prohibit_inputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int upper_limit {
            get {
                return this.upper_limitField;
            }
            set {
                this.upper_limitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upper_limitSpecified {
            get {
                return this.upper_limitFieldSpecified;
            }
            set {
                this.upper_limitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string multi_line {
            get {
                return this.multi_lineField;
            }
            set {
                this.multi_lineField = value;
            }
        }
    }
}
