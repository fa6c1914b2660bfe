namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class WORKFLOW_LIST_SETTINGS_ENTRY {
        
        private int defaultField;
        
        private bool defaultFieldSpecified;
        
        private string at_least_one_itemField;
        
        private int upper_limitField;
        
        private bool upper_limitFieldSpecified;
        
        private string[] item_listField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int @default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultSpecified {
            get {
                return this.defaultFieldSpecified;
            }
            set {
                this.defaultFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string at_least_one_item {
            get {
                return this.at_least_one_itemField;
            }
            set {
                this.at_least_one_itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        
        [System.Xml.Serialization.XmlElementAttribute("item_list", Order=3)]
        public string[] item_list {
            get {
                return this.item_listField;
            }
            set {
                this.item_listField = value;
            }
        }
    }
}
