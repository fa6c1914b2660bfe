namespace SELLELOR.Controller.PanelServiceController {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class PANEL_QUICK_SETUP_ENTRY {
        
        private COPY_QUICK_SETUP_ENTRY copyField;
        
        private SEND_QUICK_SETUP_ENTRY sendField;
        
        private BOX_STORE_FILE_QUICK_SETUP_ENTRY box_storeField;
        
        private BOX_PRINT_QUICK_SETUP_ENTRY box_printField;
        
        private BOX_SEND_QUICK_SETUP_ENTRY box_sendField;
        
        private FAX_QUICK_SETUP_ENTRY faxField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public COPY_QUICK_SETUP_ENTRY copy {
            get {
                return this.copyField;
            }
            set {
                this.copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public SEND_QUICK_SETUP_ENTRY send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BOX_STORE_FILE_QUICK_SETUP_ENTRY box_store {
            get {
                return this.box_storeField;
            }
            set {
                this.box_storeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BOX_PRINT_QUICK_SETUP_ENTRY box_print {
            get {
                return this.box_printField;
            }
            set {
                this.box_printField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BOX_SEND_QUICK_SETUP_ENTRY box_send {
            get {
                return this.box_sendField;
            }
            set {
                this.box_sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public FAX_QUICK_SETUP_ENTRY fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
    }
}
