// The inner request/response types and the entries that the panel_setting client and its entry classes name and
// no file defines. Only get_service_information has a known body (the km-wsdl service-information answer, as in
// the authentication_authorization service); the others carry what the code uses of them, which is nothing.
namespace SELLELOR.Controller.PanelServiceController {
    using System.Xml.Serialization;

    /// <summary>
    /// Every type below uses this same panel_setting namespace, so XmlSerializer writes and expects
    /// its elements in it. An incoming element whose namespace differs does not match the member it
    /// was meant for, is skipped as unknown, and leaves that member at its default.
    /// </summary>
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BOX_PRINT_QUICK_SETUP_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BOX_SEND_QUICK_SETUP_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BOX_STORE_FILE_QUICK_SETUP_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COPY_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class CUSTOM_SIZE_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_INFORMATION_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FAX_QUICK_SETUP_ENTRY { }

    /// <summary>
    /// Like every type here, this entry relies on the implicit public parameterless constructor,
    /// which XmlSerializer needs to create instances. A constructor that takes parameters would
    /// stop serialization unless an explicit parameterless one were kept beside it.
    /// </summary>
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FILE_REGISTER_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FINISHING_PROCESS_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_FINISH_NOTICE_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class ONE_TOUCH_KEY_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class PRINT_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class RECEPTION_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SCAN_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_AND_PRINT_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_AND_STORE_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class TIMER_SEND_SETTING_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_DATETIME_SETTINGS_ENTRY { }

    /// <summary>
    /// The workflow entries sit with the other entries, so the same rule holds: their contents are
    /// never read through these types. A workflow value must be built from other data before it
    /// reaches the device layer.
    /// </summary>
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY { }

    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_UPDATE_INFORMATION_ENTRY { }

    /// <summary>
    /// AnonymousType=true marks each request and response wrapper from here on as anonymous. A
    /// generated schema then defines it inline inside the element that uses it, not as a separately
    /// named type.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class add_digital_noteResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class add_one_touch_keyResponse { }

    /// <summary>
    /// An empty request is written as an element with no children. A call built from
    /// add_panel_programRequest therefore sends no arguments to the service.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class add_panel_programRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class add_panel_programResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class add_workflow_informationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class add_workflow_informationResponse { }

    /// <summary>
    /// The request and response of one operation are separate types, so either side can gain
    /// members without changing the other. Until then both serialize as empty elements.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class change_priority_digital_noteRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class change_priority_digital_noteResponse { }

    /// <summary>
    /// Create and destroy enumeration pairs exist for four lists: digital notes, one-touch keys,
    /// panel programs and workflow information. None of these types holds a handle or cursor, so no
    /// enumeration state passes through them between the create and destroy calls.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_digital_note_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_digital_note_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_one_touch_key_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_one_touch_key_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_panel_program_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_panel_program_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_workflow_information_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class create_workflow_information_enumerationResponse { }

    /// <summary>
    /// An empty response has no result member, so a reply read into it gives the caller no result
    /// value to inspect. Any result element in the reply is skipped.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class delete_all_workflow_informationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class delete_all_workflow_informationResponse { }

    /// <summary>
    /// Four delete responses follow, for digital notes, one-touch keys, panel programs and workflow
    /// information, and all are empty. A delete through them yields nothing the caller can check.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class delete_digital_noteResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class delete_one_touch_keyResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class delete_panel_programResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class delete_workflow_informationResponse { }

    /// <summary>
    /// The destroy enumeration pairs mirror the four create pairs above one for one, which keeps
    /// each list's open and close calls symmetric at the type level.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_digital_note_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_digital_note_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_one_touch_key_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_one_touch_key_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_panel_program_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_panel_program_enumerationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_workflow_information_enumerationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class destroy_workflow_information_enumerationResponse { }

    /// <summary>
    /// Only the response of the workflow detail call is here, and it is empty. Detail fields in a
    /// reply are dropped during deserialization.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_detail_workflow_informationResponse { }

    /// <summary>
    /// The count responses have no member for a count, so the number the service returns is skipped
    /// during deserialization. No count reaches the caller through these types.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_digital_note_countRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_digital_note_countResponse { }

    /// <summary>
    /// The list responses likewise have no collection member, so items in a reply are discarded. A
    /// caller sees an empty object whatever the list held.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_digital_note_listRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_digital_note_listResponse { }

    /// <summary>
    /// The job default configuration pair is empty on both sides, so defaults can be neither
    /// requested with parameters nor read back.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_job_default_configurationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_job_default_configurationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_one_touch_key_countRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_one_touch_key_countResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_one_touch_key_listRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_one_touch_key_listResponse { }

