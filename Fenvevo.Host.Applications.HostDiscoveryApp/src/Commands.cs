using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.HostDiscoveryApp.Resources;
using Fenvevo.Host.Applications.HostDiscoveryApp.Gui;



namespace Fenvevo.Host.Applications.HostDiscoveryApp
{
	/// <summary>
	/// Add new host command in tool bar
	/// </summary>
	public class AddHostToolCommand : AbstractKMToolCommand
	{
        /// <summary>  
        /// Show host discovery wizard dialog.  
        /// </summary>  
        public override void Run()
        {
            // Both the toolbar and menu commands go through the controller, so either one reuses
            // an already visible wizard.
            DiscoveryController.Instance.ShowDiscoveryWizard();
        }
	}

	public sealed class AddHostCommand : AbstractKMMenuCommand
	{
        /// <summary>  
        /// Show host discovery wizard dialog.  
        /// </summary>  
        public override void Run()
        {
            DiscoveryController.Instance.ShowDiscoveryWizard();
        }
	}

    /// <summary>
    /// Automatic discovery command
    /// </summary>
    public sealed class AutomaticDiscoveryCommand : AbstractKMMenuCommand
    {
        /// <summary>
        /// display scheduled discovery dialog.
        /// </summary>
        public override void Run()
        {
			// Modal without an explicit owner. Run does not return until the dialog closes.
			ScheduledDiscoveryDialog dlgScheduledDiscovery = new ScheduledDiscoveryDialog();
			dlgScheduledDiscovery.ShowDialog();
        }
	}
}
