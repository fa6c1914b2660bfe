// The request, response and entry types that the sellelor_settings client names and no file defines. The five
// authentication operations have the shapes of the authentication_authorization service (part 025) in this
// service's namespace and enums; the sending-workflow types carry only what the client code uses (nothing).
namespace LanreraService.SellelorServiceController {
    using System.Xml.Serialization;

    /// <summary>
    /// Every type here shares this namespace. Elements in any other namespace are skipped on
    /// deserialization, leaving the properties at their defaults.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_service_informationRequest { }

    /// <summary>
    /// Order fixes the element sequence on the wire. XmlSerializer requires either every member or
    /// none to carry an Order, so a new property needs one too.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_service_informationResponse {
        /// <summary>
        /// An element text that matches no RESULT_CODE_TYPE member makes deserialization throw
        /// rather than fall back to a default.
        /// </summary>
        [XmlElement(Order=0)]
        public RESULT_CODE_TYPE result { get; set; }

        [XmlElement(Order=1)]
        public string information { get; set; }

        [XmlElement(Order=2)]
        public string version { get; set; }

        [XmlElement(Order=3)]
        public string release_date { get; set; }

        [XmlElement(Order=4)]
        public string model_name { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class login_systemRequest {
        /// <summary>
        /// Element names come from the property names, so renaming a property changes what is sent.
        /// </summary>
        [XmlElement(Order=0)]
        public string userid { get; set; }

        [XmlElement(Order=1)]
        public string password { get; set; }

        [XmlElement(Order=2)]
        public AUTHENTICATION_TYPE authentication_method { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class login_systemResponse {
        /// <summary>
        /// In this response the token comes before result, unlike the others. Keep this sequence,
        /// as reordering changes the message.
        /// </summary>
        [XmlElement(Order=0)]
        public USERTOKEN_ENTRY usertoken { get; set; }

        [XmlElement(Order=1)]
        public RESULT_CODE_TYPE result { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class logout_systemRequest {
        /// <summary>
        /// Takes the same USERTOKEN_ENTRY type that login_systemResponse returns.
        /// </summary>
        [XmlElement(Order=0)]
        public USERTOKEN_ENTRY usertoken { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class logout_systemResponse {
        [XmlElement(Order=0)]
        public RESULT_CODE_TYPE result { get; set; }
    }

    /// <summary>
    /// Has no members, so it serializes as an empty element.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_authentication_statusRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_authentication_statusResponse {
        /// <summary>
        /// The element name matches the login request's, but the type is AUTHENTICATION_STATUS_TYPE
        /// rather than AUTHENTICATION_TYPE.
        /// </summary>
        [XmlElement(Order=0)]
        public AUTHENTICATION_STATUS_TYPE authentication_method { get; set; }

        [XmlElement(Order=1)]
        public RESULT_CODE_TYPE result { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_user_informationRequest {
        [XmlElement(Order=0)]
        public USERTOKEN_ENTRY usertoken { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_user_informationResponse {
        [XmlElement(Order=0)]
        public USER_INFORMATION_ENTRY user_information { get; set; }

        [XmlElement(Order=1)]
        public RESULT_CODE_TYPE result { get; set; }
    }

    /// <summary>
    /// Without AnonymousType, the entry types map to named schema types that several messages
    /// reuse.
    /// </summary>
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class USERTOKEN_ENTRY {
        [XmlElement(Order=0)]
        public ENCODE_TYPE encode { get; set; }

        [XmlElement(Order=1)]
        public string token { get; set; }
    }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class USER_INFORMATION_ENTRY {
        [XmlElement(Order=0)]
        public ACCESS_LEVEL_TYPE access_level { get; set; }

        [XmlElement(Order=1)]
        public string user_name { get; set; }

        [XmlElement(Order=2)]
        public string email_address { get; set; }

        /// <summary>
        /// An absent job_authorization element leaves this property null, so readers must check it
        /// before reaching the restrictions.
        /// </summary>
        [XmlElement(Order=3)]
        public JOB_AUTHORIZATION_ENTRY job_authorization { get; set; }
    }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class JOB_AUTHORIZATION_ENTRY {
        /// <summary>
        /// These enum properties are non-nullable. An absent element leaves the enum's default
        /// value, which cannot be told apart from one the service sent.
        /// </summary>
        [XmlElement(Order=0)]
        public PERMIT_PROHIBIT_TYPE print_restriction_black_and_white { get; set; }

        [XmlElement(Order=1)]
        public PERMIT_PROHIBIT_TYPE print_restriction_full_color { get; set; }

        [XmlElement(Order=2)]
        public PERMIT_PROHIBIT_TYPE copy_restriction_black_and_white { get; set; }

        [XmlElement(Order=3)]
        public PERMIT_PROHIBIT_TYPE copy_restriction_single_color { get; set; }

        [XmlElement(Order=4)]
        public PERMIT_PROHIBIT_TYPE copy_restriction_full_color { get; set; }

        [XmlElement(Order=5)]
        public PERMIT_PROHIBIT_TYPE send_restriction { get; set; }

        [XmlElement(Order=6)]
        public PERMIT_PROHIBIT_TYPE fax_send_restriction { get; set; }

        [XmlElement(Order=7)]
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_box { get; set; }

        [XmlElement(Order=8)]
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_memory { get; set; }
    }

    /// <summary>
    /// These entry types declare no members, so any child elements the service sends are skipped on
    /// deserialization.
    /// </summary>
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class METADATA_INFORMATION_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class SENDING_WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class SENDING_WORKFLOW_UPDATE_INFORMATION_ENTRY { }

    /// <summary>
    /// The sending-workflow request types serialize as empty elements, and their responses drop all
    /// content on deserialization.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class add_sending_workflow_informationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class add_sending_workflow_informationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class create_sending_workflow_information_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class create_sending_workflow_information_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class delete_all_sending_workflow_informationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class delete_all_sending_workflow_informationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class destroy_sending_workflow_information_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class destroy_sending_workflow_information_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_sending_workflow_information_countRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_sending_workflow_information_countResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_sending_workflow_information_listRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_sending_workflow_information_listResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class search_sending_workflow_information_by_idRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class search_sending_workflow_information_by_idResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class search_sending_workflow_information_by_nameRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class search_sending_workflow_information_by_nameResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class delete_sending_workflow_informationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class get_detail_sending_worklow_informationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/sellelor_settings")]
    public class update_sending_workflow_informationResponse { }
}
