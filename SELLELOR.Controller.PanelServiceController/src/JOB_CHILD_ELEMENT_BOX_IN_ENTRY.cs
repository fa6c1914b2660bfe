namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class JOB_CHILD_ELEMENT_BOX_IN_ENTRY {
        
        private string fax_file_nameField;

        private string passwordField;
        
        private int fax_sending_documentField;
        
        private bool fax_sending_documentFieldSpecified;
        
        private uint document_page_idField;
        
        private bool document_page_idFieldSpecified;

        private string box_typeField;

        private uint document_idField;
        
        private bool document_idFieldSpecified;

        private uint box_idField;
        
        private bool box_idFieldSpecified;
        
        private int resultField;
        
        private bool resultFieldSpecified;

        private string file_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string fax_file_name {
            get {
                return this.fax_file_nameField;
            }
            set {
                this.fax_file_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int fax_sending_document {
            get {
                return this.fax_sending_documentField;
            }
            set {
                this.fax_sending_documentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_sending_documentSpecified {
            get {
                return this.fax_sending_documentFieldSpecified;
            }
            set {
                this.fax_sending_documentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint document_page_id {
            get {
                return this.document_page_idField;
            }
            set {
                this.document_page_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_page_idSpecified {
            get {
                return this.document_page_idFieldSpecified;
            }
            set {
                this.document_page_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public uint document_id {
            get {
                return this.document_idField;
            }
            set {
                this.document_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_idSpecified {
            get {
                return this.document_idFieldSpecified;
            }
            set {
                this.document_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public uint box_id {
            get {
                return this.box_idField;
            }
            set {
                this.box_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_idSpecified {
            get {
                return this.box_idFieldSpecified;
            }
            set {
                this.box_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resultSpecified {
            get {
                return this.resultFieldSpecified;
            }
            set {
                this.resultFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
    }
}
