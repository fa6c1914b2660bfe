/*
 * Extension-framework activator for this assembly that only holds an owner object; Initialize,
 * Start and Stop do nothing with their arguments.
 */
using System;
using System.Collections.Generic;

using Fenvevo.Core.Extension;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    internal sealed class Activator : IActivator
    {
        private object pOwner;
        public event EventHandler OwnerChanged;

        public Activator() { }

        public Activator(object pOwner)
        {
            this.pOwner = pOwner;
        }

        public object Owner
        {
            get { return pOwner; }
            // The parameterless constructor leaves the owner null until this setter or the other
            // constructor supplies one.
            set { pOwner = value; }
        }

        public void Initialize(Dictionary<string, string[]> args) { }

        public void Stop(Dictionary<string, string[]> args) { }

        public void Start(Dictionary<string, string[]> args) { }
    }
}
