/*
 * Provides read-only, culture-aware access to the application's localized strings through one
 * static property per resource key. Every property getter passes its own key, spelled exactly like
 * the property, to a single ResourceManager, along with the culture stored in Culture. The manager
 * is built on the first lookup and kept in a static field, so all later lookups share it and its
 * per-culture resource cache. Culture is also static, so setting it changes the language of every
 * later lookup in the process. Callers never create instances; everything is reached through the
 * type name.
 */
namespace SELLELOR.Applications.DistributionSettings.Resources {
    /// <summary>
    /// The debugger steps over this class, and the generated-code and compiler-generated markers
    /// tell analyzers and tools not to treat it as hand-written. Edits here are lost if the builder
    /// tool regenerates the class from the resource file.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        /// <summary>
        /// Null until the ResourceManager getter first runs, then holds the one manager that all
        /// string properties use. It is never reset, so the base name and assembly chosen on first
        /// use apply for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default. A null culture passed to ResourceManager.GetString makes it use the
        /// calling thread's CurrentUICulture, so strings follow the UI language unless Culture is
        /// set explicitly.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and does nothing. The class has no instance state, and an
        /// instance would give access to nothing beyond the static members. The attribute only
        /// silences the code-analysis rule named in it for this constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        /// Advanced browsability hides this property from default IntelliSense lists. It stays
        /// callable, so code that needs GetObject, GetStream or a custom culture lookup can use the
        /// manager directly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation. The manager is built on the first read and reused afterwards. No
                // lock is taken, so concurrent first reads may each build a manager. The field
                // keeps whichever assignment happens last, and later reads see that one.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The first argument is the base name of the embedded .resources manifest to
                    // look up, and the second is the assembly that holds the neutral resources and
                    // anchors satellite assembly probing. Lookups resolve against that exact base
                    // name, not against this class's namespace. A mismatch with the embedded
                    // resource name surfaces only on the first GetString call, as a
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLELOR.Application.Resources.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                // Returns the cached manager. Every string property below goes through this
                // getter, so its lazy creation happens on whichever property is read first.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Hidden from default IntelliSense like ResourceManager. It is meant to be set once, for
        /// example before any form is built, when the UI language must differ from the thread's
        /// culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null unless something has assigned a culture. Null means each lookup
                // follows the current thread's UI culture.
                return resourceCulture;
            }
            set {
                // Stored in a static field, so the change affects every later string read on every
                // thread. Strings that callers already read keep their old language.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each property like this one performs a fresh GetString call on every read, and the
        /// string is not cached here. The manager falls back from the requested culture (for
        /// example fr-CA) to its parent (fr) and then to the neutral resources. It returns null if
        /// no level has the key.
        /// </summary>
        internal static string CpCsvFiles {
            get {
                return ResourceManager.GetString("CpCsvFiles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same pattern as the properties around it. The property name and the key string must stay
        /// identical when either one changes, because the lookup is by exact key text.
        /// </summary>
        internal static string CpKxmlFiles {
            get {
                return ResourceManager.GetString("CpKxmlFiles", resourceCulture);
            }
        }
        
        internal static string CpTextFiles {
            get {
                return ResourceManager.GetString("CpTextFiles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers that format or concatenate this value should expect null if the key is absent
        /// from every culture in the fallback chain. A missing key does not throw here.
        /// </summary>
        internal static string CpUnableToSaveLog {
            get {
                return ResourceManager.GetString("CpUnableToSaveLog", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is returned as stored in the resource file. Any structure it must have for the
        /// consumer that receives it is kept in the resource entry, not checked here.
        /// </summary>
        internal static string CSV_FILE_FILTER {
            get {
                return ResourceManager.GetString("CSV_FILE_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager key matching is case-sensitive unless IgnoreCase is set, which this
        /// class never does. So this lowercase key and any upper-case entry are distinct lookups.
        /// </summary>
        internal static string export {
            get {
                return ResourceManager.GetString("export", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read at the moment it is shown, so the culture in effect then decides the language, not
        /// the culture at application start.
        /// </summary>
        internal static string exportDialogException {
            get {
                return ResourceManager.GetString("exportDialogException", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties from here up to the IDM_ group all use the IDC_ prefix. The prefix is part of
        /// the key, so every satellite resource file must carry the same prefixed name for a
        /// translation to be found.
        /// </summary>
        internal static string IDC_ADDRESS {
            get {
                return ResourceManager.GetString("IDC_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IDC_APPLICATIONS {
            get {
                return ResourceManager.GetString("IDC_APPLICATIONS", resourceCulture);
            }
        }
        
        internal static string IDC_HOSTNAME {
            get {
                return ResourceManager.GetString("IDC_HOSTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this reads resourceCulture at call time. Setting Culture between
        /// two reads of this property can return two different translations.
        /// </summary>
        internal static string IDC_INSTALL_COMPLETE_TITLE {
            get {
                return ResourceManager.GetString("IDC_INSTALL_COMPLETE_TITLE", resourceCulture);
            }
        }
        
        internal static string IDC_MODEL {
            get {
                return ResourceManager.GetString("IDC_MODEL", resourceCulture);
            }
        }
        
        internal static string IDC_REASON {
            get {
                return ResourceManager.GetString("IDC_REASON", resourceCulture);
            }
        }
        
        internal static string IDC_RESULT {
            get {
                return ResourceManager.GetString("IDC_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties from here up to the IDS_ group use the IDM_ prefix. Each getter is
        /// independent, and reading one has no effect on any other besides the one-time creation of
        /// the shared manager.
        /// </summary>
        internal static string IDM_ABOUT {
            get {
                return ResourceManager.GetString("IDM_ABOUT", resourceCulture);
            }
        }
        
        internal static string IDM_AUTO {
            get {
                return ResourceManager.GetString("IDM_AUTO", resourceCulture);
            }
        }
        
        internal static string IDM_COMMUNICATION_SETTINGS {
            get {
                return ResourceManager.GetString("IDM_COMMUNICATION_SETTINGS", resourceCulture);
            }
        }
        
        internal static string IDM_DISCOVERY {
            get {
                return ResourceManager.GetString("IDM_DISCOVERY", resourceCulture);
            }
        }
        
        internal static string IDM_EXIT {
            get {
                return ResourceManager.GetString("IDM_EXIT", resourceCulture);
            }
        }
        
        internal static string IDM_EXPORT {
            get {
                return ResourceManager.GetString("IDM_EXPORT", resourceCulture);
            }
        }
        
        internal static string IDM_FILE {
            get {
                return ResourceManager.GetString("IDM_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// If a satellite assembly for the requested culture lacks this key, the neutral resources
        /// supply it. The result can mix languages when a translation file is only partly filled
        /// in.
        /// </summary>
        internal static string IDM_IMPORT {
            get {
                return ResourceManager.GetString("IDM_IMPORT", resourceCulture);
            }
        }
        
        internal static string IDM_IP_ADDRESS {
            get {
                return ResourceManager.GetString("IDM_IP_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IDM_IP_RANGE {
            get {
                return ResourceManager.GetString("IDM_IP_RANGE", resourceCulture);
            }
        }
        
        internal static string IDM_LOCAL_NETWORK {
            get {
                return ResourceManager.GetString("IDM_LOCAL_NETWORK", resourceCulture);
            }
        }
        
        internal static string IDM_REFRESH {
            get {
                return ResourceManager.GetString("IDM_REFRESH", resourceCulture);
            }
        }
        
        internal static string IDM_SETTINGS {
            get {
                return ResourceManager.GetString("IDM_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties from here to the end, except TXT_FILTER, use the IDS_ prefix. The list is
        /// sorted by key, not grouped by screen, so related entries may sit far apart.
        /// </summary>
        internal static string IDS_ADD {
            get {
                return ResourceManager.GetString("IDS_ADD", resourceCulture);
            }
        }
        
        internal static string IDS_BACK_ARROW {
            get {
                return ResourceManager.GetString("IDS_BACK_ARROW", resourceCulture);
            }
        }
        
        internal static string IDS_BROWSE {
            get {
                return ResourceManager.GetString("IDS_BROWSE", resourceCulture);
            }
        }
        
        internal static string IDS_CANCEL_INSTALL {
            get {
                return ResourceManager.GetString("IDS_CANCEL_INSTALL", resourceCulture);
            }
        }
        
        internal static string IDS_COMMON_CANCEL {
            get {
                return ResourceManager.GetString("IDS_COMMON_CANCEL", resourceCulture);
            }
        }
        
        internal static string IDS_COMMON_OK {
            get {
                return ResourceManager.GetString("IDS_COMMON_OK", resourceCulture);
            }
        }
        
        internal static string IDS_COMMON_RESTORE_DEFAULTS {
            get {
                return ResourceManager.GetString("IDS_COMMON_RESTORE_DEFAULTS", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_AUTHENTICATION {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_AUTHENTICATION", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_ENCRYPTION {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_ENCRYPTION", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_GLOBAL_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_GLOBAL_SETTINGS", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_HASH {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_HASH", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_PASSWORD {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned as raw text. Any placeholders inside the string are filled in by whoever
        /// formats it, not by this class.
        /// </summary>
        internal static string IDS_COMMUNICATION_PASSWORD_ERROR {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_PASSWORD_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_PRIVACY {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_PRIVACY", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_READ_COMMUNITY {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_READ_COMMUNITY", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_RETRIES {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_RETRIES", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_TIMEOUT {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_TIMEOUT", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_USE_GLOBAL_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USE_GLOBAL_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This and the neighbouring property differ only by key suffix. Keep both keys present in
        /// every resource file so the two lookups resolve in the same language.
        /// </summary>
        internal static string IDS_COMMUNICATION_USE_V1 {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USE_V1", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_USE_V3 {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USE_V3", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_USER_EMPTY {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USER_EMPTY", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_USER_LIST {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USER_LIST", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_USER_LOGIN_NAME {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USER_LOGIN_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_USER_NAME {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_USER_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_V3_USER_EMPTY {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_V3_USER_EMPTY", resourceCulture);
            }
        }
        
        internal static string IDS_COMMUNICATION_WRITE_COMMUNITY {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATION_WRITE_COMMUNITY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key text is matched exactly as written, so this spelling must match the entry name
        /// in the resource file. Correcting only the property name or only the entry would make the
        /// lookup return null.
        /// </summary>
        internal static string IDS_COMMUNICATOIN_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_COMMUNICATOIN_SETTINGS", resourceCulture);
            }
        }
        
        internal static string IDS_CONTEXT_INSTALL {
            get {
                return ResourceManager.GetString("IDS_CONTEXT_INSTALL", resourceCulture);
            }
        }
        
        internal static string IDS_CONTEXT_REFRESH {
            get {
                return ResourceManager.GetString("IDS_CONTEXT_REFRESH", resourceCulture);
            }
        }
        
        internal static string IDS_CONTEXT_REMOVE {
            get {
                return ResourceManager.GetString("IDS_CONTEXT_REMOVE", resourceCulture);
            }
        }
        
        internal static string IDS_DATE {
            get {
                return ResourceManager.GetString("IDS_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_ADD_DEVICES {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_ADD_DEVICES", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_ADD_DEVICES_WIZARD {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_ADD_DEVICES_WIZARD", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_ADDRESS_TITLE", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_DISCOVERING_DEVICES {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_DISCOVERING_DEVICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every read goes through the shared ResourceManager and its per-culture resource set
        /// cache. Repeated reads cost a dictionary lookup, not a reload of the satellite assembly.
        /// </summary>
        internal static string IDS_DISCOVER_FILE_READ_ERROR {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_FILE_READ_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_FINISHING {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_FINISHING", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_IP_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_IP_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_NO_TYPE_SELECTED {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_NO_TYPE_SELECTED", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_NOT_VALID_HOST {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_NOT_VALID_HOST", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_NOT_VALID_IP {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_NOT_VALID_IP", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_SELECT_ADDRESS_HOST {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_SELECT_ADDRESS_HOST", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVER_SELECT_DISCOVERY_TYPE {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_SELECT_DISCOVERY_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Null is possible if the key is missing, so UI code that assigns this to a control label
        /// receives an empty label rather than an exception.
        /// </summary>
        internal static string IDS_DISCOVER_TARGET_ALREADY_SELECTED {
            get {
                return ResourceManager.GetString("IDS_DISCOVER_TARGET_ALREADY_SELECTED", resourceCulture);
            }
        }
        
        internal static string IDS_DISCOVERY_LOCALNETWORK_TITLE {
            get {
                return ResourceManager.GetString("IDS_DISCOVERY_LOCALNETWORK_TITLE", resourceCulture);
            }
        }
        
        internal static string IDS_EXPORT {
            get {
                return ResourceManager.GetString("IDS_EXPORT", resourceCulture);
            }
        }
        
        internal static string IDS_FILE {
            get {
                return ResourceManager.GetString("IDS_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_FINISH {
            get {
                return ResourceManager.GetString("IDS_FINISH", resourceCulture);
            }
        }
        
        internal static string IDS_HOST_NAME {
            get {
                return ResourceManager.GetString("IDS_HOST_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ID {
            get {
                return ResourceManager.GetString("IDS_ID", resourceCulture);
            }
        }
        
        internal static string IDS_IMPORT {
            get {
                return ResourceManager.GetString("IDS_IMPORT", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_CLICK_NEXT_TO_CONTINUE {
            get {
                return ResourceManager.GetString("IDS_INSTALL_CLICK_NEXT_TO_CONTINUE", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_INVALID_PACKAGE {
            get {
                return ResourceManager.GetString("IDS_INSTALL_INVALID_PACKAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The IDS_INSTALL_REASON_ and IDS_INSTALL_RESULT_ keys that follow are separate entries.
        /// Choosing between them happens in the calling code, and each property here only fetches
        /// its own text.
        /// </summary>
        internal static string IDS_INSTALL_REASON_AUTH_FAILED {
            get {
                return ResourceManager.GetString("IDS_INSTALL_REASON_AUTH_FAILED", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_REASON_CANCELLED {
            get {
                return ResourceManager.GetString("IDS_INSTALL_REASON_CANCELLED", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_REASON_IPPS_FAILED {
            get {
                return ResourceManager.GetString("IDS_INSTALL_REASON_IPPS_FAILED", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_REASON_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_INSTALL_REASON_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_RESULT_CANCELLED {
            get {
                return ResourceManager.GetString("IDS_INSTALL_RESULT_CANCELLED", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_RESULT_FAILED {
            get {
                return ResourceManager.GetString("IDS_INSTALL_RESULT_FAILED", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_RESULT_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_INSTALL_RESULT_SUCCESS", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALL_SELECTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_INSTALL_SELECTION_TITLE", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALLATION_WIZARD {
            get {
                return ResourceManager.GetString("IDS_INSTALLATION_WIZARD", resourceCulture);
            }
        }
        
        internal static string IDS_INSTALLING {
            get {
                return ResourceManager.GetString("IDS_INSTALLING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the IDC_ and IDM_ entries above that use a similar suffix. Each key is
        /// looked up on its own, and one entry never falls back to another.
        /// </summary>
        internal static string IDS_IP_ADDRESS {
            get {
                return ResourceManager.GetString("IDS_IP_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IDS_IPV4 {
            get {
                return ResourceManager.GetString("IDS_IPV4", resourceCulture);
            }
        }
        
        internal static string IDS_IPV6 {
            get {
                return ResourceManager.GetString("IDS_IPV6", resourceCulture);
            }
        }
        
        internal static string IDS_NAME {
            get {
                return ResourceManager.GetString("IDS_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_NEXT_ARROW {
            get {
                return ResourceManager.GetString("IDS_NEXT_ARROW", resourceCulture);
            }
        }
        
        internal static string IDS_PACKAGE {
            get {
                return ResourceManager.GetString("IDS_PACKAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Values are never trimmed or altered, so any whitespace or trailing punctuation stored in
        /// the resource entry reaches the caller unchanged.
        /// </summary>
        internal static string IDS_PROCESSED {
            get {
                return ResourceManager.GetString("IDS_PROCESSED", resourceCulture);
            }
        }
        
        internal static string IDS_REMOVE {
            get {
                return ResourceManager.GetString("IDS_REMOVE", resourceCulture);
            }
        }
        
        internal static string IDS_SEARCH {
            get {
                return ResourceManager.GetString("IDS_SEARCH", resourceCulture);
            }
        }
        
        internal static string IDS_VERSION {
            get {
                return ResourceManager.GetString("IDS_VERSION", resourceCulture);
            }
        }
        
        internal static string IDS_WAITING {
            get {
                return ResourceManager.GetString("IDS_WAITING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last property follows the same exact-key lookup as the rest. Adding a new string
        /// means adding the entry to the neutral resource file and a matching property here, or
        /// regenerating the class from that file.
        /// </summary>
        internal static string TXT_FILTER {
            get {
                return ResourceManager.GetString("TXT_FILTER", resourceCulture);
            }
        }
    }
}
