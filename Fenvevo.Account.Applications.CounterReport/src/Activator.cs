using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Account.Applications.AccountInfo;
using Fenvevo.Account.Applications.CounterReport.Data;
using Fenvevo.Account.Applications.CounterReport.Resources;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Account.Applications.CounterReport
{
    /// <summary>
    /// Starts the counter reports with the workbench: registers the strings, schedules every report
    /// once the workbench window is up (missed reports are announced then), keeps a report for each
    /// quick view of the account views, and stops the report jobs on shut-down.
    /// </summary>
    public class Activator : Fenvevo.Core.Extension.IActivator
    {
        public event EventHandler OwnerChanged;

        public object Owner { get; set; }

        public void Initialize(Dictionary<string, string[]> args)
        {
            ResourceService.RegisterNeutralStrings(StringResource.ResourceManager);
        }

        public void Start(Dictionary<string, string[]> args)
        {
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            eventManager.AddHandler(WorkbenchForm.EVENT_QUICK_VIEW_ADDED, OnQuickViewAdded);
            eventManager.AddHandler(WorkbenchForm.EVENT_QUICK_VIEW_DELETED, OnQuickViewDeleted);
            // The reports name their quick views, which exist once the workbench window does.
            if (WorkbenchForm.Instance != null)
            {
                ExportData.Start();
            }
            else
            {
                Application.Idle += StartWhenIdle;
            }
        }

        public void Stop(Dictionary<string, string[]> args)
        {
            Application.Idle -= StartWhenIdle;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            eventManager.RemoveHandler(WorkbenchForm.EVENT_QUICK_VIEW_ADDED, OnQuickViewAdded);
            eventManager.RemoveHandler(WorkbenchForm.EVENT_QUICK_VIEW_DELETED, OnQuickViewDeleted);
            ExportData.Stop();
        }

        private void StartWhenIdle(object sender, EventArgs e)
        {
            Application.Idle -= StartWhenIdle;
            ExportData.Start();
        }

        private static bool IsAccountQuickView(object sender)
        {
            QuickView quickView = sender as QuickView;
            return quickView != null && quickView.ManagerView is AccountInfoManagerView;
        }

        private static void OnQuickViewAdded(object sender, GlobalEventArgs e)
        {
            if (IsAccountQuickView(sender))
            {
                ExportData.AddedNewMyView(sender, e);
            }
        }

        private static void OnQuickViewDeleted(object sender, GlobalEventArgs e)
        {
            if (IsAccountQuickView(sender))
            {
                ExportData.DeletedMyView(sender, e);
            }
        }
    }

    /// <summary>
    /// "Counter Report Subscription": edits the report of the selected quick view of an account view
    /// and schedules it again.
    /// </summary>
    public class CounterReportSettingsCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            QuickView quickView = WorkbenchForm.Instance.SelectedQuickView;
            if (quickView == null || !(quickView.ManagerView is AccountInfoManagerView))
            {
                return;
            }
            ReportSettingsValue settings = ReportMemoryDB.GetReportSettings(quickView.Id);
            bool isNew = settings == null;
            if (isNew)
            {
                settings = new ReportSettingsValue(quickView.Id);
            }
            using (CounterReportSettings dialog = new CounterReportSettings(settings, isNew))
            {
                if (dialog.ShowDialog(WorkbenchForm.Instance) == DialogResult.OK)
                {
                    ReportMemoryDB.SaveReportSettings(dialog.ReportSettings);
                    ExportData.UpdateSchedule(dialog.ReportSettings);
                }
            }
        }
    }

    /// <summary>
    /// Holds when a quick view of an account view is selected.
    /// </summary>
    public class AccountQuickViewConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            WorkbenchForm workbench = WorkbenchForm.Instance;
            return workbench != null && workbench.SelectedQuickView != null
                && workbench.SelectedQuickView.ManagerView is AccountInfoManagerView;
        }
    }
}
