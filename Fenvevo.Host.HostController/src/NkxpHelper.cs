/*
 * Reads and writes nkxp settings files: XML documents whose settings root holds a features element
 * of feature entries, each identified by a numeric id in its name attribute. Init loads the file
 * into an XmlDocument, Load walks the feature elements into the hashFeatures table keyed by that
 * id, and the Get methods read the table to build administration, user, PDL, compatibility, device
 * option and policy manager objects. The object getters called before Load return objects left at
 * their constructor defaults. CreateNKXP, which is static, works the other way, serializing a
 * DeviceSettingsObject into the feature, item and pdl layout that Load parses.
 */
using System.IO;
using System.Xml;
using System.Collections;

using Fenvevo.Api.Instrument.Controller;

namespace Fenvevo.Host.HostController
{
    /// <summary>
    /// Class for handling exported nkxp files
    /// </summary>
    class NkxpHelper
    {
        #region Private Constants

        /// <summary>
        /// Attribute names used on feature and item elements. XML attribute names are
        /// case-sensitive, so these strings must match the file's spelling exactly for the
        /// XmlAttributeCollection indexer to find them.
        /// </summary>
        const string ATTR_NAME = "name";
        const string ATTR_ID = "id";
        const string ATTR_CODE = "code";
        const string ATTR_DESCRIPTION = "description";
        const string ATTR_VALUE = "value";
        const string ATTR_READ = "read";
        const string ATTR_WRITE = "write";
        const string ATTR_USERNAME = "username";
        const string ATTR_USERNAMES = "usernames";
        const string ATTR_USERID = "userid";
        const string ATTR_PASSWORD = "password";
        const string ATTR_AUTHENTICATION = "authentication";
        const string ATTR_PRIVACY = "privacy";
        const string ATTR_SDKRESULT = "sdkresult";
        const string ATTR_CONFLICTION = "confliction";
        const string ATTR_REQUIREMENT = "requirement";

        /// <summary>
        /// Only direct children of the features element with exactly this element name are parsed
        /// by Load; elements with any other name are skipped without error.
        /// </summary>
        const string NODE_FEATURE = "feature";

        /// <summary>
        /// Feature ids are kept as strings because they are compared with the name attribute text
        /// and double as hashFeatures keys. The comparison is on text, so a file writing an id with
        /// a leading zero, such as 03106, would match none of these constants.
        /// </summary>
        const string KCPD_FID_PS_MEMORY = "3000";
        const string KCPD_FID_PS_RAM = "3001";
        const string KCPD_FID_PS_DEVICE_COUNT = "3002";
        const string KCPD_FID_PS_DEVICE_INFO = "3003";
        const string KCPD_FID_PS_DEVICE_INFOTABLE = "3004";
        const string KCPD_FID_PS_DEVICE_ENABLELIST = "3005";
        const string KCPD_FID_PS_CUSTOM_BOX_LIST = "3006";
        const string KCPD_FID_PS_CUSTOM_BOX_ITEM_ADD = "3007";
        const string KCPD_FID_PS_CUSTOM_BOX_ITEM_DEL = "3008";
        const string KCPD_FID_PS_MEMORY_LIST = "3014";
        const string KCPD_FID_PS_RAM_LIST = "3015";
        const string KCPD_FID_PS_USER_LOGIN = "3100";
        const string KCPD_FID_PS_JOB_ACCOUNTING = "3101";
        const string KCPD_FID_PS_QUICK_PRINT_TAB = "3102";
        const string KCPD_FID_PS_COLOR_PAGE_CNT = "3103";
        const string KCPD_FID_PS_MONO_UI_LOCKDOWN = "3104";
        const string KCPD_FID_PS_ADMIN_PASSWORD = "3105";
        const string KCPD_FID_PS_SNMP_SETTINGS = "3106";
        const string KCPD_FID_PS_LOCK_SECURITY_SETTINGS = "3107";
        const string KCPD_FID_PS_PRINT_PREVIEW = "3108";
        /// <summary>
        /// Shares the value 3101 with KCPD_FID_PS_JOB_ACCOUNTING, so both names denote the same
        /// key.
        /// </summary>
        const string KCPD_FID_PS_JOB_ACCOUNTING_CODE = "3101";
        const string KCPD_FID_PS_JOB_ACCOUNTING_SETTING = "3109";
        const string KCPD_FID_PS_USER_LOGIN_CODE = "3110";
        const string KCPD_FID_PS_USER_LOGIN_SETTING = "3111";
        const string KCPD_FID_PS_ASSOCIATE_PROFILE_W_APP = "3112";
        const string KCPD_FID_PS_SEND_APP_NAME = "3113";
        const string KCPD_FID_PS_GUILOCK_PASSWORD = "3114";
        const string KCPD_FID_PS_JOB_ACCOUNTING_LIST = "3115";
        const string KCPD_FID_PS_USER_LOGIN_LIST = "3116";
        const string KCPD_FID_PS_JOB_ACCOUNTING_ITEM_ADD = "3117";
        const string KCPD_FID_PS_USER_LOGIN_ITEM_ADD = "3118";
        const string KCPD_FID_PS_JOB_ACCOUNTING_ITEM_DEL = "3119";
        const string KCPD_FID_PS_USER_LOGIN_ITEM_DEL = "3120";
        const string KCPD_FID_PS_LOCKSEC_BLACKNWHITE = "3121";
        const string KCPD_FID_PS_LOCKSEC_ECOPRINT = "3122";
        const string KCPD_FID_PS_LOCKSEC_DUPLEX = "3123";
        const string KCPD_FID_PS_LOCKSEC_NUP = "3124";
        const string KCPD_FID_PS_LOCKSEC_ASSOCIATEPROFIL = "3125";
        const string KCPD_FID_PS_LOCKSEC_JOBTAB = "3126";
        const string KCPD_FID_PS_LOCKSEC_SECURITY = "3127";
        const string KCPD_FID_PS_USER_LOGIN_SPECIFIC_USERNAME = "3128";
        const string KCPD_FID_PS_USER_LOGIN_SPECIFIC_PASSWORD = "3129";
        const string KCPD_FID_PS_JOB_ACCOUNTING_SPECIFIC_ACCOUNTID = "3130";
        const string KCPD_FID_PS_TEMP_UNLOCK_ADMIN_PASSWORD = "3131";
        const string KCPD_FID_PS_TEMP_UNLOCK_LOCK_SECURITY = "3132";
        const string KCPD_FID_PS_HIDE_FACTORY_DEFAULT_PROFILE = "3133";
        const string KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_MODE = "3134";
        const string KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_EMAIL_ADDRESS = "3135";
        const string KCPD_FID_PS_FRONT_PANEL_MESSAGE = "3136";
        const string KCPD_FID_PS_USERNAME = "3200";
        const string KCPD_FID_PS_DEPARTMENT = "3201";
        const string KCPD_FID_PS_UNITS = "3202";
        const string KCPD_FID_PS_LANGUAGE = "3203";
        const string KCPD_FID_PS_PDL = "3300";
        const string KCPD_FID_PS_GDI_MODE = "3301";
        const string KCPD_FID_PS_PDL_OPTIONS = "3302";
        const string KCPD_FID_PS_FACE_UP_REVERSE = "3400";
        const string KCPD_FID_PS_IGNORE_APP_COLLATE = "3401";
        const string KCPD_FID_PS_COMBINE_SOURCE_MEDIA = "3402";
        const string KCPD_FID_PS_RESET_COMPATIBILITY = "3403";
        const string KCPD_FID_PS_BIN_REASSIGN_LIST = "3404";
        /// <summary>
        /// The PDL list id sits outside the 3000 range but is handled like the other list features:
        /// a feature whose children are item elements carrying id and name.
        /// </summary>
        const string KCPD_FID_PDL_LIST = "1011";
        /// <summary>
        /// Of the policy manager ids, CreateNKXP writes 10003 through 10010, while
        /// GetPolicyManagerObject reads all of 10002 through 10010, so the install flag is read but
        /// never written by this class.
        /// </summary>
        const string KCPD_FID_PS_POLICY_MANAGER_INSTALL = "10002";
        const string KCPD_FID_PS_POLICY_MANAGER = "10003";
        const string KCPD_FID_PS_POLICY_MANAGER_USERNAME = "10004";
        const string KCPD_FID_PS_POLICY_MANAGER_PASSWORD = "10005";
        const string KCPD_FID_PS_POLICY_MANAGER_SERVER = "10006";
        const string KCPD_FID_PS_POLICY_MANAGER_PORT = "10007";
        const string KCPD_FID_PS_POLICY_MANAGER_AUTHENT = "10008";
        const string KCPD_FID_PS_POLICY_MANAGER_NOTIFY = "10009";
        const string KCPD_FID_PS_POLICY_MANAGER_DISPLAY_USER_ACCT_INFO = "10010";

        /// <summary>
        /// Bit flags packed into the single integer value of feature 3102. Each is a distinct power
        /// of two, so they are combined with | when writing and tested with &amp; when reading.
        /// OLDTABS set means the other tabs stay visible, the inverse of HideOtherTabs.
        /// </summary>
        const int KCPD_PRINTERSETUP_QPBITFLAG_OLDTABS = 1;
        const int KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT = 2;
        const int KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT_DEFAULT = 4;
        const int KCPD_PRINTERSETUP_QPBITFLAG_HIDEEDIT = 8;

        /// <summary>
        /// Numeric values of feature 3111, the user login mode. Only USESPECIFIC (1) carries
        /// username and password attributes on the feature element itself; the other modes carry
        /// just the value and the user list.
        /// </summary>
        const int KCPD_PRINTERSETUP_USERLOGIN_DISABLE = 0;
        const int KCPD_PRINTERSETUP_USERLOGIN_USESPECIFIC = 1;
        const int KCPD_PRINTERSETUP_USERLOGIN_PROMPT = 2;
        const int KCPD_PRINTERSETUP_USERLOGIN_PROMPT_N_VALIDATE = 3;
        const int KCPD_PRINTERSETUP_USERLOGIN_VERIFY_USER_N_PC = 4;

        /// <summary>
        /// Numeric values of feature 3109, the job accounting mode. The pairing with the
        /// AccountTypes enum is by name, not by position: 3 goes with DisplayAccountList and 4 with
        /// PromptForAccountIDAndValidate. Only USESPECIFIC (1) carries a JobAccountingID attribute.
        /// </summary>
        const int KCPD_PRINTERSETUP_JOBACCOUNTING_DISABLE = 0;
        const int KCPD_PRINTERSETUP_JOBACCOUNTING_USESPECIFIC = 1;
        const int KCPD_PRINTERSETUP_JOBACCOUNTING_PROMPTCODE = 2;
        const int KCPD_PRINTERSETUP_JOBACCOUNTING_MANAGELIST = 3;
        const int KCPD_PRINTERSETUP_JOBACCOUNTING_MANAGELIST_PROMPT = 4;
        const int KCPD_PRINTERSETUP_JOBACCOUNTING_VERIFY_USER_N_PC = 5;

