/*
 * Deletes the print queues selected in the host view. After a Yes/No confirmation it opens a
 * LoadingWindow whose process delegate checks that each queue's host is authorized, uninstalls
 * each queue through PrinterUnInstallController, and refreshes the host of each success. It then
 * waits for HOST_POLLING_RESPONSE events. The list, authcount, sessions and count fields carry
 * state from BackgroundThread into HandlePollingResponse, so one instance serves one deletion.
 * Result is set to 3 when no selected host is authorized, and to 1 on partial authorization or
 * exceptions.
 */
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using Fenvevo.Host.Data.HostInfoData;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    class DeleteQueue
    {
        IProgressSender _progress;
        List<QueueValue> list = new List<QueueValue>();
        PrinterUnInstallController puc = new PrinterUnInstallController();
        List<string> authcount = new List<string>();
        private ILog logger = LogManager.GetLogger("fenvevo.log");
        private List<String> sessions = new List<String>();
        bool res;
        int count = 0;
        public DeleteQueue()
        {
        }

        /// <summary>
        /// Fills list from the current selection and adds each unauthorized host name to authcount,
        /// once per queue. A host with two selected queues is therefore counted twice, which lets
        /// BackgroundThread compare authcount.Count with list.Count. Returns true only when
        /// authcount stays empty, which includes an empty selection.
        /// </summary>
        public bool HostAuthorizationProcess()
        {
            list = HostInfoManager.Instance.GetSelectedQueues();
            for (int i = 0; i < list.Count; i++)
            {
                if (!puc.IsHostAuthorized(list[i].HostName))
                {
                    authcount.Add(list[i].HostName);
                }
            }
            if (authcount.Count != 0)
            {
                string authhost = "";
                for (int i = 0; i < authcount.Count; i++)
                {
                    authhost = authhost + " " + authcount[i];
                }
                return false;
            }
            return true;
        }
        internal void DeleteSelectedQueue()
        {
            if (MessageBox.Show(StringResources.warning_msg,Fenvevo.Core.Workbench.WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Cancel is disabled and the bar is a marquee until the delegate ends the window
            // through CloseProgress or ThreadFinished.
            LoadingWindow lw = new LoadingWindow();
            lw.SetWindowCaption(StringResources.deleting);
            lw.EnanleCancel = false;
            lw.ProcessDelegate = BackgroundThread;
            lw.SetProgressType(System.Windows.Forms.ProgressBarStyle.Marquee);
            lw.SetColumns("MsProgressColumns".Split(';'));
            lw.ShowDialog();
        }
        /// <summary>
        /// Handler for HOST_POLLING_RESPONSE. count grows for each response whose session is one of
        /// the refreshes started here. When all have answered, the handler is removed, and a Result
        /// of 0 closes the window while any other Result calls ThreadFinished.
        /// </summary>
        public void HandlePollingResponse(object sender, GlobalEventArgs args)
        {
            logger.Debug("Delete Queue: HandlePollingResponse called.");
            // The session value is compared against the strings returned by RefreshHosts.
            string response = args["session"] as string;
            
            _progress.SetHeaderText("Refreshing host queue view");

            // A response whose session appears k times in sessions adds k to count. Count
            // therefore reaches sessions.Count once every refresh started here has answered;
            // responses from other sessions change nothing.
            for (int i = 0; i < sessions.Count; i++)
            {
                if (response == sessions[i])
                {
                    count = count + 1;
                }
            }
            if (count == sessions.Count)
            {
                EventManagerFactory.GetEventManager().RemoveHandler("HOST_POLLING_RESPONSE", HandlePollingResponse);
                // Result still holds failcount here. For example, 3 queues with 1 failure give
                // Result 1 and 2 sessions, so after the second matching response Result is set to
                // 1 and ThreadFinished is called instead of closing.
                if (_progress.Result.ToString() == "0")
                {
                    _progress.Result = 0;
                    _progress.CloseProgress();

                }
                else
                {
                    _progress.Result = 1;
                    _progress.ThreadFinished();
                }
            }
        }
        private void BackgroundThread(IProgressSender progress)
        {
            try
            {
                bool res;
                // Only a NullReferenceException from the authorization check is caught here, and
                // it ends with Result 1; other exceptions reach the outer catch.
                try
                {
                    res = HostAuthorizationProcess();
                    if (res == false)
                    {
                        // For example, 4 queues all on unauthorized hosts give authcount 4 and
                        // Result 3. If only some hosts are unauthorized, nothing is deleted and
                        // Result is 1.
                        if (authcount.Count == list.Count)
                        {
                            progress.Result = 3;
                            MessageBox.Show(Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources.StringResources.access_denied_to_all, Fenvevo.Core.Workbench.WorkbenchForm.Instance.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            progress.CloseProgress();
                            return;
                        }
                        else
                    {
                        MessageBox.Show(LocalizeManager.GetLocalized("error_case_check"), Fenvevo.Core.Workbench.WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        progress.Result = 1;
                        progress.CloseProgress();
                        return;
                    }
                   
                    }
                }
                catch (NullReferenceException ne)
                {
                    logger.Debug("Delete Queue: null exception: ", ne);
                    progress.Result = 1;
                    progress.CloseProgress();
                    return;
                }
                int failcount = 0;
                // Stored for HandlePollingResponse, which the event manager calls later.
                _progress = progress;
                // The maximum is one unit per selected queue.
                progress.SetProgressMaximum(list.Count);

                for (int i = 0; i < list.Count; i++)
                {
                  int    val = puc.printerUnInstallation(list[i].HostName, list[i].QueueName, false);
                    // Each success adds the session of its host's refresh to sessions.
                    // Any nonzero return from printerUnInstallation counts as a failure and adds
                    // an error row.
                    if (val != 0)
                    {
                        failcount++;
                        progress.SendMessage(
                            new string[] { list[i].HostName, list[i].QueueName, "", "",
                            Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources.StringResources.un_Installed_printerfailed, "" }, 
                            ProgressSenderIconList.Error);
                    }
                    else
                    {
                        sessions.Add(HostInfoManager.Instance.RefreshHosts(new List<string> { list[i].HostName }));
                    }
                }
                progress.Result = failcount;
                logger.Debug("Host Management -Delete Queue Before Calling EventManagerFactory" + progress.Result);
                // The handler is registered only after every uninstall and refresh call has been
                // made.
                EventManagerFactory.GetEventManager().AddHandler("HOST_POLLING_RESPONSE", HandlePollingResponse);
                // With every queue failed no host is refreshed, so no response will end the window.
                if (sessions.Count == 0)
                {
                    EventManagerFactory.GetEventManager().RemoveHandler("HOST_POLLING_RESPONSE", HandlePollingResponse);
                    // An empty selection also takes this path, with Result 0.
                    progress.ThreadFinished();
                }
        }
        catch (Exception ex)
        {
            // Any other exception ends the window with Result 1.
            logger.Debug("Delete Queue: Exception: ", ex);
            progress.Result = 1;
            progress.CloseProgress();
        }
    }
}

}
