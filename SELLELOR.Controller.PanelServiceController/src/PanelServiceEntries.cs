namespace SELLELOR.Controller.PanelServiceController {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class MP_TRAY_SETTING_ENTRY {
        private string size_input_modeField;
        private string paper_sizeField;
        private string paper_orientationField;
        private CUSTOM_SIZE_ENTRY custom_sizeField;
        private string media_typeField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string size_input_mode {
            get {
                return this.size_input_modeField;
            }
            set {
                this.size_input_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string paper_size {
            get {
                return this.paper_sizeField;
            }
            set {
                this.paper_sizeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string paper_orientation {
            get {
                return this.paper_orientationField;
            }
            set {
                this.paper_orientationField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CUSTOM_SIZE_ENTRY custom_size {
            get {
                return this.custom_sizeField;
            }
            set {
                this.custom_sizeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string media_type {
            get {
                return this.media_typeField;
            }
            set {
                this.media_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PAPER_EJECT_ENTRY {
        private string output_binField;
        private string output_faceField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string output_bin {
            get {
                return this.output_binField;
            }
            set {
                this.output_binField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string output_face {
            get {
                return this.output_faceField;
            }
            set {
                this.output_faceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class COMBINE_SETTING_ENTRY {
        private string modeField;
        private string layoutField;
        private string border_lineField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string layout {
            get {
                return this.layoutField;
            }
            set {
                this.layoutField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string border_line {
            get {
                return this.border_lineField;
            }
            set {
                this.border_lineField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PRINT_DUPLEX_SETTING_ENTRY {
        private string modeField;
        private string finishing_bindingField;
        private string book_original_copy_finishingField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string finishing_binding {
            get {
                return this.finishing_bindingField;
            }
            set {
                this.finishing_bindingField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string book_original_copy_finishing {
            get {
                return this.book_original_copy_finishingField;
            }
            set {
                this.book_original_copy_finishingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class BOOKLET_SETTING_ENTRY {
        private string modeField;
        private string binding_orientationField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string binding_orientation {
            get {
                return this.binding_orientationField;
            }
            set {
                this.binding_orientationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class MARGIN_SETTING_ENTRY {
        private string modeField;
        private int width_left_rightField;
        private bool width_left_rightFieldSpecified;
        private int width_top_bottomField;
        private bool width_top_bottomFieldSpecified;
        private string back_face_modeField;
        private int back_face_width_left_rightField;
        private bool back_face_width_left_rightFieldSpecified;
        private int back_face_width_top_bottomField;
        private bool back_face_width_top_bottomFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int width_left_right {
            get {
                return this.width_left_rightField;
            }
            set {
                this.width_left_rightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool width_left_rightSpecified {
            get {
                return this.width_left_rightFieldSpecified;
            }
            set {
                this.width_left_rightFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int width_top_bottom {
            get {
                return this.width_top_bottomField;
            }
            set {
                this.width_top_bottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool width_top_bottomSpecified {
            get {
                return this.width_top_bottomFieldSpecified;
            }
            set {
                this.width_top_bottomFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string back_face_mode {
            get {
                return this.back_face_modeField;
            }
            set {
                this.back_face_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int back_face_width_left_right {
            get {
                return this.back_face_width_left_rightField;
            }
            set {
                this.back_face_width_left_rightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_face_width_left_rightSpecified {
            get {
                return this.back_face_width_left_rightFieldSpecified;
            }
            set {
                this.back_face_width_left_rightFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int back_face_width_top_bottom {
            get {
                return this.back_face_width_top_bottomField;
            }
            set {
                this.back_face_width_top_bottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_face_width_top_bottomSpecified {
            get {
                return this.back_face_width_top_bottomFieldSpecified;
            }
            set {
                this.back_face_width_top_bottomFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class FORM_OVERLAY_SETTING_ENTRY {
        private string modeField;
        private int exposureField;
        private bool exposureFieldSpecified;
        private string overlay_methodField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int exposure {
            get {
                return this.exposureField;
            }
            set {
                this.exposureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exposureSpecified {
            get {
                return this.exposureFieldSpecified;
            }
            set {
                this.exposureFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string overlay_method {
            get {
                return this.overlay_methodField;
            }
            set {
                this.overlay_methodField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PAGE_SETTING_ENTRY {
        private string typeField;
        private int first_pageField;
        private bool first_pageFieldSpecified;
        private int start_page_numberField;
        private bool start_page_numberFieldSpecified;
        private string last_pageField;
        private int last_page_manual_settingField;
        private bool last_page_manual_settingFieldSpecified;
        private string denominatorField;
        private int denominator_manual_settingField;
        private bool denominator_manual_settingFieldSpecified;
        private string print_positionField;
        private FONT_SETTING_ENTRY font_settingField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int first_page {
            get {
                return this.first_pageField;
            }
            set {
                this.first_pageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool first_pageSpecified {
            get {
                return this.first_pageFieldSpecified;
            }
            set {
                this.first_pageFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int start_page_number {
            get {
                return this.start_page_numberField;
            }
            set {
                this.start_page_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_numberSpecified {
            get {
                return this.start_page_numberFieldSpecified;
            }
            set {
                this.start_page_numberFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string last_page {
            get {
                return this.last_pageField;
            }
            set {
                this.last_pageField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int last_page_manual_setting {
            get {
                return this.last_page_manual_settingField;
            }
            set {
                this.last_page_manual_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool last_page_manual_settingSpecified {
            get {
                return this.last_page_manual_settingFieldSpecified;
            }
            set {
                this.last_page_manual_settingFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string denominator {
            get {
                return this.denominatorField;
            }
            set {
                this.denominatorField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int denominator_manual_setting {
            get {
                return this.denominator_manual_settingField;
            }
            set {
                this.denominator_manual_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool denominator_manual_settingSpecified {
            get {
                return this.denominator_manual_settingFieldSpecified;
            }
            set {
                this.denominator_manual_settingFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string print_position {
            get {
                return this.print_positionField;
            }
            set {
                this.print_positionField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class FONT_SETTING_ENTRY {
        private string sizeField;
        private string[] styleField;
        private string typeField;
        private string colorField;
        private int densityField;
        private bool densityFieldSpecified;
        private string backgroundField;
        private int position_adjustment_left_rightField;
        private bool position_adjustment_left_rightFieldSpecified;
        private int position_adjustment_top_bottomField;
        private bool position_adjustment_top_bottomFieldSpecified;
        private string duplex_position_alignmentField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("style", Order=1)]
        public string[] style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified {
            get {
                return this.densityFieldSpecified;
            }
            set {
                this.densityFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string background {
            get {
                return this.backgroundField;
            }
            set {
                this.backgroundField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int position_adjustment_left_right {
            get {
                return this.position_adjustment_left_rightField;
            }
            set {
                this.position_adjustment_left_rightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_left_rightSpecified {
            get {
                return this.position_adjustment_left_rightFieldSpecified;
            }
            set {
                this.position_adjustment_left_rightFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int position_adjustment_top_bottom {
            get {
                return this.position_adjustment_top_bottomField;
            }
            set {
                this.position_adjustment_top_bottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_top_bottomSpecified {
            get {
                return this.position_adjustment_top_bottomFieldSpecified;
            }
            set {
                this.position_adjustment_top_bottomFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string duplex_position_alignment {
            get {
                return this.duplex_position_alignmentField;
            }
            set {
                this.duplex_position_alignmentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class BATES_STAMP_ENTRY {
        private STAMP_SETTING_ENTRY stamp_settingField;
        private STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY stamp_additional_information_settingField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public STAMP_SETTING_ENTRY stamp_setting {
            get {
                return this.stamp_settingField;
            }
            set {
                this.stamp_settingField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY stamp_additional_information_setting {
            get {
                return this.stamp_additional_information_settingField;
            }
            set {
                this.stamp_additional_information_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class STAMP_SETTING_ENTRY {
        private string modeField;
        private string stamp_charactersField;
        private string stamp_positionField;
        private FONT_SETTING_ENTRY font_settingField;
        private string stamp_additional_modeField;
        private string ornamental_stringField;
        private int rotation_angleField;
        private bool rotation_angleFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string stamp_additional_mode {
            get {
                return this.stamp_additional_modeField;
            }
            set {
                this.stamp_additional_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ornamental_string {
            get {
                return this.ornamental_stringField;
            }
            set {
                this.ornamental_stringField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int rotation_angle {
            get {
                return this.rotation_angleField;
            }
            set {
                this.rotation_angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rotation_angleSpecified {
            get {
                return this.rotation_angleFieldSpecified;
            }
            set {
                this.rotation_angleFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY {
        private string additional_information_modeField;
        private string[] additional_information_kindField;
        private string[] additional_information_charactersField;
        private string date_formatField;
        private int start_page_numberField;
        private bool start_page_numberFieldSpecified;
        private string stamp_positionField;
        private FONT_SETTING_ENTRY font_settingField;
        private int start_page_number_of_digitsField;
        private bool start_page_number_of_digitsFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string additional_information_mode {
            get {
                return this.additional_information_modeField;
            }
            set {
                this.additional_information_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("additional_information_kind", Order=1)]
        public string[] additional_information_kind {
            get {
                return this.additional_information_kindField;
            }
            set {
                this.additional_information_kindField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("additional_information_characters", Order=2)]
        public string[] additional_information_characters {
            get {
                return this.additional_information_charactersField;
            }
            set {
                this.additional_information_charactersField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string date_format {
            get {
                return this.date_formatField;
            }
            set {
                this.date_formatField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int start_page_number {
            get {
                return this.start_page_numberField;
            }
            set {
                this.start_page_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_numberSpecified {
            get {
                return this.start_page_numberFieldSpecified;
            }
            set {
                this.start_page_numberFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int start_page_number_of_digits {
            get {
                return this.start_page_number_of_digitsField;
            }
            set {
                this.start_page_number_of_digitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_number_of_digitsSpecified {
            get {
                return this.start_page_number_of_digitsFieldSpecified;
            }
            set {
                this.start_page_number_of_digitsFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class IMAGE_EDIT_SETTING_ENTRY {
        private string centeringField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string centering {
            get {
                return this.centeringField;
            }
            set {
                this.centeringField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class FILE_SETTING_ENTRY {
        private string file_formatField;
        private string jpeg_image_compression_qualityField;
        private string pdf_typeField;
        private string high_compression_pdf_qualityField;
        private ENCRYPTION_PDF_ENTRY encryption_pdfField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string jpeg_image_compression_quality {
            get {
                return this.jpeg_image_compression_qualityField;
            }
            set {
                this.jpeg_image_compression_qualityField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string pdf_type {
            get {
                return this.pdf_typeField;
            }
            set {
                this.pdf_typeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string high_compression_pdf_quality {
            get {
                return this.high_compression_pdf_qualityField;
            }
            set {
                this.high_compression_pdf_qualityField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ENCRYPTION_PDF_ENTRY encryption_pdf {
            get {
                return this.encryption_pdfField;
            }
            set {
                this.encryption_pdfField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class ENCRYPTION_PDF_ENTRY {
        private string open_password_modeField;
        private string print_password_modeField;
        private string encryption_levelField;
        private string document_passwordField;
        private string access_passwordField;
        private string print_permitField;
        private string edit_permitField;
        private string copy_accessibilityField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string open_password_mode {
            get {
                return this.open_password_modeField;
            }
            set {
                this.open_password_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string print_password_mode {
            get {
                return this.print_password_modeField;
            }
            set {
                this.print_password_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string encryption_level {
            get {
                return this.encryption_levelField;
            }
            set {
                this.encryption_levelField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string document_password {
            get {
                return this.document_passwordField;
            }
            set {
                this.document_passwordField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string access_password {
            get {
                return this.access_passwordField;
            }
            set {
                this.access_passwordField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string print_permit {
            get {
                return this.print_permitField;
            }
            set {
                this.print_permitField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string edit_permit {
            get {
                return this.edit_permitField;
            }
            set {
                this.edit_permitField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string copy_accessibility {
            get {
                return this.copy_accessibilityField;
            }
            set {
                this.copy_accessibilityField = value;
            }
        }
    }
}