        /// <summary>
        /// Unit codes for feature 3202. No code 1 is defined, and on read any value other than 2
        /// becomes inches.
        /// </summary>
        const int KCPD_CPS_UNITS_INCHES = 0;
        const int KCPD_CPS_UNITS_MM = 2;

        const int KCPD_PDL_ID_XL = 0;
        const int KCPD_PDL_ID_5C = 1;
        const int KCPD_PDL_ID_5E = 2;
        const int KCPD_PDL_ID_KPDL = 3;
        const int KCPD_PDL_ID_PRESCRIBE = 4;
        const int KCPD_PDL_ID_TIFF6 = 5;
        const int KCPD_PDL_ID_CANON = 6;
        const int KCPD_PDL_ID_PDF = 7;
        const int KCPD_PDL_ID_MGDI = 8;
        const int KCPD_PDL_ID_OAKT = 9;
        const int KCPD_PDL_ID_FAX = 10;
        const int KCPD_PDL_ID_XPS = 11;

        /// <summary>
        /// Policy manager authentication codes for feature 10008 and notification codes for feature
        /// 10009. Notification starts at 1, so a stored 0 matches no notification type on read.
        /// </summary>
        const int KCPD_KMPM_AUTHENTICATION_SPECIFY = 0;
        const int KCPD_KMPM_AUTHENTICATION_WINDOWS = 1;
        const int KCPD_KMPM_NOTIFICATION_POPUP = 1;
        const int KCPD_KMPM_NOTIFICATION_NOPOPUP_CONTINUE_PRINT = 2;
        const int KCPD_KMPM_NOTIFICATION_NOPOPUP_CANCEL_PRINT = 3;

        /// <summary>
        /// Job email notification mode codes, written as the value of feature 3134.
        /// </summary>
        const int KCPD_JOB_EMAIL_NOTIFICATION_OFF = 0;
        const int KCPD_JOB_EMAIL_NOTIFICATION_USE_SPECIFIC = 1;
        const int KCPD_JOB_EMAIL_NOTIFICATION_PROMPT = 2;
        const int KCPD_JOB_EMAIL_MAX_EMAIL_LENGTH = 128;

        /// <summary>
        /// Front panel message codes 0 to 3, written as the value of feature 3136.
        /// </summary>
        const int KCPD_FRONT_PANEL_MESSAGE_OFF = 0;
        const int KCPD_FRONT_PANEL_MESSAGE_JOBNAME = 1;
        const int KCPD_FRONT_PANEL_MESSAGE_USERNAME = 2;
        const int KCPD_FRONT_PANEL_MESSAGE_DEPARTMENT = 3;

        #endregion

        #region Local Data

        /// <summary>
        /// The loaded nkxp document
        /// </summary>
        protected XmlDocument document;

        /// <summary>
        /// A collection of device features in the form of name-value pairs
        /// </summary>
        Hashtable hashFeatures = new Hashtable();

        #endregion

        #region Public Methods

