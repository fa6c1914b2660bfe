/*
 * Runs the host info plug-in inside a workbench window. HostWorkbench builds the window once on
 * its own STA thread and loads the add-in files, found from the solution root. Its helpers run
 * code on that thread, select a view, find controls, poll for a condition and feed in a polling
 * response as the event path would. The plug-in's event subscriptions are not made, so Respond and
 * the tests call the manager's update handlers themselves after changing data. HostInfoTests use
 * this to check deleting hosts, exports, quick search, credentials, command conditions, selection
 * across refreshes and a poll of the local machine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Data.HostInfoData;
using ICSharpCode.Core;
using Xunit;

namespace FenvevoHost.Tests
{
    /// <summary>
    /// The workbench as the host example builds it, with the host info plug-in's add-in file: its activator
    /// initialized, the window shown with the three host views (created once per run).
    /// </summary>
    public static class HostWorkbench
    {
        /// <summary>
        /// Set only from the window's Shown handler, so it stays null until the window is on
        /// screen.
        /// </summary>
        private static WorkbenchForm form;

        /// <summary>The window, running on a thread of its own (as the program's main thread runs it).</summary>
        public static WorkbenchForm Form
        {
            get
            {
                // The first read builds everything; later reads return the stored window.
                if (form == null)
                {
                    string root = Path.GetDirectoryName(typeof(HostWorkbench).Assembly.Location);
                    // Walks up from the test assembly's folder until it reaches the one holding
                    // Suite.sln; the add-in files are found from there.
                    while (!File.Exists(Path.Combine(root, "Suite.sln")))
                        root = Path.GetDirectoryName(root);
                    ResourceService.RegisterNeutralStrings(new ResourceManager("Fenvevo.Core.Workbench.Resources.StringResources", typeof(WorkbenchForm).Assembly));
                    AddInTree.LoadFile(Path.Combine(root, "stubs", "Fenvevo.Core.Workbench", "Fenvevo.Core.Workbench.addin"));
                    AddInTree.LoadFile(Path.Combine(root, "Fenvevo.Host.Applications.HostInfo", "Fenvevo.Host.Applications.HostInfo.addin"));
                    // Every feature codon in the add-in tree's features node is marked installed.
                    foreach (Codon feature in AddInTree.GetTreeNode("/Fenvevo/Features").Codons)
                        Configuration.FeaturesInstalled.Add(feature.Id);
                    // The plug-in's resources as its activator registers them; its event subscriptions are left
                    // out so that the other tests' data changes do not refresh the views behind their backs.
                    ResourceService.RegisterNeutralStrings(new ResourceManager("Fenvevo.Host.Applications.HostInfo.Resources.StringResource", typeof(HostInfoManager).Assembly));
                    ResourceService.RegisterNeutralImages(new ResourceManager("Fenvevo.Host.Applications.HostInfo.Resources.ImageResource", typeof(HostInfoManager).Assembly));
                    ManualResetEvent shown = new ManualResetEvent(false);
                    // The window runs its own message loop on a background STA thread, so the test
                    // thread stays free and the process can exit with the window still open.
                    Thread ui = new Thread(delegate ()
                    {
                        WorkbenchForm window = new WorkbenchForm("Fenvevo");
                        window.Shown += delegate { form = window; shown.Set(); };
                        Application.Run(window);
                    });
                    ui.IsBackground = true;
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.Start();
                    // Waits up to 60 seconds for Shown; if it never comes, null is returned.
                    shown.WaitOne(60000);
                }
                return form;
            }
        }

        /// <summary>Runs the action on the window's thread.</summary>
        public static void Ui(Action action)
        {
            // Control.Invoke blocks until the action has run on the window's thread, and an
            // exception from the action surfaces here.
            Form.Invoke(action);
        }

        /// <summary>Selects the view (by its add-in id) in the workbench's view tree, as a click does.</summary>
        public static T Show<T>(string viewId) where T : DefaultHostManagerView
        {
            Ui(delegate
            {
                TreeView tree = FindTree(Form);
                // Selects the top-level node whose tag is the view with that id; First throws if
                // none matches. The active view is read after the selection has been made.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => ((IManagerView)n.Tag).ViewId == viewId);
            });
            return (T)Form.ActiveManagerView;
        }

        /// <summary>
        /// Depth-first: each child is tested before its own children and the first TreeView found
        /// is returned, or null if there is none.
        /// </summary>
        public static TreeView FindTree(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                TreeView tree = child as TreeView ?? FindTree(child);
                if (tree != null)
                    return tree;
            }
            return null;
        }

        /// <summary>The first control of that type inside the parent.</summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // A child is tested before its descendants, so the first match on the earliest
                // branch is returned.
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Waits until the condition holds (the views refresh on the window's thread).</summary>
        public static void WaitUntil(Func<bool> condition)
        {
            // Polls every 20 ms for up to 30 seconds and returns silently on timeout, leaving the
            // caller's assertions to fail.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(20);
        }

        /// <summary>Waits until the host's row is in the view's table.</summary>
        public static void WaitForRow(Func<System.Data.DataTable> table, string filter)
        {
            WaitUntil(delegate
            {
                bool found = false;
                // The table is read and filtered on the window's thread, where the views change
                // it.
                Ui(delegate { found = table().Select(filter).Length > 0; });
                return found;
            });
        }

        public static HostValue Host(string name, string ip)
        {
            HostValue host = new HostValue();
            host.HostName = name;
            host.IpAddress = ip;
            host.OsInfo = "Windows Server";
            host.BitType = "64";
            host.MacAddress = "00-11-22-33-44-55";
            host.Status = "Connected";
            host.Memory = 4096;
            return host;
        }

        /// <summary>A polling response for the host, handed to the host info manager as the event manager does.</summary>
        public static void Respond(HostValue host, List<DriverValue> drivers, List<QueueValue> queues)
        {
            // Reading Form makes sure the window and add-ins exist before the manager is used.
            Assert.NotNull(Form);
            // The event carries the host, its driver and queue lists, and a session, under the
            // keys the manager reads.
            GlobalEventArgs args = new GlobalEventArgs("HOST_POLLING_RESPONSE");
            args["host"] = host;
            args["driver-list"] = drivers;
            args["queue-list"] = queues;
            args["session"] = "test";
            // The response is handled on the calling thread. The host view update then runs on the
            // window's thread, because no subscription would run it otherwise.
            HostInfoManager.Instance.HandlePollingResponse(null, args);
            Ui(() => HostInfoManager.Instance.HandleUpdateHost(null, new GlobalEventArgs("HOST_UPDATE_HOST")));
        }
    }

    [Collection("Host")]
    public class HostInfoTests
    {
        /// <summary>
        /// Runs the read on the window's thread and hands its value back to the caller.
        /// </summary>
        private static T OnUi<T>(Func<T> read)
        {
            T value = default(T);
            HostWorkbench.Ui(() => value = read());
            return value;
        }

        private static DriverValue Driver(string host, string name)
        {
            DriverValue driver = new DriverValue();
            driver.HostName = host;
            driver.DriverName = name;
            driver.DriverVersion = "1.0";
            return driver;
        }

        private static QueueValue Queue(string host, string name, string driver)
        {
            QueueValue queue = new QueueValue();
            queue.HostName = host;
            queue.QueueName = name;
            queue.DriverName = driver;
            // The share name is the queue name in lower case.
            queue.ShareName = name.ToLowerInvariant();
            return queue;
        }

        private static void Store(string name)
        {
            // Derives the address from the name. For GONE-PC, length 7 plus 'C' (67) % 200 gives
            // 74, so the address is 10.1.0.74.
            HostWorkbench.Respond(HostWorkbench.Host(name, "10.1.0." + (name.Length + name[name.Length - 1] % 200)),
                new List<DriverValue> { Driver(name, "Fenvevo P1") }, new List<QueueValue> { Queue(name, "Office", "Fenvevo P1") });
        }

        [Fact]
        public void DeletedHostsLeaveTheViewForTheExcludedListAndComeBackWhenRemovedFromIt()
        {
            // Shows the host view, stores a host, and waits until the view's table has its row
            // before selecting it.
            HostManagerView hosts = HostWorkbench.Show<HostManagerView>("HostView");
            Store("GONE-PC");
            HostWorkbench.WaitForRow(HostInfoManager.Instance.GetHostViewData, "HOST_NAME = 'GONE-PC'");
            HostWorkbench.Ui(() => hosts.SetSelectedItems(new List<string> { "GONE-PC" }));

            // Deleting the selection removes the host from the data and lists it among the
            // excluded hosts.
            HostWorkbench.Ui(() => HostInfoManager.Instance.DeleteSelectedHosts());

            Assert.Null(HostDataManager.Instance.GetHostById("GONE-PC"));
            Assert.True(HostDataManager.Instance.IsHostExcluded("GONE-PC"));
            Assert.Contains("GONE-PC", HostInfoManager.Instance.GetExcludedHostViewData().Cast<System.Data.DataRowView>().Select(r => r["HOST_NAME"].ToString()));

            // Taking the host off the excluded list clears the exclusion.
            HostInfoManager.Instance.DeleteExcludedHost("GONE-PC");
            Assert.False(HostDataManager.Instance.IsHostExcluded("GONE-PC"));
        }

        [Fact]
        public void TheHostExportWritesOneCsvRowPerHostWithTheHeadersFieldCount()
        {
            Store("CSV-PC");
            // The export reads the data store, so waiting for the host there is enough.
            HostWorkbench.WaitUntil(() => HostDataManager.Instance.GetHostById("CSV-PC") != null);
            string file = Path.Combine(HostWorkspace.Directory, "hosts.csv");

            HostInfoManager.Instance.ExportHost.StartExportHostsCsv(file);

            // Blank lines are ignored; there must be one line per stored host plus the header.
            string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0).ToArray();
            Assert.Equal(HostInfoManager.Instance.GetAllHosts().Count + 1, lines.Length);
            // The delimiter is whichever the header uses, semicolon or comma, and every line must
            // have the header's seven fields.
            char delimiter = lines[0].Contains(";") ? ';' : ',';
            int fields = lines[0].Split(delimiter).Length;
            Assert.Equal(7, fields);
            Assert.All(lines, l => Assert.Equal(fields, l.Split(delimiter).Length));
            Assert.Contains(lines, l => l.Contains("CSV-PC"));
        }

        [Fact]
        public void QuickSearchTypedIntoTheHostViewFiltersItsRows()
        {
            HostManagerView hosts = HostWorkbench.Show<HostManagerView>("HostView");
            Store("FIND-ME");
            HostWorkbench.WaitForRow(HostInfoManager.Instance.GetHostViewData, "HOST_NAME = 'FIND-ME'");
            // The quick search box is the only text box on the view's tool strip.
            ToolStripTextBox search = OnUi(() => HostWorkbench.Find<ToolStrip>(hosts.ContentView).Items.OfType<ToolStripTextBox>().Single());
            DataGridView grid = OnUi(() => HostWorkbench.Find<DataGridView>(hosts.ContentView));

            Assert.True(OnUi(() => search.Width) >= 100);
            // Typing filters the grid at once, so the rows are read before the text is cleared.
            // Clearing restores the full view for later tests.
            HostWorkbench.Ui(() => search.Text = "FIND");
            string[] shown = OnUi(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["HOST_NAME"].Value.ToString()).ToArray());
            HostWorkbench.Ui(() => search.Text = "");

            Assert.Equal(new[] { "FIND-ME" }, shown);
        }

        [Fact]
        public void TheHostViewExportCarriesTheStatusThenTheDnsName()
        {
            HostWorkbench.Show<HostManagerView>("HostView");
            Store("VIEW-HOST");
            HostWorkbench.WaitForRow(HostInfoManager.Instance.GetHostViewData, "HOST_NAME = 'VIEW-HOST'");
            string file = Path.Combine(HostWorkspace.Directory, "view.csv");

            HostWorkbench.Ui(() => HostInfoManager.Instance.ExportHost.ExportViewCsv(file));

            string[][] rows = File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split(',')).ToArray();
            // The localized host name header is the second column. The host's row must read
            // Connected, then its name.
            Assert.Equal(ResourceService.GetString("host_name"), rows[0][1]);
            Assert.Contains(rows, r => r[0] == "Connected" && r[1] == "VIEW-HOST");
        }

        [Fact]
        public void ExportingAllHostsShowsEachQueuesPlugInsAsTheHelperHasThem()
        {
            // Two queues with different plug-in sets. They are stored for the local machine under
            // its upper-case name, on whose spooler the plug-ins are listed.
            HostWorkspace.SetSpooler("<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='Windows x64' version='3' />" +
                "<Printer name='Office' driver='Fenvevo P1' port='' plugins='CA;Capture' />" +
                "<Printer name='Lab' driver='Fenvevo P1' port='' plugins='A;PC' />");
            string machine = Environment.MachineName.ToUpperInvariant();
            HostWorkbench.Respond(HostWorkbench.Host(machine, "127.0.0.1"), new List<DriverValue> { Driver(machine, "Fenvevo P1") },
                new List<QueueValue> { Queue(machine, "Office", "Fenvevo P1"), Queue(machine, "Lab", "Fenvevo P1") });
            // Waits until both queues are stored before exporting.
            HostWorkbench.WaitUntil(() => HostDataManager.Instance.GetQueuesByHost(machine).Count == 2);
            string file = Path.Combine(HostWorkspace.Directory, "all.xml");

            HostInfoManager.Instance.ExportHost.StartExportHosts(file);

            // The plug-in columns follow the queue's name, share, driver, host, OS and bit type: A, PC, CA, Capture.
            System.Xml.Linq.XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // Reads every spreadsheet row as an array of its cell texts.
            string[][] rows = System.Xml.Linq.XDocument.Load(file).Descendants(ss + "Row")
                .Select(r => r.Elements(ss + "Cell").Select(c => c.Value).ToArray()).ToArray();
            string on = LocalizeManager.GetLocalized("Enabled"), off = LocalizeManager.GetLocalized("Disabled");
            // Queue rows have ten cells. After the six queue fields, Office, with CA and Capture,
            // reads off, off, on, on, and Lab, with A and PC, reads the reverse.
            Assert.Equal(new[] { off, off, on, on }, rows.Single(r => r.Length == 10 && r[0] == "Office" && r[3] == machine).Skip(6));
            Assert.Equal(new[] { on, on, off, off }, rows.Single(r => r.Length == 10 && r[0] == "Lab" && r[3] == machine).Skip(6));
        }

        [Fact]
        public void HostCredentialsOverrideTheDomainAdministratorsAndTheirAbsenceMeansNone()
        {
            HostLoginInfo saved = HostInfoManager.Instance.DomainLogin;
            try
            {
                // With no domain login and no host login, both lookups return null.
                HostInfoManager.Instance.DomainLogin = null;
                Assert.Null(HostInfoManager.Instance.GetHostLoginInfo("CRED-PC"));
                Assert.Null(HostInfoManager.Instance.GetDomainLoginInfo(false));

                HostLoginInfo domain = new HostLoginInfo();
                domain.UserName = "admin";
                HostInfoManager.Instance.DomainLogin = domain;
                // A host without its own login gets the domain login object itself.
                Assert.Same(domain, HostInfoManager.Instance.GetHostLoginInfo("CRED-PC"));

                HostLoginInfo own = new HostLoginInfo();
                own.UserName = "local";
                HostInfoManager.Instance.SetHostLoginInfo("CRED-PC", own);
                // A host's own login overrides the domain one and is found regardless of the
                // name's case; other hosts still get the domain login.
                Assert.Same(own, HostInfoManager.Instance.GetHostLoginInfo("cred-pc"));
                Assert.Same(domain, HostInfoManager.Instance.GetHostLoginInfo("OTHER-PC"));
            }
            finally
            {
                HostInfoManager.Instance.DomainLogin = saved;
            }
        }

        [Fact]
        public void HostCommandsAreEnabledOnlyForASelectionInTheHostView()
        {
            HostManagerView hosts = HostWorkbench.Show<HostManagerView>("HostView");
            Store("COND-PC");
            HostWorkbench.WaitForRow(HostInfoManager.Instance.GetHostViewData, "HOST_NAME = 'COND-PC'");
            // The evaluator is taken from the add-in tree, as the menus use it.
            IConditionEvaluator selected = AddInTree.ConditionEvaluators["HostSelected"];
            Condition condition = new Condition("HostSelected", new Properties());

            HostWorkbench.Ui(() => hosts.SetSelectedItems(new List<string>()));
            // With nothing selected the condition fails and is set to disable the command; with a
            // host selected it passes and the action is cleared.
            Assert.False(OnUi(() => selected.IsValid(null, condition)));
            Assert.Equal(ConditionFailedAction.Disable, condition.Action);

            HostWorkbench.Ui(() => hosts.SetSelectedItems(new List<string> { "COND-PC" }));
            Assert.True(OnUi(() => selected.IsValid(null, condition)));
            Assert.Equal(ConditionFailedAction.Nothing, condition.Action);

        }

        [Fact]
        public void RefreshingAViewWithTwoRowsSelectedShowsTheChangeAndKeepsTheSelection()
        {
            HostWorkbench.Respond(HostWorkbench.Host("SELB-PC", "10.1.0.91"), new List<DriverValue>(), new List<QueueValue>());
            List<DriverValue> drivers = new List<DriverValue> { Driver("SELA-PC", "Fenvevo P1"), Driver("SELA-PC", "Fenvevo P2") };
            List<QueueValue> queues = new List<QueueValue> { Queue("SELA-PC", "Office", "Fenvevo P1"), Queue("SELA-PC", "Lobby", "Fenvevo P1") };
            HostWorkbench.Respond(HostWorkbench.Host("SELA-PC", "10.1.0.90"), drivers, queues);
            // Each entry holds the view id, the two item ids to select, the id a later poll adds,
            // and the handler that refreshes that view. Driver and queue ids are the name and the
            // host joined by a comma.
            var views = new[]
            {
                Tuple.Create("HostView", new[] { "SELA-PC", "SELB-PC" }, "SELC-PC", (Action)(() => HostInfoManager.Instance.HandleUpdateHost(null, new GlobalEventArgs("HOST_UPDATE_HOST")))),
                Tuple.Create("HostDriverView", new[] { "Fenvevo P1,SELA-PC", "Fenvevo P2,SELA-PC" }, "Fenvevo P3,SELA-PC", (Action)(() => HostInfoManager.Instance.HandleUpdateDriver(null, new GlobalEventArgs("HOST_UPDATE_DRIVER")))),
                Tuple.Create("HostQueueView", new[] { "Office,SELA-PC", "Lobby,SELA-PC" }, "Store,SELA-PC", (Action)(() => HostInfoManager.Instance.HandleUpdateQueue(null, new GlobalEventArgs("HOST_UPDATE_QUEUE")))),
            };
            foreach (var view in views)
            {
                DefaultHostManagerView shown = HostWorkbench.Show<DefaultHostManagerView>(view.Item1);
                // Refreshes first so the view shows the stored items before they are selected.
                HostWorkbench.Ui(view.Item4);
                HostWorkbench.Ui(() => shown.SetSelectedItems(view.Item2.ToList()));

                // The spooler changed: a new host is stored, or the host has a new driver and queue.
                if (view.Item1 == "HostView")
                    HostWorkbench.Respond(HostWorkbench.Host("SELC-PC", "10.1.0.92"), new List<DriverValue>(), new List<QueueValue>());
                else
                    HostWorkbench.Respond(HostWorkbench.Host("SELA-PC", "10.1.0.90"), drivers.Concat(new[] { Driver("SELA-PC", "Fenvevo P3") }).ToList(),
                        queues.Concat(new[] { Queue("SELA-PC", "Store", "Fenvevo P3") }).ToList());
                // The refresh after the change must add the new item while keeping both selected
                // items selected.
                HostWorkbench.Ui(view.Item4);
                List<string> afterRefresh = OnUi(() => shown.SelectedItemIds);
                // The quick search keeps the selection the same way.
                ToolStripTextBox search = OnUi(() => HostWorkbench.Find<ToolStrip>(shown.ContentView).Items.OfType<ToolStripTextBox>().Single());
                // The text is set and cleared in separate calls, so the filter is applied before
                // it is removed.
                HostWorkbench.Ui(() => search.Text = "SEL");
                HostWorkbench.Ui(() => search.Text = "");

                // All ids include rows the filter would hide, so the new item is checked against
                // the full set; selections are compared without regard to order.
                List<string> all = OnUi(() => ((Fenvevo.Host.Applications.HostInfo.Gui.BaseViewControl)shown.ContentView).GetAllItemIds());
                Assert.Contains(view.Item3, all);
                Assert.Equal(view.Item2.OrderBy(id => id), afterRefresh.OrderBy(id => id));
                Assert.Equal(view.Item2.OrderBy(id => id), OnUi(() => shown.SelectedItemIds).OrderBy(id => id));
            }
        }

        [Fact]
        public void RefreshingAHostPollsItAndStoresTheResult()
        {
            // The spooler has one driver with a display version, which the poll of the local host
            // should find.
            HostWorkspace.SetSpooler("<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='Windows x64' version='3' displayVersion='2.1.0.0' />");
            HostWorkbench.Show<HostManagerView>("HostView");
            string machine = Environment.MachineName.ToUpperInvariant();

            string session = null;
            // The predicate reads the session variable, which the action sets from RefreshHosts'
            // return value. Only a response carrying that session is matched.
            GlobalEventArgs response = HostWorkspace.WaitFor("HOST_POLLING_RESPONSE", e => (string)e["session"] == session,
                () => session = HostInfoManager.Instance.RefreshHosts(new List<string> { "localhost" }));

            Assert.NotNull(response);
            // No subscription handles the response, so the test passes it to the manager, which
            // stores the host under the upper-case machine name.
            HostInfoManager.Instance.HandlePollingResponse(null, response);
            Assert.NotNull(HostDataManager.Instance.GetHostById(machine));
            Assert.Contains(HostDataManager.Instance.GetDriversByHost(machine), d => d.DriverName == "Fenvevo P1");
        }
    }
}
