// Stand-in for the generated proxy of the device's account management service
// (Fenvevo.Core.Services.Soap.DeviceSettingManagement.AccountingManagement): the operations and message
// types the account controller calls. Each operation sends its request object and returns the response.
namespace Fenvevo.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    public enum RESULT_CODE_TYPE { NORMAL, NOSUCH_ACCOUNT, ACCOUNT_ADD_FAIL, MAX_ACCOUNT, ENUM_END, STATUSINPROGAGATE, ERROR }

    public enum COUNTER_KIND_TYPE
    {
        PRINT, PRINT_FULLCOLOR, PRINT_FULLCOLOR1, PRINT_FULLCOLOR2, PRINT_FULLCOLOR3, PRINT_MONOCROME, PRINT_BLACKWHITE,
        PRINTER, PRINTER_FULLCOLOR, PRINTER_FULLCOLOR1, PRINTER_FULLCOLOR2, PRINTER_FULLCOLOR3, PRINTER_BLACKWHITE,
        COPY, COPY_FULLCOLOR, COPY_MONOCROME, SCAN, SCAN_COPY, SCAN_FAX, SCAN_OTHER, FACE_SEND, FACE_SEND_TIME, FACE_RECV_PRINT,
        PRINT_DUPLEX, PRINT_SIMPLEX, PRINT_NUP_NONE, PRINT_NUP_2UP, PRINT_NUP_4UP,
        PRINT_MEDIA1, PRINT_MEDIA2, PRINT_MEDIA3, PRINT_MEDIA4, PRINT_MEDIA5, PRINT_MEDIAOTHER
    }

    public enum LIMIT_TYPE { NONE, RESTRICTION_COUNT, RESTRICTION_STOP }
    public enum LIMIT_FAX_PORT_TYPE { NONE, RESTRICTION_PORTONE, RESTRICTION_PORTTWO }
    public enum LIMIT_SHEET_OVER_CANCEL_TYPE { ON_PRINT_LIMIT, ON_JOB_CANCEL, OFF_MFP_ALERT }
    public enum ON_OFF_TYPE { OFF, ON }
    public enum PRINT_COUNTER_MODE_TYPE { TOTAL, SPLIT }
    public enum ACCOUNT_PAPER_SIZE_TYPE { None, A4, A3, Letter, Legal, B4 }
    public enum ACCOUNT_MEDIA_TYPE { None, Plain, Recycled, Thick, Color, ROUGH, CUSTOM1, CUSTOM2, CUSTOM3, CUSTOM4, CUSTOM5, CUSTOM6, CUSTOM7, CUSTOM8 }

    public class ACCOUNT_GROUP_ENTRY
    {
        public string code;
        public string name;
        public string furigana;
    }

    public class RESTRICTION_SETTING_ENTRY
    {
        public COUNTER_KIND_TYPE kind;
        public LIMIT_TYPE mode;
        public uint count;
    }

    public class ACCOUNT_RESTRICTION_SETTING_ENTRY
    {
        public LIMIT_FAX_PORT_TYPE limit_fax_port;
        public bool limit_fax_portSpecified;
        public RESTRICTION_SETTING_ENTRY[] limit_setting;
    }

    public class ACCOUNT_INFORMATION_ENTRY
    {
        public ACCOUNT_GROUP_ENTRY group;
        public ACCOUNT_RESTRICTION_SETTING_ENTRY limit;
    }

    public class ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY
    {
        public COUNTER_KIND_TYPE kind;
        public ACCOUNT_PAPER_SIZE_TYPE paper_size;
        public ACCOUNT_MEDIA_TYPE paper_type;
        public bool paper_typeSpecified;
    }

    public class LIMIT_SHEET_DEFAULT_SETTING_ENTRY
    {
        public COUNTER_KIND_TYPE kind;
        public LIMIT_TYPE mode;
        public uint count;
    }

    public class ACCOUNT_MANAGEMENT_ENTRY
    {
        public ON_OFF_TYPE account_mode;
        public bool account_modeSpecified;
        public PRINT_COUNTER_MODE_TYPE print_counter_mode;
        public bool print_counter_modeSpecified;
        public ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY[] media_counter_setting;
        public LIMIT_SHEET_OVER_CANCEL_TYPE limit_sheet_over_cancel;
        public bool limit_sheet_over_cancelSpecified;
        public ON_OFF_TYPE unknown_code_print_permission;
        public bool unknown_code_print_permissionSpecified;
        public LIMIT_SHEET_DEFAULT_SETTING_ENTRY[] limit_sheet_default_setting;
    }

    public class COUNTER_ENTRY
    {
        public COUNTER_KIND_TYPE kind;
        public ulong count;
    }

    public class get_account_configurationRequest { }
    public class get_account_configurationResponse { public RESULT_CODE_TYPE result; public ACCOUNT_MANAGEMENT_ENTRY account_management; }
    public class set_account_configurationRequest { public ACCOUNT_MANAGEMENT_ENTRY account_management; }
    public class set_account_configurationResponse { public RESULT_CODE_TYPE result; }
    public class add_account_informationRequest { public ACCOUNT_INFORMATION_ENTRY[] account_information; }
    public class add_account_informationResponse { public RESULT_CODE_TYPE result; }
    public class update_account_informationRequest { public ACCOUNT_INFORMATION_ENTRY[] account_information; }
    public class update_account_informationResponse { public RESULT_CODE_TYPE result; }
    public class delete_account_informationRequest { public string[] code; }
    public class delete_account_informationResponse { public RESULT_CODE_TYPE result; }
    public class delete_all_account_informationRequest { }
    public class delete_all_account_informationResponse { public RESULT_CODE_TYPE result; }
    public class clear_all_counterRequest { }
    public class clear_all_counterResponse { public RESULT_CODE_TYPE result; }
    public class clear_counterRequest { public string code; }
    public class clear_counterResponse { public RESULT_CODE_TYPE result; }
    public class get_counterRequest { public string code; }
    public class get_counterResponse { public RESULT_CODE_TYPE result; public COUNTER_ENTRY[] counter; }
    public class search_account_information_by_codeRequest { public string code; }
    public class search_account_information_by_codeResponse { public RESULT_CODE_TYPE result; public ACCOUNT_INFORMATION_ENTRY account_information; }
    public class create_account_information_enumerationRequest { public int number; }
    public class create_account_information_enumerationResponse { public RESULT_CODE_TYPE result; public string enumeration; }
    public class get_account_information_listRequest { public string enumeration; }
    public class get_account_information_listResponse { public RESULT_CODE_TYPE result; public ACCOUNT_INFORMATION_ENTRY[] account_information; }
    public class destroy_account_information_enumerationRequest { public string enumeration; }
    public class destroy_account_information_enumerationResponse { public RESULT_CODE_TYPE result; }

    public class AccountManagementService : SoapClient
    {
        public AccountManagementService()
        {
            this.Url = "http://127.0.0.1:9090/account_management";
        }

        public get_account_configurationResponse get_account_configuration(get_account_configurationRequest request) { return Invoke<get_account_configurationResponse>(request); }
        public set_account_configurationResponse set_account_configuration(set_account_configurationRequest request) { return Invoke<set_account_configurationResponse>(request); }
        public add_account_informationResponse add_account_information(ACCOUNT_INFORMATION_ENTRY[] entries) { return Invoke<add_account_informationResponse>(new add_account_informationRequest { account_information = entries }); }
        public update_account_informationResponse update_account_information(ACCOUNT_INFORMATION_ENTRY[] entries) { return Invoke<update_account_informationResponse>(new update_account_informationRequest { account_information = entries }); }
        public delete_account_informationResponse delete_account_information(string[] codes) { return Invoke<delete_account_informationResponse>(new delete_account_informationRequest { code = codes }); }
        public delete_all_account_informationResponse delete_all_account_information(delete_all_account_informationRequest request) { return Invoke<delete_all_account_informationResponse>(request); }
        public clear_all_counterResponse clear_all_counter(clear_all_counterRequest request) { return Invoke<clear_all_counterResponse>(request); }
        public clear_counterResponse clear_counter(clear_counterRequest request) { return Invoke<clear_counterResponse>(request); }
        public get_counterResponse get_counter(get_counterRequest request) { return Invoke<get_counterResponse>(request); }
        public search_account_information_by_codeResponse search_account_information_by_code(search_account_information_by_codeRequest request) { return Invoke<search_account_information_by_codeResponse>(request); }
        public create_account_information_enumerationResponse create_account_information_enumeration(create_account_information_enumerationRequest request) { return Invoke<create_account_information_enumerationResponse>(request); }
        public get_account_information_listResponse get_account_information_list(get_account_information_listRequest request) { return Invoke<get_account_information_listResponse>(request); }
        public destroy_account_information_enumerationResponse destroy_account_information_enumeration(destroy_account_information_enumerationRequest request) { return Invoke<destroy_account_information_enumerationResponse>(request); }
    }
}