        /// <summary>
        /// Process the nkxp file that has been passed in
        /// </summary>
        /// <param name="sFile">Full path and file name of nkxp file</param>
        /// <returns>True if file was proceesed, else false</returns>
        public bool Init(string sFile)
        {
            // Loads the file at most once per instance. When document is already set, the path is
            // ignored and true is returned. An empty path returns false without touching the file
            // system. A path that does not exist throws FileNotFoundException, while any failure
            // inside the XML load, such as malformed XML or a denied read, is caught and reported
            // as false. Load does nothing while document is null, so Init must succeed first.
            bool rc = false;
            if (null == document)
            {
                // An empty path counts as nothing to load: Init returns false and document stays
                // null, so a later call can still load a real file.
                if ("" != sFile)
                {
                    // validate pathname
                    FileInfo fInfo = new FileInfo(sFile);
                    // Existence is checked outside the try block, so a missing file reaches the
                    // caller as an exception rather than as a false return.
                    if (!fInfo.Exists)
                    {
                        // The second argument becomes the exception's FileName, set to the
                        // absolute path FileInfo resolved from sFile.
                        throw new FileNotFoundException("exc_user_file_not_found", fInfo.FullName);
                    }
                    try
                    {
                        document = new XmlDocument();
                        // With XmlResolver set to null, the document does not fetch external DTDs
                        // or entities the file refers to while loading. It has to be set before
                        // Load to take effect.
                        document.XmlResolver = null;
                        document.Load(fInfo.FullName);
                        // rc becomes true only after Load returns, so an exception thrown by Load
                        // leaves it false.
                        rc = true;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            else
            {
                // An already loaded document counts as success, so callers may call Init
                // repeatedly without reloading or re-reading the file.
                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Loads the features from the nkxp file
        /// </summary>
        public void Load()
        {
            // Fills hashFeatures from the loaded document; nothing happens if Init produced no
            // document. Feature names must be unique in the file, and Load may run only once per
            // instance, because Hashtable.Add throws ArgumentException for a key already present.
            // Required attributes are read through the indexer's Value, so a missing one yields a
            // null attribute and a NullReferenceException that leaves Load, with the features
            // added before it still in the table.
            if (null != document)
            {
                // The XPath is absolute and case-sensitive. The root must be settings with a
                // features child; a file with any other root loads no features and leaves the
                // table empty.
                XmlNode root = document.SelectSingleNode("/settings/features");
                if (root != null)
                {
                    // Only direct children of features are visited; feature elements nested deeper
                    // are never found.
                    XmlNodeList features = root.ChildNodes;
                    if (features != null)
                    {
                        foreach (XmlNode feature in features)
                        {
                            if (feature.NodeType == XmlNodeType.Comment)
                            {
                                // do not process comments
                                continue;
                            }
                            // Text nodes and elements with other names fail this test and are
                            // skipped silently.
                            if (NODE_FEATURE == feature.Name)
                            {
                                // The name attribute is both the feature id and the hashtable key.
                                // The branches below choose a parser by comparing it with the id
                                // constants.
                                string sName = feature.Attributes[NkxpHelper.ATTR_NAME].Value;
                                // PDL options (3302) nest one level deeper than the other list
                                // features: feature, then pdl elements keyed by a PDL id, then
                                // item elements each holding an option id and value.
                                if (sName == KCPD_FID_PS_PDL_OPTIONS)
                                {
                                    // The 3302 value attribute is kept as val like any other
                                    // feature, though GetPdlSettingsFeature reads only this
                                    // feature's pdl children.
                                    string sValue = feature.Attributes[NkxpHelper.ATTR_VALUE].Value;
                                    FEATURE feat = new FEATURE();
                                    feat.name = sName;
                                    feat.val = sValue;
                                    // The feature is stored before its children are parsed. The
                                    // table holds this same feat object, so the PDL entries added
                                    // to feat.alList afterwards are visible through the table.
                                    hashFeatures.Add(sName, feat);
                                    DebugOut.DbgOut(" {0} {1}\n", sName, sName);
                                    //Import PDL Options nkxp
                                    XmlNodeList pdllist = feature.ChildNodes;
                                    if (pdllist != null)
                                    {
                                        foreach (XmlNode Apdl in pdllist)
                                        {
                                            if (Apdl.NodeType == XmlNodeType.Comment)
                                            {
                                                // do not process comments
                                                continue;
                                            }
                                            // Only pdl elements count inside 3302; an item placed
                                            // directly under the feature is ignored.
                                            if ("pdl" == Apdl.Name)
                                            {
                                                // Each pdl element becomes one PDLOPTION and must
                                                // carry an id attribute. GetPdlSettingsFeature later
                                                // converts that id to an EPDLType, so it must be
                                                // numeric text.
                                                PDLOPTION objPDL = new PDLOPTION();
                                                objPDL.id = Apdl.Attributes[NkxpHelper.ATTR_ID].Value;
                                                XmlNodeList items = Apdl.ChildNodes;
                                                if (items != null)
                                                {
                                                    foreach (XmlNode item in items)
                                                    {
                                                        if (item.NodeType == XmlNodeType.Comment)
                                                        {
                                                            // do not process comments
                                                            continue;
                                                        }
                                                        // Option items keep id and value as raw strings.
                                                        // Interpretation, such as treating "1" as true or
                                                        // casting a number to an enum, happens later in
                                                        // GetPdlSettingsFeature.
                                                        if ("item" == item.Name)
                                                        {
                                                            // parse an item
                                                            string id = item.Attributes[NkxpHelper.ATTR_ID].Value;
                                                            string value = item.Attributes[NkxpHelper.ATTR_VALUE].Value;

                                                            PDLITEMOPTION objItem = new PDLITEMOPTION();
                                                            objItem.id = id;
                                                            objItem.value = value;
                                                            objPDL.alItems.Add(objItem);
                                                        }
                                                    }
                                                }
                                                // The PDLOPTION is added after its items are
                                                // collected, even when it has none, so a pdl element
                                                // without items still yields an entry that later
                                                // becomes a PdlOption with default options.
                                                feat.alList.Add(objPDL);
                                            }
                                        }
                                    }

                                }
                                else if (sName == KCPD_FID_PS_SNMP_SETTINGS)
                                {
                                    // SNMP (3106) is stored as an SNMP object rather than a plain
                                    // FEATURE because it carries seven required attributes: value,
                                    // the read and write communities, the v3 username and
                                    // password, and the authentication and privacy codes.
                                    string value = feature.Attributes[NkxpHelper.ATTR_VALUE].Value;
                                    string read = feature.Attributes[NkxpHelper.ATTR_READ].Value;
                                    string write = feature.Attributes[NkxpHelper.ATTR_WRITE].Value;
                                    string username = feature.Attributes[NkxpHelper.ATTR_USERNAME].Value;
                                    string password = feature.Attributes[NkxpHelper.ATTR_PASSWORD].Value;
                                    string auth = feature.Attributes[NkxpHelper.ATTR_AUTHENTICATION].Value;
                                    string priva = feature.Attributes[NkxpHelper.ATTR_PRIVACY].Value;

                                    // sdkresult is the only optional SNMP attribute. A file
                                    // without it reads as "0", which GetAdminstratorFeature turns
                                    // into SdkStatus false. CreateNKXP never writes it, so files
                                    // it produces always take this default.
                                    string sdkresult = "0";
                                    if (feature.Attributes[NkxpHelper.ATTR_SDKRESULT] != null)
                                    {
                                        sdkresult = feature.Attributes[NkxpHelper.ATTR_SDKRESULT].Value;
                                    }
                                    SNMP feat = new SNMP();
                                    feat.name = sName;
                                    feat.val = value;
                                    feat.readcommunity = read;
                                    feat.writecommunity = write;
                                    feat.username = username;
                                    feat.password = password;
                                    feat.authentication = auth;
                                    feat.privacy = priva;
                                    feat.sdkresult = sdkresult;

                                    // Stored under 3106 as an SNMP object. GetAdminstratorFeature
                                    // casts this entry back to SNMP, so no other branch may store
                                    // a different type under this key.
                                    hashFeatures.Add(sName, feat);
                                    DebugOut.DbgOut(" {0} {1}\n", sName, sName);
                                }
                                else
                                {
                                    // All other ids, including the list features handled below,
                                    // become a FEATURE holding the value attribute. value is
                                    // required even for list features, and CreateNKXP writes
                                    // value="" on 1011, 3004, 3006 and 3404 so that they load.
                                    string sValue = feature.Attributes[NkxpHelper.ATTR_VALUE].Value;
                                    FEATURE feat = new FEATURE();
                                    feat.name = sName;
                                    feat.val = sValue;
                                    // Added before any child list is parsed; the if blocks below
                                    // fill feat.alList on this same object.
                                    hashFeatures.Add(sName, feat);
                                    DebugOut.DbgOut(" {0} {1}\n", sName, sName);

                                    // The six id tests below are independent ifs on one name, so
                                    // at most one matches. Ids without a test here get no list
                                    // entries.
                                    if (sName == KCPD_FID_PS_JOB_ACCOUNTING_SETTING)
                                    {
                                        // An empty value skips the conversion, while non-numeric
                                        // text makes Convert.ToInt32 throw FormatException and
                                        // stops Load.
                                        if (feat.val != "")
                                        {
                                            int n = System.Convert.ToInt32(feat.val);
                                            // The account id is read only in mode 1 (USESPECIFIC).
                                            // Example: value="1" with JobAccountingID="42" stores
                                            // "42" in addiAttri1, while value="3" ignores the
                                            // attribute even if present.
                                            if (n == 1)
                                            {
                                                // JobAccountingID is optional. When absent,
                                                // addiAttri1 keeps its default, and
                                                // GetAdminstratorFeature copies that default in as
                                                // the account id.
                                                if (feature.Attributes["JobAccountingID"] != null)
                                                {
                                                    feat.addiAttri1 = feature.Attributes["JobAccountingID"].Value;
                                                }
                                            }
                                        }
                                        // Account items need code and description attributes, and
                                        // each may contain username elements naming the users tied
                                        // to that account.
                                        XmlNodeList items = feature.ChildNodes;
                                        if (items != null)
                                        {
                                            foreach (XmlNode item in items)
                                            {
                                                if (item.NodeType == XmlNodeType.Comment)
                                                {
                                                    // do not process comments
                                                    continue;
                                                }
                                                // Only item elements count as accounts; other
                                                // children of the feature are skipped.
                                                if ("item" == item.Name)
                                                {
                                                    // parse an item
                                                    string code = item.Attributes[ATTR_CODE].Value;
                                                    string description = item.Attributes[ATTR_DESCRIPTION].Value;
                                                    JOBACCOUNTITEM objItem = new JOBACCOUNTITEM();
                                                    objItem.code = code;
                                                    objItem.description = description;

                                                    // Children of an account item are filtered by the
                                                    // element name username, with ATTR_USERNAME doubling
                                                    // as an element name, and each contributes its name
                                                    // attribute.
                                                    XmlNodeList usernames = item.ChildNodes;
                                                    if (usernames != null)
                                                    {
                                                        foreach (XmlNode username in usernames)
                                                        {
                                                            if (username.NodeType == XmlNodeType.Comment)
                                                            {
                                                                // do not process comments
                                                                continue;
                                                            }
                                                            // A username element must carry a name attribute;
                                                            // other child elements of an account are ignored.
                                                            if (ATTR_USERNAME == username.Name)
                                                            {
                                                                string strUName = username.Attributes[ATTR_NAME].Value;
                                                                JOBACCOUNTITEMUSERNAME jUserName = new JOBACCOUNTITEMUSERNAME();
                                                                jUserName.username = strUName;
                                                                objItem.alItems.Add(jUserName);
                                                            }
                                                        }
                                                    }
                                                    // Each account is added after its user names are
                                                    // collected, so an item with no username children
                                                    // still becomes an account, just one with no user
                                                    // names.
                                                    feat.alList.Add(objItem);
                                                }
                                            }
                                        }
                                    }

                                    // Login mode 1 (USESPECIFIC) reads the optional username and
                                    // password attributes into addiAttri1 and addiAttri2; other
                                    // modes leave both at their defaults.
                                    if (sName == KCPD_FID_PS_USER_LOGIN_SETTING)
                                    {
                                        if (feat.val != "")
                                        {
                                            // Example: value="1" with username and password
                                            // attributes stores both strings; value="2" skips them
                                            // entirely. Non-numeric text throws FormatException
                                            // here as well.
                                            int n = System.Convert.ToInt32(feat.val);
                                            if (n == 1)
                                            {
                                                if (feature.Attributes[ATTR_USERNAME] != null)
                                                {
                                                    feat.addiAttri1 = feature.Attributes[ATTR_USERNAME].Value;
                                                }
                                                if (feature.Attributes[ATTR_PASSWORD] != null)
                                                {
                                                    feat.addiAttri2 = feature.Attributes[ATTR_PASSWORD].Value;
                                                }

                                            }
                                        }
                                        // Login list items need userid, password and username
                                        // attributes. Entries go into alList in document order.
                                        XmlNodeList items = feature.ChildNodes;
                                        if (items != null)
                                        {
                                            foreach (XmlNode item in items)
                                            {
                                                if (item.NodeType == XmlNodeType.Comment)
                                                {
                                                    // do not process comments
                                                    continue;
                                                }
                                                if ("item" == item.Name)
                                                {
                                                    // parse an item
                                                    string userid = item.Attributes[ATTR_USERID].Value;
                                                    string password = item.Attributes[ATTR_PASSWORD].Value;
                                                    string username = item.Attributes[ATTR_USERNAME].Value;

                                                    USERLOGINITEM objItem = new USERLOGINITEM();
                                                    objItem.userid = userid;
                                                    objItem.username = username;
                                                    objItem.password = password;
                                                    feat.alList.Add(objItem);
                                                }
                                            }
                                        }
                                    }

                                    // PDL list (1011) items pair an id with a name; both stay
                                    // strings.
                                    if (sName == KCPD_FID_PDL_LIST)
                                    {
                                        XmlNodeList items = feature.ChildNodes;
                                        if (items != null)
                                        {
                                            foreach (XmlNode item in items)
                                            {
                                                if (item.NodeType == XmlNodeType.Comment)
                                                {
                                                    // do not process comments
                                                    continue;
                                                }

                                                if ("item" == item.Name)
                                                {
                                                    string id = item.Attributes[ATTR_ID].Value;
                                                    string name = item.Attributes[ATTR_NAME].Value;
                                                    PDLITEM pdlItem = new PDLITEM();
                                                    pdlItem.id = id;
                                                    pdlItem.name = name;
                                                    feat.alList.Add(pdlItem);
                                                }
                                            }
                                        }
                                    }
                                    // Bin reassignment (3404) items carry id, value and name,
                                    // stored as BINITEM objects that
                                    // GetCompatibilitySettingsFeature later copies.
                                    if (sName == KCPD_FID_PS_BIN_REASSIGN_LIST)
                                    {
                                       XmlNodeList items = feature.ChildNodes;
                                        if (items != null)
                                        {
                                            foreach (XmlNode item in items)
                                            {
                                                if (item.NodeType == XmlNodeType.Comment)
                                                {
                                                    // do not process comments
                                                    continue;
                                                }

                                                if ("item" == item.Name)
                                                {
                                                    string id = item.Attributes[ATTR_ID].Value;
                                                    string value = item.Attributes[ATTR_VALUE].Value;
                                                    string name = item.Attributes[ATTR_NAME].Value;
                                                    BINITEM binItem = new BINITEM();
                                                    binItem.id = id;
                                                    binItem.value = value;
                                                    binItem.name = name;
                                                    feat.alList.Add(binItem);
                                                }
                                            }
                                        }
                                    }
                                    // Custom box (3006) items need id, BoxName, BoxUserName,
                                    // isShared and password attributes.
                                    if (sName == KCPD_FID_PS_CUSTOM_BOX_LIST)
                                    {
                                        XmlNodeList items = feature.ChildNodes;
                                        if (items != null)
                                        {
                                            foreach (XmlNode item in items)
                                            {
                                                if (item.NodeType == XmlNodeType.Comment)
                                                {
                                                    // do not process comments
                                                    continue;
                                                }

                                                if ("item" == item.Name)
                                                {
                                                    // parse an item
                                                    string id = item.Attributes[ATTR_ID].Value;
                                                    // BoxName, BoxUserName and isShared are spelled in
                                                    // mixed case and must match the file exactly, since
                                                    // attribute lookups are case-sensitive.
                                                    string boxName = item.Attributes["BoxName"].Value;
                                                    string boxUserName = item.Attributes["BoxUserName"].Value;
                                                    string isSharedStr = item.Attributes["isShared"].Value;
                                                    string password = item.Attributes[ATTR_PASSWORD].Value;

                                                    CUSTOMBOXITEM objItem = new CUSTOMBOXITEM();
                                                    objItem.id = id;
                                                    objItem.boxName = boxName;
                                                    objItem.boxUserName = boxUserName;
                                                    objItem.isShared = false;
                                                    // isShared becomes true only for the exact text "1",
                                                    // so "true" or "01" read as false.
                                                    if (isSharedStr == "1")
                                                    {
                                                        objItem.isShared = true;
                                                    }
                                                    objItem.password = password;
                                                    feat.alList.Add(objItem);
                                                }
                                            }
                                        }
                                    }
                                    // Device option (3004) items take confliction and requirement
                                    // attributes as integers; an item without one reads it as 0.
                                    if (sName == KCPD_FID_PS_DEVICE_INFOTABLE)
                                    {
                                        XmlNodeList items = feature.ChildNodes;
                                        if (items != null)
                                        {
                                            foreach (XmlNode item in items)
                                            {
                                                if (item.NodeType == XmlNodeType.Comment)
                                                {
                                                    // do not process comments
                                                    continue;
                                                }

                                                if ("item" == item.Name)
                                                {
                                                    // parse an item
                                                    string id = item.Attributes[ATTR_ID].Value;
                                                    string name = item.Attributes[ATTR_NAME].Value;
                                                    string value = item.Attributes[ATTR_VALUE].Value;
                                                    // confliction and requirement are fetched as
                                                    // XmlAttribute objects rather than through Value,
                                                    // which lets a missing one be detected as null
                                                    // instead of throwing.
                                                    XmlAttribute confliction = item.Attributes[ATTR_CONFLICTION];
                                                    XmlAttribute requirement = item.Attributes[ATTR_REQUIREMENT];

                                                    DeviceOption objItem = new DeviceOption();
                                                    objItem.ID = id;
                                                    objItem.Name = name;
                                                    objItem.Value = value;
                                                    // A present but non-numeric confliction or
                                                    // requirement value makes Convert.ToInt32 throw
                                                    // FormatException.
                                                    objItem.Confliction = confliction == null ? 0 : System.Convert.ToInt32(confliction.Value);
                                                    objItem.Requirement = requirement == null ? 0 : System.Convert.ToInt32(requirement.Value);
                                                    feat.alList.Add(objItem);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create an nkxp file from the device settings
        /// </summary>
        /// <param name="deviceSettings">Object containing device settings</param>
        /// <param name="sSaveToFile">Full path name of nkxp file</param>
        public static void CreateNKXP(DeviceSettingsObject deviceSettings, string sSaveToFile)
        {
            // Builds the whole document in a MemoryStream first and writes the file only at the
            // end, so the target file is created only after serialization has finished without an
            // exception. Every feature is written unconditionally and in a fixed order. The order
            // has no effect on Load, which keys entries by name. Boolean settings are written as
            // "1" and "0", matching the getters, which treat only the exact string "1" as true.
            MemoryStream Msm = new MemoryStream();
            //Setup writing settings. 
            //Writing settings are set to "Indent" to make the xml look professional
            XmlWriterSettings xmlsettings = new XmlWriterSettings();
            // Indentation only adds whitespace between elements. Load filters children by node
            // type and name, so the extra layout does not affect parsing.
            xmlsettings.Indent = true;
            //This removes the XML declaration from the top of the Document
            xmlsettings.OmitXmlDeclaration = true;
            //Create new XmlWriter which writes content to the memory stream. 
            XmlWriter writer = XmlWriter.Create(Msm, xmlsettings);
            //Write contents
            writer.WriteStartDocument();
            // settings and features are the two levels that Load's XPath /settings/features
            // expects. Both are closed by the two WriteEndElement calls near the end.
            writer.WriteStartElement("settings");
            writer.WriteStartElement("features");
            //3102, Quick Print Tab
            writer.WriteStartElement(NODE_FEATURE);
            // Convert.ToString returns a string constant unchanged. Each feature element gets its
            // name id before its value.
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_QUICK_PRINT_TAB));
            // Quick print flags are packed into one integer. Example: tabs not hidden, quick print
            // tab shown and set as default, and the edit control visible give 1 | 2 | 4 = 7.
            // Hiding the other tabs clears bit 1, so the same settings with HideOtherTabs true
            // give 6.
            int nBitFlag = 0;
            if (!deviceSettings.AdministratorSettingsObject.ShowQuickPrintParams.HideOtherTabs)
            {
                nBitFlag |= KCPD_PRINTERSETUP_QPBITFLAG_OLDTABS;
            }
            if (deviceSettings.AdministratorSettingsObject.ShowQuickPrintParams.ShowQuickPrintTab)
            {
                nBitFlag |= KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT;
            }
            if (deviceSettings.AdministratorSettingsObject.ShowQuickPrintParams.SetQuickTabAsDefault)
            {
                nBitFlag |= KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT_DEFAULT;
            }
            if (deviceSettings.AdministratorSettingsObject.ShowQuickPrintParams.HideEditQuickPrintControl)
            {
                nBitFlag |= KCPD_PRINTERSETUP_QPBITFLAG_HIDEEDIT;
            }
            writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(nBitFlag));
            writer.WriteEndElement();
            //3103, Color page count
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_COLOR_PAGE_CNT));
            if (deviceSettings.AdministratorSettingsObject.SendCountInformation)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();

            //3113, Send Application Name
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_SEND_APP_NAME));
            if (deviceSettings.AdministratorSettingsObject.SendApplicationName)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3112, Associate profile with application
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_ASSOCIATE_PROFILE_W_APP));
            if (deviceSettings.AdministratorSettingsObject.AssociateProfileWithApplication)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();

            // 3133, hide factory default profile, travels as 1 or 0 like the other boolean
            // features.
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_HIDE_FACTORY_DEFAULT_PROFILE));
            if (deviceSettings.AdministratorSettingsObject.HideFactoryDefaultProfile)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_MODE));
            // The three checks compare the same property for equality, so at most one value
            // attribute is written. This matters because a second value attribute on the same
            // element would make the XML writer throw.
            if (deviceSettings.AdministratorSettingsObject.JobEmailNotificationMode == JobEmailNotificationTypes.Off)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_JOB_EMAIL_NOTIFICATION_OFF));
            }
            if (deviceSettings.AdministratorSettingsObject.JobEmailNotificationMode == JobEmailNotificationTypes.UseSpecific)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_JOB_EMAIL_NOTIFICATION_USE_SPECIFIC));
            }
            if (deviceSettings.AdministratorSettingsObject.JobEmailNotificationMode == JobEmailNotificationTypes.Prompt)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_JOB_EMAIL_NOTIFICATION_PROMPT));
            }
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_EMAIL_ADDRESS));
            // 3135 stores the notification address directly as the value text.
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, deviceSettings.AdministratorSettingsObject.JobEmailNotificationAddress);
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_FRONT_PANEL_MESSAGE));
            // The front panel mode is mapped case by case onto the KCPD_FRONT_PANEL_MESSAGE codes
            // 0 to 3, with the same one-value-at-most rule as the email mode.
            if (deviceSettings.AdministratorSettingsObject.FrontPanelMode == FontPanelMessageTypes.Off)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_FRONT_PANEL_MESSAGE_OFF));
            }
            if (deviceSettings.AdministratorSettingsObject.FrontPanelMode == FontPanelMessageTypes.JobName)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_FRONT_PANEL_MESSAGE_JOBNAME));
            }
            if (deviceSettings.AdministratorSettingsObject.FrontPanelMode == FontPanelMessageTypes.UserName)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_FRONT_PANEL_MESSAGE_USERNAME));
            }
            if (deviceSettings.AdministratorSettingsObject.FrontPanelMode == FontPanelMessageTypes.Department)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_FRONT_PANEL_MESSAGE_DEPARTMENT));
            }
            writer.WriteEndElement();

            //3105, Admin Password
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_ADMIN_PASSWORD));
            if (deviceSettings.AdministratorSettingsObject.PasswordProtectAdministratorSettings)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            // password and oldpassword are extra attributes beyond value. Load's generic branch
            // keeps only value for 3105, so neither password is read back by this class.
            writer.WriteAttributeString(ATTR_PASSWORD, deviceSettings.AdministratorSettingsObject.Password);
            writer.WriteAttributeString("oldpassword", deviceSettings.AdministratorSettingsObject.OldPassword);
            writer.WriteEndElement();

            //3106, SNMP
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_SNMP_SETTINGS));
            // snmp is fetched once from the administrator settings and supplies every SNMP
            // attribute below.
            SNMPSettings snmp = deviceSettings.AdministratorSettingsObject.SNMPSettings;
            // The SNMP version goes in value: "2" for v3 and "1" otherwise. GetAdminstratorFeature
            // turns only "2" back into IsUseSnmpV3.
            if (snmp.IsUseSnmpV3)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "2"); // SNMP v3
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1"); // default SNMP v1/v2
            }
            // The community strings and v3 credentials are written whatever the version, so a
            // v1/v2 export still carries the v3 fields. Load requires all of them to be present.
            writer.WriteAttributeString(ATTR_READ, snmp.ReadCommunity);
            writer.WriteAttributeString(ATTR_WRITE, snmp.WriteCommunity);

            writer.WriteAttributeString(ATTR_USERNAME, snmp.V3Username);
            writer.WriteAttributeString(ATTR_PASSWORD, snmp.V3Password);
            // Authentication codes: 0 off, 1 MD5, 2 SHA. On read, any code above 0 turns
            // authentication on before the method is chosen.
            if (snmp.V3Authentication)
            {
                if (snmp.V3AuthenticationMethod == SNMPSettings.AuthProtocol.MD5)
                {
                    writer.WriteAttributeString(ATTR_AUTHENTICATION, System.Convert.ToString(1)); //v3 MD5
                }
                if (snmp.V3AuthenticationMethod == SNMPSettings.AuthProtocol.SHA)
                {
                    writer.WriteAttributeString(ATTR_AUTHENTICATION, System.Convert.ToString(2)); //v3 SHA
                }
            }
            else
            {
                writer.WriteAttributeString(ATTR_AUTHENTICATION, System.Convert.ToString(0));
            }

            // Privacy codes: 0 off, 1 DES, 2 AES, decoded on read with the same above-zero test.
            if (snmp.V3Encryption)
            {
                if (snmp.V3EncryptionType == SNMPSettings.PrivProtocol.DES)
                {
                    writer.WriteAttributeString(ATTR_PRIVACY, System.Convert.ToString(1)); //v3 DES
                }
                if (snmp.V3EncryptionType == SNMPSettings.PrivProtocol.AES)
                {
                    writer.WriteAttributeString(ATTR_PRIVACY, System.Convert.ToString(2)); //v3 AES128
                }
            }
            else
            {
                writer.WriteAttributeString(ATTR_PRIVACY, System.Convert.ToString(0));
            }

            writer.WriteEndElement();

            //3114 GUI lock password for administrator settings
            writer.WriteStartElement(NODE_FEATURE);
            // 3114 lock password: LockSettings.Password goes to oldpassword and
            // LockSettings.NewPassword to password. The getter reads back only the value flag.
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_GUILOCK_PASSWORD));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.PasswordSettings)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteAttributeString("oldpassword", deviceSettings.AdministratorSettingsObject.LockSettings.Password);
            writer.WriteAttributeString(ATTR_PASSWORD, deviceSettings.AdministratorSettingsObject.LockSettings.NewPassword);
            writer.WriteEndElement();

            //3121,  Lock black and white print mode
            writer.WriteStartElement(NODE_FEATURE);
            // Features 3121 to 3127 are lock flags. Each is written as 1 or 0 from a LockSettings
            // boolean and read back by a matching block in GetAdminstratorFeature.
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_BLACKNWHITE));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.BlackWhiteMode)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3122, Lock ECO Print Mode
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_ECOPRINT));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.LockEcoPrint)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3123, Lock Duplex
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_DUPLEX));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.LockDuplex)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3124, Lock n-Up
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_NUP));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.LockMultiplePagesPerSheet)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3125, Lock Associated profile with application
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_ASSOCIATEPROFIL));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.LockProfileWithApplication)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3126, Lock the job tab
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_JOBTAB));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.LockJobTab)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();
            //3127, Lock security
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_LOCKSEC_SECURITY));
            if (deviceSettings.AdministratorSettingsObject.LockSettings.LockSecurity)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();

            //3111, User login
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_USER_LOGIN_SETTING));
            // The login type is mapped through the KCPD_PRINTERSETUP_USERLOGIN codes. UseSpecific
            // is the only case that also writes username and password, and the only case Load
            // copies into addiAttri1 and addiAttri2.
            if (deviceSettings.AdministratorSettingsObject.LoginParams.LoginType == LoginParams.LoginTypes.Disable)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_USERLOGIN_DISABLE));
            }
            if (deviceSettings.AdministratorSettingsObject.LoginParams.LoginType == LoginParams.LoginTypes.UseSpecific)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_USERLOGIN_USESPECIFIC));
                // In this mode the username and password sit on the feature element itself.
                // Per-user credentials go in the item children below.
                writer.WriteAttributeString(ATTR_USERNAME, deviceSettings.AdministratorSettingsObject.LoginParams.UserName);
                writer.WriteAttributeString(ATTR_PASSWORD, deviceSettings.AdministratorSettingsObject.LoginParams.Password);
            }
            if (deviceSettings.AdministratorSettingsObject.LoginParams.LoginType == LoginParams.LoginTypes.PromptForLogin)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_USERLOGIN_PROMPT));
            }
            if (deviceSettings.AdministratorSettingsObject.LoginParams.LoginType == LoginParams.LoginTypes.PromptForLoginAndValidate)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_USERLOGIN_PROMPT_N_VALIDATE));
            }
            if (deviceSettings.AdministratorSettingsObject.LoginParams.LoginType == LoginParams.LoginTypes.VerifyLogin)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_USERLOGIN_VERIFY_USER_N_PC));
            }
            // Each user becomes an item child. LoginUserName is written as userid, and Load reads
            // the three attributes back under the same names.
            foreach (UserValue UV in deviceSettings.AdministratorSettingsObject.LoginParams.Users)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString(ATTR_USERID, UV.LoginUserName);
                writer.WriteAttributeString(ATTR_PASSWORD, UV.Password);
                writer.WriteAttributeString(ATTR_USERNAME, UV.UserName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //3109, Job Accounting
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_JOB_ACCOUNTING_SETTING));
            // Job accounting mode mapping. PromptForAccountIDAndValidate writes MANAGELIST_PROMPT
            // (4) and DisplayAccountList writes MANAGELIST (3); GetAdminstratorFeature reverses
            // this with the same pairing.
            if (deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountType == JobAccountingParams.AccountTypes.Disable)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_JOBACCOUNTING_DISABLE));
            }
            if (deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountType == JobAccountingParams.AccountTypes.UseSpecificAccount)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_JOBACCOUNTING_USESPECIFIC));
                // JobAccountingID is written only for the specific account mode, matching Load,
                // which reads it only when the value is 1.
                writer.WriteAttributeString("JobAccountingID", deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountID);
            }
            if (deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountType == JobAccountingParams.AccountTypes.PromptForAccountID)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_JOBACCOUNTING_PROMPTCODE));
            }
            if (deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountType == JobAccountingParams.AccountTypes.PromptForAccountIDAndValidate)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_JOBACCOUNTING_MANAGELIST_PROMPT));
            }
            if (deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountType == JobAccountingParams.AccountTypes.DisplayAccountList)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_JOBACCOUNTING_MANAGELIST));
            }
            if (deviceSettings.AdministratorSettingsObject.JobAccountingParams.AccountType == JobAccountingParams.AccountTypes.VerifyUserPC)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_PRINTERSETUP_JOBACCOUNTING_VERIFY_USER_N_PC));
            }
            // Accounts become item elements with code and description. Their user names nest
            // inside as username elements with a name attribute, the two-level shape Load's 3109
            // parser walks.
            foreach (AccountValue AV in deviceSettings.AdministratorSettingsObject.JobAccountingParams.Accounts)
            {
                writer.WriteStartElement("item");
                // AccountID is written as code, the attribute Load reads into JOBACCOUNTITEM.code.
                writer.WriteAttributeString(ATTR_CODE, AV.AccountID);
                writer.WriteAttributeString(ATTR_DESCRIPTION, AV.Description);

                foreach (string username in AV.UserNames)
                {
                    // ATTR_USERNAME serves as an element name here, with one element per user
                    // name.
                    writer.WriteStartElement(ATTR_USERNAME);
                    writer.WriteAttributeString(ATTR_NAME, username);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //3200, User Name
            writer.WriteStartElement(NODE_FEATURE);
            // 3200 and 3201 store the user name and department directly as value text.
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_USERNAME));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, deviceSettings.UserSettingObject.UserName);
            writer.WriteEndElement();

            //3201, Department
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_DEPARTMENT));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, deviceSettings.UserSettingObject.Department);
            writer.WriteEndElement();

            //3202, Units
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_UNITS));
            // Units map to 0 for inches and 2 for millimetres. On read, only 2 selects
            // millimetres.
            if (deviceSettings.UserSettingObject.Unit == UserSettingsObject.EUnit.eInches)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_CPS_UNITS_INCHES));
            }
            if (deviceSettings.UserSettingObject.Unit == UserSettingsObject.EUnit.eMillmeters)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(NkxpHelper.KCPD_CPS_UNITS_MM));
            }
            writer.WriteEndElement();

            //3203, UI language
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_LANGUAGE));
            // The language is written as the enum's integer value. GetUserSettingsFeature treats 0
            // as unset and keeps its own default language.
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)deviceSettings.UserSettingObject.Language));
            writer.WriteEndElement();

            //3300 - 3301,3302, PDL
            PdlSettingsObject PdlSettingsObject = deviceSettings.PdlSettingObject;
            // GDI compatible mode (3301) is written before the PDL type (3300); the order does not
            // matter to Load.
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_GDI_MODE));
            if (PdlSettingsObject.GdiCompatibleMode)
            {
                writer.WriteAttributeString(ATTR_VALUE, "1");
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, "0");
            }
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_PDL));
            // The PDL type is the EPDLType cast to int, and GetPdlSettingsFeature casts the number
            // straight back, so the enum's numeric values define what the file holds.
            writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString((int)PdlSettingsObject.PdlType));
            writer.WriteEndElement();

            //3302, PDL Options
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_PDL_OPTIONS));
            // 3302 repeats the current PDL type as its value, but GetPdlSettingsFeature reads only
            // the pdl children of this feature, not this value.
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)PdlSettingsObject.PdlType));
            // One pdl element is written per configured PdlOption, keyed by the option's PDL type
            // as a number. Types other than XL, KPDL and PDF get an empty pdl element.
            for (int i = 0; i < PdlSettingsObject.PDLOptionList.Count; i++)
            {
                PdlOption pdlOption = PdlSettingsObject.PDLOptionList[i];
                writer.WriteStartElement("pdl");
                writer.WriteAttributeString(NkxpHelper.ATTR_ID, System.Convert.ToString((int)pdlOption.PdlType));
                // XL options: SkipPrintingBlankPages, DisableMediaTypeSwitching, SmartDuplex and
                // PrintArea. Each is written as 1 or 0, so every item is always present.
                if (pdlOption.PdlType == PdlSettingsObject.EPDLType.KCPD_PDL_ID_XL)
                {
                    if (pdlOption.SkipPrintingBlankPages)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SkipPrintingBlankPages");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SkipPrintingBlankPages");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                    // DisableMediaTypeSwitching is written as 0 whenever the settings object
                    // reports it unsupported, whatever the option's own flag holds.
                    if (PdlSettingsObject.DisableMediaTypeSwitchingSupported)
                    {
                        if (pdlOption.DisableMediaTypeSwitching)
                        {
                            writer.WriteStartElement("item");
                            writer.WriteAttributeString(NkxpHelper.ATTR_ID, "DisableMediaTypeSwitching");
                            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writer.WriteStartElement("item");
                            writer.WriteAttributeString(NkxpHelper.ATTR_ID, "DisableMediaTypeSwitching");
                            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                            writer.WriteEndElement();
                        }
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "DisableMediaTypeSwitching");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                    if (pdlOption.SmartDuplex)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SmartDuplex");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SmartDuplex");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                    if (pdlOption.PrintArea)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintArea");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintArea");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                }
                // KPDL options: SkipPrintingBlankPages, AllowPassthrough and SmartDuplex, each
                // always present as 1 or 0.
                if (pdlOption.PdlType == PdlSettingsObject.EPDLType.KCPD_PDL_ID_KPDL)
                {
                    if (pdlOption.SkipPrintingBlankPages)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SkipPrintingBlankPages");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SkipPrintingBlankPages");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                    if (pdlOption.AllowPassthrough)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "AllowPassthrough");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "AllowPassthrough");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                    if (pdlOption.SmartDuplex)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SmartDuplex");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "SmartDuplex");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                }
                // PDF options: the EmbedFonts and CompressData flags, then the encryption group
                // and the print-and-save group. Each group always writes all three of its items.
                if (pdlOption.PdlType == PdlSettingsObject.EPDLType.KCPD_PDL_ID_PDF)
                {
                    if (pdlOption.EmbedFonts)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "EmbedFonts");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "EmbedFonts");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }
                    if (pdlOption.CompressData)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "CompressData");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "1");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "CompressData");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();
                    }

                    // With encryption on, the encryption level and both passwords are written.
                    // With NoEncryption the level is still written, but both passwords go out as
                    // empty strings, so stored passwords are dropped from the export.
                    if (pdlOption.Security_Encryption != PdlSettingsObject.EPDL_PDF_OPTION_ENCRYPTION.NoEncryption)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "Security_Encryption");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)pdlOption.Security_Encryption));
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "Security_OwnerPassword");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, pdlOption.Security_OwnerPassword);
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "Security_UserPassword");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, pdlOption.Security_UserPassword);
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "Security_Encryption");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)pdlOption.Security_Encryption));
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "Security_OwnerPassword");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "");
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "Security_UserPassword");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "");
                        writer.WriteEndElement();
                    }

                    // Print-and-save follows the same pattern: when SaveMode is Off, AutoSaveMode
                    // is forced to 0 and the default file name to an empty string.
                    if (pdlOption.PrintAndSave_SaveMode != PdlSettingsObject.EPDL_PDF_OPTION_PRINTSAVE_SAVEMODE.Off)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintAndSave_SaveMode");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)pdlOption.PrintAndSave_SaveMode));
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintAndSave_AutoSaveMode");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)pdlOption.PrintAndSave_AutoSaveMode));
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintAndSave_DefaultFilename");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, pdlOption.PrintAndSave_DefaultFilename);
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintAndSave_SaveMode");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString((int)pdlOption.PrintAndSave_SaveMode));
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintAndSave_AutoSaveMode");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "0");
                        writer.WriteEndElement();

                        writer.WriteStartElement("item");
                        writer.WriteAttributeString(NkxpHelper.ATTR_ID, "PrintAndSave_DefaultFilename");
                        writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "");
                        writer.WriteEndElement();
                    }
                }
                // Closes the pdl element opened for this option, even when no item was written
                // inside it.
                writer.WriteEndElement(); //KCPD_PDL_ID_*
            }
            writer.WriteEndElement(); /* KCPD_FID_PS_PDL_OPTIONS */
            //1011, PDLs
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PDL_LIST));
            // List features write an empty value because Load reads the value attribute of every
            // feature other than SNMP.
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "");
            // Each PdlValue becomes an item with id and name, which Load's 1011 branch reads back
            // into PDLITEM objects.
            foreach (PdlValue Pdl in PdlSettingsObject.PDLList)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString(NkxpHelper.ATTR_ID, Pdl.ID);
                writer.WriteAttributeString(NkxpHelper.ATTR_NAME, Pdl.PDL);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //3400, ICheck repeal Face up Output tray Reverse the order of pages is highest priority
            CompatibilitySettingsObject CompatibilitySettingsObject = deviceSettings.CompatibilitySettingObject;
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_FACE_UP_REVERSE));
            // 3400 to 3402 are compatibility flags written as 1 or 0. 3403 is neither written nor
            // read here.
            if (CompatibilitySettingsObject.DisableFaceUp)
            {
                writer.WriteAttributeString(ATTR_VALUE, "1");
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, "0");
            }
            writer.WriteEndElement();
            //3401, ICheck Skips "Add collate copies to job".
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_IGNORE_APP_COLLATE));
            if (CompatibilitySettingsObject.IgnoreAppCollate)
            {
                writer.WriteAttributeString(ATTR_VALUE, "1");
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, "0");
            }
            writer.WriteEndElement();
            //3402, ICheck auto Trays without paper with similar trays
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_COMBINE_SOURCE_MEDIA));
            if (CompatibilitySettingsObject.CombineSourceMediaList)
            {
                writer.WriteAttributeString(ATTR_VALUE, "1");
            }
            else
            {
                writer.WriteAttributeString(ATTR_VALUE, "0");
            }
            writer.WriteEndElement();
            //3404, ICheck Paper type on manual mode 
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(ATTR_NAME, System.Convert.ToString(KCPD_FID_PS_BIN_REASSIGN_LIST));
            // Bin items are written in id, name, value order. Load looks attributes up by name, so
            // their order does not matter.
            writer.WriteAttributeString(ATTR_VALUE, "");
            foreach (BINITEM BIN in CompatibilitySettingsObject.BinList)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString(NkxpHelper.ATTR_ID, BIN.id);
                writer.WriteAttributeString(NkxpHelper.ATTR_NAME, BIN.name);
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, BIN.value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //3004, Device Options 
            DeviceOptionsObject deviceObject = deviceSettings.DeviceOptionObject;
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_DEVICE_INFOTABLE));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "");
            // Only id, name and value are written for each device option; Load's device-table
            // parser reads a missing confliction and requirement as 0.
            foreach (DeviceOption DO in deviceObject.DeviceOptions)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString(NkxpHelper.ATTR_ID, DO.ID);
                writer.WriteAttributeString(NkxpHelper.ATTR_NAME, DO.Name);
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, DO.Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //3006, Custom Boxes
            writer.WriteStartElement(NODE_FEATURE);
            // Custom boxes use the same item layout and attribute spellings that Load's 3006
            // branch requires, with value left empty.
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_CUSTOM_BOX_LIST));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, "");
            foreach (CustomBox CB in deviceObject.CustomBoxes)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString(NkxpHelper.ATTR_ID, CB.ID);
                writer.WriteAttributeString("BoxName", CB.BoxName);
                writer.WriteAttributeString("BoxUserName", CB.BoxUsername);
                // isShared is written as "1" or "0", the exact form Load's custom box parser tests
                // for.
                if (CB.IsShared == true)
                {
                    writer.WriteAttributeString("isShared", "1");
                }
                else
                {
                    writer.WriteAttributeString("isShared", "0");
                }
                writer.WriteAttributeString(NkxpHelper.ATTR_PASSWORD, CB.Password);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //Policy manager
            PolicyManagerObject policyObject = deviceSettings.PolicyManagerObject;
            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER));
            // Policy manager settings: 10003 is the on/off flag, and 10004 to 10007 are written as
            // plain text values, the port included.
            if (policyObject.PolicyManager == true)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_USERNAME));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, policyObject.UserName);
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_PASSWORD));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, policyObject.Password);
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_SERVER));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, policyObject.Server);
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_PORT));
            writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, policyObject.Port);
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_AUTHENT));
            // Authentication and notification are mapped case by case to the KCPD_KMPM codes,
            // which GetPolicyManagerObject maps back with the same constants.
            if (policyObject.Authent == PolicyManagerObject.AuthentTypes.SPECIFY)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_KMPM_AUTHENTICATION_SPECIFY));
            }
            if (policyObject.Authent == PolicyManagerObject.AuthentTypes.WINDOWS)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_KMPM_AUTHENTICATION_WINDOWS));
            }
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_NOTIFY));
            if (policyObject.Notify == PolicyManagerObject.NotificationTypes.POPUP)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_KMPM_NOTIFICATION_POPUP));
            }
            if (policyObject.Notify == PolicyManagerObject.NotificationTypes.NOPOPUP_CONTINUE_PRINT)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_KMPM_NOTIFICATION_NOPOPUP_CONTINUE_PRINT));
            }
            if (policyObject.Notify == PolicyManagerObject.NotificationTypes.NOPOPUP_CANCEL_PRINT)
            {
                writer.WriteAttributeString(ATTR_VALUE, System.Convert.ToString(KCPD_KMPM_NOTIFICATION_NOPOPUP_CANCEL_PRINT));
            }
            writer.WriteEndElement();

            writer.WriteStartElement(NODE_FEATURE);
            writer.WriteAttributeString(NkxpHelper.ATTR_NAME, System.Convert.ToString(NkxpHelper.KCPD_FID_PS_POLICY_MANAGER_DISPLAY_USER_ACCT_INFO));
            if (policyObject.DisplayUserAcctInfo == true)
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(1));
            }
            else
            {
                writer.WriteAttributeString(NkxpHelper.ATTR_VALUE, System.Convert.ToString(0));
            }
            writer.WriteEndElement();

            // These close features and then settings. The document is ended here without a
            // WriteEndDocument call, because both open elements are already closed.
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Flush and Close must both run before ToArray, so that every buffered byte has
            // reached the MemoryStream.
            writer.Flush();
            // With default writer settings, closing the writer leaves the MemoryStream open, and
            // ToArray can still read it.
            writer.Close();

            //Write the XML to file and close the writer
            {
                // ToArray copies only the bytes written, not the stream's spare capacity, so the
                // file gets exactly the serialized document.
                byte[] buffer = Msm.ToArray();
                {
                    // FileMode.Create creates the file or truncates an existing one, so a previous
                    // export at the same path is overwritten. Closing the BinaryWriter also closes
                    // the FileStream.
                    BinaryWriter bw = new BinaryWriter(new FileStream(sSaveToFile, FileMode.Create));
                    bw.Write(buffer);
                    bw.Flush();
                    bw.Close();
                }
            }
        }

        /// <summary>
        /// Return the requested feature
        /// </summary>
        /// <param name="feature">Feature name to process</param>
        /// <returns>Object representing the requested feature</returns>
        public FEATURE GetFeature(string feature)
        {
            // Returns the stored object for a feature id, or null when Load did not see that id or
            // has not run. The cast expects a FEATURE, while the entry under 3106 was stored as an
            // SNMP object.
            FEATURE rc = null;
            if (hashFeatures.ContainsKey(feature)) {
                rc = (FEATURE)hashFeatures[feature];
            }
            return rc;
        }

        /// <summary>
        /// Get administration features from nkxp file
        /// </summary>
        /// <returns>Object representing all administration features</returns>
        public AdministrationSettingsObject GetAdminstratorFeature()
        {
            // Builds a fresh administration object from the loaded features. Each setting is
            // touched only when its id is in the table, so absent ids leave the constructor's
            // defaults. Boolean features compare val with the exact string "1", so "true" or " 1"
            // read as false. Numeric features go through Convert.ToInt32, which throws
            // FormatException on empty or non-numeric text.
            AdministrationSettingsObject administrationSettingsObject = new AdministrationSettingsObject();
            FEATURE feat = null;
            if (hashFeatures.ContainsKey(KCPD_FID_PS_QUICK_PRINT_TAB))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_QUICK_PRINT_TAB];
                int BitFlag = System.Convert.ToInt32(feat.val);
                // HideOtherTabs starts true and is cleared only when bit 1 is set, the inverse of
                // the write side. Example: value 7 gives HideOtherTabs false, ShowQuickPrintTab
                // true and SetQuickTabAsDefault true. Bit 8 is clear, so HideEditQuickPrintControl
                // keeps its default, since these three flags are only ever set to true here.
                administrationSettingsObject.ShowQuickPrintParams.HideOtherTabs = true;
                if ((BitFlag & KCPD_PRINTERSETUP_QPBITFLAG_OLDTABS) == KCPD_PRINTERSETUP_QPBITFLAG_OLDTABS)
                {
                    administrationSettingsObject.ShowQuickPrintParams.HideOtherTabs = false;
                }
                if ((BitFlag & KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT) == KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT)
                {
                    administrationSettingsObject.ShowQuickPrintParams.ShowQuickPrintTab = true;
                }
                if ((BitFlag & KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT_DEFAULT) == KCPD_PRINTERSETUP_QPBITFLAG_QUICKPRINT_DEFAULT)
                {
                    administrationSettingsObject.ShowQuickPrintParams.SetQuickTabAsDefault = true;
                }
                if ((BitFlag & KCPD_PRINTERSETUP_QPBITFLAG_HIDEEDIT) == KCPD_PRINTERSETUP_QPBITFLAG_HIDEEDIT)
                {
                    administrationSettingsObject.ShowQuickPrintParams.HideEditQuickPrintControl = true;
                }
            }

            if (hashFeatures.ContainsKey(KCPD_FID_PS_COLOR_PAGE_CNT))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_COLOR_PAGE_CNT];
                administrationSettingsObject.SendCountInformation = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.SendCountInformation = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_SEND_APP_NAME))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_SEND_APP_NAME];
                administrationSettingsObject.SendApplicationName = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.SendApplicationName = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_ASSOCIATE_PROFILE_W_APP))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_ASSOCIATE_PROFILE_W_APP];
                administrationSettingsObject.AssociateProfileWithApplication = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.AssociateProfileWithApplication = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_HIDE_FACTORY_DEFAULT_PROFILE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_HIDE_FACTORY_DEFAULT_PROFILE];
                administrationSettingsObject.HideFactoryDefaultProfile = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.HideFactoryDefaultProfile = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_MODE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_MODE];
                // The number is cast straight to JobEmailNotificationTypes, while CreateNKXP maps
                // the enum through the KCPD_JOB_EMAIL_NOTIFICATION codes. A round trip therefore
                // relies on those codes equalling the enum's values.
                administrationSettingsObject.JobEmailNotificationMode = (JobEmailNotificationTypes)System.Convert.ToInt32(feat.val);
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_EMAIL_ADDRESS))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_JOB_EMAIL_NOTIFICATION_EMAIL_ADDRESS];
                administrationSettingsObject.JobEmailNotificationAddress = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_FRONT_PANEL_MESSAGE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_FRONT_PANEL_MESSAGE];
                // The front panel mode is likewise cast straight from the stored number to
                // FontPanelMessageTypes rather than through the KCPD_FRONT_PANEL_MESSAGE codes.
                administrationSettingsObject.FrontPanelMode = (FontPanelMessageTypes)System.Convert.ToInt32(feat.val);
            }

            if (hashFeatures.ContainsKey(KCPD_FID_PS_ADMIN_PASSWORD))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_ADMIN_PASSWORD];
                administrationSettingsObject.PasswordProtectAdministratorSettings = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.PasswordProtectAdministratorSettings = true;
                }
            }

            // 3106, SNMP
            if (hashFeatures.ContainsKey(KCPD_FID_PS_SNMP_SETTINGS))
            {
                // The 3106 entry is read back as the SNMP object Load stored under this key.
                SNMP s = (SNMP)hashFeatures[KCPD_FID_PS_SNMP_SETTINGS];
                // sdkresult "1" sets SdkStatus. Any other number clears it, including the "0" that
                // Load supplies when the attribute is missing.
                if (System.Convert.ToInt32(s.sdkresult) == 1)
                {
                    administrationSettingsObject.SNMPSettings.SdkStatus = true;
                }
                else
                {
                    administrationSettingsObject.SNMPSettings.SdkStatus = false;
                }

                administrationSettingsObject.SNMPSettings.IsUseSnmpV3 = false;
                // Only "2" selects SNMP v3. "1" and any other value leave IsUseSnmpV3 false.
                if (s.val != "" && s.val == "2")//not support SNMP2C,2:SNMPV3
                {
                    administrationSettingsObject.SNMPSettings.IsUseSnmpV3 = true;
                }

                // The community strings and v3 credentials are copied as text whatever the
                // version, since Load required all of them to be present.
                administrationSettingsObject.SNMPSettings.ReadCommunity = s.readcommunity;
                administrationSettingsObject.SNMPSettings.WriteCommunity = s.writecommunity;
                administrationSettingsObject.SNMPSettings.V3Username = s.username;
                administrationSettingsObject.SNMPSettings.V3Password = s.password;
                // A positive authentication code switches authentication on, and 1 then picks MD5
                // and 2 SHA. A code such as 3 turns authentication on but leaves the method at its
                // default. A code of 0 leaves V3Authentication untouched rather than forcing it
                // false.
                if (System.Convert.ToInt32(s.authentication) > 0)
                {
                    administrationSettingsObject.SNMPSettings.V3Authentication = true;
                    if (System.Convert.ToInt32(s.authentication) == 1)
                    {
                        administrationSettingsObject.SNMPSettings.V3AuthenticationMethod = SNMPSettings.AuthProtocol.MD5;
                    }
                    if (System.Convert.ToInt32(s.authentication) == 2)
                    {
                        administrationSettingsObject.SNMPSettings.V3AuthenticationMethod = SNMPSettings.AuthProtocol.SHA;
                    }
                }
                // Privacy decodes the same way: a code above 0 enables encryption, 1 selects DES
                // and 2 selects AES.
                if (System.Convert.ToInt32(s.privacy) > 0)
                {
                    administrationSettingsObject.SNMPSettings.V3Encryption = true;
                    if (System.Convert.ToInt32(s.privacy) == 1)
                    {
                        administrationSettingsObject.SNMPSettings.V3EncryptionType = SNMPSettings.PrivProtocol.DES;
                    }
                    if (System.Convert.ToInt32(s.privacy) == 2)
                    {
                        administrationSettingsObject.SNMPSettings.V3EncryptionType = SNMPSettings.PrivProtocol.AES;
                    }
                }
            }

            // The lock flags, 3114 and 3121 to 3127, each reset to false and turn true only for
            // "1".
            if (hashFeatures.ContainsKey(KCPD_FID_PS_GUILOCK_PASSWORD))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_GUILOCK_PASSWORD];
                administrationSettingsObject.LockSettings.PasswordSettings = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.PasswordSettings = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_BLACKNWHITE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_BLACKNWHITE];
                administrationSettingsObject.LockSettings.BlackWhiteMode = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.BlackWhiteMode = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_ECOPRINT))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_ECOPRINT];
                administrationSettingsObject.LockSettings.LockEcoPrint = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.LockEcoPrint = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_DUPLEX))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_DUPLEX];
                administrationSettingsObject.LockSettings.LockDuplex = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.LockDuplex = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_NUP))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_NUP];
                administrationSettingsObject.LockSettings.LockMultiplePagesPerSheet = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.LockMultiplePagesPerSheet = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_ASSOCIATEPROFIL))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_ASSOCIATEPROFIL];
                administrationSettingsObject.LockSettings.LockProfileWithApplication = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.LockProfileWithApplication = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_JOBTAB))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_JOBTAB];
                administrationSettingsObject.LockSettings.LockJobTab = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.LockJobTab = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LOCKSEC_SECURITY))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LOCKSEC_SECURITY];
                administrationSettingsObject.LockSettings.LockSecurity = false;
                if (feat.val == "1")
                {
                    administrationSettingsObject.LockSettings.LockSecurity = true;
                }
            }

            //3111, User login
            if (hashFeatures.ContainsKey(KCPD_FID_PS_USER_LOGIN_SETTING))
            {
                // The 3111 entry is a plain FEATURE whose value is parsed as the login mode
                // number.
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_USER_LOGIN_SETTING];
                int n = System.Convert.ToInt32(feat.val);
                if (n == KCPD_PRINTERSETUP_USERLOGIN_DISABLE)
                {
                    administrationSettingsObject.LoginParams.LoginType = LoginParams.LoginTypes.Disable;
                }
                if (n == KCPD_PRINTERSETUP_USERLOGIN_USESPECIFIC)
                {
                    // Only mode 1 copies back the username and password that Load stored in
                    // addiAttri1 and addiAttri2.
                    administrationSettingsObject.LoginParams.LoginType = LoginParams.LoginTypes.UseSpecific;
                    administrationSettingsObject.LoginParams.UserName = feat.addiAttri1;
                    administrationSettingsObject.LoginParams.Password = feat.addiAttri2;
                }
                if (n == KCPD_PRINTERSETUP_USERLOGIN_PROMPT)
                {
                    administrationSettingsObject.LoginParams.LoginType = LoginParams.LoginTypes.PromptForLogin;
                }
                if (n == KCPD_PRINTERSETUP_USERLOGIN_PROMPT_N_VALIDATE)
                {
                    administrationSettingsObject.LoginParams.LoginType = LoginParams.LoginTypes.PromptForLoginAndValidate;
                }
                if (n == KCPD_PRINTERSETUP_USERLOGIN_VERIFY_USER_N_PC)
                {
                    administrationSettingsObject.LoginParams.LoginType = LoginParams.LoginTypes.VerifyLogin;
                }
                // EnableLogin is set for every nonzero mode, including numbers that match no login
                // type. For example, 7 enables login while LoginType keeps its default.
                if (n != KCPD_PRINTERSETUP_USERLOGIN_DISABLE)
                {
                    administrationSettingsObject.LoginParams.EnableLogin = true;
                }
                // The foreach casts each alList entry to USERLOGINITEM, the only type Load's 3111
                // branch adds to this feature.
                foreach (USERLOGINITEM item in feat.alList)
                {
                    UserValue userValue = new UserValue();
                    // userid goes back to LoginUserName, reversing the write-side mapping.
                    userValue.LoginUserName = item.userid;
                    userValue.Password = item.password;
                    userValue.UserName = item.username;
                    administrationSettingsObject.LoginParams.Users.Add(userValue);
                }
            }

            //3109, Job accounting
            if (hashFeatures.ContainsKey(KCPD_FID_PS_JOB_ACCOUNTING_SETTING))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_JOB_ACCOUNTING_SETTING];
                // Mode numbers map back with the same pairing CreateNKXP uses: 3 to
                // DisplayAccountList and 4 to PromptForAccountIDAndValidate. Mode 1 also restores
                // the account id from addiAttri1.
                int n = System.Convert.ToInt32(feat.val);
                if (n == KCPD_PRINTERSETUP_JOBACCOUNTING_DISABLE)
                {
                    administrationSettingsObject.JobAccountingParams.AccountType = JobAccountingParams.AccountTypes.Disable;
                }
                if (n == KCPD_PRINTERSETUP_JOBACCOUNTING_USESPECIFIC)
                {
                    administrationSettingsObject.JobAccountingParams.AccountType = JobAccountingParams.AccountTypes.UseSpecificAccount;
                    administrationSettingsObject.JobAccountingParams.AccountID = feat.addiAttri1;
                }
                if (n == KCPD_PRINTERSETUP_JOBACCOUNTING_PROMPTCODE)
                {
                    administrationSettingsObject.JobAccountingParams.AccountType = JobAccountingParams.AccountTypes.PromptForAccountID;
                }
                if (n == KCPD_PRINTERSETUP_JOBACCOUNTING_MANAGELIST_PROMPT)
                {
                    administrationSettingsObject.JobAccountingParams.AccountType = JobAccountingParams.AccountTypes.PromptForAccountIDAndValidate;
                }
                if (n == KCPD_PRINTERSETUP_JOBACCOUNTING_MANAGELIST)
                {
                    administrationSettingsObject.JobAccountingParams.AccountType = JobAccountingParams.AccountTypes.DisplayAccountList;
                }
                if (n == KCPD_PRINTERSETUP_JOBACCOUNTING_VERIFY_USER_N_PC)
                {
                    administrationSettingsObject.JobAccountingParams.AccountType = JobAccountingParams.AccountTypes.VerifyUserPC;
                }
                // EnableAccounting follows the same rule as EnableLogin: it is true for any
                // nonzero mode, known or not.
                if (n != KCPD_PRINTERSETUP_JOBACCOUNTING_DISABLE)
                {
                    administrationSettingsObject.JobAccountingParams.EnableAccounting = true;
                }
                // Each JOBACCOUNTITEM becomes an AccountValue carrying its code, its description
                // and the user names collected from its username children.
                foreach (JOBACCOUNTITEM JAccount in feat.alList)
                {
                    AccountValue accountValue = new AccountValue();
                    accountValue.AccountID = JAccount.code;
                    accountValue.Description = JAccount.description;
                    foreach (JOBACCOUNTITEMUSERNAME jaUserName in JAccount.alItems)
                    {
                        string sUserName = jaUserName.username;
                        accountValue.UserNames.Add(sUserName);
                    }
                    administrationSettingsObject.JobAccountingParams.Accounts.Add(accountValue);
                }
            }

            return administrationSettingsObject;
        }

        /// <summary>
        /// Get user settings features from nkxp file
        /// </summary>
        /// <returns>Object of given type</returns>
        public UserSettingsObject GetUserSettingsFeature()
        {
            // Builds user settings from features 3200 to 3203. Absent ids leave the object's
            // defaults.
            UserSettingsObject userSettingsObject = new UserSettingsObject();
            FEATURE feat = null;
            if (hashFeatures.ContainsKey(KCPD_FID_PS_USERNAME))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_USERNAME];
                // The user name and department are copied as text, empty strings included.
                userSettingsObject.UserName = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_DEPARTMENT))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_DEPARTMENT];
                userSettingsObject.Department = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_UNITS))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_UNITS];
                // Inches is the fallback: value 2 selects millimetres, and any other number, for
                // example 1, yields inches.
                userSettingsObject.Unit = UserSettingsObject.EUnit.eInches;
                int n = System.Convert.ToInt32(feat.val);
                if (n == KCPD_CPS_UNITS_MM)
                {
                    userSettingsObject.Unit = UserSettingsObject.EUnit.eMillmeters;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_LANGUAGE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_LANGUAGE];
                // Language 0 is skipped so the object's default language stays. Other numbers are
                // cast straight to ELanguage.
                if (System.Convert.ToInt32(feat.val) != 0)
                {
                    userSettingsObject.Language = (UserSettingsObject.ELanguage)System.Convert.ToInt32(feat.val);
                }
            }

            return userSettingsObject;

        }

        /// <summary>
        /// Get PDL features from nkxp file
        /// </summary>
        /// <returns>Object of given type</returns>
        public PdlSettingsObject GetPdlSettingsFeature()
        {
            // Rebuilds PDL settings from 3301, 3300, the 1011 list and the 3302 options. Each is
            // applied only when present.
            PdlSettingsObject pdlSettingsObject = new PdlSettingsObject();
            FEATURE feat = null;

            if (hashFeatures.ContainsKey(KCPD_FID_PS_GDI_MODE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_GDI_MODE];
                pdlSettingsObject.GdiCompatibleMode = false;
                // GDI compatible mode resets to false and is true only for "1".
                if (feat.val == "1")
                {
                    pdlSettingsObject.GdiCompatibleMode = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_PDL))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_PDL];
                // The PDL number is cast straight to EPDLType, mirroring the int cast on write.
                pdlSettingsObject.PdlType = (PdlSettingsObject.EPDLType)System.Convert.ToInt32(feat.val);
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PDL_LIST))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PDL_LIST];
                // PDL list entries come back as PdlValue objects in document order.
                foreach (PDLITEM item in feat.alList)
                {
                    PdlValue pdlValue = new PdlValue();
                    pdlValue.ID = item.id;
                    pdlValue.PDL = item.name;
                    pdlSettingsObject.PDLList.Add(pdlValue);
                }
            }

            if (hashFeatures.ContainsKey(KCPD_FID_PS_PDL_OPTIONS))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_PDL_OPTIONS];
                // Each PDLOPTION becomes a PdlOption. Items are matched by id, and unknown ids are
                // ignored, so a file may carry items this reader does not recognize.
                foreach (PDLOPTION item in feat.alList)
                {
                    PdlOption pdlOption = new PdlOption();
                    // The pdl id is parsed and cast to EPDLType; a non-numeric id throws
                    // FormatException.
                    pdlOption.PdlType = (PdlSettingsObject.EPDLType)System.Convert.ToInt32(item.id);
                    foreach (PDLITEMOPTION option in item.alItems)
                    {
                        if (option.id == "SkipPrintingBlankPages")
                        {
                            // Flags are true only when the value parses to 1. "0" or "2" give
                            // false, and non-numeric text throws FormatException.
                            pdlOption.SkipPrintingBlankPages = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        if (option.id == "DisableMediaTypeSwitching")
                        {
                            pdlOption.DisableMediaTypeSwitching = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        if (option.id == "SmartDuplex")
                        {
                            pdlOption.SmartDuplex = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        if (option.id == "PrintArea")
                        {
                            pdlOption.PrintArea = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        if (option.id == "AllowPassthrough")
                        {
                            pdlOption.AllowPassthrough = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        if (option.id == "EmbedFonts")
                        {
                            pdlOption.EmbedFonts = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        if (option.id == "CompressData")
                        {
                            pdlOption.CompressData = (System.Convert.ToInt32(option.value) == 1 ? true : false);
                        }
                        // The encryption and save modes are numbers cast straight to their enums.
                        // The passwords and the default file name are copied as text.
                        if (option.id == "Security_Encryption")
                        {
                            pdlOption.Security_Encryption = (PdlSettingsObject.EPDL_PDF_OPTION_ENCRYPTION)System.Convert.ToInt32(option.value);
                        }
                        if (option.id == "Security_OwnerPassword")
                        {
                            pdlOption.Security_OwnerPassword = option.value;
                        }
                        if (option.id == "Security_UserPassword")
                        {
                            pdlOption.Security_UserPassword = option.value;
                        }
                        if (option.id == "PrintAndSave_SaveMode")
                        {
                            pdlOption.PrintAndSave_SaveMode = (PdlSettingsObject.EPDL_PDF_OPTION_PRINTSAVE_SAVEMODE)System.Convert.ToInt32(option.value);
                        }
                        if (option.id == "PrintAndSave_AutoSaveMode")
                        {
                            pdlOption.PrintAndSave_AutoSaveMode = (PdlSettingsObject.EPDL_PDF_OPTION_PRINTSAVE_AUTOSAVEMODE)System.Convert.ToInt32(option.value);
                        }
                        if (option.id == "PrintAndSave_DefaultFilename")
                        {
                            pdlOption.PrintAndSave_DefaultFilename = option.value;
                        }
                    }
                    // Each option is appended after all its items are applied, giving one
                    // PdlOption per pdl element in document order.
                    pdlSettingsObject.PDLOptionList.Add(pdlOption);
                }
            }
            return pdlSettingsObject;
        }

        /// <summary>
        /// Get compatibility settings features from nkxp file
        /// </summary>
        /// <returns>Object of given type</returns>
        public CompatibilitySettingsObject GetCompatibilitySettingsFeature()
        {
            // Builds compatibility settings from flags 3400 to 3402 and the 3404 bin list.
            CompatibilitySettingsObject compatibilitySettingsObject = new CompatibilitySettingsObject();
            FEATURE feat = null;
            if (hashFeatures.ContainsKey(KCPD_FID_PS_FACE_UP_REVERSE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_FACE_UP_REVERSE];
                compatibilitySettingsObject.DisableFaceUp = false;
                if (feat.val == "1")
                {
                    compatibilitySettingsObject.DisableFaceUp = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_IGNORE_APP_COLLATE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_IGNORE_APP_COLLATE];
                compatibilitySettingsObject.IgnoreAppCollate = false;
                if (feat.val == "1")
                {
                    compatibilitySettingsObject.IgnoreAppCollate = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_COMBINE_SOURCE_MEDIA))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_COMBINE_SOURCE_MEDIA];
                compatibilitySettingsObject.CombineSourceMediaList = false;
                if (feat.val == "1")
                {
                    compatibilitySettingsObject.CombineSourceMediaList = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_BIN_REASSIGN_LIST))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_BIN_REASSIGN_LIST];
                // Each stored BINITEM is copied into a new one, so edits to the returned BinList
                // do not change the entries held in hashFeatures.
                foreach (BINITEM item in feat.alList)
                {
                    BINITEM binItem = new BINITEM();
                    binItem.id = item.id;
                    binItem.name = item.name;
                    binItem.value = item.value;
                    compatibilitySettingsObject.BinList.Add(binItem);
                }
            }
            return compatibilitySettingsObject;
        }

        /// <summary>
        /// Get device option features from nkxp file
        /// </summary>
        /// <returns>Object of given type</returns>
        public DeviceOptionsObject GetDeviceOptionsObject()
        {
            // Builds device options from the 3004 table and custom boxes from the 3006 list.
            DeviceOptionsObject deviceOptionObject = new DeviceOptionsObject();
            FEATURE feat = null;
            if (hashFeatures.ContainsKey(KCPD_FID_PS_DEVICE_INFOTABLE))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_DEVICE_INFOTABLE];
                foreach (DeviceOption item in feat.alList)
                {
                    // Copies each DeviceOption field by field into a new object, including the
                    // confliction and requirement numbers Load parsed, so the returned list shares
                    // no objects with the table.
                    DeviceOption deviceOption = new DeviceOption();
                    deviceOption.ID = item.ID;
                    deviceOption.Name = item.Name;
                    deviceOption.Value = item.Value;
                    deviceOption.Confliction = item.Confliction;
                    deviceOption.Requirement = item.Requirement;
                    deviceOptionObject.DeviceOptions.Add(deviceOption);
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_CUSTOM_BOX_LIST))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_CUSTOM_BOX_LIST];
                foreach (CUSTOMBOXITEM item in feat.alList)
                {
                    // Custom box fields are renamed on the way: boxUserName becomes BoxUsername,
                    // and isShared becomes IsShared.
                    CustomBox customBox = new CustomBox();
                    customBox.ID = item.id;
                    customBox.BoxName = item.boxName;
                    customBox.BoxUsername = item.boxUserName;
                    customBox.Password = item.password;
                    customBox.IsShared = item.isShared;
                    deviceOptionObject.CustomBoxes.Add(customBox);
                }
            }
            return deviceOptionObject;
        }

        /// <summary>
        /// Get policy manager features from nkxp file
        /// </summary>
        /// <returns>Object of given type</returns>
        public PolicyManagerObject GetPolicyManagerObject()
        {
            // Builds policy manager settings from ids 10002 to 10010. The install flag 10002 is
            // read here although CreateNKXP does not write it.
            PolicyManagerObject pmSetObject = new PolicyManagerObject();
            FEATURE feat = null;
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_INSTALL))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_INSTALL];
                pmSetObject.IsPolicyManagerInstall = false;
                if (feat.val == "1")
                {
                    pmSetObject.IsPolicyManagerInstall = true;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER];
                pmSetObject.PolicyManager = false;
                if (feat.val == "1")
                {
                    pmSetObject.PolicyManager = true;
                }
            }
            // The user name, password, server and port are copied as strings; the port is never
            // parsed.
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_USERNAME))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_USERNAME];
                pmSetObject.UserName = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_PASSWORD))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_PASSWORD];
                pmSetObject.Password = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_SERVER))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_SERVER];
                pmSetObject.Server = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_PORT))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_PORT];
                pmSetObject.Port = feat.val;
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_AUTHENT))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_AUTHENT];
                // Authentication 0 maps to SPECIFY and 1 to WINDOWS. Other numbers leave Authent
                // at its default.
                int n = System.Convert.ToInt32(feat.val);
                if (n == KCPD_KMPM_AUTHENTICATION_SPECIFY)
                {
                    pmSetObject.Authent = PolicyManagerObject.AuthentTypes.SPECIFY;
                }
                if (n == KCPD_KMPM_AUTHENTICATION_WINDOWS)
                {
                    pmSetObject.Authent = PolicyManagerObject.AuthentTypes.WINDOWS;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_NOTIFY))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_NOTIFY];
                // Notification codes 1 to 3 map to the three types. 0 or any other number leaves
                // Notify at its default.
                int n = System.Convert.ToInt32(feat.val);
                if (n == KCPD_KMPM_NOTIFICATION_POPUP)
                {
                    pmSetObject.Notify = PolicyManagerObject.NotificationTypes.POPUP;
                }
                if (n == KCPD_KMPM_NOTIFICATION_NOPOPUP_CONTINUE_PRINT)
                {
                    pmSetObject.Notify = PolicyManagerObject.NotificationTypes.NOPOPUP_CONTINUE_PRINT;
                }
                if (n == KCPD_KMPM_NOTIFICATION_NOPOPUP_CANCEL_PRINT)
                {
                    pmSetObject.Notify = PolicyManagerObject.NotificationTypes.NOPOPUP_CANCEL_PRINT;
                }
            }
            if (hashFeatures.ContainsKey(KCPD_FID_PS_POLICY_MANAGER_DISPLAY_USER_ACCT_INFO))
            {
                feat = (FEATURE)hashFeatures[KCPD_FID_PS_POLICY_MANAGER_DISPLAY_USER_ACCT_INFO];
                // DisplayUserAcctInfo resets to false and turns true only for "1".
                pmSetObject.DisplayUserAcctInfo = false;
                if (feat.val == "1")
                {
                    pmSetObject.DisplayUserAcctInfo = true;
                }
            }
            return pmSetObject;
        }

        #endregion
    }
}
