// Stand-in for the device plug-ins' settings model (Fenvevo.Api.Instrument.Controller): the driver
// settings of one print queue that the host controller reads from and writes to an exported settings
// (nkxp) file. Data only: the members NkxpHelper (part 012) uses.
using System.Collections;
using System.Collections.Generic;

namespace Fenvevo.Api.Instrument.Controller
{
    public enum FontPanelMessageTypes { Off, UserName, JobName, Department }

    public enum JobEmailNotificationTypes { Off, Prompt, UseSpecific }

    public class DeviceSettingsObject
    {
        public AdministrationSettingsObject AdministratorSettingsObject = new AdministrationSettingsObject();
        public UserSettingsObject UserSettingObject = new UserSettingsObject();
        public PdlSettingsObject PdlSettingObject = new PdlSettingsObject();
        public CompatibilitySettingsObject CompatibilitySettingObject = new CompatibilitySettingsObject();
        public DeviceOptionsObject DeviceOptionObject = new DeviceOptionsObject();
        public PolicyManagerObject PolicyManagerObject = new PolicyManagerObject();
    }

    public class ShowQuickPrintParams
    {
        public bool ShowQuickPrintTab;
        public bool HideOtherTabs;
        public bool SetQuickTabAsDefault;
        public bool HideEditQuickPrintControl;
    }

    public class SNMPSettings
    {
        public enum AuthProtocol { MD5, SHA }

        public enum PrivProtocol { DES, AES }

        public bool SdkStatus;
        public bool IsUseSnmpV3;
        public string ReadCommunity = "";
        public string WriteCommunity = "";
        public string V3Username = "";
        public string V3Password = "";
        public bool V3Authentication;
        public AuthProtocol V3AuthenticationMethod;
        public bool V3Encryption;
        public PrivProtocol V3EncryptionType;
    }

    public class LockSettingsObject
    {
        public bool PasswordSettings;
        public string Password = "";
        public string NewPassword = "";
        public bool BlackWhiteMode;
        public bool LockEcoPrint;
        public bool LockDuplex;
        public bool LockMultiplePagesPerSheet;
        public bool LockProfileWithApplication;
        public bool LockJobTab;
        public bool LockSecurity;
    }

    public class UserValue
    {
        public string UserName = "";
        public string LoginUserName = "";
        public string Password = "";
    }

    public class LoginParams
    {
        public enum LoginTypes { Disable, UseSpecific, PromptForLogin, PromptForLoginAndValidate, VerifyLogin }

        public bool EnableLogin;
        public LoginTypes LoginType;
        public string UserName = "";
        public string Password = "";
        public List<UserValue> Users = new List<UserValue>();
    }

    public class AccountValue
    {
        public string AccountID = "";
        public string Description = "";
        public List<string> UserNames = new List<string>();
    }

    public class JobAccountingParams
    {
        public enum AccountTypes { Disable, UseSpecificAccount, PromptForAccountID, PromptForAccountIDAndValidate, DisplayAccountList, VerifyUserPC }

        public bool EnableAccounting;
        public AccountTypes AccountType;
        public string AccountID = "";
        public List<AccountValue> Accounts = new List<AccountValue>();
    }

    public class AdministrationSettingsObject
    {
        public ShowQuickPrintParams ShowQuickPrintParams = new ShowQuickPrintParams();
        public bool SendCountInformation;
        public bool SendApplicationName;
        public bool AssociateProfileWithApplication;
        public bool HideFactoryDefaultProfile;
        public JobEmailNotificationTypes JobEmailNotificationMode;
        public string JobEmailNotificationAddress = "";
        public FontPanelMessageTypes FrontPanelMode;
        public bool PasswordProtectAdministratorSettings;
        public string Password = "";
        public string OldPassword = "";
        public SNMPSettings SNMPSettings = new SNMPSettings();
        public LockSettingsObject LockSettings = new LockSettingsObject();
        public LoginParams LoginParams = new LoginParams();
        public JobAccountingParams JobAccountingParams = new JobAccountingParams();
    }

    public class UserSettingsObject
    {
        public enum EUnit { eInches, eMillmeters }

        public enum ELanguage { English }

        public string UserName = "";
        public string Department = "";
        public EUnit Unit;
        public ELanguage Language;
    }

    public class PdlValue
    {
        public string ID = "";
        public string PDL = "";
    }

