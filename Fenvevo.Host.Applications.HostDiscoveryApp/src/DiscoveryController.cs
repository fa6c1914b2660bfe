using System.Text;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.Services.HostDiscovery;
using Fenvevo.Host.Services.HostPolling;
using Fenvevo.Core.Common.Util;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Quartz;
using log4net;
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.HostDiscoveryApp.Gui;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Services.Messaging;


namespace Fenvevo.Host.Applications.HostDiscoveryApp
{
	/// <summary>
	/// Controlling the discovery process.
	/// </summary>
	public class DiscoveryController
	{
	    /// <summary>
	    /// History files sit next to the executing assembly, one entry per line; each save rewrites
	    /// the whole file from the collection.
	    /// </summary>
	    private const string ipHistoryFileName = "ip.history";
	    private const string hostHistoryFileName = "host.history";
        ILog logger = LogManager.GetLogger("fenvevo.log");

        // Save IP and hostname history
	    protected readonly AutoCompleteStringCollection previousIPs = new AutoCompleteStringCollection();
	    protected readonly AutoCompleteStringCollection previousHosts = new AutoCompleteStringCollection(); 

        // instance of the controller
        static private DiscoveryController instance;
        /// <summary>
        /// Created on first access. The constructor registers a global event handler and reads both
        /// history files, so the first access also does file I/O.
        /// </summary>
        static public DiscoveryController Instance
        { 
            get
            {	// check whether instance already exists
                if (instance == null)
                    // no, create a new one
                    instance = new DiscoveryController();
  
                // return intance
                return instance;
            }
        }

        // background discovery task
        BackgroundWorker discoveryWorker;

        // progress dialog of the running discovery
        DiscoveryProgressDialog dlgProgress;

        // manage scheduled discovery jobs
        ScheduledDiscoveryJobs scheduledDiscoveryJobs;

        // discovery wizard UI
        DiscoveryWizard wizardDialog = null;

		// Polling session response table
		Dictionary<string, bool> pollingResponseTable;

		/// <summary>
		/// Constructor
		/// </summary>
		public DiscoveryController()
		{
			// Both objects must exist before the handler is registered, because each
			// HOST_POLLING_RESPONSE event writes into the response table.
			scheduledDiscoveryJobs = new ScheduledDiscoveryJobs();
			pollingResponseTable = new Dictionary<string, bool>();
			
			// register event handler to the global event manager
			EventManagerFactory.GetEventManager().AddHandler("HOST_POLLING_RESPONSE", HandlePollingResponse);

			// If a history file is missing or unreadable, that list stays empty, because the
			// loaders swallow every exception.
			LoadPreviousIPs();
			LoadPreviousHosts();
		}

		/// <summary>
		/// IP auto-complete list
		/// </summary>
		public AutoCompleteStringCollection PreviousIPs
		{
			get { return previousIPs; }
		}

		/// <summary>
		/// Host name auto-complete list
		/// </summary>
		public AutoCompleteStringCollection PreviousHosts
		{
			get { return previousHosts; }
		}

