namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class JOB_CHILD_ELEMENT_ENTRY {
        
        private JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_informationField;
        
        private JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_informationField;
        
        private JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_informationField;
        
        private JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_informationField;
        
        private JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_informationField;

        private JOB_CHILD_ELEMENT_BOX_FORM_ENTRY[] box_form_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_IN_ENTRY[] box_in_informationField;

        private JOB_CHILD_ELEMENT_BOX_OUT_ENTRY[] box_out_informationField;

        private JOB_CHILD_ELEMENT_APPLICATION_ENTRY[] application_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("email_information", Order=0)]
        public JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ftp_information", Order=1)]
        public JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("smb_information", Order=2)]
        public JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ifax_information", Order=3)]
        public JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_information {
            get {
                return this.ifax_informationField;
            }
            set {
                this.ifax_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fax_information", Order=4)]
        public JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_form_information", Order=5)]
        public JOB_CHILD_ELEMENT_BOX_FORM_ENTRY[] box_form_information {
            get {
                return this.box_form_informationField;
            }
            set {
                this.box_form_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_in_information", Order=6)]
        public JOB_CHILD_ELEMENT_BOX_IN_ENTRY[] box_in_information {
            get {
                return this.box_in_informationField;
            }
            set {
                this.box_in_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_out_information", Order=7)]
        public JOB_CHILD_ELEMENT_BOX_OUT_ENTRY[] box_out_information {
            get {
                return this.box_out_informationField;
            }
            set {
                this.box_out_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("application_information", Order=8)]
        public JOB_CHILD_ELEMENT_APPLICATION_ENTRY[] application_information {
            get {
                return this.application_informationField;
            }
            set {
                this.application_informationField = value;
            }
        }
    }
}
