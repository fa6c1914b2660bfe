// The message contracts of the panel_setting client, generated from panel_setting.cs and panel_settingClient.cs
// (one bare body part each, as in RevereRoot.cs).
namespace SELLELOR.Controller.PanelServiceController {
    using System.ServiceModel;

    /// <summary>
    /// The get_service_information request is sent with IsWrapped set to false, so no extra wrapper
    /// element named after the operation surrounds the body. The get_service_informationRequest
    /// object held below is what appears directly in the SOAP body.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_service_informationRequest1 {
        
        /// <summary>
        /// No Name is given, so the body element takes this field's own name, and renaming the
        /// field changes the XML sent to the service. Order 0 puts the part first, and since it is
        /// the only body member it makes up the whole body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_service_informationRequest get_service_informationRequest;
        
        /// <summary>
        /// The parameterless constructor lets the serializer create an empty instance and then fill
        /// the field when a message is read. Until then the field stays null.
        /// </summary>
        public get_service_informationRequest1() {
        }
        
        /// <summary>
        /// The caller's object is stored by reference and is not copied. Any change to that object
        /// before the call is sent therefore reaches the outgoing message.
        /// </summary>
        public get_service_informationRequest1(get_service_informationRequest get_service_informationRequest) {
            this.get_service_informationRequest = get_service_informationRequest;
        }
    }

    /// <summary>
    /// This reply contract holds the single part the service returns for get_service_information.
    /// Because it is unwrapped, that part is read straight from the body into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_service_informationResponse1 {
        
        /// <summary>
        /// The element name, which comes from the field because no Name is set, and the namespace
        /// must both match what the service sends for the reply to map onto this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_service_informationResponse get_service_informationResponse;
        
        /// <summary>
        /// The serializer uses this constructor to create the reply object before it assigns the
        /// body part.
        /// </summary>
        public get_service_informationResponse1() {
        }
        
        /// <summary>
        /// This constructor is for building a reply by hand. The given object is kept by reference.
        /// </summary>
        public get_service_informationResponse1(get_service_informationResponse get_service_informationResponse) {
            this.get_service_informationResponse = get_service_informationResponse;
        }
    }

    /// <summary>
    /// set_panel_configuration sends its request object as the bare body part, following the same
    /// pattern as get_service_information.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_configurationRequest1 {
        
        /// <summary>
        /// Renaming this field changes the element name on the wire, because the name is taken from
        /// the member itself.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_configurationRequest set_panel_configurationRequest;
        
        /// <summary>
        /// The serializer needs this constructor to create the instance when the message is read.
        /// </summary>
        public set_panel_configurationRequest1() {
        }
        
        /// <summary>
        /// The configuration object passes through as a reference, so whatever state it holds at
        /// send time is what is serialized.
        /// </summary>
        public set_panel_configurationRequest1(set_panel_configurationRequest set_panel_configurationRequest) {
            this.set_panel_configurationRequest = set_panel_configurationRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to set_panel_configuration as the single unwrapped body
    /// member.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_configurationResponse1 {
        
        /// <summary>
        /// Order 0 with one member means the reply body holds just this element, in the namespace
        /// given in the attribute.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_configurationResponse set_panel_configurationResponse;
        
        public set_panel_configurationResponse1() {
        }
        
        public set_panel_configurationResponse1(set_panel_configurationResponse set_panel_configurationResponse) {
            this.set_panel_configurationResponse = set_panel_configurationResponse;
        }
    }

    /// <summary>
    /// The get_panel_configuration request keeps one unwrapped part. The configuration comes back
    /// in the paired reply contract that follows.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_configurationRequest1 {
        
        /// <summary>
        /// The element is named after the field and placed in the panel_setting namespace. The
        /// service matches both.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_configurationRequest get_panel_configurationRequest;
        
        public get_panel_configurationRequest1() {
        }
        
        public get_panel_configurationRequest1(get_panel_configurationRequest get_panel_configurationRequest) {
            this.get_panel_configurationRequest = get_panel_configurationRequest;
        }
    }

    /// <summary>
    /// The reply to get_panel_configuration is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_configurationResponse1 {
        
        /// <summary>
        /// If this field is renamed, the incoming element no longer matches the member.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_configurationResponse get_panel_configurationResponse;
        
        public get_panel_configurationResponse1() {
        }
        
        public get_panel_configurationResponse1(get_panel_configurationResponse get_panel_configurationResponse) {
            this.get_panel_configurationResponse = get_panel_configurationResponse;
        }
    }

    /// <summary>
    /// Unlike the wrappers whose names end in 1, this contract holds the entries array itself as
    /// its body member. The body therefore carries one array element with an entry child for each
    /// key item.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_one_touch_keyRequest {
        
        /// <summary>
        /// Since no Name is set, the array element is named add_one_touch_keyRequest1. XmlArrayItem
        /// names each item "entry", and with IsNullable false a null item is not written as a nil
        /// element.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public ONE_TOUCH_KEY_ENTRY[] add_one_touch_keyRequest1;
        
        /// <summary>
        /// This constructor is used when reading. The array stays null until it is filled.
        /// </summary>
        public add_one_touch_keyRequest() {
        }
        
        /// <summary>
        /// The array reference is stored rather than copied, so replacing an item after
        /// construction changes what is sent. For example, an array of two entries gives an
        /// add_one_touch_keyRequest1 element with two entry children.
        /// </summary>
        public add_one_touch_keyRequest(ONE_TOUCH_KEY_ENTRY[] add_one_touch_keyRequest1) {
            this.add_one_touch_keyRequest1 = add_one_touch_keyRequest1;
        }
    }

    /// <summary>
    /// This contract carries the service's answer to adding one-touch keys, read as the single
    /// unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_one_touch_keyResponse1 {
        
        /// <summary>
        /// The reply's element name must equal this field's name for the answer to land here.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public add_one_touch_keyResponse add_one_touch_keyResponse;
        
        public add_one_touch_keyResponse1() {
        }
        
        public add_one_touch_keyResponse1(add_one_touch_keyResponse add_one_touch_keyResponse) {
            this.add_one_touch_keyResponse = add_one_touch_keyResponse;
        }
    }

    /// <summary>
    /// The update request carries the same ONE_TOUCH_KEY_ENTRY item type as the add request. It
    /// also uses the array directly as its body member rather than a wrapper object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_one_touch_keyRequest {
        
        /// <summary>
        /// The array element is named update_one_touch_keyRequest1, and each item is written as an
        /// entry element. Null items are not written as nil elements.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public ONE_TOUCH_KEY_ENTRY[] update_one_touch_keyRequest1;
        
        /// <summary>
        /// The serializer creates the instance through this constructor and then assigns the array.
        /// </summary>
        public update_one_touch_keyRequest() {
        }
        
        /// <summary>
        /// The array is shared with the caller, not copied. An empty array produces an array
        /// element with no entry children.
        /// </summary>
        public update_one_touch_keyRequest(ONE_TOUCH_KEY_ENTRY[] update_one_touch_keyRequest1) {
            this.update_one_touch_keyRequest1 = update_one_touch_keyRequest1;
        }
    }

    /// <summary>
    /// This contract holds the reply to the one-touch key update as one unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_one_touch_keyResponse1 {
        
        /// <summary>
        /// The member name doubles as the expected XML element name in the reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public update_one_touch_keyResponse update_one_touch_keyResponse;
        
        public update_one_touch_keyResponse1() {
        }
        
        public update_one_touch_keyResponse1(update_one_touch_keyResponse update_one_touch_keyResponse) {
            this.update_one_touch_keyResponse = update_one_touch_keyResponse;
        }
    }

    /// <summary>
    /// The delete request sends plain int values rather than entry objects. Each int is written as
    /// its own entry element.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_one_touch_keyRequest {
        
        /// <summary>
        /// Example: an array holding 3 and 7 gives a delete_one_touch_keyRequest1 element with two
        /// entry children, one holding 3 and one holding 7. Int items can never be null, so
        /// IsNullable has no effect on them.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public int[] delete_one_touch_keyRequest1;
        
        /// <summary>
        /// This constructor is needed when the message is read back. The array starts as null.
        /// </summary>
        public delete_one_touch_keyRequest() {
        }
        
        /// <summary>
        /// The int array is stored by reference. Changing an element after construction changes the
        /// values that are sent.
        /// </summary>
        public delete_one_touch_keyRequest(int[] delete_one_touch_keyRequest1) {
            this.delete_one_touch_keyRequest1 = delete_one_touch_keyRequest1;
        }
    }

    /// <summary>
    /// This contract carries the answer to the one-touch key delete in the bare body.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_one_touch_keyResponse1 {
        
        /// <summary>
        /// The element name is taken from this field, so the field name and the reply's XML must
        /// stay in step.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public delete_one_touch_keyResponse delete_one_touch_keyResponse;
        
        public delete_one_touch_keyResponse1() {
        }
        
        public delete_one_touch_keyResponse1(delete_one_touch_keyResponse delete_one_touch_keyResponse) {
            this.delete_one_touch_keyResponse = delete_one_touch_keyResponse;
        }
    }

    /// <summary>
    /// The search_one_touch_key_by_id request is carried as one bare body object. The search
    /// criteria live inside that inner type.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_one_touch_key_by_idRequest1 {
        
        /// <summary>
        /// With Order 0 and no other members, this is the whole request body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_one_touch_key_by_idRequest search_one_touch_key_by_idRequest;
        
        public search_one_touch_key_by_idRequest1() {
        }
        
        public search_one_touch_key_by_idRequest1(search_one_touch_key_by_idRequest search_one_touch_key_by_idRequest) {
            this.search_one_touch_key_by_idRequest = search_one_touch_key_by_idRequest;
        }
    }

    /// <summary>
    /// The search reply is read into the single field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_one_touch_key_by_idResponse1 {
        
        /// <summary>
        /// A reply element with a different name or namespace would not bind to this member.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_one_touch_key_by_idResponse search_one_touch_key_by_idResponse;
        
        public search_one_touch_key_by_idResponse1() {
        }
        
        public search_one_touch_key_by_idResponse1(search_one_touch_key_by_idResponse search_one_touch_key_by_idResponse) {
            this.search_one_touch_key_by_idResponse = search_one_touch_key_by_idResponse;
        }
    }

    /// <summary>
    /// The request for the one-touch key count follows the same single-part, unwrapped layout.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_one_touch_key_countRequest1 {
        
        /// <summary>
        /// The field name becomes the request's body element name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_one_touch_key_countRequest get_one_touch_key_countRequest;
        
        public get_one_touch_key_countRequest1() {
        }
        
        public get_one_touch_key_countRequest1(get_one_touch_key_countRequest get_one_touch_key_countRequest) {
            this.get_one_touch_key_countRequest = get_one_touch_key_countRequest;
        }
    }

    /// <summary>
    /// This contract wraps the count reply, and whatever the service returns is read into the field
    /// below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_one_touch_key_countResponse1 {
        
        /// <summary>
        /// This is the only body part, so it is the full reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_one_touch_key_countResponse get_one_touch_key_countResponse;
        
        public get_one_touch_key_countResponse1() {
        }
        
        public get_one_touch_key_countResponse1(get_one_touch_key_countResponse get_one_touch_key_countResponse) {
            this.get_one_touch_key_countResponse = get_one_touch_key_countResponse;
        }
    }

    /// <summary>
    /// This contract sends create_one_touch_key_enumeration as a single bare body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_one_touch_key_enumerationRequest1 {
        
        /// <summary>
        /// Renaming this field breaks the match with the service's expected element.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_one_touch_key_enumerationRequest create_one_touch_key_enumerationRequest;
        
        public create_one_touch_key_enumerationRequest1() {
        }
        
        public create_one_touch_key_enumerationRequest1(create_one_touch_key_enumerationRequest create_one_touch_key_enumerationRequest) {
            this.create_one_touch_key_enumerationRequest = create_one_touch_key_enumerationRequest;
        }
    }

    /// <summary>
    /// The reply to create_one_touch_key_enumeration is held here.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_one_touch_key_enumerationResponse1 {
        
        /// <summary>
        /// The reply element must carry this field's name and the attribute's namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_one_touch_key_enumerationResponse create_one_touch_key_enumerationResponse;
        
        public create_one_touch_key_enumerationResponse1() {
        }
        
        public create_one_touch_key_enumerationResponse1(create_one_touch_key_enumerationResponse create_one_touch_key_enumerationResponse) {
            this.create_one_touch_key_enumerationResponse = create_one_touch_key_enumerationResponse;
        }
    }

    /// <summary>
    /// The get_one_touch_key_list request is carried as one unwrapped body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_one_touch_key_listRequest1 {
        
        /// <summary>
        /// This is the sole body member, at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_one_touch_key_listRequest get_one_touch_key_listRequest;
        
        public get_one_touch_key_listRequest1() {
        }
        
        public get_one_touch_key_listRequest1(get_one_touch_key_listRequest get_one_touch_key_listRequest) {
            this.get_one_touch_key_listRequest = get_one_touch_key_listRequest;
        }
    }

    /// <summary>
    /// The list reply is read into the field below without an outer wrapper element.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_one_touch_key_listResponse1 {
        
        /// <summary>
        /// The list content itself sits inside the get_one_touch_key_listResponse object.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_one_touch_key_listResponse get_one_touch_key_listResponse;
        
        public get_one_touch_key_listResponse1() {
        }
        
        public get_one_touch_key_listResponse1(get_one_touch_key_listResponse get_one_touch_key_listResponse) {
            this.get_one_touch_key_listResponse = get_one_touch_key_listResponse;
        }
    }

    /// <summary>
    /// The destroy_one_touch_key_enumeration request is sent as one bare body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_one_touch_key_enumerationRequest1 {
        
        /// <summary>
        /// The body element takes the field name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_one_touch_key_enumerationRequest destroy_one_touch_key_enumerationRequest;
        
        public destroy_one_touch_key_enumerationRequest1() {
        }
        
        public destroy_one_touch_key_enumerationRequest1(destroy_one_touch_key_enumerationRequest destroy_one_touch_key_enumerationRequest) {
            this.destroy_one_touch_key_enumerationRequest = destroy_one_touch_key_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to the destroy request.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_one_touch_key_enumerationResponse1 {
        
        /// <summary>
        /// This one member is the entire reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_one_touch_key_enumerationResponse destroy_one_touch_key_enumerationResponse;
        
        public destroy_one_touch_key_enumerationResponse1() {
        }
        
        public destroy_one_touch_key_enumerationResponse1(destroy_one_touch_key_enumerationResponse destroy_one_touch_key_enumerationResponse) {
            this.destroy_one_touch_key_enumerationResponse = destroy_one_touch_key_enumerationResponse;
        }
    }

    /// <summary>
    /// Unlike add_one_touch_keyRequest, the panel program add is sent through a wrapper object
    /// rather than a bare entries array. The body is still unwrapped at the message level.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_panel_programRequest1 {
        
        /// <summary>
        /// The element is named after this field and placed in the panel_setting namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public add_panel_programRequest add_panel_programRequest;
        
        /// <summary>
        /// The serializer constructs the instance through this constructor when reading.
        /// </summary>
        public add_panel_programRequest1() {
        }
        
        /// <summary>
        /// The request object is kept by reference, not copied.
        /// </summary>
        public add_panel_programRequest1(add_panel_programRequest add_panel_programRequest) {
            this.add_panel_programRequest = add_panel_programRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to adding a panel program.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_panel_programResponse1 {
        
        /// <summary>
        /// Both the name and the namespace must match for the reply to bind here.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public add_panel_programResponse add_panel_programResponse;
        
        public add_panel_programResponse1() {
        }
        
        public add_panel_programResponse1(add_panel_programResponse add_panel_programResponse) {
            this.add_panel_programResponse = add_panel_programResponse;
        }
    }

    /// <summary>
    /// The panel program update is also sent through a wrapper object, as one unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_panel_programRequest1 {
        
        /// <summary>
        /// Renaming the field renames the XML element that is sent.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public update_panel_programRequest update_panel_programRequest;
        
        public update_panel_programRequest1() {
        }
        
        public update_panel_programRequest1(update_panel_programRequest update_panel_programRequest) {
            this.update_panel_programRequest = update_panel_programRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to the panel program update.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_panel_programResponse1 {
        
        /// <summary>
        /// This member alone forms the reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public update_panel_programResponse update_panel_programResponse;
        
        public update_panel_programResponse1() {
        }
        
        public update_panel_programResponse1(update_panel_programResponse update_panel_programResponse) {
            this.update_panel_programResponse = update_panel_programResponse;
        }
    }

    /// <summary>
    /// Deleting panel programs sends a bare int array as the body member, mirroring the one-touch
    /// key delete.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_panel_programRequest {
        
        /// <summary>
        /// Each int becomes an entry child of the delete_panel_programRequest1 element. For
        /// example, a single id 12 gives one entry element holding 12.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public int[] delete_panel_programRequest1;
        
        /// <summary>
        /// This constructor is used on reading. The array is null until it is assigned.
        /// </summary>
        public delete_panel_programRequest() {
        }
        
        /// <summary>
        /// The int array is shared with the caller rather than duplicated.
        /// </summary>
        public delete_panel_programRequest(int[] delete_panel_programRequest1) {
            this.delete_panel_programRequest1 = delete_panel_programRequest1;
        }
    }

    /// <summary>
    /// This contract carries the reply to the panel program delete, unwrapped.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_panel_programResponse1 {
        
        /// <summary>
        /// The field name is the reply element name that is expected.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public delete_panel_programResponse delete_panel_programResponse;
        
        public delete_panel_programResponse1() {
        }
        
        public delete_panel_programResponse1(delete_panel_programResponse delete_panel_programResponse) {
            this.delete_panel_programResponse = delete_panel_programResponse;
        }
    }

    /// <summary>
    /// The search_panel_program_by_id request travels as a single bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_panel_program_by_idRequest1 {
        
        /// <summary>
        /// This is the only body part, at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_panel_program_by_idRequest search_panel_program_by_idRequest;
        
        public search_panel_program_by_idRequest1() {
        }
        
        public search_panel_program_by_idRequest1(search_panel_program_by_idRequest search_panel_program_by_idRequest) {
            this.search_panel_program_by_idRequest = search_panel_program_by_idRequest;
        }
    }

    /// <summary>
    /// The search result for a panel program is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_panel_program_by_idResponse1 {
        
        /// <summary>
        /// A mismatch between this field name and the reply element leaves the data unbound to this
        /// member.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_panel_program_by_idResponse search_panel_program_by_idResponse;
        
        public search_panel_program_by_idResponse1() {
        }
        
        public search_panel_program_by_idResponse1(search_panel_program_by_idResponse search_panel_program_by_idResponse) {
            this.search_panel_program_by_idResponse = search_panel_program_by_idResponse;
        }
    }

    /// <summary>
    /// The panel program count request uses the usual single-part, unwrapped layout.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_program_countRequest1 {
        
        /// <summary>
        /// The element name comes from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_program_countRequest get_panel_program_countRequest;
        
        public get_panel_program_countRequest1() {
        }
        
        public get_panel_program_countRequest1(get_panel_program_countRequest get_panel_program_countRequest) {
            this.get_panel_program_countRequest = get_panel_program_countRequest;
        }
    }

    /// <summary>
    /// This contract holds the count reply.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_program_countResponse1 {
        
        /// <summary>
        /// It is the sole member, so it is the full reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_program_countResponse get_panel_program_countResponse;
        
        public get_panel_program_countResponse1() {
        }
        
        public get_panel_program_countResponse1(get_panel_program_countResponse get_panel_program_countResponse) {
            this.get_panel_program_countResponse = get_panel_program_countResponse;
        }
    }

    /// <summary>
    /// The create_panel_program_enumeration request is sent as one bare body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_panel_program_enumerationRequest1 {
        
        /// <summary>
        /// Renaming the field changes the element the service receives.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_panel_program_enumerationRequest create_panel_program_enumerationRequest;
        
        public create_panel_program_enumerationRequest1() {
        }
        
        public create_panel_program_enumerationRequest1(create_panel_program_enumerationRequest create_panel_program_enumerationRequest) {
            this.create_panel_program_enumerationRequest = create_panel_program_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to create_panel_program_enumeration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_panel_program_enumerationResponse1 {
        
        /// <summary>
        /// The element name and namespace must match the service's reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_panel_program_enumerationResponse create_panel_program_enumerationResponse;
        
        public create_panel_program_enumerationResponse1() {
        }
        
        public create_panel_program_enumerationResponse1(create_panel_program_enumerationResponse create_panel_program_enumerationResponse) {
            this.create_panel_program_enumerationResponse = create_panel_program_enumerationResponse;
        }
    }

    /// <summary>
    /// The get_panel_program_list request is sent as one unwrapped body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_program_listRequest1 {
        
        /// <summary>
        /// This single body member is placed at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_program_listRequest get_panel_program_listRequest;
        
        public get_panel_program_listRequest1() {
        }
        
        public get_panel_program_listRequest1(get_panel_program_listRequest get_panel_program_listRequest) {
            this.get_panel_program_listRequest = get_panel_program_listRequest;
        }
    }

    /// <summary>
    /// The panel program list reply is read straight into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_program_listResponse1 {
        
        /// <summary>
        /// The list data itself lives inside the get_panel_program_listResponse object.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_program_listResponse get_panel_program_listResponse;
        
        public get_panel_program_listResponse1() {
        }
        
        public get_panel_program_listResponse1(get_panel_program_listResponse get_panel_program_listResponse) {
            this.get_panel_program_listResponse = get_panel_program_listResponse;
        }
    }

    /// <summary>
    /// The destroy_panel_program_enumeration request is sent as a single bare body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_panel_program_enumerationRequest1 {
        
        /// <summary>
        /// The field name doubles as the XML element name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_panel_program_enumerationRequest destroy_panel_program_enumerationRequest;
        
        public destroy_panel_program_enumerationRequest1() {
        }
        
        public destroy_panel_program_enumerationRequest1(destroy_panel_program_enumerationRequest destroy_panel_program_enumerationRequest) {
            this.destroy_panel_program_enumerationRequest = destroy_panel_program_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to destroy_panel_program_enumeration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_panel_program_enumerationResponse1 {
        
        /// <summary>
        /// This one member makes up the whole reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_panel_program_enumerationResponse destroy_panel_program_enumerationResponse;
        
        public destroy_panel_program_enumerationResponse1() {
        }
        
        public destroy_panel_program_enumerationResponse1(destroy_panel_program_enumerationResponse destroy_panel_program_enumerationResponse) {
            this.destroy_panel_program_enumerationResponse = destroy_panel_program_enumerationResponse;
        }
    }

    /// <summary>
    /// The workflow information count request is carried as one unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_workflow_information_countRequest1 {
        
        /// <summary>
        /// The element takes this field's name, in the panel_setting namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_workflow_information_countRequest get_workflow_information_countRequest;
        
        public get_workflow_information_countRequest1() {
        }
        
        public get_workflow_information_countRequest1(get_workflow_information_countRequest get_workflow_information_countRequest) {
            this.get_workflow_information_countRequest = get_workflow_information_countRequest;
        }
    }

    /// <summary>
    /// This contract wraps the workflow information count reply.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_workflow_information_countResponse1 {
        
        /// <summary>
        /// Only this member is read from the reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_workflow_information_countResponse get_workflow_information_countResponse;
        
        public get_workflow_information_countResponse1() {
        }
        
        public get_workflow_information_countResponse1(get_workflow_information_countResponse get_workflow_information_countResponse) {
            this.get_workflow_information_countResponse = get_workflow_information_countResponse;
        }
    }

    /// <summary>
    /// The create_workflow_information_enumeration request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_workflow_information_enumerationRequest1 {
        
        /// <summary>
        /// Renaming this field renames the element on the wire.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_workflow_information_enumerationRequest create_workflow_information_enumerationRequest;
        
        public create_workflow_information_enumerationRequest1() {
        }
        
        public create_workflow_information_enumerationRequest1(create_workflow_information_enumerationRequest create_workflow_information_enumerationRequest) {
            this.create_workflow_information_enumerationRequest = create_workflow_information_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to create_workflow_information_enumeration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_workflow_information_enumerationResponse1 {
        
        /// <summary>
        /// The reply element must match this field name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_workflow_information_enumerationResponse create_workflow_information_enumerationResponse;
        
        public create_workflow_information_enumerationResponse1() {
        }
        
        public create_workflow_information_enumerationResponse1(create_workflow_information_enumerationResponse create_workflow_information_enumerationResponse) {
            this.create_workflow_information_enumerationResponse = create_workflow_information_enumerationResponse;
        }
    }

    /// <summary>
    /// The get_workflow_information_list request travels as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_workflow_information_listRequest1 {
        
        /// <summary>
        /// This sole member sits at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_workflow_information_listRequest get_workflow_information_listRequest;
        
        public get_workflow_information_listRequest1() {
        }
        
        public get_workflow_information_listRequest1(get_workflow_information_listRequest get_workflow_information_listRequest) {
            this.get_workflow_information_listRequest = get_workflow_information_listRequest;
        }
    }

    /// <summary>
    /// The workflow information list reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_workflow_information_listResponse1 {
        
        /// <summary>
        /// The returned list content is held inside the inner response type.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_workflow_information_listResponse get_workflow_information_listResponse;
        
        public get_workflow_information_listResponse1() {
        }
        
        public get_workflow_information_listResponse1(get_workflow_information_listResponse get_workflow_information_listResponse) {
            this.get_workflow_information_listResponse = get_workflow_information_listResponse;
        }
    }

    /// <summary>
    /// The destroy_workflow_information_enumeration request is sent as one bare body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_workflow_information_enumerationRequest1 {
        
        /// <summary>
        /// The element is named after this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_workflow_information_enumerationRequest destroy_workflow_information_enumerationRequest;
        
        public destroy_workflow_information_enumerationRequest1() {
        }
        
        public destroy_workflow_information_enumerationRequest1(destroy_workflow_information_enumerationRequest destroy_workflow_information_enumerationRequest) {
            this.destroy_workflow_information_enumerationRequest = destroy_workflow_information_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to destroy_workflow_information_enumeration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_workflow_information_enumerationResponse1 {
        
        /// <summary>
        /// This member is the entire reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_workflow_information_enumerationResponse destroy_workflow_information_enumerationResponse;
        
        public destroy_workflow_information_enumerationResponse1() {
        }
        
        public destroy_workflow_information_enumerationResponse1(destroy_workflow_information_enumerationResponse destroy_workflow_information_enumerationResponse) {
            this.destroy_workflow_information_enumerationResponse = destroy_workflow_information_enumerationResponse;
        }
    }

    /// <summary>
    /// The detail request sends an array of WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY items
    /// directly as its body member. The delete_workflow_information request uses the same item
    /// type.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_detail_workflow_informationRequest {
        
        /// <summary>
        /// The array element is named get_detail_workflow_informationRequest1 and each item is an
        /// entry element. A null item is not written as a nil element.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_workflow_informationRequest1;
        
        /// <summary>
        /// The serializer builds the instance through this constructor. The array is null until it
        /// is assigned.
        /// </summary>
        public get_detail_workflow_informationRequest() {
        }
        
        /// <summary>
        /// The identification array is stored by reference, so changes to its items before sending
        /// are included in the message.
        /// </summary>
        public get_detail_workflow_informationRequest(WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_workflow_informationRequest1) {
            this.get_detail_workflow_informationRequest1 = get_detail_workflow_informationRequest1;
        }
    }

    /// <summary>
    /// This contract holds the detailed workflow information returned for the requested
    /// identifications.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_detail_workflow_informationResponse1 {
        
        /// <summary>
        /// The reply element must carry this field's name for the details to bind here.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_detail_workflow_informationResponse get_detail_workflow_informationResponse;
        
        public get_detail_workflow_informationResponse1() {
        }
        
        public get_detail_workflow_informationResponse1(get_detail_workflow_informationResponse get_detail_workflow_informationResponse) {
            this.get_detail_workflow_informationResponse = get_detail_workflow_informationResponse;
        }
    }

    /// <summary>
    /// Adding workflow information goes through a wrapper object, unlike update and delete, which
    /// send bare entry arrays.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_workflow_informationRequest1 {
        
        /// <summary>
        /// The field name becomes the request's body element name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public add_workflow_informationRequest add_workflow_informationRequest;
        
        public add_workflow_informationRequest1() {
        }
        
        public add_workflow_informationRequest1(add_workflow_informationRequest add_workflow_informationRequest) {
            this.add_workflow_informationRequest = add_workflow_informationRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to adding workflow information.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_workflow_informationResponse1 {
        
        /// <summary>
        /// It is the sole body member, so it is the full reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public add_workflow_informationResponse add_workflow_informationResponse;
        
        public add_workflow_informationResponse1() {
        }
        
        public add_workflow_informationResponse1(add_workflow_informationResponse add_workflow_informationResponse) {
            this.add_workflow_informationResponse = add_workflow_informationResponse;
        }
    }

    /// <summary>
    /// The update request sends WORKFLOW_UPDATE_INFORMATION_ENTRY items directly as the body's
    /// array member. This is a different item type from the identification entries used by the
    /// detail and delete requests.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_workflow_informationRequest {
        
        /// <summary>
        /// Each update item is written as an entry child of the update_workflow_informationRequest1
        /// element. A null item is not written as a nil element.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_workflow_informationRequest1;
        
        /// <summary>
        /// This constructor is used on reading. The array stays null until it is filled.
        /// </summary>
        public update_workflow_informationRequest() {
        }
        
        /// <summary>
        /// The array is kept by reference. For example, passing three entries and then clearing one
        /// to null before sending leaves two entry elements.
        /// </summary>
        public update_workflow_informationRequest(WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_workflow_informationRequest1) {
            this.update_workflow_informationRequest1 = update_workflow_informationRequest1;
        }
    }

    /// <summary>
    /// This contract holds the reply to the workflow information update.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_workflow_informationResponse1 {
        
        /// <summary>
        /// The element name comes from this field and must match the reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public update_workflow_informationResponse update_workflow_informationResponse;
        
        public update_workflow_informationResponse1() {
        }
        
        public update_workflow_informationResponse1(update_workflow_informationResponse update_workflow_informationResponse) {
            this.update_workflow_informationResponse = update_workflow_informationResponse;
        }
    }

    /// <summary>
    /// The delete request reuses WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY, the same item type as
    /// the detail request, sent as a bare array body member.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_workflow_informationRequest {
        
        /// <summary>
        /// The array element is named delete_workflow_informationRequest1, with one entry child for
        /// each identification.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_workflow_informationRequest1;
        
        /// <summary>
        /// The serializer uses this constructor when it reads the message.
        /// </summary>
        public delete_workflow_informationRequest() {
        }
        
        /// <summary>
        /// The caller's array is stored directly, not duplicated.
        /// </summary>
        public delete_workflow_informationRequest(WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_workflow_informationRequest1) {
            this.delete_workflow_informationRequest1 = delete_workflow_informationRequest1;
        }
    }

    /// <summary>
    /// This contract carries the reply to the workflow information delete.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_workflow_informationResponse1 {
        
        /// <summary>
        /// This member alone forms the reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public delete_workflow_informationResponse delete_workflow_informationResponse;
        
        public delete_workflow_informationResponse1() {
        }
        
        public delete_workflow_informationResponse1(delete_workflow_informationResponse delete_workflow_informationResponse) {
            this.delete_workflow_informationResponse = delete_workflow_informationResponse;
        }
    }

    /// <summary>
    /// delete_all_workflow_information takes a wrapper object rather than a list of
    /// identifications.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_all_workflow_informationRequest1 {
        
        /// <summary>
        /// Renaming this field changes the element that is sent.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public delete_all_workflow_informationRequest delete_all_workflow_informationRequest;
        
        public delete_all_workflow_informationRequest1() {
        }
        
        public delete_all_workflow_informationRequest1(delete_all_workflow_informationRequest delete_all_workflow_informationRequest) {
            this.delete_all_workflow_informationRequest = delete_all_workflow_informationRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to delete_all_workflow_information.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_all_workflow_informationResponse1 {
        
        /// <summary>
        /// The reply element must match this field name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public delete_all_workflow_informationResponse delete_all_workflow_informationResponse;
        
        public delete_all_workflow_informationResponse1() {
        }
        
        public delete_all_workflow_informationResponse1(delete_all_workflow_informationResponse delete_all_workflow_informationResponse) {
            this.delete_all_workflow_informationResponse = delete_all_workflow_informationResponse;
        }
    }

    /// <summary>
    /// The name-based workflow search request is carried as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_workflow_information_by_nameRequest1 {
        
        /// <summary>
        /// This single member sits at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_workflow_information_by_nameRequest search_workflow_information_by_nameRequest;
        
        public search_workflow_information_by_nameRequest1() {
        }
        
        public search_workflow_information_by_nameRequest1(search_workflow_information_by_nameRequest search_workflow_information_by_nameRequest) {
            this.search_workflow_information_by_nameRequest = search_workflow_information_by_nameRequest;
        }
    }

    /// <summary>
    /// The name search reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_workflow_information_by_nameResponse1 {
        
        /// <summary>
        /// The element name is taken from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_workflow_information_by_nameResponse search_workflow_information_by_nameResponse;
        
        public search_workflow_information_by_nameResponse1() {
        }
        
        public search_workflow_information_by_nameResponse1(search_workflow_information_by_nameResponse search_workflow_information_by_nameResponse) {
            this.search_workflow_information_by_nameResponse = search_workflow_information_by_nameResponse;
        }
    }

    /// <summary>
    /// The id-based workflow search request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_workflow_information_by_idRequest1 {
        
        /// <summary>
        /// The field name is the XML element name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_workflow_information_by_idRequest search_workflow_information_by_idRequest;
        
        public search_workflow_information_by_idRequest1() {
        }
        
        public search_workflow_information_by_idRequest1(search_workflow_information_by_idRequest search_workflow_information_by_idRequest) {
            this.search_workflow_information_by_idRequest = search_workflow_information_by_idRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to the id-based workflow search.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_workflow_information_by_idResponse1 {
        
        /// <summary>
        /// This member makes up the whole reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_workflow_information_by_idResponse search_workflow_information_by_idResponse;
        
        public search_workflow_information_by_idResponse1() {
        }
        
        public search_workflow_information_by_idResponse1(search_workflow_information_by_idResponse search_workflow_information_by_idResponse) {
            this.search_workflow_information_by_idResponse = search_workflow_information_by_idResponse;
        }
    }

    /// <summary>
    /// The get_job_default_configuration request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_job_default_configurationRequest1 {
        
        /// <summary>
        /// Renaming this field renames the element sent to the service.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_job_default_configurationRequest get_job_default_configurationRequest;
        
        public get_job_default_configurationRequest1() {
        }
        
        public get_job_default_configurationRequest1(get_job_default_configurationRequest get_job_default_configurationRequest) {
            this.get_job_default_configurationRequest = get_job_default_configurationRequest;
        }
    }

    /// <summary>
    /// The default job configuration reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_job_default_configurationResponse1 {
        
        /// <summary>
        /// The reply element must match this member's name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_job_default_configurationResponse get_job_default_configurationResponse;
        
        public get_job_default_configurationResponse1() {
        }
        
        public get_job_default_configurationResponse1(get_job_default_configurationResponse get_job_default_configurationResponse) {
            this.get_job_default_configurationResponse = get_job_default_configurationResponse;
        }
    }

    /// <summary>
    /// The set_panel_quick_setup_registration request is carried as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_quick_setup_registrationRequest1 {
        
        /// <summary>
        /// The element is named after this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_quick_setup_registrationRequest set_panel_quick_setup_registrationRequest;
        
        public set_panel_quick_setup_registrationRequest1() {
        }
        
        public set_panel_quick_setup_registrationRequest1(set_panel_quick_setup_registrationRequest set_panel_quick_setup_registrationRequest) {
            this.set_panel_quick_setup_registrationRequest = set_panel_quick_setup_registrationRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to set_panel_quick_setup_registration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_quick_setup_registrationResponse1 {
        
        /// <summary>
        /// This is the sole member of the reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_quick_setup_registrationResponse set_panel_quick_setup_registrationResponse;
        
        public set_panel_quick_setup_registrationResponse1() {
        }
        
        public set_panel_quick_setup_registrationResponse1(set_panel_quick_setup_registrationResponse set_panel_quick_setup_registrationResponse) {
            this.set_panel_quick_setup_registrationResponse = set_panel_quick_setup_registrationResponse;
        }
    }

    /// <summary>
    /// The get_panel_quick_setup_registration request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_quick_setup_registrationRequest1 {
        
        /// <summary>
        /// This member sits at Order 0 and makes up the whole request body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_quick_setup_registrationRequest get_panel_quick_setup_registrationRequest;
        
        public get_panel_quick_setup_registrationRequest1() {
        }
        
        public get_panel_quick_setup_registrationRequest1(get_panel_quick_setup_registrationRequest get_panel_quick_setup_registrationRequest) {
            this.get_panel_quick_setup_registrationRequest = get_panel_quick_setup_registrationRequest;
        }
    }

    /// <summary>
    /// The quick setup registration reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_quick_setup_registrationResponse1 {
        
        /// <summary>
        /// A reply element under another name or namespace does not bind to this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_quick_setup_registrationResponse get_panel_quick_setup_registrationResponse;
        
        public get_panel_quick_setup_registrationResponse1() {
        }
        
        public get_panel_quick_setup_registrationResponse1(get_panel_quick_setup_registrationResponse get_panel_quick_setup_registrationResponse) {
            this.get_panel_quick_setup_registrationResponse = get_panel_quick_setup_registrationResponse;
        }
    }

    /// <summary>
    /// The set_panel_shortcut_setting request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_shortcut_settingRequest1 {
        
        /// <summary>
        /// The element name comes from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest;
        
        public set_panel_shortcut_settingRequest1() {
        }
        
        public set_panel_shortcut_settingRequest1(set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest) {
            this.set_panel_shortcut_settingRequest = set_panel_shortcut_settingRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to set_panel_shortcut_setting.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_shortcut_settingResponse1 {
        
        /// <summary>
        /// This one member makes up the whole reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_shortcut_settingResponse set_panel_shortcut_settingResponse;
        
        public set_panel_shortcut_settingResponse1() {
        }
        
        public set_panel_shortcut_settingResponse1(set_panel_shortcut_settingResponse set_panel_shortcut_settingResponse) {
            this.set_panel_shortcut_settingResponse = set_panel_shortcut_settingResponse;
        }
    }

    /// <summary>
    /// The get_panel_shortcut_setting request is carried as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_shortcut_settingRequest1 {
        
        /// <summary>
        /// Renaming this field changes the element that is sent.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest;
        
        public get_panel_shortcut_settingRequest1() {
        }
        
        public get_panel_shortcut_settingRequest1(get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest) {
            this.get_panel_shortcut_settingRequest = get_panel_shortcut_settingRequest;
        }
    }

    /// <summary>
    /// The shortcut setting reply is read straight into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_shortcut_settingResponse1 {
        
        /// <summary>
        /// The reply element must carry this field's name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_shortcut_settingResponse get_panel_shortcut_settingResponse;
        
        public get_panel_shortcut_settingResponse1() {
        }
        
        public get_panel_shortcut_settingResponse1(get_panel_shortcut_settingResponse get_panel_shortcut_settingResponse) {
            this.get_panel_shortcut_settingResponse = get_panel_shortcut_settingResponse;
        }
    }

    /// <summary>
    /// Adding digital notes sends DIGITAL_NOTE_INFORMATION_ENTRY items directly as the body's array
    /// member, in the same way as the one-touch key add.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_digital_noteRequest {
        
        /// <summary>
        /// The array element is named add_digital_noteRequest1, with one entry child for each note.
        /// A null note is not written as a nil element.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public DIGITAL_NOTE_INFORMATION_ENTRY[] add_digital_noteRequest1;
        
        /// <summary>
        /// This constructor is used on reading. The array starts as null.
        /// </summary>
        public add_digital_noteRequest() {
        }
        
        /// <summary>
        /// The note array is stored by reference, so changes to its items before sending show up in
        /// the request.
        /// </summary>
        public add_digital_noteRequest(DIGITAL_NOTE_INFORMATION_ENTRY[] add_digital_noteRequest1) {
            this.add_digital_noteRequest1 = add_digital_noteRequest1;
        }
    }

    /// <summary>
    /// This contract carries the reply to adding digital notes.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class add_digital_noteResponse1 {
        
        /// <summary>
        /// The reply element name must match this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public add_digital_noteResponse add_digital_noteResponse;
        
        public add_digital_noteResponse1() {
        }
        
        public add_digital_noteResponse1(add_digital_noteResponse add_digital_noteResponse) {
            this.add_digital_noteResponse = add_digital_noteResponse;
        }
    }

    /// <summary>
    /// The digital note update uses the same DIGITAL_NOTE_INFORMATION_ENTRY items as the add
    /// request, sent as a bare array.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_digital_noteRequest {
        
        /// <summary>
        /// Each note is written as an entry child of update_digital_noteRequest1. An empty array
        /// gives that element with no children.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public DIGITAL_NOTE_INFORMATION_ENTRY[] update_digital_noteRequest1;
        
        /// <summary>
        /// The serializer creates the instance through this constructor before assigning the array.
        /// </summary>
        public update_digital_noteRequest() {
        }
        
        /// <summary>
        /// The array is shared with the caller and is not copied.
        /// </summary>
        public update_digital_noteRequest(DIGITAL_NOTE_INFORMATION_ENTRY[] update_digital_noteRequest1) {
            this.update_digital_noteRequest1 = update_digital_noteRequest1;
        }
    }

    /// <summary>
    /// This contract holds the reply to the digital note update.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class update_digital_noteResponse1 {
        
        /// <summary>
        /// This member alone is the reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public update_digital_noteResponse update_digital_noteResponse;
        
        public update_digital_noteResponse1() {
        }
        
        public update_digital_noteResponse1(update_digital_noteResponse update_digital_noteResponse) {
            this.update_digital_noteResponse = update_digital_noteResponse;
        }
    }

    /// <summary>
    /// Deleting digital notes sends an int array as the body member, like the other delete requests
    /// that take ints.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_digital_noteRequest {
        
        /// <summary>
        /// Example: the values 1, 2 and 5 give three entry elements inside
        /// delete_digital_noteRequest1. Ints cannot be null, so IsNullable does not affect them.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public int[] delete_digital_noteRequest1;
        
        /// <summary>
        /// This constructor is used when reading. The array stays null until it is assigned.
        /// </summary>
        public delete_digital_noteRequest() {
        }
        
        /// <summary>
        /// The int array is kept by reference.
        /// </summary>
        public delete_digital_noteRequest(int[] delete_digital_noteRequest1) {
            this.delete_digital_noteRequest1 = delete_digital_noteRequest1;
        }
    }

    /// <summary>
    /// This contract carries the reply to the digital note delete.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class delete_digital_noteResponse1 {
        
        /// <summary>
        /// The element name comes from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public delete_digital_noteResponse delete_digital_noteResponse;
        
        public delete_digital_noteResponse1() {
        }
        
        public delete_digital_noteResponse1(delete_digital_noteResponse delete_digital_noteResponse) {
            this.delete_digital_noteResponse = delete_digital_noteResponse;
        }
    }

    /// <summary>
    /// The search_digital_note_by_id request is sent as a single bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_digital_note_by_idRequest1 {
        
        /// <summary>
        /// This is the only body part, at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_digital_note_by_idRequest search_digital_note_by_idRequest;
        
        public search_digital_note_by_idRequest1() {
        }
        
        public search_digital_note_by_idRequest1(search_digital_note_by_idRequest search_digital_note_by_idRequest) {
            this.search_digital_note_by_idRequest = search_digital_note_by_idRequest;
        }
    }

    /// <summary>
    /// The digital note search reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class search_digital_note_by_idResponse1 {
        
        /// <summary>
        /// The reply element must match this field's name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public search_digital_note_by_idResponse search_digital_note_by_idResponse;
        
        public search_digital_note_by_idResponse1() {
        }
        
        public search_digital_note_by_idResponse1(search_digital_note_by_idResponse search_digital_note_by_idResponse) {
            this.search_digital_note_by_idResponse = search_digital_note_by_idResponse;
        }
    }

    /// <summary>
    /// The change_priority_digital_note request is carried as one unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class change_priority_digital_noteRequest1 {
        
        /// <summary>
        /// Renaming this field renames the element sent.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public change_priority_digital_noteRequest change_priority_digital_noteRequest;
        
        public change_priority_digital_noteRequest1() {
        }
        
        public change_priority_digital_noteRequest1(change_priority_digital_noteRequest change_priority_digital_noteRequest) {
            this.change_priority_digital_noteRequest = change_priority_digital_noteRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to change_priority_digital_note.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class change_priority_digital_noteResponse1 {
        
        /// <summary>
        /// This member makes up the whole reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public change_priority_digital_noteResponse change_priority_digital_noteResponse;
        
        public change_priority_digital_noteResponse1() {
        }
        
        public change_priority_digital_noteResponse1(change_priority_digital_noteResponse change_priority_digital_noteResponse) {
            this.change_priority_digital_noteResponse = change_priority_digital_noteResponse;
        }
    }

    /// <summary>
    /// The digital note count request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_digital_note_countRequest1 {
        
        /// <summary>
        /// The field name serves as the element name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_digital_note_countRequest get_digital_note_countRequest;
        
        public get_digital_note_countRequest1() {
        }
        
        public get_digital_note_countRequest1(get_digital_note_countRequest get_digital_note_countRequest) {
            this.get_digital_note_countRequest = get_digital_note_countRequest;
        }
    }

    /// <summary>
    /// The digital note count reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_digital_note_countResponse1 {
        
        /// <summary>
        /// This is the sole member of the reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_digital_note_countResponse get_digital_note_countResponse;
        
        public get_digital_note_countResponse1() {
        }
        
        public get_digital_note_countResponse1(get_digital_note_countResponse get_digital_note_countResponse) {
            this.get_digital_note_countResponse = get_digital_note_countResponse;
        }
    }

    /// <summary>
    /// The create_digital_note_enumeration request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_digital_note_enumerationRequest1 {
        
        /// <summary>
        /// The element takes this field's name in the panel_setting namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_digital_note_enumerationRequest create_digital_note_enumerationRequest;
        
        public create_digital_note_enumerationRequest1() {
        }
        
        public create_digital_note_enumerationRequest1(create_digital_note_enumerationRequest create_digital_note_enumerationRequest) {
            this.create_digital_note_enumerationRequest = create_digital_note_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to create_digital_note_enumeration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class create_digital_note_enumerationResponse1 {
        
        /// <summary>
        /// The reply element must match this member's name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public create_digital_note_enumerationResponse create_digital_note_enumerationResponse;
        
        public create_digital_note_enumerationResponse1() {
        }
        
        public create_digital_note_enumerationResponse1(create_digital_note_enumerationResponse create_digital_note_enumerationResponse) {
            this.create_digital_note_enumerationResponse = create_digital_note_enumerationResponse;
        }
    }

    /// <summary>
    /// The get_digital_note_list request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_digital_note_listRequest1 {
        
        /// <summary>
        /// This member sits at Order 0 as the only part.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_digital_note_listRequest get_digital_note_listRequest;
        
        public get_digital_note_listRequest1() {
        }
        
        public get_digital_note_listRequest1(get_digital_note_listRequest get_digital_note_listRequest) {
            this.get_digital_note_listRequest = get_digital_note_listRequest;
        }
    }

    /// <summary>
    /// The digital note list reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_digital_note_listResponse1 {
        
        /// <summary>
        /// The list content is held inside the inner response type.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_digital_note_listResponse get_digital_note_listResponse;
        
        public get_digital_note_listResponse1() {
        }
        
        public get_digital_note_listResponse1(get_digital_note_listResponse get_digital_note_listResponse) {
            this.get_digital_note_listResponse = get_digital_note_listResponse;
        }
    }

    /// <summary>
    /// The destroy_digital_note_enumeration request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_digital_note_enumerationRequest1 {
        
        /// <summary>
        /// Renaming this field changes the element on the wire.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_digital_note_enumerationRequest destroy_digital_note_enumerationRequest;
        
        public destroy_digital_note_enumerationRequest1() {
        }
        
        public destroy_digital_note_enumerationRequest1(destroy_digital_note_enumerationRequest destroy_digital_note_enumerationRequest) {
            this.destroy_digital_note_enumerationRequest = destroy_digital_note_enumerationRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to destroy_digital_note_enumeration.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class destroy_digital_note_enumerationResponse1 {
        
        /// <summary>
        /// This one member forms the reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public destroy_digital_note_enumerationResponse destroy_digital_note_enumerationResponse;
        
        public destroy_digital_note_enumerationResponse1() {
        }
        
        public destroy_digital_note_enumerationResponse1(destroy_digital_note_enumerationResponse destroy_digital_note_enumerationResponse) {
            this.destroy_digital_note_enumerationResponse = destroy_digital_note_enumerationResponse;
        }
    }

    /// <summary>
    /// The get_panel_home_menu_item_capability request is carried as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_home_menu_item_capabilityRequest1 {
        
        /// <summary>
        /// The element name comes from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_item_capabilityRequest get_panel_home_menu_item_capabilityRequest;
        
        public get_panel_home_menu_item_capabilityRequest1() {
        }
        
        public get_panel_home_menu_item_capabilityRequest1(get_panel_home_menu_item_capabilityRequest get_panel_home_menu_item_capabilityRequest) {
            this.get_panel_home_menu_item_capabilityRequest = get_panel_home_menu_item_capabilityRequest;
        }
    }

    /// <summary>
    /// The home menu item capability reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_home_menu_item_capabilityResponse1 {
        
        /// <summary>
        /// The reply element must match this field's name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_item_capabilityResponse get_panel_home_menu_item_capabilityResponse;
        
        public get_panel_home_menu_item_capabilityResponse1() {
        }
        
        public get_panel_home_menu_item_capabilityResponse1(get_panel_home_menu_item_capabilityResponse get_panel_home_menu_item_capabilityResponse) {
            this.get_panel_home_menu_item_capabilityResponse = get_panel_home_menu_item_capabilityResponse;
        }
    }

    /// <summary>
    /// The set_panel_home_menu_item request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_home_menu_itemRequest1 {
        
        /// <summary>
        /// This member is the whole request body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_home_menu_itemRequest set_panel_home_menu_itemRequest;
        
        public set_panel_home_menu_itemRequest1() {
        }
        
        public set_panel_home_menu_itemRequest1(set_panel_home_menu_itemRequest set_panel_home_menu_itemRequest) {
            this.set_panel_home_menu_itemRequest = set_panel_home_menu_itemRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to set_panel_home_menu_item.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_home_menu_itemResponse1 {
        
        /// <summary>
        /// The element name is taken from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_home_menu_itemResponse set_panel_home_menu_itemResponse;
        
        public set_panel_home_menu_itemResponse1() {
        }
        
        public set_panel_home_menu_itemResponse1(set_panel_home_menu_itemResponse set_panel_home_menu_itemResponse) {
            this.set_panel_home_menu_itemResponse = set_panel_home_menu_itemResponse;
        }
    }

    /// <summary>
    /// The get_panel_home_menu_item request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_home_menu_itemRequest1 {
        
        /// <summary>
        /// Renaming this field changes the element the service receives.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_itemRequest get_panel_home_menu_itemRequest;
        
        public get_panel_home_menu_itemRequest1() {
        }
        
        public get_panel_home_menu_itemRequest1(get_panel_home_menu_itemRequest get_panel_home_menu_itemRequest) {
            this.get_panel_home_menu_itemRequest = get_panel_home_menu_itemRequest;
        }
    }

    /// <summary>
    /// The home menu item reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_home_menu_itemResponse1 {
        
        /// <summary>
        /// This member is the sole part of the reply.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_itemResponse get_panel_home_menu_itemResponse;
        
        public get_panel_home_menu_itemResponse1() {
        }
        
        public get_panel_home_menu_itemResponse1(get_panel_home_menu_itemResponse get_panel_home_menu_itemResponse) {
            this.get_panel_home_menu_itemResponse = get_panel_home_menu_itemResponse;
        }
    }

    /// <summary>
    /// The get_panel_function_key_assign_item_capability request is carried as a single unwrapped
    /// body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_function_key_assign_item_capabilityRequest1 {
        
        /// <summary>
        /// The element takes this field's name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_function_key_assign_item_capabilityRequest get_panel_function_key_assign_item_capabilityRequest;
        
        public get_panel_function_key_assign_item_capabilityRequest1() {
        }
        
        public get_panel_function_key_assign_item_capabilityRequest1(get_panel_function_key_assign_item_capabilityRequest get_panel_function_key_assign_item_capabilityRequest) {
            this.get_panel_function_key_assign_item_capabilityRequest = get_panel_function_key_assign_item_capabilityRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to get_panel_function_key_assign_item_capability.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_function_key_assign_item_capabilityResponse1 {
        
        /// <summary>
        /// The reply element must match this field's name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_function_key_assign_item_capabilityResponse get_panel_function_key_assign_item_capabilityResponse;
        
        public get_panel_function_key_assign_item_capabilityResponse1() {
        }
        
        public get_panel_function_key_assign_item_capabilityResponse1(get_panel_function_key_assign_item_capabilityResponse get_panel_function_key_assign_item_capabilityResponse) {
            this.get_panel_function_key_assign_item_capabilityResponse = get_panel_function_key_assign_item_capabilityResponse;
        }
    }

    /// <summary>
    /// The set_panel_function_key_assign_item request is sent as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_function_key_assign_itemRequest1 {
        
        /// <summary>
        /// This single member sits at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_function_key_assign_itemRequest set_panel_function_key_assign_itemRequest;
        
        public set_panel_function_key_assign_itemRequest1() {
        }
        
        public set_panel_function_key_assign_itemRequest1(set_panel_function_key_assign_itemRequest set_panel_function_key_assign_itemRequest) {
            this.set_panel_function_key_assign_itemRequest = set_panel_function_key_assign_itemRequest;
        }
    }

    /// <summary>
    /// This contract carries the reply to set_panel_function_key_assign_item.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_function_key_assign_itemResponse1 {
        
        /// <summary>
        /// The element name comes from this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_function_key_assign_itemResponse set_panel_function_key_assign_itemResponse;
        
        public set_panel_function_key_assign_itemResponse1() {
        }
        
        public set_panel_function_key_assign_itemResponse1(set_panel_function_key_assign_itemResponse set_panel_function_key_assign_itemResponse) {
            this.set_panel_function_key_assign_itemResponse = set_panel_function_key_assign_itemResponse;
        }
    }

    /// <summary>
    /// The get_panel_function_key_assign_item request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_function_key_assign_itemRequest1 {
        
        /// <summary>
        /// Renaming this field renames the element that is sent.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_function_key_assign_itemRequest get_panel_function_key_assign_itemRequest;
        
        public get_panel_function_key_assign_itemRequest1() {
        }
        
        public get_panel_function_key_assign_itemRequest1(get_panel_function_key_assign_itemRequest get_panel_function_key_assign_itemRequest) {
            this.get_panel_function_key_assign_itemRequest = get_panel_function_key_assign_itemRequest;
        }
    }

    /// <summary>
    /// The function key assignment reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_function_key_assign_itemResponse1 {
        
        /// <summary>
        /// This member makes up the whole reply body.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_function_key_assign_itemResponse get_panel_function_key_assign_itemResponse;
        
        public get_panel_function_key_assign_itemResponse1() {
        }
        
        public get_panel_function_key_assign_itemResponse1(get_panel_function_key_assign_itemResponse get_panel_function_key_assign_itemResponse) {
            this.get_panel_function_key_assign_itemResponse = get_panel_function_key_assign_itemResponse;
        }
    }

    /// <summary>
    /// The get_panel_home_menu_setting_capability request is carried as one bare body object.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_home_menu_setting_capabilityRequest1 {
        
        /// <summary>
        /// The field name becomes the body element name.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_setting_capabilityRequest get_panel_home_menu_setting_capabilityRequest;
        
        public get_panel_home_menu_setting_capabilityRequest1() {
        }
        
        public get_panel_home_menu_setting_capabilityRequest1(get_panel_home_menu_setting_capabilityRequest get_panel_home_menu_setting_capabilityRequest) {
            this.get_panel_home_menu_setting_capabilityRequest = get_panel_home_menu_setting_capabilityRequest;
        }
    }

    /// <summary>
    /// The home menu setting capability reply is read into the field below.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class get_panel_home_menu_setting_capabilityResponse1 {
        
        /// <summary>
        /// The reply element must carry this field's name and namespace.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public get_panel_home_menu_setting_capabilityResponse get_panel_home_menu_setting_capabilityResponse;
        
        public get_panel_home_menu_setting_capabilityResponse1() {
        }
        
        public get_panel_home_menu_setting_capabilityResponse1(get_panel_home_menu_setting_capabilityResponse get_panel_home_menu_setting_capabilityResponse) {
            this.get_panel_home_menu_setting_capabilityResponse = get_panel_home_menu_setting_capabilityResponse;
        }
    }

    /// <summary>
    /// The set_panel_home_menu_setting request is sent as a single unwrapped body part.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_home_menu_settingRequest1 {
        
        /// <summary>
        /// This is the only body member, at Order 0.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_home_menu_settingRequest set_panel_home_menu_settingRequest;
        
        /// <summary>
        /// The serializer creates the instance through this constructor before it fills the field.
        /// </summary>
        public set_panel_home_menu_settingRequest1() {
        }
        
        /// <summary>
        /// The settings object is stored by reference, so its state at send time is what is
        /// serialized.
        /// </summary>
        public set_panel_home_menu_settingRequest1(set_panel_home_menu_settingRequest set_panel_home_menu_settingRequest) {
            this.set_panel_home_menu_settingRequest = set_panel_home_menu_settingRequest;
        }
    }

    /// <summary>
    /// This contract holds the reply to set_panel_home_menu_setting, read from the bare body.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class set_panel_home_menu_settingResponse1 {
        
        /// <summary>
        /// Renaming this field breaks the match with the reply element.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", Order=0)]
        public set_panel_home_menu_settingResponse set_panel_home_menu_settingResponse;
        
        public set_panel_home_menu_settingResponse1() {
        }
        
        public set_panel_home_menu_settingResponse1(set_panel_home_menu_settingResponse set_panel_home_menu_settingResponse) {
            this.set_panel_home_menu_settingResponse = set_panel_home_menu_settingResponse;
        }
    }
}
