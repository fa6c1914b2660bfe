namespace LanreraService.SellelorServiceController {
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ACCESS_LEVEL_TYPE {
    
    DEFAULT_ADMINISTRATOR,
    
    ADMINISTRATOR,
    
    USER,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ACCESS_PERMISSION_TYPE {
    
    FREE,
    
    PASSWORD,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum AUTHENTICATION_STATUS_TYPE {
    
    LOCAL_AUTHENTICATION,
    
    NETWORK_AUTHENTICATION,
    
    OFF,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum AUTHENTICATION_TYPE {
    
    LOCAL_AUTHENTICATION,
    
    NETWORK_AUTHENTICATION,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum DUPLEX_MODE_TYPE {
    
    SIMPLEX,
    
    DUPLEX,
    
    BOOK,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ENCODE_TYPE {
    
    HEX,
    
    BASE64,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum EXPOSURE_LEVEL_TYPE {
    
    AUTO,
    
    NEGATIVE_7,
    
    NEGATIVE_6_5,
    
    NEGATIVE_6,
    
    NEGATIVE_5_5,
    
    NEGATIVE_5,
    
    NEGATIVE_4_5,
    
    NEGATIVE_4,
    
    NEGATIVE_3_5,
    
    NEGATIVE_3,
    
    NEGATIVE_2_5,
    
    NEGATIVE_2,
    
    NEGATIVE_1_5,
    
    NEGATIVE_1,
    
    NEGATIVE_0_5,
    
    NEUTRAL_0,
    
    POSITIVE_0_5,
    
    POSITIVE_1,
    
    POSITIVE_1_5,
    
    POSITIVE_2,
    
    POSITIVE_2_5,
    
    POSITIVE_3,
    
    POSITIVE_3_5,
    
    POSITIVE_4,
    
    POSITIVE_4_5,
    
    POSITIVE_5,
    
    POSITIVE_5_5,
    
    POSITIVE_6,
    
    POSITIVE_6_5,
    
    POSITIVE_7,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum FILE_TYPE {
    
    TIFF,
    
    PDF,
    
    JPEG,
    
    HIGH_COMPRESSION_PDF,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum IMAGE_MODE_TYPE {
    
    FULL_COLOR,
    
    GRAYSCALE,
    
    BLACK_AND_WHITE,
    
    AUTO,
    
    AUTO_BLACK_AND_WHITE,
    
    AUTO_GRAYSCALE,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum INDEX_ITEM_TYPE {
    
    SELECT_ITEM,
    
    INPUT_COMMENT,
    
    INPUT_NUMERICAL_VALUE,
    
    SET_DATE,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum JPEG_IMAGE_TYPE {
    
    POSITIVE_1,
    
    POSITIVE_2,
    
    POSITIVE_3,
    
    POSITIVE_4,
    
    POSITIVE_5,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ON_OFF_TYPE {
    
    OFF,
    
    ON,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ORIGINAL_IMAGE_TYPE {
    
    TEXT,
    
    TEXT_AND_PHOTO,
    
    PHOTO,
    
    FOR_OCR,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ORIGINAL_ORIENTATION_TYPE {
    
    TOP_EDGE_TOP,
    
    TOP_EDGE_LEFT,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum ORIGINAL_SIZE_TYPE {
    
    AUTO,
    
    A3,
    
    A4,
    
    A4_R,
    
    A5,
    
    A5_R,
    
    A6,
    
    B4,
    
    B5,
    
    B5_R,
    
    B6,
    
    B6_R,
    
    LEDGER,
    
    LETTER,
    
    LETTER_R,
    
    LEGAL,
    
    STATEMENT,
    
    STATEMENT_R,
    
    _11_X_15,
    
    _8_5_X_13_5,
    
    OFICIO_II,
    
    FOLIO,
    
    _8K,
    
    _16K,
    
    _16K_R,
    
    HAGAKI,
    
    OUFUKU_HAGAKI,
    
    CUSTOM,
    
    ENVELOPE_MONARCH,
    
    ENVELOPE_10,
    
    ENVELOPE_9,
    
    ENVELOPE_6,
    
    ENVELOPE_DL,
    
    ENVELOPE_C5,
    
    EXECUTIVE,
    
    B5_ISO,
    
    YOUKEI_2,
    
    YOUKEI_4,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum OWNER_TYPE {
    
    LOCAL_USER,
    
    NETWORK_USER,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum PERMIT_PROHIBIT_TYPE {
    
    PERMIT,
    
    PROHIBIT,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum PUBLICITY_TYPE {
    
    PUBLISH,
    
    NOT_PUBLISH,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum RESULT_CODE_TYPE {
    
    SUCCESS,
    
    INTERNAL_ERROR,
    
    INVALID_PASSWORD_OR_USERID_ERROR,
    
    INVALID_USERID_ERROR,
    
    INVALID_PASSWORD_ERROR,
    
    INVALID_AUTHENTICATION_TYPE_ERROR,
    
    INVALID_TOKEN_ERROR,
    
    OUT_OF_LOGIN_SESSION_ERROR,
    
    DOMAIN_NAME_ERROR,
    
    KERBEROS_SKEW_ERROR,
    
    INVALID_VALUE_ERROR,
    
    INDIVIDUAL_ERROR,
    
    PREPARING_NOW,
    
    OVERLAPED_ID_ERROR,
    
    ALL_GET_COMPLETE,
    
    MAXIMUM_INFORMATION_ERROR,
    
    INFORMATION_NOT_FOUND_ERROR,
    
    ACCESS_ERROR,
    
    SYSTEM_BUSY_ERROR,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum SCAN_RESOLUTION_TYPE {
    
    RESOLUTION_200X100,
    
    RESOLUTION_200X200,
    
    RESOLUTION_200X400,
    
    RESOLUTION_300X300,
    
    RESOLUTION_400X400,
    
    RESOLUTION_600X600,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum SENDING_SIZE_TYPE {
    
    SAME_AS_ORIGINAL,
    
    A3,
    
    A4,
    
    A5,
    
    A6,
    
    B4,
    
    B5,
    
    B6,
    
    LEDGER,
    
    LETTER,
    
    LEGAL,
    
    STATEMENT,
    
    _11_X_15,
    
    _8_5_X_13_5,
    
    OFICIO_II,
    
    FOLIO,
    
    _8K,
    
    _16K,
    
    HAGAKI,
    
    OUFUKU_HAGAKI,
    
    ENVELOPE_MONARCH,
    
    ENVELOPE_10,
    
    ENVELOPE_9,
    
    ENVELOPE_6,
    
    ENVELOPE_DL,
    
    ENVELOPE_C5,
    
    EXECUTIVE,
    
    B5_ISO,
    
    YOUKEI_2,
    
    YOUKEI_4,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public enum TIME_DISPLAY_TYPE {
    
    MONTH_DAY_YEAR,
    
    DAY_MONTH_YEAR,
    
    YEAR_MONTH_DAY,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public class get_metadataRequest {
    
    private string image_file_nameField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string image_file_name {
        get {
            return this.image_file_nameField;
        }
        set {
            this.image_file_nameField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
public class get_metadataResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    private METADATA_INFORMATION_ENTRY metadata_informationField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public METADATA_INFORMATION_ENTRY metadata_information {
        get {
            return this.metadata_informationField;
        }
        set {
            this.metadata_informationField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class add_sending_workflow_informationRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public add_sending_workflow_informationRequest add_sending_workflow_informationRequest;
    
    public add_sending_workflow_informationRequest1() {
    }
    
    public add_sending_workflow_informationRequest1(add_sending_workflow_informationRequest add_sending_workflow_informationRequest) {
        this.add_sending_workflow_informationRequest = add_sending_workflow_informationRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class add_sending_workflow_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public add_sending_workflow_informationResponse add_sending_workflow_informationResponse;
    
    public add_sending_workflow_informationResponse1() {
    }
    
    public add_sending_workflow_informationResponse1(add_sending_workflow_informationResponse add_sending_workflow_informationResponse) {
        this.add_sending_workflow_informationResponse = add_sending_workflow_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class create_sending_workflow_information_enumerationRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public create_sending_workflow_information_enumerationRequest create_sending_workflow_information_enumerationRequest;
    
    public create_sending_workflow_information_enumerationRequest1() {
    }
    
    public create_sending_workflow_information_enumerationRequest1(create_sending_workflow_information_enumerationRequest create_sending_workflow_information_enumerationRequest) {
        this.create_sending_workflow_information_enumerationRequest = create_sending_workflow_information_enumerationRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class create_sending_workflow_information_enumerationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public create_sending_workflow_information_enumerationResponse create_sending_workflow_information_enumerationResponse;
    
    public create_sending_workflow_information_enumerationResponse1() {
    }
    
    public create_sending_workflow_information_enumerationResponse1(create_sending_workflow_information_enumerationResponse create_sending_workflow_information_enumerationResponse) {
        this.create_sending_workflow_information_enumerationResponse = create_sending_workflow_information_enumerationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class delete_all_sending_workflow_informationRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public delete_all_sending_workflow_informationRequest delete_all_sending_workflow_informationRequest;
    
    public delete_all_sending_workflow_informationRequest1() {
    }
    
    public delete_all_sending_workflow_informationRequest1(delete_all_sending_workflow_informationRequest delete_all_sending_workflow_informationRequest) {
        this.delete_all_sending_workflow_informationRequest = delete_all_sending_workflow_informationRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class delete_all_sending_workflow_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public delete_all_sending_workflow_informationResponse delete_all_sending_workflow_informationResponse;
    
    public delete_all_sending_workflow_informationResponse1() {
    }
    
    public delete_all_sending_workflow_informationResponse1(delete_all_sending_workflow_informationResponse delete_all_sending_workflow_informationResponse) {
        this.delete_all_sending_workflow_informationResponse = delete_all_sending_workflow_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class delete_sending_workflow_informationRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
    public SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_sending_workflow_informationRequest1;
    
    public delete_sending_workflow_informationRequest() {
    }
    
    public delete_sending_workflow_informationRequest(SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_sending_workflow_informationRequest1) {
        this.delete_sending_workflow_informationRequest1 = delete_sending_workflow_informationRequest1;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class delete_sending_workflow_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public delete_sending_workflow_informationResponse delete_sending_workflow_informationResponse;
    
    public delete_sending_workflow_informationResponse1() {
    }
    
    public delete_sending_workflow_informationResponse1(delete_sending_workflow_informationResponse delete_sending_workflow_informationResponse) {
        this.delete_sending_workflow_informationResponse = delete_sending_workflow_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class destroy_sending_workflow_information_enumerationRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public destroy_sending_workflow_information_enumerationRequest destroy_sending_workflow_information_enumerationRequest;
    
    public destroy_sending_workflow_information_enumerationRequest1() {
    }
    
    public destroy_sending_workflow_information_enumerationRequest1(destroy_sending_workflow_information_enumerationRequest destroy_sending_workflow_information_enumerationRequest) {
        this.destroy_sending_workflow_information_enumerationRequest = destroy_sending_workflow_information_enumerationRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class destroy_sending_workflow_information_enumerationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public destroy_sending_workflow_information_enumerationResponse destroy_sending_workflow_information_enumerationResponse;
    
    public destroy_sending_workflow_information_enumerationResponse1() {
    }
    
    public destroy_sending_workflow_information_enumerationResponse1(destroy_sending_workflow_information_enumerationResponse destroy_sending_workflow_information_enumerationResponse) {
        this.destroy_sending_workflow_information_enumerationResponse = destroy_sending_workflow_information_enumerationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_authentication_statusRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_authentication_statusRequest get_authentication_statusRequest;
    
    public get_authentication_statusRequest1() {
    }
    
    public get_authentication_statusRequest1(get_authentication_statusRequest get_authentication_statusRequest) {
        this.get_authentication_statusRequest = get_authentication_statusRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_authentication_statusResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_authentication_statusResponse get_authentication_statusResponse;
    
    public get_authentication_statusResponse1() {
    }
    
    public get_authentication_statusResponse1(get_authentication_statusResponse get_authentication_statusResponse) {
        this.get_authentication_statusResponse = get_authentication_statusResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_detail_sending_worklow_informationRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
    public SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_sending_worklow_informationRequest1;
    
    public get_detail_sending_worklow_informationRequest() {
    }
    
    public get_detail_sending_worklow_informationRequest(SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_sending_worklow_informationRequest1) {
        this.get_detail_sending_worklow_informationRequest1 = get_detail_sending_worklow_informationRequest1;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_detail_sending_worklow_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_detail_sending_worklow_informationResponse get_detail_sending_worklow_informationResponse;
    
    public get_detail_sending_worklow_informationResponse1() {
    }
    
    public get_detail_sending_worklow_informationResponse1(get_detail_sending_worklow_informationResponse get_detail_sending_worklow_informationResponse) {
        this.get_detail_sending_worklow_informationResponse = get_detail_sending_worklow_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public class get_metadataRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_metadataRequest get_metadataRequest;
    
    public get_metadataRequest1() {
    }
    
    public get_metadataRequest1(get_metadataRequest get_metadataRequest) {
        this.get_metadataRequest = get_metadataRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public class get_metadataResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_metadataResponse get_metadataResponse;
    
    public get_metadataResponse1() {
    }
    
    public get_metadataResponse1(get_metadataResponse get_metadataResponse) {
        this.get_metadataResponse = get_metadataResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_sending_workflow_information_countRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_sending_workflow_information_countRequest get_sending_workflow_information_countRequest;
    
    public get_sending_workflow_information_countRequest1() {
    }
    
    public get_sending_workflow_information_countRequest1(get_sending_workflow_information_countRequest get_sending_workflow_information_countRequest) {
        this.get_sending_workflow_information_countRequest = get_sending_workflow_information_countRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_sending_workflow_information_countResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_sending_workflow_information_countResponse get_sending_workflow_information_countResponse;
    
    public get_sending_workflow_information_countResponse1() {
    }
    
    public get_sending_workflow_information_countResponse1(get_sending_workflow_information_countResponse get_sending_workflow_information_countResponse) {
        this.get_sending_workflow_information_countResponse = get_sending_workflow_information_countResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_sending_workflow_information_listRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_sending_workflow_information_listRequest get_sending_workflow_information_listRequest;
    
    public get_sending_workflow_information_listRequest1() {
    }
    
    public get_sending_workflow_information_listRequest1(get_sending_workflow_information_listRequest get_sending_workflow_information_listRequest) {
        this.get_sending_workflow_information_listRequest = get_sending_workflow_information_listRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_sending_workflow_information_listResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_sending_workflow_information_listResponse get_sending_workflow_information_listResponse;
    
    public get_sending_workflow_information_listResponse1() {
    }
    
    public get_sending_workflow_information_listResponse1(get_sending_workflow_information_listResponse get_sending_workflow_information_listResponse) {
        this.get_sending_workflow_information_listResponse = get_sending_workflow_information_listResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_service_informationRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_service_informationRequest get_service_informationRequest;
    
    public get_service_informationRequest1() {
    }
    
    public get_service_informationRequest1(get_service_informationRequest get_service_informationRequest) {
        this.get_service_informationRequest = get_service_informationRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_service_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_service_informationResponse get_service_informationResponse;
    
    public get_service_informationResponse1() {
    }
    
    public get_service_informationResponse1(get_service_informationResponse get_service_informationResponse) {
        this.get_service_informationResponse = get_service_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_user_informationRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_user_informationRequest get_user_informationRequest;
    
    public get_user_informationRequest1() {
    }
    
    public get_user_informationRequest1(get_user_informationRequest get_user_informationRequest) {
        this.get_user_informationRequest = get_user_informationRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class get_user_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public get_user_informationResponse get_user_informationResponse;
    
    public get_user_informationResponse1() {
    }
    
    public get_user_informationResponse1(get_user_informationResponse get_user_informationResponse) {
        this.get_user_informationResponse = get_user_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class login_systemRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public login_systemRequest login_systemRequest;
    
    public login_systemRequest1() {
    }
    
    public login_systemRequest1(login_systemRequest login_systemRequest) {
        this.login_systemRequest = login_systemRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class login_systemResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public login_systemResponse login_systemResponse;
    
    public login_systemResponse1() {
    }
    
    public login_systemResponse1(login_systemResponse login_systemResponse) {
        this.login_systemResponse = login_systemResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class logout_systemRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public logout_systemRequest logout_systemRequest;
    
    public logout_systemRequest1() {
    }
    
    public logout_systemRequest1(logout_systemRequest logout_systemRequest) {
        this.logout_systemRequest = logout_systemRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class logout_systemResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public logout_systemResponse logout_systemResponse;
    
    public logout_systemResponse1() {
    }
    
    public logout_systemResponse1(logout_systemResponse logout_systemResponse) {
        this.logout_systemResponse = logout_systemResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public class search_sending_workflow_information_by_idRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public search_sending_workflow_information_by_idRequest search_sending_workflow_information_by_idRequest;
    
    public search_sending_workflow_information_by_idRequest1() {
    }
    
    public search_sending_workflow_information_by_idRequest1(search_sending_workflow_information_by_idRequest search_sending_workflow_information_by_idRequest) {
        this.search_sending_workflow_information_by_idRequest = search_sending_workflow_information_by_idRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public class search_sending_workflow_information_by_idResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public search_sending_workflow_information_by_idResponse search_sending_workflow_information_by_idResponse;
    
    public search_sending_workflow_information_by_idResponse1() {
    }
    
    public search_sending_workflow_information_by_idResponse1(search_sending_workflow_information_by_idResponse search_sending_workflow_information_by_idResponse) {
        this.search_sending_workflow_information_by_idResponse = search_sending_workflow_information_by_idResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class search_sending_workflow_information_by_nameRequest1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public search_sending_workflow_information_by_nameRequest search_sending_workflow_information_by_nameRequest;
    
    public search_sending_workflow_information_by_nameRequest1() {
    }
    
    public search_sending_workflow_information_by_nameRequest1(search_sending_workflow_information_by_nameRequest search_sending_workflow_information_by_nameRequest) {
        this.search_sending_workflow_information_by_nameRequest = search_sending_workflow_information_by_nameRequest;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class search_sending_workflow_information_by_nameResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public search_sending_workflow_information_by_nameResponse search_sending_workflow_information_by_nameResponse;
    
    public search_sending_workflow_information_by_nameResponse1() {
    }
    
    public search_sending_workflow_information_by_nameResponse1(search_sending_workflow_information_by_nameResponse search_sending_workflow_information_by_nameResponse) {
        this.search_sending_workflow_information_by_nameResponse = search_sending_workflow_information_by_nameResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class update_sending_workflow_informationRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
    public SENDING_WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_sending_workflow_informationRequest1;
    
    public update_sending_workflow_informationRequest() {
    }
    
    public update_sending_workflow_informationRequest(SENDING_WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_sending_workflow_informationRequest1) {
        this.update_sending_workflow_informationRequest1 = update_sending_workflow_informationRequest1;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class update_sending_workflow_informationResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings", Order=0)]
    public update_sending_workflow_informationResponse update_sending_workflow_informationResponse;
    
    public update_sending_workflow_informationResponse1() {
    }
    
    public update_sending_workflow_informationResponse1(update_sending_workflow_informationResponse update_sending_workflow_informationResponse) {
        this.update_sending_workflow_informationResponse = update_sending_workflow_informationResponse;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface sellelor_settingsChannel : sellelor_settings, System.ServiceModel.IClientChannel {
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class sellelor_settingsClient : System.ServiceModel.ClientBase<sellelor_settings>, sellelor_settings {
    
    public sellelor_settingsClient() {
    }
    
    public sellelor_settingsClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public sellelor_settingsClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public sellelor_settingsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public sellelor_settingsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_service_informationResponse1 sellelor_settings.get_service_information(get_service_informationRequest1 request) {
        return base.Channel.get_service_information(request);
    }
    
    public get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest) {
        get_service_informationRequest1 inValue = new get_service_informationRequest1();
        inValue.get_service_informationRequest = get_service_informationRequest;
        get_service_informationResponse1 retVal = ((sellelor_settings)(this)).get_service_information(inValue);
        return retVal.get_service_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    login_systemResponse1 sellelor_settings.login_system(login_systemRequest1 request) {
        return base.Channel.login_system(request);
    }
    
    public login_systemResponse login_system(login_systemRequest login_systemRequest) {
        login_systemRequest1 inValue = new login_systemRequest1();
        inValue.login_systemRequest = login_systemRequest;
        login_systemResponse1 retVal = ((sellelor_settings)(this)).login_system(inValue);
        return retVal.login_systemResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    logout_systemResponse1 sellelor_settings.logout_system(logout_systemRequest1 request) {
        return base.Channel.logout_system(request);
    }
    
    public logout_systemResponse logout_system(logout_systemRequest logout_systemRequest) {
        logout_systemRequest1 inValue = new logout_systemRequest1();
        inValue.logout_systemRequest = logout_systemRequest;
        logout_systemResponse1 retVal = ((sellelor_settings)(this)).logout_system(inValue);
        return retVal.logout_systemResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_authentication_statusResponse1 sellelor_settings.get_authentication_status(get_authentication_statusRequest1 request) {
        return base.Channel.get_authentication_status(request);
    }
    
    public get_authentication_statusResponse get_authentication_status(get_authentication_statusRequest get_authentication_statusRequest) {
        get_authentication_statusRequest1 inValue = new get_authentication_statusRequest1();
        inValue.get_authentication_statusRequest = get_authentication_statusRequest;
        get_authentication_statusResponse1 retVal = ((sellelor_settings)(this)).get_authentication_status(inValue);
        return retVal.get_authentication_statusResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_user_informationResponse1 sellelor_settings.get_user_information(get_user_informationRequest1 request) {
        return base.Channel.get_user_information(request);
    }
    
    public get_user_informationResponse get_user_information(get_user_informationRequest get_user_informationRequest) {
        get_user_informationRequest1 inValue = new get_user_informationRequest1();
        inValue.get_user_informationRequest = get_user_informationRequest;
        get_user_informationResponse1 retVal = ((sellelor_settings)(this)).get_user_information(inValue);
        return retVal.get_user_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_sending_workflow_information_countResponse1 sellelor_settings.get_sending_workflow_information_count(get_sending_workflow_information_countRequest1 request) {
        return base.Channel.get_sending_workflow_information_count(request);
    }
    
    public get_sending_workflow_information_countResponse get_sending_workflow_information_count(get_sending_workflow_information_countRequest get_sending_workflow_information_countRequest) {
        get_sending_workflow_information_countRequest1 inValue = new get_sending_workflow_information_countRequest1();
        inValue.get_sending_workflow_information_countRequest = get_sending_workflow_information_countRequest;
        get_sending_workflow_information_countResponse1 retVal = ((sellelor_settings)(this)).get_sending_workflow_information_count(inValue);
        return retVal.get_sending_workflow_information_countResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    create_sending_workflow_information_enumerationResponse1 sellelor_settings.create_sending_workflow_information_enumeration(create_sending_workflow_information_enumerationRequest1 request) {
        return base.Channel.create_sending_workflow_information_enumeration(request);
    }
    
    public create_sending_workflow_information_enumerationResponse create_sending_workflow_information_enumeration(create_sending_workflow_information_enumerationRequest create_sending_workflow_information_enumerationRequest) {
        create_sending_workflow_information_enumerationRequest1 inValue = new create_sending_workflow_information_enumerationRequest1();
        inValue.create_sending_workflow_information_enumerationRequest = create_sending_workflow_information_enumerationRequest;
        create_sending_workflow_information_enumerationResponse1 retVal = ((sellelor_settings)(this)).create_sending_workflow_information_enumeration(inValue);
        return retVal.create_sending_workflow_information_enumerationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_sending_workflow_information_listResponse1 sellelor_settings.get_sending_workflow_information_list(get_sending_workflow_information_listRequest1 request) {
        return base.Channel.get_sending_workflow_information_list(request);
    }
    
    public get_sending_workflow_information_listResponse get_sending_workflow_information_list(get_sending_workflow_information_listRequest get_sending_workflow_information_listRequest) {
        get_sending_workflow_information_listRequest1 inValue = new get_sending_workflow_information_listRequest1();
        inValue.get_sending_workflow_information_listRequest = get_sending_workflow_information_listRequest;
        get_sending_workflow_information_listResponse1 retVal = ((sellelor_settings)(this)).get_sending_workflow_information_list(inValue);
        return retVal.get_sending_workflow_information_listResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    destroy_sending_workflow_information_enumerationResponse1 sellelor_settings.destroy_sending_workflow_information_enumeration(destroy_sending_workflow_information_enumerationRequest1 request) {
        return base.Channel.destroy_sending_workflow_information_enumeration(request);
    }
    
    public destroy_sending_workflow_information_enumerationResponse destroy_sending_workflow_information_enumeration(destroy_sending_workflow_information_enumerationRequest destroy_sending_workflow_information_enumerationRequest) {
        destroy_sending_workflow_information_enumerationRequest1 inValue = new destroy_sending_workflow_information_enumerationRequest1();
        inValue.destroy_sending_workflow_information_enumerationRequest = destroy_sending_workflow_information_enumerationRequest;
        destroy_sending_workflow_information_enumerationResponse1 retVal = ((sellelor_settings)(this)).destroy_sending_workflow_information_enumeration(inValue);
        return retVal.destroy_sending_workflow_information_enumerationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_detail_sending_worklow_informationResponse1 sellelor_settings.get_detail_sending_worklow_information(get_detail_sending_worklow_informationRequest request) {
        return base.Channel.get_detail_sending_worklow_information(request);
    }
    
    public get_detail_sending_worklow_informationResponse get_detail_sending_worklow_information(SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_sending_worklow_informationRequest1) {
        get_detail_sending_worklow_informationRequest inValue = new get_detail_sending_worklow_informationRequest();
        inValue.get_detail_sending_worklow_informationRequest1 = get_detail_sending_worklow_informationRequest1;
        get_detail_sending_worklow_informationResponse1 retVal = ((sellelor_settings)(this)).get_detail_sending_worklow_information(inValue);
        return retVal.get_detail_sending_worklow_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    add_sending_workflow_informationResponse1 sellelor_settings.add_sending_workflow_information(add_sending_workflow_informationRequest1 request) {
        return base.Channel.add_sending_workflow_information(request);
    }
    
    public add_sending_workflow_informationResponse add_sending_workflow_information(add_sending_workflow_informationRequest add_sending_workflow_informationRequest) {
        add_sending_workflow_informationRequest1 inValue = new add_sending_workflow_informationRequest1();
        inValue.add_sending_workflow_informationRequest = add_sending_workflow_informationRequest;
        add_sending_workflow_informationResponse1 retVal = ((sellelor_settings)(this)).add_sending_workflow_information(inValue);
        return retVal.add_sending_workflow_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    update_sending_workflow_informationResponse1 sellelor_settings.update_sending_workflow_information(update_sending_workflow_informationRequest request) {
        return base.Channel.update_sending_workflow_information(request);
    }
    
    public update_sending_workflow_informationResponse update_sending_workflow_information(SENDING_WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_sending_workflow_informationRequest1) {
        update_sending_workflow_informationRequest inValue = new update_sending_workflow_informationRequest();
        inValue.update_sending_workflow_informationRequest1 = update_sending_workflow_informationRequest1;
        update_sending_workflow_informationResponse1 retVal = ((sellelor_settings)(this)).update_sending_workflow_information(inValue);
        return retVal.update_sending_workflow_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    delete_sending_workflow_informationResponse1 sellelor_settings.delete_sending_workflow_information(delete_sending_workflow_informationRequest request) {
        return base.Channel.delete_sending_workflow_information(request);
    }
    
    public delete_sending_workflow_informationResponse delete_sending_workflow_information(SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_sending_workflow_informationRequest1) {
        delete_sending_workflow_informationRequest inValue = new delete_sending_workflow_informationRequest();
        inValue.delete_sending_workflow_informationRequest1 = delete_sending_workflow_informationRequest1;
        delete_sending_workflow_informationResponse1 retVal = ((sellelor_settings)(this)).delete_sending_workflow_information(inValue);
        return retVal.delete_sending_workflow_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    delete_all_sending_workflow_informationResponse1 sellelor_settings.delete_all_sending_workflow_information(delete_all_sending_workflow_informationRequest1 request) {
        return base.Channel.delete_all_sending_workflow_information(request);
    }
    
    public delete_all_sending_workflow_informationResponse delete_all_sending_workflow_information(delete_all_sending_workflow_informationRequest delete_all_sending_workflow_informationRequest) {
        delete_all_sending_workflow_informationRequest1 inValue = new delete_all_sending_workflow_informationRequest1();
        inValue.delete_all_sending_workflow_informationRequest = delete_all_sending_workflow_informationRequest;
        delete_all_sending_workflow_informationResponse1 retVal = ((sellelor_settings)(this)).delete_all_sending_workflow_information(inValue);
        return retVal.delete_all_sending_workflow_informationResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    search_sending_workflow_information_by_nameResponse1 sellelor_settings.search_sending_workflow_information_by_name(search_sending_workflow_information_by_nameRequest1 request) {
        return base.Channel.search_sending_workflow_information_by_name(request);
    }
    
    public search_sending_workflow_information_by_nameResponse search_sending_workflow_information_by_name(search_sending_workflow_information_by_nameRequest search_sending_workflow_information_by_nameRequest) {
        search_sending_workflow_information_by_nameRequest1 inValue = new search_sending_workflow_information_by_nameRequest1();
        inValue.search_sending_workflow_information_by_nameRequest = search_sending_workflow_information_by_nameRequest;
        search_sending_workflow_information_by_nameResponse1 retVal = ((sellelor_settings)(this)).search_sending_workflow_information_by_name(inValue);
        return retVal.search_sending_workflow_information_by_nameResponse;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    search_sending_workflow_information_by_idResponse1 sellelor_settings.search_sending_workflow_information_by_id(search_sending_workflow_information_by_idRequest1 request) {
        return base.Channel.search_sending_workflow_information_by_id(request);
    }
    
    public search_sending_workflow_information_by_idResponse search_sending_workflow_information_by_id(search_sending_workflow_information_by_idRequest search_sending_workflow_information_by_idRequest) {
        search_sending_workflow_information_by_idRequest1 inValue = new search_sending_workflow_information_by_idRequest1();
        inValue.search_sending_workflow_information_by_idRequest = search_sending_workflow_information_by_idRequest;
        search_sending_workflow_information_by_idResponse1 retVal = ((sellelor_settings)(this)).search_sending_workflow_information_by_id(inValue);
        return retVal.search_sending_workflow_information_by_idResponse;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    get_metadataResponse1 sellelor_settings.get_metadata(get_metadataRequest1 request) {
        return base.Channel.get_metadata(request);
    }

    public get_metadataResponse get_metadata(get_metadataRequest get_metadataRequest) {
        get_metadataRequest1 inValue = new get_metadataRequest1();
        inValue.get_metadataRequest = get_metadataRequest;
        get_metadataResponse1 retVal = ((sellelor_settings)(this)).get_metadata(inValue);
        return retVal.get_metadataResponse;
    }
}
}
