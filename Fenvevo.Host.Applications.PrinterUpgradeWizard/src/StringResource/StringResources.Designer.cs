namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal StringResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to save the result to a file?.
        /// </summary>
        internal static string Save_the_export {
            get {
                return ResourceManager.GetString("Save_the_export", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access is denied to all selected hosts..
        /// </summary>
        internal static string access_denied_to_all {
            get {
                return ResourceManager.GetString("access_denied_to_all", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access is denied to some of the selected hosts..
        /// </summary>
        internal static string acess_denied {
            get {
                return ResourceManager.GetString("acess_denied", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add additional driver.
        /// </summary>
        internal static string add_driver_install_msg_title {
            get {
                return ResourceManager.GetString("add_driver_install_msg_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Additional drivers.
        /// </summary>
        internal static string addl_driver {
            get {
                return ResourceManager.GetString("addl_driver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The additional driver is already installed..
        /// </summary>
        internal static string addl_exists {
            get {
                return ResourceManager.GetString("addl_exists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Authorization.
        /// </summary>
        internal static string authorization {
            get {
                return ResourceManager.GetString("authorization", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bit type.
        /// </summary>
        internal static string bittype {
            get {
                return ResourceManager.GetString("bittype", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printer busy.
        /// </summary>
        internal static string busystatus {
            get {
                return ResourceManager.GetString("busystatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Driver upgrade failed.
        /// </summary>
        internal static string driver_upgrade_failed {
            get {
                return ResourceManager.GetString("driver_upgrade_failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Driver installation failed.
        /// </summary>
        internal static string driver_upgrade_failed1 {
            get {
                return ResourceManager.GetString("driver_upgrade_failed1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upgrade printer driver.
        /// </summary>
        internal static string driver_upgrade_msg_title {
            get {
                return ResourceManager.GetString("driver_upgrade_msg_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Driver upgraded.
        /// </summary>
        internal static string driver_upgraded {
            get {
                return ResourceManager.GetString("driver_upgraded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Driver name.
        /// </summary>
        internal static string drivername {
            get {
                return ResourceManager.GetString("drivername", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A selected host or driver could not be checked..
        /// </summary>
        internal static string error_case_check {
            get {
                return ResourceManager.GetString("error_case_check", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Excluded hosts.
        /// </summary>
        internal static string excluded_host {
            get {
                return ResourceManager.GetString("excluded_host", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Additional driver installation failed.
        /// </summary>
        internal static string failed_addl_driver {
            get {
                return ResourceManager.GetString("failed_addl_driver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        internal static string finish {
            get {
                return ResourceManager.GetString("finish", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Host name.
        /// </summary>
        internal static string hostname {
            get {
                return ResourceManager.GetString("hostname", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The selected INF file has a lower version than the previously selected file..
        /// </summary>
        internal static string inf_lowerversion_compared_prev_file {
            get {
                return ResourceManager.GetString("inf_lowerversion_compared_prev_file", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to INF file selected.
        /// </summary>
        internal static string inf_selected {
            get {
                return ResourceManager.GetString("inf_selected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 32-bit INF file.
        /// </summary>
        internal static string inffile_32bit {
            get {
                return ResourceManager.GetString("inffile_32bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 64-bit INF file.
        /// </summary>
        internal static string inffile_64bit {
            get {
                return ResourceManager.GetString("inffile_64bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Additional driver installed.
        /// </summary>
        internal static string installed_addl_driver {
            get {
                return ResourceManager.GetString("installed_addl_driver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hosts.
        /// </summary>
        internal static string list_hostname {
            get {
                return ResourceManager.GetString("list_hostname", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Driver not signed.
        /// </summary>
        internal static string new_string_for_unsigned {
            get {
                return ResourceManager.GetString("new_string_for_unsigned", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next &gt;.
        /// </summary>
        internal static string next {
            get {
                return ResourceManager.GetString("next", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some of the selected hosts have no printers or drivers to work on and are left out..
        /// </summary>
        internal static string no_printers_for_some_host {
            get {
                return ResourceManager.GetString("no_printers_for_some_host", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None of the selected hosts has printers or drivers to work on..
        /// </summary>
        internal static string no_printers_for_some_host1 {
            get {
                return ResourceManager.GetString("no_printers_for_some_host1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No drivers are selected..
        /// </summary>
        internal static string no_selected_drivers {
            get {
                return ResourceManager.GetString("no_selected_drivers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not installed.
        /// </summary>
        internal static string not_installed {
            get {
                return ResourceManager.GetString("not_installed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select at least one printer driver..
        /// </summary>
        internal static string pls_select_printerdriver {
            get {
                return ResourceManager.GetString("pls_select_printerdriver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Queue name.
        /// </summary>
        internal static string queuename {
            get {
                return ResourceManager.GetString("queuename", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a host..
        /// </summary>
        internal static string select_a_host {
            get {
                return ResourceManager.GetString("select_a_host", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select an INF file for all drivers..
        /// </summary>
        internal static string select_inffile_fo_all_drivers {
            get {
                return ResourceManager.GetString("select_inffile_fo_all_drivers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 64-bit.
        /// </summary>
        internal static string sixtyfour {
            get {
                return ResourceManager.GetString("sixtyfour", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 32-bit.
        /// </summary>
        internal static string thirtytwo {
            get {
                return ResourceManager.GetString("thirtytwo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Text files (*.txt)|*.txt.
        /// </summary>
        internal static string txt_dialog_filter {
            get {
                return ResourceManager.GetString("txt_dialog_filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upgraded.
        /// </summary>
        internal static string upgraded {
            get {
                return ResourceManager.GetString("upgraded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upgrade is not supported for this driver..
        /// </summary>
        internal static string upgradenotsupported {
            get {
                return ResourceManager.GetString("upgradenotsupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please wait while the hosts are authorized..
        /// </summary>
        internal static string wait_while_host_authorizing {
            get {
                return ResourceManager.GetString("wait_while_host_authorizing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The driver type of the INF file does not match the installed driver: .
        /// </summary>
        internal static string warning_msg1 {
            get {
                return ResourceManager.GetString("warning_msg1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The version of the INF file is not newer than the installed driver .
        /// </summary>
        internal static string warning_msg2 {
            get {
                return ResourceManager.GetString("warning_msg2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ..
        /// </summary>
        internal static string warning_msg3 {
            get {
                return ResourceManager.GetString("warning_msg3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The INF file does not support the driver .
        /// </summary>
        internal static string warning_msg4 {
            get {
                return ResourceManager.GetString("warning_msg4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to x64.
        /// </summary>
        internal static string x_sixtyfour_bit {
            get {
                return ResourceManager.GetString("x_sixtyfour_bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to x86.
        /// </summary>
        internal static string x_thirtytwo_bit {
            get {
                return ResourceManager.GetString("x_thirtytwo_bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upgrade printer driver....
        /// </summary>
        internal static string menu_upgrade_driver {
            get {
                return ResourceManager.GetString("menu_upgrade_driver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add additional drivers....
        /// </summary>
        internal static string menu_add_additional_driver {
            get {
                return ResourceManager.GetString("menu_add_additional_driver", resourceCulture);
            }
        }
    }
}
