/*
 * Condition evaluators that decide whether host, driver and queue commands are enabled, disabled
 * or hidden, based on the active manager view and the current selection. Most of them first
 * require HostInfoConditionEvaluator to pass and the active view to be of the matching type. They
 * then test the selection that HostInfoManager holds. Every return path sets condition.Action as
 * well as returning a value: Nothing on success, Disable to grey the item out and Exclude to hide
 * it. The same Condition object is passed to the inner evaluators, and the outer evaluator
 * overwrites any Action they set, so its own choice is the one that remains.
 */
namespace Fenvevo.Host.Applications.HostInfo
{
    using System.Collections.Generic;
    using ICSharpCode.Core;
    using Fenvevo.Core.Workbench;
    using Fenvevo.Host.HostController;
    using Fenvevo.Host.Data;
    using Fenvevo.Host.Data.HostInfoData;

    /// <summary>
    /// True when the host view is active and at least one selected host is connected. An empty
    /// selection disables the item.
    /// </summary>
    public sealed class ConnectedHostSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            // Shared first gate. When it fails, the item is disabled rather than hidden.
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            // The as-cast yields null both for another view type and for no active view, so either
            // case disables the item.
            if (WorkbenchForm.Instance.ActiveManagerView as HostManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            // The selection is read afresh on each evaluation, so the result follows the live
            // selection; the scan stops at the first connected host.
            List<HostValue> selectedHosts = HostInfoManager.Instance.GetSelectedHosts();
            foreach (HostValue hv in selectedHosts)
            {
                if (hv.IsConnected)
                {
                    condition.Action = ConditionFailedAction.Nothing;
                    return true;
                }
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Enabled when the host view is active and any host is selected, whether connected or not.
    /// </summary>
    public sealed class HostSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as HostManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<HostValue> selectedHosts = HostInfoManager.Instance.GetSelectedHosts();
            if (selectedHosts.Count > 0)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Requires exactly one selected host, and that host must be connected. Two selected hosts
    /// disable the item even if both are connected.
    /// </summary>
    public sealed class SingleConnectedHostSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as HostManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<HostValue> selectedHosts = HostInfoManager.Instance.GetSelectedHosts();
            if (selectedHosts.Count == 1 && selectedHosts[0].IsConnected)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Requires exactly one selected host, whatever its connection state.
    /// </summary>
    public sealed class SingleHostSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as HostManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<HostValue> selectedHosts = HostInfoManager.Instance.GetSelectedHosts();
            if (selectedHosts.Count == 1)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Driver counterpart of the connected-host check. A driver counts as connected through its
    /// host, which is looked up by driver.HostName in HostDataManager.
    /// </summary>
    public sealed class ConnectedDriverSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as DriverManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<DriverValue> selectedDrivers = HostInfoManager.Instance.GetSelectedDrivers();
            // Null entries and drivers whose host is not found are skipped. For example, with one
            // driver on a disconnected host and one on a connected host, the loop returns true at
            // the second driver.
            foreach (DriverValue driver in selectedDrivers)
            {
                if (driver != null)
                {
                    HostValue host = HostDataManager.Instance.GetHostById(driver.HostName);
                    if (host != null && host.IsConnected)
                    {
                        condition.Action = ConditionFailedAction.Nothing;
                        return true;
                    }
                }
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Enabled when the driver view is active and at least one driver is selected.
    /// </summary>
    public sealed class DriverSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as DriverManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            // Only the count is tested, so null entries in the list still count as a selection.
            List<DriverValue> selectedDrivers = HostInfoManager.Instance.GetSelectedDrivers();
            if (selectedDrivers.Count > 0)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }
    /// <summary>
    /// Requires exactly one selected driver that is non-null and whose host exists in
    /// HostDataManager and is connected; any other count disables the item.
    /// </summary>
    public sealed class SingleConnectedDriverSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as DriverManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<DriverValue> selectedDrivers = HostInfoManager.Instance.GetSelectedDrivers();
            // The null check runs before HostName is read, so a null list entry falls through to
            // Disable.
            if (selectedDrivers.Count == 1 && selectedDrivers[0] != null)
            {
                HostValue host = HostDataManager.Instance.GetHostById(selectedDrivers[0].HostName);
                if (host != null && host.IsConnected)
                {
                    condition.Action = ConditionFailedAction.Nothing;
                    return true;
                }
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Requires exactly one selected driver; its host's connection state is not checked.
    /// </summary>
    public sealed class SingleDriverSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as DriverManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<DriverValue> selectedDrivers = HostInfoManager.Instance.GetSelectedDrivers();
            if (selectedDrivers.Count == 1)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Queue counterpart of the connected-driver check, resolving each queue's host through
    /// queue.HostName.
    /// </summary>
    public sealed class ConnectedQueueSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as QueueManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<QueueValue> selectedQueues = HostInfoManager.Instance.GetSelectedQueues();
            // Stops at the first non-null queue whose host is known and connected; if the loop
            // ends without one, the item is disabled.
            foreach (QueueValue queue in selectedQueues)
            {
                if (queue != null)
                {
                    HostValue host = HostDataManager.Instance.GetHostById(queue.HostName);
                    if (host != null && host.IsConnected)
                    {
                        condition.Action = ConditionFailedAction.Nothing;
                        return true;
                    }
                }
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Enabled when the queue view is active and at least one queue is selected.
    /// </summary>
    public sealed class QueueSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as QueueManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<QueueValue> selectedQueues = HostInfoManager.Instance.GetSelectedQueues();
            if (selectedQueues.Count > 0)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Requires exactly one non-null selected queue whose host is connected.
    /// </summary>
    public sealed class SingleConnectedQueueSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as QueueManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<QueueValue> selectedQueues = HostInfoManager.Instance.GetSelectedQueues();
            if (selectedQueues.Count == 1 && selectedQueues[0] != null)
            {
                HostValue host = HostDataManager.Instance.GetHostById(selectedQueues[0].HostName);
                if (host != null && host.IsConnected)
                {
                    condition.Action = ConditionFailedAction.Nothing;
                    return true;
                }
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Requires exactly one selected queue; connection state is ignored.
    /// </summary>
    public sealed class SingleQueueSelectedConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as QueueManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            List<QueueValue> selectedQueues = HostInfoManager.Instance.GetSelectedQueues();
            if (selectedQueues.Count == 1)
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Remove-from-view check for the host view. After the host-info gate and the view-type check,
    /// the workbench's generic RemoveFromViewConditionEvaluator must also pass, and its Action is
    /// then replaced by Disable or Nothing.
    /// </summary>
    public sealed class HostRemoveFromViewConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as HostManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            // Runs only after the view-type check, so the generic test is never reached for a view
            // of another type.
            Fenvevo.Core.Workbench.RemoveFromViewConditionEvaluator worbenchCondition = new Fenvevo.Core.Workbench.RemoveFromViewConditionEvaluator();
            if (!worbenchCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            condition.Action = ConditionFailedAction.Nothing;
            return true;
        }
    }
    /// <summary>
    /// Driver-view version of the same three-step check. DriverManagerView.IsRemoveFromViewEnabled
    /// calls it with a null caller, which is passed on to both inner evaluators.
    /// </summary>
    public sealed class DriverRemoveFromViewConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as DriverManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            Fenvevo.Core.Workbench.RemoveFromViewConditionEvaluator worbenchCondition = new Fenvevo.Core.Workbench.RemoveFromViewConditionEvaluator();
            if (!worbenchCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            condition.Action = ConditionFailedAction.Nothing;
            return true;
        }
    }
    /// <summary>
    /// Queue-view version of the same three-step check.
    /// </summary>
    public sealed class QueueRemoveFromViewConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInfoConditionEvaluator hciCondition = new HostInfoConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as QueueManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            Fenvevo.Core.Workbench.RemoveFromViewConditionEvaluator worbenchCondition = new Fenvevo.Core.Workbench.RemoveFromViewConditionEvaluator();
            if (!worbenchCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            condition.Action = ConditionFailedAction.Nothing;
            return true;
        }
    }
    /// <summary>
    /// Hides the item unless the active view's id, lowered, starts with host: HostList passes and
    /// DriverList does not. It skips the host-info gate, and on failure it hides the item rather
    /// than disabling it.
    /// </summary>
    public sealed class HostManagerViewExcludeConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            // A missing workbench or a missing active view hides the item before ViewId is read.
            if (WorkbenchForm.Instance == null || WorkbenchForm.Instance.ActiveManagerView == null)
            {
                condition.Action = ConditionFailedAction.Exclude;
                return false;
            }

            if (!WorkbenchForm.Instance.ActiveManagerView.ViewId.ToLower().StartsWith("host"))
            {
                condition.Action = ConditionFailedAction.Exclude;
                return false;
            }

            condition.Action = ConditionFailedAction.Nothing;
            return true;
        }
    }

