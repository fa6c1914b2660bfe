namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class JOB_CHILD_ELEMENT_FAX_ENTRY {
        
        private string fax_numberField;

        private int connection_beginning_speedField;
        
        private bool connection_beginning_speedFieldSpecified;

        private string ecmField;

        private string fcode_sub_addressField;

        private string fcode_passwordField;
        
        private int code_key_idField;
        
        private bool code_key_idFieldSpecified;
        
        private string code_send_settingField;
        
        private int code_box_numberField;
        
        private bool code_box_numberFieldSpecified;

        private string code_box_settingField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string fax_number {
            get {
                return this.fax_numberField;
            }
            set {
                this.fax_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int connection_beginning_speed {
            get {
                return this.connection_beginning_speedField;
            }
            set {
                this.connection_beginning_speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_beginning_speedSpecified {
            get {
                return this.connection_beginning_speedFieldSpecified;
            }
            set {
                this.connection_beginning_speedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ecm {
            get {
                return this.ecmField;
            }
            set {
                this.ecmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string fcode_sub_address {
            get {
                return this.fcode_sub_addressField;
            }
            set {
                this.fcode_sub_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string fcode_password {
            get {
                return this.fcode_passwordField;
            }
            set {
                this.fcode_passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int code_key_id {
            get {
                return this.code_key_idField;
            }
            set {
                this.code_key_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_key_idSpecified {
            get {
                return this.code_key_idFieldSpecified;
            }
            set {
                this.code_key_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string code_send_setting {
            get {
                return this.code_send_settingField;
            }
            set {
                this.code_send_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int code_box_number {
            get {
                return this.code_box_numberField;
            }
            set {
                this.code_box_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_numberSpecified {
            get {
                return this.code_box_numberFieldSpecified;
            }
            set {
                this.code_box_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string code_box_setting {
            get {
                return this.code_box_settingField;
            }
            set {
                this.code_box_settingField = value;
            }
        }
    }
}
