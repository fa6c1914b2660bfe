using System;
using System.Windows.Forms;

namespace SELLELOR.Applications.MainDialog.GUI
{
    /// <summary>
    /// The settings hub that the tray program opens.
    /// </summary>
    public partial class MainList : Form
    {
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");

        /// <summary>True on the first start after installation (set by the tray program).</summary>
        public static bool freshInstalled = false;
        /// <summary>True once the tray program is exiting.</summary>
        public static bool bExitApp = false;

        public static void InitializeForm()
        {
        }

        public static void RunSetupWizard()
        {
        }

        public MainList()
        {
        }
    }
}