    /// <summary>
    /// The panel configuration getter is paired with a setter further down. Both sides are empty,
    /// so nothing can be transferred or compared between them through these types.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_configurationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_configurationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_function_key_assign_itemRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_function_key_assign_itemResponse { }

    /// <summary>
    /// Three get calls have a capability variant: function key assign item, home menu item and home
    /// menu setting. No set counterpart exists for any of the three capability variants.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_function_key_assign_item_capabilityRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_function_key_assign_item_capabilityResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_itemRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_itemResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_item_capabilityRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_item_capabilityResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_settingRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_settingResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_setting_capabilityRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_home_menu_setting_capabilityResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_program_countRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_program_countResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_program_listRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_program_listResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_quick_setup_registrationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_quick_setup_registrationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_shortcut_settingRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_panel_shortcut_settingResponse { }

    /// <summary>
    /// The service information request has no members and goes out as an empty element. Only its
    /// response carries fields.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_service_informationRequest { }

    /// <summary>
    /// This is the one wrapper here whose fields can be read. Its five elements are kept in the
    /// fixed sequence set by the Order values 0 to 4.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_service_informationResponse {
        /// <summary>
        /// Once Order is used on one member, XmlSerializer requires it on every serialized member
        /// of the class. A new property without an Order value makes creating the serializer throw,
        /// and the elements are written in ascending Order.
        /// </summary>
        [XmlElement(Order=0)]
        public RESULT_CODE_TYPE result { get; set; }

        /// <summary>
        /// A null string is omitted when the object is written, and an element absent from a reply
        /// leaves the property null. Readers must handle null for this field and the three strings
        /// after it.
        /// </summary>
        [XmlElement(Order=1)]
        public string information { get; set; }

        /// <summary>
        /// The version is kept as plain text, so no numeric comparison or parsing happens at this
        /// point.
        /// </summary>
        [XmlElement(Order=2)]
        public string version { get; set; }

        /// <summary>
        /// The release date stays a string, not a date type. Any format the service sends passes
        /// through unchanged and can never make deserialization fail.
        /// </summary>
        [XmlElement(Order=3)]
        public string release_date { get; set; }

        /// <summary>
        /// Order values are integers and 3 and 4 are adjacent. A new element that must come between
        /// version and model_name therefore forces model_name, and anything after it, to be
        /// renumbered.
        /// </summary>
        [XmlElement(Order=4)]
        public string model_name { get; set; }
    }

    /// <summary>
    /// The workflow information count and list pairs behave like the digital note and one-touch key
    /// ones above: empty on both sides, so nothing returned by the service is kept.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_workflow_information_countRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_workflow_information_countResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_workflow_information_listRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class get_workflow_information_listResponse { }

    /// <summary>
    /// Search by id pairs exist for the same four lists as the enumerations. None of the requests
    /// has an id member, so no id is sent with them.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_digital_note_by_idRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_digital_note_by_idResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_one_touch_key_by_idRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_one_touch_key_by_idResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_panel_program_by_idRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_panel_program_by_idResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_workflow_information_by_idRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_workflow_information_by_idResponse { }

    /// <summary>
    /// Workflow information is the only list that also has a search by name pair. Its request
    /// likewise has no name member.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_workflow_information_by_nameRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class search_workflow_information_by_nameResponse { }

    /// <summary>
    /// Six set pairs follow, matching the non-capability get calls: panel configuration, function
    /// key assign item, home menu item, home menu setting, quick setup registration and shortcut
    /// setting. Each set request is empty, so no setting value is sent through these types.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_configurationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_configurationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_function_key_assign_itemRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_function_key_assign_itemResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_home_menu_itemRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_home_menu_itemResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_home_menu_settingRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_home_menu_settingResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_quick_setup_registrationRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_quick_setup_registrationResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_shortcut_settingRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class set_panel_shortcut_settingResponse { }

    /// <summary>
    /// Update responses for digital notes and one-touch keys appear here without their requests.
    /// The responses are empty like the delete responses.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class update_digital_noteResponse { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class update_one_touch_keyResponse { }

    /// <summary>
    /// Panel programs have both an update request and an update response, and both are empty.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class update_panel_programRequest { }

    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class update_panel_programResponse { }

    /// <summary>
    /// The workflow information update response closes the set of wrappers. It is empty, so an
    /// update through it reports no result value to the caller.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class update_workflow_informationResponse { }
}