		/// <summary>
		/// Load previous IP addresses from file
		/// </summary>
		protected void LoadPreviousIPs()
		{
			try
			{
				string fileName = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\" + DiscoveryController.ipHistoryFileName;
				using (FileStream fs = new FileStream(fileName, FileMode.Open))
				{
					using (StreamReader sr = new StreamReader(fs))
					{
						string ip;
						// Reading stops at the first empty line, so entries after a blank line are
						// not loaded. Lines are trimmed, and lines that fail validation are
						// skipped.
						while ((ip = sr.ReadLine()) != null && ip.Length > 0)
						{
							if (NetUtil.ValidateIpAddress(ip.Trim()))
							{
								previousIPs.Add(ip.Trim());
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Save IP addresses to file
		/// </summary>
		public void SavePreviousIPs()
		{
			try
			{
				string fileName = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\" + DiscoveryController.ipHistoryFileName;
				// FileMode.Create truncates an existing file, so afterwards the file holds exactly
				// the current collection. Any I/O error is swallowed.
				using (FileStream fs = new FileStream(fileName, FileMode.Create))
				{
					using (StreamWriter sw = new StreamWriter(fs))
					{
						foreach (string ip in previousIPs)
						{
							sw.WriteLine(ip);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Load previous host names from file
		/// </summary>
		protected void LoadPreviousHosts()
		{
			try
			{
				string fileName = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\" + DiscoveryController.hostHistoryFileName;
				using (FileStream fs = new FileStream(fileName, FileMode.Open))
				{
					using (StreamReader sr = new StreamReader(fs))
					{
						string name;
						// Same rules as the address history: stop at the first empty line, trim,
						// and keep only names that pass validation.
						while ((name = sr.ReadLine()) != null && name.Length > 0)
						{
							if (NetUtil.ValidateHostName(name.Trim()))
							{
								previousHosts.Add(name.Trim());
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Save host names to file
		/// </summary>
		public void SavePreviousHosts()
		{
			try
			{
				string fileName = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\" + DiscoveryController.hostHistoryFileName;
				using (FileStream fs = new FileStream(fileName, FileMode.Create))
				{
					using (StreamWriter sw = new StreamWriter(fs))
					{
						foreach (string host in previousHosts)
						{
							sw.WriteLine(host);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Retrieving scheduled discovery records.
        /// </summary>
        public ScheduledDiscoveryJobs ScheduledJobs
        {
            get{ return scheduledDiscoveryJobs;  }
        }

        /// <summary>
        /// Display discovery wizard UI.
        /// </summary>
        public void ShowDiscoveryWizard()
        {
            // Only one wizard is shown at a time. A visible wizard is brought to the front instead
            // of opening a second one.
            if (wizardDialog != null && wizardDialog.Visible)
            {
                // bring current dialog to front without starting a new wizard
                wizardDialog.Activate();
                return;
            }

            // reset the discovery object
            wizardDialog = new DiscoveryWizard();
            // Centres the wizard on the workbench. For example, workbench X=100 and width 1000
            // with wizard width 400 gives X = 100 + 500 - 200 = 400.
            wizardDialog.Location = new System.Drawing.Point(WorkbenchForm.Instance.Location.X + WorkbenchForm.Instance.Size.Width / 2 - wizardDialog.Size.Width / 2,
                WorkbenchForm.Instance.Location.Y + WorkbenchForm.Instance.Size.Height / 2 - wizardDialog.Size.Height / 2);
			// As an owned form, the wizard stays above the workbench and minimizes with it.
			wizardDialog.Owner = WorkbenchForm.Instance;
			wizardDialog.Show();
        }

		/// <summary>
		/// HOST_POLLING_RESPONSE event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		public void HandlePollingResponse(object sender, GlobalEventArgs args)
		{
			// Marks the session as having received at least one response. RunWorkerCompleted reads
			// this to decide whether to report that no host was found. Entries are never removed.
			pollingResponseTable[args["session"].ToString()] = true;
		}

        /// <summary>
        /// Start host discovery.
        /// </summary>
        public void StartDiscovery(DiscoveryParam param)
        {
            // Without a domain login, nothing is started or scheduled.
            HostLoginInfo loginInfo = HostInfoManager.Instance.GetDomainLoginInfo();
            // allow discovery only after logged in
            if (loginInfo == null)
            {
                return;
            }

            // *** BackgroundWorker cannot apply to scheduled discovery due to the UI operation needed in worker thread ***//
            if (param.Schedule == null)
            {
                // Immediate discovery runs on a worker thread. Parameters with a schedule are
                // stored with the scheduler instead.
                discoveryWorker = new BackgroundWorker();
                discoveryWorker.WorkerReportsProgress = true;
                discoveryWorker.WorkerSupportsCancellation = true;
                discoveryWorker.DoWork += new DoWorkEventHandler(discoveryWorker_DoWork);
                discoveryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(discoveryWorker_RunWorkerCompleted);
                discoveryWorker.ProgressChanged += new ProgressChangedEventHandler(discoveryWorker_ProgressChanged);
                try
                {
                    // The worker starts before the new progress dialog is created, so DoWork can
                    // run while dlgProgress is still null or still refers to the previous dialog.
                    discoveryWorker.RunWorkerAsync(param);

                    // close previous progress dialog
                    if (dlgProgress != null)
                    {
                        dlgProgress.Close();
                        dlgProgress.Dispose();
                        dlgProgress = null;
                    }
                    dlgProgress = new DiscoveryProgressDialog();
                    dlgProgress.Show(WorkbenchForm.Instance);
                }
                catch (Exception ex)
                {
                    logger.Warn("DiscoveryController StartDiscovery failed... ", ex);
                }
            }
            else
            {
                // Scheduled parameters are persisted at once, so the saved configuration includes
                // the new job.
                scheduledDiscoveryJobs.AddScheduledJob(param);
                scheduledDiscoveryJobs.SaveScheduledDiscoveries();
            }
        }

		public void RestartScheduledJob(DiscoveryParam param)
		{
			HostLoginInfo loginInfo = HostInfoManager.Instance.GetDomainLoginInfo();
			// allow discovery only after logged in
			if (loginInfo == null)
			{
				return;
			}
			// The job is rescheduled first and then saved, so the stored records match the
			// scheduler.
			scheduledDiscoveryJobs.ReScheduleJob(param);

			scheduledDiscoveryJobs.SaveScheduledDiscoveries();
		}

        /// <summary>
        /// Write scheduled discovery records to configuration XML file.
        /// </summary>
		public void SaveScheduledJobs()
	    {
	        scheduledDiscoveryJobs.SaveScheduledDiscoveries();
	    }

        /// <summary>  
        /// Start background discovery task.  
        /// </summary>  
        private void discoveryWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Resource strings looked up on this worker thread use its UI culture, which is set
            // here to the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			if (dlgProgress != null && !dlgProgress.Disposing)
			{
				// *** BackgroundWorker cannot apply to scheduled discovery due to the UI operation needed in worker thread ***//
				dlgProgress.ShowStatus(ICSharpCode.Core.ResourceService.GetString("start_discovery_msg"));
			}
            try
            {
                // Get discovery parameters from argument object
                DiscoveryParam param = e.Argument as DiscoveryParam;
                // Discovery the hosts with parameter given
				int discovered = DiscoverHosts(param);

				// Gives the UI thread one second to create the progress dialog when discovery
				// returned before the dialog existed.
				if (dlgProgress == null)
				{
					System.Threading.Thread.Sleep(1000);
				}
				if (discovered > 0 && dlgProgress != null)
				{
					// Enable stop button
					dlgProgress.PollingSession = param.PollingSession;
					dlgProgress.StopEnabled = true;
				}

				if (dlgProgress != null && !dlgProgress.Disposing)
				{
					// *** BackgroundWorker cannot apply to scheduled discovery due to the UI operation needed in worker thread ***//
					dlgProgress.ShowStatus(ICSharpCode.Core.ResourceService.GetString("search_host_msg"));
				}
                System.Threading.Thread.Sleep(2000);
				if (dlgProgress != null && !dlgProgress.Disposing)
				{
					// *** BackgroundWorker cannot apply to scheduled discovery due to the UI operation needed in worker thread ***//
					dlgProgress.ShowStatus(ICSharpCode.Core.ResourceService.GetString("retrieve_info_msg"));
				}
                // Waits for the session's polling to end, checking once per second, and gives up
                // after 600000 ms (10 minutes).
                long tmSlept = 0;
                while (PollingManager.Instance.HasOngoingPolling(param.PollingSession))
                {
                    System.Threading.Thread.Sleep(1000);
                    tmSlept += 1000;
                    if (tmSlept > 600000)
                    {
                        break;
                    }
                }
                // Keeps the final status visible briefly before completion closes the dialog.
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                logger.Warn("DiscoveryController failed to discover hosts... ", ex);
            }  
        }

        /// <summary>  
        /// Progress changes are not displayed.  
        /// </summary>  
        private void discoveryWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>  
        /// Close progress dialog.
		///  * This method will be scheduled to fire within UI thread even if the background worker
		///    thread is started outside UI thread. i.e. BackgroundWorker uses a SynchronizationContext
		///    instance to marshall the call to the proper thread.
        /// </summary>  
        private void discoveryWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			string session = null;
			// The session comes from the progress dialog. If the dialog is already gone, session
			// stays null and no message is shown.
			if (dlgProgress != null && !dlgProgress.Disposing)
            {

				session = dlgProgress.PollingSession;
				logger.Debug("DiscoveryController got polling session from progress dialog " + session);
				dlgProgress.Close();
				dlgProgress.Dispose();
				dlgProgress = null;

				// A live dialog without a session means DiscoverHosts returned before starting a
				// polling session.
				if (session == null)
				{
					// Check connection
					MessageBox.Show(ICSharpCode.Core.ResourceService.GetString("check_connection"), Configuration.ProductLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
            }

			if (session != null)
			{
				// No message is shown once any polling response arrived for the session, or after
				// the user stopped it, since StopPolling marks the session true.
				if (!pollingResponseTable.ContainsKey(session) || pollingResponseTable[session] == false)
				{
					MessageBox.Show(ICSharpCode.Core.ResourceService.GetString("no_host_msg"), wizardDialog != null ? Configuration.ProductLabel : ICSharpCode.Core.ResourceService.GetString("host_discovery_wizard"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
        }

		/// <summary>
		/// Start to discovery hosts in domain or IP ranges.
		/// </summary>
		public int DiscoverHosts(DiscoveryParam param)
		{
			// Interactive discovery requires a domain login and returns 0 without one.
			return DiscoverHosts(param, false);
		}

		/// <summary>
		/// Start to discovery hosts in domain or IP ranges.
		/// </summary>
		public int DiscoverHosts(DiscoveryParam param, bool useDefaultLogin)
        {
            // Hosts are discovered before the login check, so discovery runs even when no polling
            // follows.
            DiscoveryResult discoveredHosts = DiscoveryManager.Instance.DiscoverHosts(param);

            // Request poll hosts
			HostLoginInfo loginInfo = HostInfoManager.Instance.GetDomainLoginInfo(false);
			if (loginInfo == null)
			{
				// Scheduled jobs pass true, and then poll with an empty HostLoginInfo when no
				// domain login exists.
				if (useDefaultLogin)
				{
					// Use default login to discover host
					loginInfo = new HostLoginInfo();
				}
				else
				{
					return 0;
				}
			}

			// Get polling session id
			param.PollingSession = PollingManager.Instance.StartPollingSession();

			// Enable stop button
			if (dlgProgress != null && !dlgProgress.Disposing)
			{
				dlgProgress.PollingSession = param.PollingSession;
				dlgProgress.StopEnabled = true;
			}

			int i = 0;
            foreach (object host in discoveredHosts.DiscoveredHostList)
            {
                PollingParam pollingParam = new PollingParam();
                pollingParam.HostNameOrIP = host.ToString();
                pollingParam.PollingType = PollingType.Wmi;
                pollingParam.UserName = loginInfo.UserName;
                pollingParam.Password = loginInfo.Password;
                pollingParam.Domain = loginInfo.Domain;
                pollingParam.Session = param.PollingSession;

				// The host string doubles as the lookup id. A known host passes its last IP
				// address on to polling.
				HostValue previousHost = HostDataManager.Instance.GetHostById(pollingParam.HostNameOrIP);
				if (previousHost != null)
				{
					pollingParam.PreviousIPaddress = previousHost.IpAddress;
				}

				PollingManager.Instance.StartPolling(pollingParam);
				// From the 502nd host on, each poll start is followed by a 2 s pause. For example,
				// 600 hosts add 99 × 2 s = 198 s.
				if (i > 500)
				{
					try
					{
						System.Threading.Thread.Sleep(2000);
					}
					catch (Exception)
					{
					}
				}
				i++;
            }

            // Returns the number of discovered hosts, not the number polled. DoWork enables the
            // stop button when this is positive.
            return discoveredHosts.DiscoveredHostList.Count;
        }

		public void StopPolling(string session)
		{
			PollingManager.Instance.StopPollingSession(session);
			// Marking the session as responded suppresses the no-host message after a user stop.
			pollingResponseTable[session] = true;
			logger.Debug("DiscoveryController stop polling " + session);
		}
	}
}
