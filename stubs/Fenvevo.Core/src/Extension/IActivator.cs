// Stand-in for the workbench's plug-in activator contract (Fenvevo.Core.Extension.IActivator):
// the host creates each plug-in's Activator and calls Initialize, then Start, and Stop on shut-down.
using System;
using System.Collections.Generic;

namespace Fenvevo.Core.Extension
{
    public interface IActivator
    {
        object Owner { get; set; }

        event EventHandler OwnerChanged;

        void Initialize(Dictionary<string, string[]> args);

        void Start(Dictionary<string, string[]> args);

        void Stop(Dictionary<string, string[]> args);
    }
}
