/*
 * Hooks the module into the host when it loads. Initialize registers the module's string and image
 * resource tables as neutral resources, then subscribes handlers on the shared HostInfoManager
 * instance to four messaging events: polling responses and driver, host and queue updates. Start
 * and Stop do nothing, and Owner only stores what the host assigns.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Resources;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Host.Applications.HostInfo.Resources;

namespace Fenvevo.Host.Applications.HostInfo {
    class Activator : Core.Extension.IActivator {

        #region IActivator implementation

        private object owner;

        public object Owner {
            get { return owner; }
            set { owner = value; }
        }

        public void Initialize(Dictionary<string, string[]> args) {
            ResourceManager res = new ResourceManager(typeof(StringResource));
            ResourceService.RegisterNeutralStrings(res);

            ResourceManager img = new ResourceManager(typeof(ImageResource));
            ResourceService.RegisterNeutralImages(img);


            // Each string key is an event name matched by the event manager, and each one routes
            // to its own handler on the same HostInfoManager instance.
            EventManagerFactory.GetEventManager().AddHandler("HOST_POLLING_RESPONSE", HostInfoManager.Instance.HandlePollingResponse);
            EventManagerFactory.GetEventManager().AddHandler("HOST_UPDATE_DRIVER", HostInfoManager.Instance.HandleUpdateDriver);
            EventManagerFactory.GetEventManager().AddHandler("HOST_UPDATE_HOST", HostInfoManager.Instance.HandleUpdateHost);
            EventManagerFactory.GetEventManager().AddHandler("HOST_UPDATE_QUEUE", HostInfoManager.Instance.HandleUpdateQueue);
        }

        public void Start(Dictionary<string, string[]> args) {
        }

        public void Stop(Dictionary<string, string[]> args) {
        }

        public event EventHandler OwnerChanged;

        #endregion
    }
}
