namespace SELLELOR.Controller.PanelServiceController {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_QUICK_SETUP_ENTRY {
        
        private string original_sizeField;
        
        private string _2_side_book_originalField;
        
        private string sending_sizeField;
        
        private string original_orientationField;
        
        private string file_formatField;
        
        private string densityField;
        
        private string original_imageField;
        
        private string scan_resolutionField;
        
        private string fax_tx_resolutionField;
        
        private string color_selectionField;
        
        private string zoomField;
        
        private string continuous_scanField;
        
        private string background_density_adjustmentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string original_size {
            get {
                return this.original_sizeField;
            }
            set {
                this.original_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string _2_side_book_original {
            get {
                return this._2_side_book_originalField;
            }
            set {
                this._2_side_book_originalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string sending_size {
            get {
                return this.sending_sizeField;
            }
            set {
                this.sending_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string original_orientation {
            get {
                return this.original_orientationField;
            }
            set {
                this.original_orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string original_image {
            get {
                return this.original_imageField;
            }
            set {
                this.original_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string scan_resolution {
            get {
                return this.scan_resolutionField;
            }
            set {
                this.scan_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string fax_tx_resolution {
            get {
                return this.fax_tx_resolutionField;
            }
            set {
                this.fax_tx_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string color_selection {
            get {
                return this.color_selectionField;
            }
            set {
                this.color_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string continuous_scan {
            get {
                return this.continuous_scanField;
            }
            set {
                this.continuous_scanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string background_density_adjustment {
            get {
                return this.background_density_adjustmentField;
            }
            set {
                this.background_density_adjustmentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COPY_QUICK_SETUP_ENTRY {
        
        private string paper_selectionField;
        
        private string zoomField;
        
        private string staple_punchField;
        
        private string densityField;
        
        private string duplexField;
        
        private string combineField;
        
        private string collate_offsetField;
        
        private string original_imageField;
        
        private string original_sizeField;
        
        private string original_orientationField;
        
        private string color_selectionField;
        
        private string continuous_scanField;
        
        private string background_density_adjustmentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string paper_selection {
            get {
                return this.paper_selectionField;
            }
            set {
                this.paper_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string staple_punch {
            get {
                return this.staple_punchField;
            }
            set {
                this.staple_punchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string combine {
            get {
                return this.combineField;
            }
            set {
                this.combineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string collate_offset {
            get {
                return this.collate_offsetField;
            }
            set {
                this.collate_offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string original_image {
            get {
                return this.original_imageField;
            }
            set {
                this.original_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string original_size {
            get {
                return this.original_sizeField;
            }
            set {
                this.original_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string original_orientation {
            get {
                return this.original_orientationField;
            }
            set {
                this.original_orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string color_selection {
            get {
                return this.color_selectionField;
            }
            set {
                this.color_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string continuous_scan {
            get {
                return this.continuous_scanField;
            }
            set {
                this.continuous_scanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string background_density_adjustment {
            get {
                return this.background_density_adjustmentField;
            }
            set {
                this.background_density_adjustmentField = value;
            }
        }
    }
}
