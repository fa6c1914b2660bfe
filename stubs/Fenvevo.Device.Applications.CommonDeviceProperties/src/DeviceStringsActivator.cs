// Stand-in for the device plug-ins' start as far as the other parts need it: the device plug-ins' strings are
// registered with the ResourceService, so that the parts that read them there directly (027, 019) find them
// before anything has used LocalizeManager.
using System;
using System.Collections.Generic;
using Fenvevo.Core.Extension;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    public class DeviceStringsActivator : IActivator
    {
        public object Owner { get; set; }

        public event EventHandler OwnerChanged;

        public void Initialize(Dictionary<string, string[]> args)
        {
            LocalizeManager.RegisterStrings();
        }

        public void Start(Dictionary<string, string[]> args)
        {
        }

        public void Stop(Dictionary<string, string[]> args)
        {
        }
    }
}
