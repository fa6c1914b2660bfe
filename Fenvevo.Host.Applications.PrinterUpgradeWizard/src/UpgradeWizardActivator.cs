using System;
using System.Collections.Generic;
using System.Resources;
using Fenvevo.Core.Extension;
using ICSharpCode.Core;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Add-in entry point: registers the wizards' strings (menu labels included) with the
    /// resource service.
    /// </summary>
    internal class UpgradeWizardActivator : IActivator
    {
        public object Owner { get; set; }

        public event EventHandler OwnerChanged;

        public void Initialize(Dictionary<string, string[]> args)
        {
            ResourceService.RegisterNeutralStrings(new ResourceManager(typeof(StringResource.StringResources)));
        }

        public void Start(Dictionary<string, string[]> args)
        {
        }

        public void Stop(Dictionary<string, string[]> args)
        {
        }
    }
}
