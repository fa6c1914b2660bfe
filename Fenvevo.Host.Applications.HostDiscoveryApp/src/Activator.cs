using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Extension;
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.HostDiscoveryApp.Resources;


namespace Fenvevo.Host.Applications.HostDiscoveryApp
{
	/// <summary>
    /// Module starter.
	/// </summary>
	class Activator : IActivator
	{
        #region IActivator implementation

		private object owner;

		public event System.EventHandler OwnerChanged;

		public object Owner
		{
			set
			{
				this.owner = value;
			}
			get
			{
				return this.owner;
			}
		}
        
        /// <summary>
        /// Registers this module's strings and images as neutral resources. The
        /// ResourceService.GetString calls elsewhere in the module need these keys registered
        /// first.
        /// </summary>
        public void Initialize(Dictionary<string, string[]> args)
        {
            // register string resourcess
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringResource));
            ICSharpCode.Core.ResourceService.RegisterNeutralStrings(resources);

            // register image resources
            System.Resources.ResourceManager imageResourceManager = new System.Resources.ResourceManager(typeof(ImageResource));
            ICSharpCode.Core.ResourceService.RegisterNeutralImages(imageResourceManager);
        }

        /// <summary>
        /// Registers the scheduled discoveries saved in the open workspace with the scheduler again.
        /// Stop does nothing; the rest of the module's work is driven by its commands and the
        /// controller singleton.
        /// </summary>
        public void Start(Dictionary<string, string[]> args)
        {
            DiscoveryController.Instance.ScheduledJobs.LoadScheduledDiscoveries();
        }

        public void Stop(Dictionary<string, string[]> args)
        {
        }

		#endregion
	}
}
