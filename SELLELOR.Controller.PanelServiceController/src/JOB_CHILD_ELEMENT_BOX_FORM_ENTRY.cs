namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class JOB_CHILD_ELEMENT_BOX_FORM_ENTRY {
        
        private string passwordField;

        private uint document_page_idField;
        
        private bool document_page_idFieldSpecified;

        private string box_typeField;

        private uint box_idField;
        
        private bool box_idFieldSpecified;

        private uint document_idField;
        
        private bool document_idFieldSpecified;

        private string file_nameField;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
