/*
 * Serves the add-in's localized strings and the grid's status icons by name. Each class has its
 * own resource manager over a separate embedded resource, built on first read. String lookups pass
 * Culture, so setting it changes every string read afterwards, while images are fetched without a
 * culture. A key missing from a resource yields null, not an exception.
 */
namespace Fenvevo.Account.Applications.AccountInfo.Resources {
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The add-in's strings (Resources/StringResource.resx).
    /// </summary>
    internal class StringResource {
        /// <summary>
        /// Shared by every string getter of this class; stays null until ResourceManager is first
        /// read.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                // IgnoreCase is set right after construction, so it holds for every lookup made
                // through this manager.
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("Fenvevo.Account.Applications.AccountInfo.Resources.StringResource", typeof(StringResource).Assembly);
                    // Column names are asked for as they are (column menu) and lower-cased (column headers).
                    resourceMan.IgnoreCase = true;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Null by default, in which case GetString resolves against the current thread's UI
        /// culture; assigning it switches the language of all the strings below.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read goes back to the manager, so a change of Culture shows up at the next read.
        /// </summary>
        internal static string existing_value_is {
            get { return ResourceManager.GetString("existing_value_is", Culture); }
        }

        internal static string information_not_unique {
            get { return ResourceManager.GetString("information_not_unique", Culture); }
        }

        internal static string faxtransmissiontime_format_string {
            get { return ResourceManager.GetString("faxtransmissiontime_format_string", Culture); }
        }

        internal static string add_acc {
            get { return ResourceManager.GetString("add_acc", Culture); }
        }

    }

    /// <summary>
    /// The status icons of the grid (Resources/ImageResource.resx).
    /// </summary>
    internal class ImageResource {
        /// <summary>
        /// A separate manager from the string one, and IgnoreCase is not set here, so image names
        /// must match the resource keys in case.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("Fenvevo.Account.Applications.AccountInfo.Resources.ImageResource", typeof(ImageResource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Device status icons; a missing key comes back as null, which the cast passes through.
        /// </summary>
        internal static Bitmap device_status_ready {
            get { return (Bitmap)ResourceManager.GetObject("device_status_ready"); }
        }

        internal static Bitmap device_status_warning {
            get { return (Bitmap)ResourceManager.GetObject("device_status_warning"); }
        }

        internal static Bitmap device_status_error {
            get { return (Bitmap)ResourceManager.GetObject("device_status_error"); }
        }

        internal static Bitmap device_status_disconnected {
            get { return (Bitmap)ResourceManager.GetObject("device_status_disconnected"); }
        }

        internal static Bitmap device_status_busy {
            get { return (Bitmap)ResourceManager.GetObject("device_status_busy"); }
        }

        internal static Bitmap device_status_unmanaged {
            get { return (Bitmap)ResourceManager.GetObject("device_status_unmanaged"); }
        }

        /// <summary>
        /// Account status icons, looked up the same way as the device ones.
        /// </summary>
        internal static Bitmap account_status_normal {
            get { return (Bitmap)ResourceManager.GetObject("account_status_normal"); }
        }

        internal static Bitmap account_status_warning {
            get { return (Bitmap)ResourceManager.GetObject("account_status_warning"); }
        }

        internal static Bitmap account_status_exceeded {
            get { return (Bitmap)ResourceManager.GetObject("account_status_exceeded"); }
        }

    }
}