namespace Fenvevo.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    public enum RESULT_CODE_TYPE { NORMAL, ERROR }
    public enum JOB_ACCOUNTING_MODE_TYPE { ON_DEVICE, ON_JOB_ACCOUNTING_SERVER }

    public class JOB_ACCOUNTING_SETTING_ENTRY
    {
        public JOB_ACCOUNTING_MODE_TYPE mode;
        public bool modeSpecified;
    }

    public class SYSTEM_SETTING_ENTRY
    {
        public JOB_ACCOUNTING_SETTING_ENTRY job_accounting_setting;
    }

    public class get_system_settingRequest { }
    public class get_system_settingResponse { public RESULT_CODE_TYPE result; public SYSTEM_SETTING_ENTRY information; }
    public class set_system_settingRequest { public SYSTEM_SETTING_ENTRY information; }
    public class set_system_settingResponse { public RESULT_CODE_TYPE result; }

    public class DeviceSettingService : SoapClient
    {
        public DeviceSettingService()
        {
            this.Url = "http://127.0.0.1:9090/device_setting";
        }

        public get_system_settingResponse get_system_setting(get_system_settingRequest request) { return Invoke<get_system_settingResponse>(request); }
        public set_system_settingResponse set_system_setting(set_system_settingRequest request) { return Invoke<set_system_settingResponse>(request); }
    }
}