    /// <summary>
    /// Delete entry for the Edit menu. It is hidden unless the workspace check passes and focus is
    /// on a control named dgvListView. It is then enabled only when HostSelectedConditionEvaluator
    /// passes, meaning the host view is active with at least one host selected.
    /// </summary>
    public sealed class EditMenuDeleteDeviceConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            WorkspaceConditionEvaluator workbenchCondition = new WorkspaceConditionEvaluator();
            if (!workbenchCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Exclude;
                return false;
            }

            var focusControl = WorkbenchForm.Instance.FocusControl;
            if (focusControl == null || focusControl.Name == null)
            {
                condition.Action = ConditionFailedAction.Exclude;
                return false;
            }

            // The name must match exactly, including case; with any other focused control the item
            // is hidden.
            if (!focusControl.Name.Equals("dgvListView"))
            {
                condition.Action = ConditionFailedAction.Exclude;
                return false;
            }

            HostSelectedConditionEvaluator HostCondition = new HostSelectedConditionEvaluator();
            if (HostCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Nothing;
                return true;
            }
            // Reached when the list has focus but no host selection qualifies, so the item stays
            // visible but disabled.
            condition.Action = ConditionFailedAction.Disable;
            return false;
        }
    }

    /// <summary>
    /// Export gate that uses HostInstalledConditionEvaluator instead of the host-info gate and
    /// needs no selection, only the host view.
    /// </summary>
    public sealed class HostInfoExportHostsConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            HostInstalledConditionEvaluator hciCondition = new HostInstalledConditionEvaluator();
            if (!hciCondition.IsValid(caller, condition))
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            // With no active view the item is hidden, while a view of another type only disables
            // it.
            if (WorkbenchForm.Instance.ActiveManagerView == null)
            {
                condition.Action = ConditionFailedAction.Exclude;
                return false;
            }

            if (WorkbenchForm.Instance.ActiveManagerView as HostManagerView == null)
            {
                condition.Action = ConditionFailedAction.Disable;
                return false;
            }

            condition.Action = ConditionFailedAction.Nothing;
            return true;
        }
    }
}
