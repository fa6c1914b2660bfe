/*
 * Plugs the wizard's resources into the host framework: Initialize registers this assembly's
 * string and image resource sets with ICSharpCode's ResourceService as neutral resources. Start
 * and Stop do nothing, and Owner is a plain stored value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvevo.Core.Extension;
using Fenvevo.Core.Workbench;
using System.Resources;
using ICSharpCode.Core;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI;
using log4net;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    internal class Activator : IActivator
    {
        object _owner;
        public object Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// Both registrations use the resource classes generated for this assembly, so this
        /// wizard's strings and images can be looked up through ResourceService after this call.
        /// The args dictionary is not read.
        /// </summary>
        public void Initialize(Dictionary<string, string[]> args)
        {
            ResourceManager stringResources = new ResourceManager(typeof(Resources.StringResources));
            ResourceService.RegisterNeutralStrings(stringResources);
            ResourceManager imageResource = new ResourceManager(typeof(Resources.ImageResource));
            ResourceService.RegisterNeutralImages(imageResource);

        }

        public void Start(Dictionary<string, string[]> args)
        {
        }

        public void Stop(Dictionary<string, string[]> args)
        {
        }

        public event EventHandler OwnerChanged;
    }
}
