/*
 * Hooks this application into the extension host as an activator: Initialize registers its string
 * resources with the ICSharpCode.Core resource service, while Start and Stop do nothing. Owner
 * just stores the object given to the constructor or setter.
 */
namespace Fenvevo.Account.Applications.SyreDor {

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Fenvevo.Account.Applications.SyreDor.Resources;

    using log4net;

    public class Activator : Fenvevo.Core.Extension.IActivator {
        private object pOwner;
        public event System.EventHandler OwnerChanged;
        public object Owner {
            get { return pOwner; }
            set { pOwner = value; }
        }
        public Activator() { }
        public Activator(object pOwner) {
            this.pOwner = pOwner;
        }
        public void Start(System.Collections.Generic.Dictionary<string, string[]> args) {
        }

        public void Initialize(System.Collections.Generic.Dictionary<string, string[]> args) {
            // The manager looks up resources by the StringResource type's full name in that type's
            // assembly. Registering them as neutral strings makes them the fallback for any
            // culture.
            System.Resources.ResourceManager pResources = new System.Resources.ResourceManager(typeof(Fenvevo.Account.Applications.SyreDor.Resources.StringResource));
            ICSharpCode.Core.ResourceService.RegisterNeutralStrings(pResources);
        }

        public void Stop(System.Collections.Generic.Dictionary<string, string[]> args) {
        }
    }
}
