using System;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Trigger carries the new enabled state for the wizard's Next button.
    /// </summary>
    public class BoolEventArgs : EventArgs
    {
        public BoolEventArgs(bool trigger)
        {
            Trigger = trigger;
        }

        public bool Trigger { get; set; }
    }

    /// <summary>
    /// AllowProceed starts true. A NextClick handler sets it to false to keep the current step.
    /// </summary>
    public class NextClickEventArgs : EventArgs
    {
        public bool AllowProceed = true;
    }

    /// <summary>
    /// What the additional-driver wizard's authorization check reports through its progress window.
    /// </summary>
    public enum ResultFlag
    {
        Success,
        Cancel,
        NoHostAuthority,
        PartialAuthority
    }

    /// <summary>
    /// What the queue-view upgrade wizard's authorization check reports through its progress window.
    /// </summary>
    public enum AuthorizationResult
    {
        Success,
        Failed,
        AccessDenied,
        AccessDeniedToAll
    }
}
