namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources {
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
                    resourceMan = new global::System.Resources.ResourceManager("Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources.StringResources", typeof(StringResources).Assembly);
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
        ///   Looks up a localized string similar to Additional drivers.
        /// </summary>
        internal static string addl_driver {
            get {
                return ResourceManager.GetString("addl_driver", resourceCulture);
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
        ///   Looks up a localized string similar to Printer busy.
        /// </summary>
        internal static string busystatus {
            get {
                return ResourceManager.GetString("busystatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uninstallation is completed..
        /// </summary>
        internal static string deleted {
            get {
                return ResourceManager.GetString("deleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleting.
        /// </summary>
        internal static string deleting {
            get {
                return ResourceManager.GetString("deleting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The driver is in use.
        /// </summary>
        internal static string driver_in_use {
            get {
                return ResourceManager.GetString("driver_in_use", resourceCulture);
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
        ///   Looks up a localized string similar to The result is saved..
        /// </summary>
        internal static string export_complete {
            get {
                return ResourceManager.GetString("export_complete", resourceCulture);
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
        ///   Looks up a localized string similar to Next &gt;.
        /// </summary>
        internal static string next {
            get {
                return ResourceManager.GetString("next", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No printers.
        /// </summary>
        internal static string no_printers {
            get {
                return ResourceManager.GetString("no_printers", resourceCulture);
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
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select at least one printer or driver for host {0}..
        /// </summary>
        internal static string select_printerdriver {
            get {
                return ResourceManager.GetString("select_printerdriver", resourceCulture);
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
        ///   Looks up a localized string similar to Driver uninstallation failed.
        /// </summary>
        internal static string un_Installed_driverfailed {
            get {
                return ResourceManager.GetString("un_Installed_driverfailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printer uninstallation failed.
        /// </summary>
        internal static string un_Installed_printerfailed {
            get {
                return ResourceManager.GetString("un_Installed_printerfailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Additional driver uninstalled.
        /// </summary>
        internal static string un_installed_addldriver {
            get {
                return ResourceManager.GetString("un_installed_addldriver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Additional driver uninstallation failed.
        /// </summary>
        internal static string un_installed_addldriverfailed {
            get {
                return ResourceManager.GetString("un_installed_addldriverfailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Driver uninstalled.
        /// </summary>
        internal static string un_installed_driver {
            get {
                return ResourceManager.GetString("un_installed_driver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printer uninstalled.
        /// </summary>
        internal static string un_installed_printer {
            get {
                return ResourceManager.GetString("un_installed_printer", resourceCulture);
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
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string warning {
            get {
                return ResourceManager.GetString("warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected queues?.
        /// </summary>
        internal static string warning_msg {
            get {
                return ResourceManager.GetString("warning_msg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uninstall printers and drivers....
        /// </summary>
        internal static string menu_uninstall_printers {
            get {
                return ResourceManager.GetString("menu_uninstall_printers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uninstall drivers....
        /// </summary>
        internal static string menu_uninstall_drivers {
            get {
                return ResourceManager.GetString("menu_uninstall_drivers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete queues.
        /// </summary>
        internal static string menu_delete_queues {
            get {
                return ResourceManager.GetString("menu_delete_queues", resourceCulture);
            }
        }
    }
}