    public class PdlOption
    {
        public PdlSettingsObject.EPDLType PdlType;
        public bool SkipPrintingBlankPages;
        public bool DisableMediaTypeSwitching;
        public bool SmartDuplex;
        public bool PrintArea;
        public bool AllowPassthrough;
        public bool EmbedFonts;
        public bool CompressData;
        public PdlSettingsObject.EPDL_PDF_OPTION_ENCRYPTION Security_Encryption;
        public string Security_OwnerPassword = "";
        public string Security_UserPassword = "";
        public PdlSettingsObject.EPDL_PDF_OPTION_PRINTSAVE_SAVEMODE PrintAndSave_SaveMode;
        public PdlSettingsObject.EPDL_PDF_OPTION_PRINTSAVE_AUTOSAVEMODE PrintAndSave_AutoSaveMode;
        public string PrintAndSave_DefaultFilename = "";
    }

    public class PdlSettingsObject
    {
        public enum EPDLType { KCPD_PDL_ID_XL, KCPD_PDL_ID_KPDL, KCPD_PDL_ID_PDF }

        public enum EPDL_PDF_OPTION_ENCRYPTION { NoEncryption }

        public enum EPDL_PDF_OPTION_PRINTSAVE_SAVEMODE { Off }

        public enum EPDL_PDF_OPTION_PRINTSAVE_AUTOSAVEMODE { Off }

        public EPDLType PdlType;
        public bool GdiCompatibleMode;
        public bool DisableMediaTypeSwitchingSupported;
        public List<PdlValue> PDLList = new List<PdlValue>();
        public List<PdlOption> PDLOptionList = new List<PdlOption>();
    }

    public class CompatibilitySettingsObject
    {
        public bool IgnoreAppCollate;
        public bool DisableFaceUp;
        public bool CombineSourceMediaList;
        public ArrayList BinList = new ArrayList();
    }

    public class CustomBox
    {
        public string ID = "";
        public string BoxName = "";
        public string BoxUsername = "";
        public string Password = "";
        public bool IsShared;
    }

    public class DeviceOption
    {
        public string ID = "";
        public string Name = "";
        public string Value = "";
        public int Confliction;
        public int Requirement;
    }

    public class DeviceOptionsObject
    {
        public List<CustomBox> CustomBoxes = new List<CustomBox>();
        public List<DeviceOption> DeviceOptions = new List<DeviceOption>();
    }

    public class PolicyManagerObject
    {
        public enum AuthentTypes { WINDOWS, SPECIFY }

        public enum NotificationTypes { POPUP, NOPOPUP_CONTINUE_PRINT, NOPOPUP_CANCEL_PRINT }

        public bool IsPolicyManagerInstall;
        public bool PolicyManager;
        public string Server = "";
        public string Port = "";
        public AuthentTypes Authent;
        public string UserName = "";
        public string Password = "";
        public NotificationTypes Notify;
        public bool DisplayUserAcctInfo;
    }

    // Items of the settings file as NkxpHelper reads them: one feature with its value, attributes and sub-items.
    public class FEATURE
    {
        public string name = "";
        public string val = "";
        public string addiAttri1 = "";
        public string addiAttri2 = "";
        public ArrayList alList = new ArrayList();
    }

    public class BINITEM
    {
        public string id = "";
        public string name = "";
        public string value = "";
    }

    public class CUSTOMBOXITEM
    {
        public string id = "";
        public string boxName = "";
        public string boxUserName = "";
        public string password = "";
        public bool isShared;
    }

    public class JOBACCOUNTITEM
    {
        public string code = "";
        public string description = "";
        public ArrayList alItems = new ArrayList();
    }

    public class JOBACCOUNTITEMUSERNAME
    {
        public string username = "";
    }

    public class USERLOGINITEM
    {
        public string userid = "";
        public string username = "";
        public string password = "";
    }

    public class PDLITEM
    {
        public string id = "";
        public string name = "";
    }

    public class PDLITEMOPTION
    {
        public string id = "";
        public string value = "";
    }

    public class PDLOPTION
    {
        public string id = "";
        public ArrayList alItems = new ArrayList();
    }

    public class SNMP
    {
        public string name = "";
        public string val = "";
        public string sdkresult = "";
        public string readcommunity = "";
        public string writecommunity = "";
        public string username = "";
        public string password = "";
        public string authentication = "";
        public string privacy = "";
    }
}
