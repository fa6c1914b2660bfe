namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class OUTPUT_CUSTOM_RANGE_SETTING_ENTRY {

        private string output_settingField;

        private int[] output_custom_rangeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string output_setting {
            get {
                return this.output_settingField;
            }
            set {
                this.output_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("output_custom_range", Order=1)]
        public int[] output_custom_range {
            get {
                return this.output_custom_rangeField;
            }
            set {
                this.output_custom_rangeField = value;
            }
        }
    }
}
