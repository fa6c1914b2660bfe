/*
 * Tests the printer upgrade and uninstall wizards and their controllers against the spooler
 * description in KmHostInst.xml. The constructor rewrites that description before every test, and
 * SpoolerState and Names read it back afterwards to see what was removed or installed. Native and
 * Other pick the environment strings for this machine's architecture and the opposite one, so the
 * same data works on 32- and 64-bit machines. UI tests open windows through HostWorkbench, act on
 * the window's thread through Ui and OnUi, and poll with WaitUntil until a dialog settles.
 * Thread-class tests run an uninstall work item, then check the spooler and the log file it wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI;
using PrinterUpgradeController = Fenvevo.Host.Applications.PrinterUpgradeWizard.PrinterUpgradeController;
using PrinterUpgradeParam = Fenvevo.Host.Applications.PrinterUpgradeWizard.PrinterUpgradeParam;
using PrinterDriverParam = Fenvevo.Host.Applications.PrinterUpgradeWizard.PrinterDriverParam;
using Fenvevo.Host.HostController;
using Xunit;
using UnStrings = Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources.StringResources;
using UpStrings = Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources;

namespace FenvevoHost.Tests
{
    /// <summary>
    /// The uninstall wizards' work (parts 004 and 030) on this machine's spooler, served by the helper
    /// stand-in: what the thread classes remove and what their log says.
    /// </summary>
    [Collection("Host")]
    public class PrinterWizardTests
    {
        /// <summary>
        /// On a 64-bit OS, Native is "Windows x64" and Other is "Windows NT x86"; on a 32-bit OS
        /// the two are swapped.
        /// </summary>
        private static readonly string Native = Environment.Is64BitOperatingSystem ? "Windows x64" : "Windows NT x86";
        private static readonly string Other = Environment.Is64BitOperatingSystem ? "Windows NT x86" : "Windows x64";

        /// <summary>
        /// P1 exists in both environments, P2 only in the native one and P3 only in the other one.
        /// Office and Lobby use P1 and Store uses P2, so removing only some of P1's printers leaves
        /// the driver in use, and P3 exercises the additional-driver path on its own.
        /// </summary>
        private static readonly string Spooler =
            "<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='" + Native + "' inf='p1.inf' version='3' displayVersion='2.1.0.0' />" +
            "<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='" + Other + "' inf='p1.inf' version='3' displayVersion='2.1.0.0' />" +
            "<Driver name='Fenvevo P2' manufacturer='Fenvevo' environment='" + Native + "' inf='p2.inf' version='3' displayVersion='1.0.0.0' />" +
            "<Driver name='Fenvevo P3' manufacturer='Fenvevo' environment='" + Other + "' inf='p3.inf' version='3' displayVersion='1.0.0.0' />" +
            "<Port name='IP_127.0.0.1' monitor='Standard TCP/IP Port' address='127.0.0.1' />" +
            "<Printer name='Office' driver='Fenvevo P1' port='IP_127.0.0.1' share='' default='1' />" +
            "<Printer name='Lobby' driver='Fenvevo P1' port='IP_127.0.0.1' share='' default='0' />" +
            "<Printer name='Store' driver='Fenvevo P2' port='IP_127.0.0.1' share='' default='0' />";

        /// <summary>
        /// Runs once, before the first instance of the class is created, so the registered strings
        /// are there for every test.
        /// </summary>
        static PrinterWizardTests()
        {
            // What the host does with the plug-in's activator: its strings are registered.
            new Fenvevo.Host.Applications.PrinterUnInstallationWizard.Activator().Initialize(new Dictionary<string, string[]>());
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from the full Spooler no
        /// matter what an earlier test removed. It also registers empty login info for localhost.
        /// </summary>
        public PrinterWizardTests()
        {
            HostWorkspace.SetSpooler(Spooler);
            HostInfoManager.Instance.SetHostLoginInfo("localhost", new HostLoginInfo());
        }

        /// <summary>
        /// Reads a value through HostWorkbench.Ui by assigning it to a captured local, which is
        /// returned after Ui returns. If the delegate never ran, the result is default(T).
        /// </summary>
        private static T OnUi<T>(Func<T> read)
        {
            T value = default(T);
            HostWorkbench.Ui(() => value = read());
            return value;
        }

        /// <summary>
        /// Reloads the file on every call, so it shows the changes the host code made after the
        /// test's work.
        /// </summary>
        private static XElement SpoolerState()
        {
            string dir = Path.GetDirectoryName(typeof(HostWorkspace).Assembly.Location);
            return XDocument.Load(Path.Combine(dir, "KmHostInst.xml")).Root;
        }

        /// <summary>
        /// A null environment means any environment. With the initial Spooler, Names("Driver",
        /// Native) yields P1 and P2, and Names("Printer") yields Office, Lobby and Store.
        /// </summary>
        private static IEnumerable<string> Names(string element, string environment = null)
        {
            return SpoolerState().Elements(element)
                .Where(e => environment == null || (string)e.Attribute("environment") == environment)
                .Select(e => (string)e.Attribute("name"));
        }

        /// <summary>
        /// Bit_Type is set true exactly on a 32-bit OS. The controller calls further down pass the
        /// same negated flag.
        /// </summary>
        private static HostProperties Host(params PrinterDriverParameters[] drivers)
        {
            HostProperties host = new HostProperties("localhost");
            host.Bit_Type = !Environment.Is64BitOperatingSystem;
            host.PrinterDriverProperties.AddRange(drivers);
            return host;
        }

        /// <summary>
        /// The printer names listed here are the printers that the uninstall tests expect to be
        /// removed along with the driver.
        /// </summary>
        private static PrinterDriverParameters Driver(string name, bool check, params string[] printers)
        {
            PrinterDriverParameters driver = new PrinterDriverParameters();
            driver.DriverName = name;
            driver.DriverChecked = check;
            driver.PrinterNames.AddRange(printers);
            return driver;
        }

        /// <summary>
        /// Runs a wizard's work item as its thread pool does: on a worker, with the result tree's
        /// window made on this thread, so results are logged and posted to the tree.
        /// </summary>
        private static void RunOnWorker(TreeView tree, Func<object, object> workItem)
        {
            // The handle is created on the test thread before the worker starts, so it already
            // exists when the work item posts its results to the tree.
            tree.CreateControl();
            // The work item gets null as its state argument.
            System.Threading.Thread worker = new System.Threading.Thread(() => workItem(null));
            worker.Start();
            // Fails the test if the work item has not finished within 60 seconds.
            Assert.True(worker.Join(60000));
        }

        [Fact]
        public void HostViewUpgradeListsTheSelectedHostsDriversAndGoesOnToTheInfStep()
        {
            // Host rows are keyed by the upper-case machine name, which matches how polling
            // reports this machine.
            string machine = Environment.MachineName.ToUpperInvariant();
            HostInfoManager.Instance.SetHostLoginInfo(machine, new HostLoginInfo());
            HostManagerView hosts = HostWorkbench.Show<HostManagerView>("HostView");
            // Feeds a polling response for this host with empty lists, then waits until the host
            // view data has a row for it before selecting it.
            HostWorkbench.Respond(HostWorkbench.Host(machine, "127.0.0.1"), new List<DriverValue>(), new List<QueueValue>());
            HostWorkbench.WaitForRow(HostInfoManager.Instance.GetHostViewData, "HOST_NAME = '" + machine + "'");
            HostWorkbench.Ui(() => hosts.SetSelectedItems(new List<string> { machine }));
            Form wizard = null;
            TreeView drivers = null;
            Control infStep = null;

            // The menu command, on the window's thread; its dialog runs there. The first step has settled
            // when its drivers are listed and its loading label is hidden.
            HostWorkbench.Form.BeginInvoke(new Action(() => new Fenvevo.Host.Applications.PrinterUpgradeWizard.HostUpgradePrinterCommand().Run()));
            // Settled means that a BaseHostUpgradeDlg is open, its first TreeView has nodes and
            // lbMsg is hidden. The assignments inside the condition keep the dialog and the tree
            // for the later steps.
            HostWorkbench.WaitUntil(() => OnUi(() => (wizard = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "BaseHostUpgradeDlg")) != null
                && (drivers = HostWorkbench.Find<TreeView>(wizard)) != null && drivers.Nodes.Count > 0 && !wizard.Controls.Find("lbMsg", true)[0].Visible));
            // The children of the first root node, which the assertion expects to be P1 twice and
            // P2 once.
            string[] listed = OnUi(() => drivers.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            HostWorkbench.Ui(delegate
            {
                // The user checks the driver of Store (Space on the selected node) and presses Next.
                drivers.SelectedNode = drivers.Nodes[0].Nodes[2];
                // OnKeyDown is protected, so it is called through reflection with Space on the
                // third child, P2, to check it the way a key press would.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(drivers, new object[] { new KeyEventArgs(Keys.Space) });
                ((Button)wizard.Controls["buttonNext"]).PerformClick();
            });
            // Waits until the HVSelectDriverINF step is among the wizard's controls and its tree
            // has nodes.
            HostWorkbench.WaitUntil(() => OnUi(() => (infStep = wizard.Controls.Cast<Control>().FirstOrDefault(c => c.GetType().Name == "HVSelectDriverINF")) != null
                && HostWorkbench.Find<TreeView>(infStep).Nodes.Count > 0));
            string[] inf = OnUi(() => HostWorkbench.Find<TreeView>(infStep).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // Closes the wizard so that it is not still open when the next test starts.
            HostWorkbench.Ui(() => wizard.Close());

            Assert.Equal(new[] { "Fenvevo P1", "Fenvevo P1", "Fenvevo P2" }, listed);
            Assert.Equal(new[] { "Fenvevo P2[1.0.0.0]" }, inf);
        }

        [Fact]
        public void HostViewUninstallRemovesTheCheckedPrintersThenTheirDriverAndLogsEachOnce()
        {
            UnInstallationParam param = new UnInstallationParam();
            // Office and Lobby are the only printers on P1, so removing both frees the driver for
            // removal.
            param.HostPropertyList.Add(Host(Driver("Fenvevo P1", true, "Office", "Lobby")));
            TreeView tree = new TreeView();
            TreeNode hostNode = tree.Nodes.Add("localhost");
            hostNode.Nodes.Add("Fenvevo P1");
            string log = Path.GetTempFileName();

            // The tree mirrors the parameters: a host node with one child for each driver.
            RunOnWorker(tree, new HVUnInstallThreadClass(0, param, hostNode.Nodes, new ProgressBar(), log).PrinterUnInstall);

            // Only Store survives, and P1 is gone from the native environment. P1's
            // other-architecture copy is not checked here.
            Assert.Equal(new[] { "Store" }, Names("Printer"));
            Assert.DoesNotContain("Fenvevo P1", Names("Driver", Native));
            string text = File.ReadAllText(log);
            // Each removed printer is logged as printer name, backslash, driver name.
            Assert.Contains("Office\\Fenvevo P1", text);
            Assert.Contains("Lobby\\Fenvevo P1", text);
            Assert.Contains(UnStrings.un_installed_driver, text);
            Assert.DoesNotContain(UnStrings.un_Installed_printerfailed, text);
            File.Delete(log);
        }

        [Fact]
        public void HostViewUninstallOfADriverStillUsedByAPrinterLeftInPlaceReportsItInUse()
        {
            UnInstallationParam param = new UnInstallationParam();
            // Only Office is checked, so Lobby still uses P1 after the run.
            param.HostPropertyList.Add(Host(Driver("Fenvevo P1", true, "Office")));
            TreeView tree = new TreeView();
            TreeNode hostNode = tree.Nodes.Add("localhost");
            hostNode.Nodes.Add("Fenvevo P1");
            string log = Path.GetTempFileName();

            RunOnWorker(tree, new HVUnInstallThreadClass(0, param, hostNode.Nodes, new ProgressBar(), log).PrinterUnInstall);

            // Office is removed, but P1 stays, and the log gives the driver-in-use message instead
            // of a removal.
            Assert.Equal(new[] { "Lobby", "Store" }, Names("Printer"));
            Assert.Contains("Fenvevo P1", Names("Driver", Native));
            Assert.Contains(UnStrings.driver_in_use, File.ReadAllText(log));
            File.Delete(log);
        }

        [Fact]
        public void HostViewUninstallRemovesAdditionalDriversOfTheOtherArchitectureOnly()
        {
            UnInstallationParam param = new UnInstallationParam();
            // A host with no checked drivers, only P3 as an additional driver, shown under the
            // additional-driver label node in the tree.
            HostProperties host = Host();
            host.AdditionalDriverNames.Add("Fenvevo P3");
            param.HostPropertyList.Add(host);
            TreeView tree = new TreeView();
            TreeNode hostNode = tree.Nodes.Add("localhost");
            hostNode.Nodes.Add(UnStrings.addl_driver).Nodes.Add("Fenvevo P3");
            string log = Path.GetTempFileName();

            RunOnWorker(tree, new HVUnInstallThreadClass(0, param, hostNode.Nodes, new ProgressBar(), log).PrinterUnInstall);

            // P3 is removed from the other environment, while P1's copy there stays because it was
            // not named.
            Assert.Equal(new[] { "Fenvevo P1" }, Names("Driver", Other));
            Assert.Contains("Fenvevo P3\\" + UnStrings.un_installed_addldriver, File.ReadAllText(log));
            File.Delete(log);
        }

        [Fact]
        public void DriverViewUninstallRemovesThePrintersTheDriverAndItsAdditionalDriver()
        {
            UnInstallationParam param = new UnInstallationParam();
            param.HostPropertyList.Add(Host(Driver("Fenvevo P1", true, "Office", "Lobby")));
            TreeView tree = new TreeView();
            // In the driver view the tree is turned around: the driver is the root and the host is
            // its child.
            tree.Nodes.Add("Fenvevo P1").Nodes.Add("localhost");
            string log = Path.GetTempFileName();

            // Called directly on the test thread without creating the tree's window, unlike the
            // host-view runs.
            new DVUnInstallThreadClass(param, 0, tree.Nodes, new ProgressBar(), log).PrinterUnInstall(null);

            Assert.Equal(new[] { "Store" }, Names("Printer"));
            // With every environment counted, P1 is gone from both, so its other-architecture copy
            // was removed as well.
            Assert.Equal(new[] { "Fenvevo P2", "Fenvevo P3" }, Names("Driver"));
            string text = File.ReadAllText(log);
            Assert.Contains(UnStrings.un_installed_driver, text);
            Assert.Contains(UnStrings.un_installed_addldriver, text);
        }

        [Fact]
        public void DeleteQueuesRemovesAFreeQueueAndListsABusyOnesHostQueueAndReasonUnderHeadedColumns()
        {
            // Marks Lobby busy, so deleting it is expected to fail while Store's deletion goes
            // through.
            HostWorkspace.SetSpooler(Spooler.Replace("name='Lobby'", "busy='1' name='Lobby'"));
            QueueManagerView queues = HostWorkbench.Show<QueueManagerView>("HostQueueView");
            HostWorkbench.Respond(HostWorkbench.Host("localhost", "10.9.9.9"), new List<DriverValue> { new DriverValue { HostName = "localhost", DriverName = "Fenvevo P1", DriverVersion = "1.0" } }, new[] { "Lobby", "Store" }
                .Select(name => new QueueValue { HostName = "localhost", QueueName = name, DriverName = "Fenvevo P1" }).ToList());
            // Raises the queue update so that the view loads the queues from the response just
            // given before they are selected.
            HostWorkbench.Ui(() => HostInfoManager.Instance.HandleUpdateQueue(null, new Fenvevo.Core.Services.Messaging.GlobalEventArgs("HOST_UPDATE_QUEUE")));
            // Selection keys take the form "queue,host".
            HostWorkbench.Ui(() => queues.SetSelectedItems(new List<string> { "Lobby,localhost", "Store,localhost" }));
            Form window = null;
            ListView rows = null;

            // The menu command on the window's thread, Yes to its question; the progress window waits for OK.
            HostWorkbench.Form.BeginInvoke(new Action(() => new DeleteQueueCommand().Run()));
            HostWorkbench.WaitUntil(() => OnUi(delegate
            {
                // Sets DialogResult to Yes on any open form that has a private msgbox_text field;
                // on a modal dialog this closes it with that answer. This is repeated on every
                // poll until the progress window is ready.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList().Where(f => f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null))
                    open.DialogResult = DialogResult.Yes;
                window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "LoadingWindow");
                // Ready means a LoadingWindow is open, its list has rows and its button reads OK.
                return window != null && (rows = HostWorkbench.Find<ListView>(window)).Items.Count > 0 && HostWorkbench.Find<Button>(window).Text == "OK";
            }));
            string[] headers = OnUi(() => rows.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
            // Single means that only Lobby's failure is listed and Store's success adds no row.
            string[] failed = OnUi(() => rows.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray());
            HostWorkbench.Ui(() => window.Close());

            Assert.Equal(new[] { "Host", "Queue", "Driver", "Port", "Result", "Details" }, headers);
            Assert.Equal(new[] { "localhost", "Lobby", "", "", UnStrings.un_Installed_printerfailed, "" }, failed);
            // Store is removed, Lobby stays because it was busy, and Office was never selected.
            Assert.Equal(new[] { "Office", "Lobby" }, Names("Printer"));
        }

        [Fact]
        public void DriverRemovalReportsTheHelpersCodes()
        {
            PrinterUnInstallController controller = new PrinterUnInstallController("localhost");

            // P2 is still used by Store at this point. Each call changes the spooler, so the
            // expected codes depend on this exact order.
            Assert.Equal(3001, controller.driverUnInstallation("Fenvevo P2", "localhost"));
            Assert.Equal(0, controller.printerUnInstallation("localhost", "Store", false));
            // Removing the same printer a second time gives a different code from the first
            // removal.
            Assert.Equal(1801, controller.printerUnInstallation("localhost", "Store", false));
            Assert.Equal("0", controller.dv_UnInstallation("Fenvevo P2", "localhost"));
            // P3 exists only in the other environment and is removed as an additional driver.
            Assert.Equal(0, controller.Add_driverUnInstallation("Fenvevo P3", "localhost"));
            // With the negated bit flag, both lists are expected to start with P1, the only driver
            // left in each environment.
            Assert.Equal("Fenvevo P1", controller.DriverList("localhost", !Environment.Is64BitOperatingSystem)[0].DriverName);
            Assert.Equal("Fenvevo P1", controller.AdditionalDriverList("localhost", !Environment.Is64BitOperatingSystem)[0].DriverName);
        }

        [Fact]
        public void UpgradeWizardListsTheDriversOfTheArchitectureItIsAskedFor()
        {
            HostWorkspace.SetSpooler(
                "<Driver name='Only32' manufacturer='Fenvevo' environment='Windows NT x86' version='3' />" +
                "<Driver name='Only64' manufacturer='Fenvevo' environment='Windows x64' version='3' />");
            PrinterUpgradeController controller = new PrinterUpgradeController("localhost");

            DriverList x86 = controller.DriverList("localhost", UpStrings.x_thirtytwo_bit);
            DriverList x64 = controller.DriverList("localhost", UpStrings.x_sixtyfour_bit);
            DriverList additionalTo32 = controller.AdditionalDriverList("localhost", UpStrings.x_thirtytwo_bit);

            Assert.Equal("Only32", Assert.Single(Enumerable.Range(0, x86.Count).Select(i => x86[i].DriverName)));
            Assert.Equal("Only64", Assert.Single(Enumerable.Range(0, x64.Count).Select(i => x64[i].DriverName)));
            Assert.Equal("Only64", additionalTo32[0].DriverName);
            Assert.NotNull(controller.IsDriverInstalled("localhost", "Only32", true));
            Assert.Null(controller.IsDriverInstalled("localhost", "Only32", false));
        }

        [Fact]
        public void UpgradeTakesAnInfNamingTheDriverWithAHigherVersionOnlyAndInstallsItsVersion()
        {
            string bits = Environment.Is64BitOperatingSystem ? UpStrings.x_sixtyfour_bit : UpStrings.x_thirtytwo_bit;
            string dir = Path.Combine(Path.GetTempPath(), "fenvevo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Writes a minimal printer INF with the given DriverVer version and one model listed
            // under the manufacturer section for this machine's architecture.
            Func<string, string, string, string> inf = (file, version, model) =>
            {
                string path = Path.Combine(dir, file);
                File.WriteAllText(path, "[Version]\r\nClass=Printer\r\nDriverVer=05/06/2024," + version + "\r\n[Manufacturer]\r\nFenvevo=M," +
                    (Environment.Is64BitOperatingSystem ? "NTamd64" : "NTx86") + "\r\n[M." + (Environment.Is64BitOperatingSystem ? "NTamd64" : "NTx86") +
                    "]\r\n\"" + model + "\" = Install\r\n");
                return path;
            };
            string higher = inf("higher.inf", "4.2.1.0", "Fenvevo P2"), lower = inf("lower.inf", "2.0.0.0", "Fenvevo P2"), other = inf("other.inf", "4.2.1.0", "Fenvevo P7");
            PrinterUpgradeController controller = new PrinterUpgradeController("localhost");
            // Index 1 in this machine's list is expected to be P2, which is checked at the start
            // of the try block.
            DriverObject installed = controller.DriverList("localhost", bits)[1];
            PrinterUpgradeParam parameters = new PrinterUpgradeParam();
            parameters.HostPropertyList.Add(new Fenvevo.Host.Applications.PrinterUpgradeWizard.HostProperties("localhost"));
            PrinterDriverParam driver = new PrinterDriverParam();
            driver.DriverName = installed.DriverName;
            driver.Driver_Bit_Type = bits;
            driver.INF_Driver_Version32bit = installed.Version;
            parameters.HostPropertyList[0].Printer_DriverParam.Add(driver);
            // Runs the same chain for each INF: checkDriverType on the file, checkVersion parsed
            // by parseAndconvert, then checkForDriver against the driver's parameters.
            Func<string, bool> check = path => controller.checkForDriver(0, controller.checkDriverType(path), driver.DriverName,
                controller.parseAndconvert(controller.checkVersion(path, "localhost")), parameters, path);
            try
            {
                Assert.Equal("Fenvevo P2", driver.DriverName);
                Assert.False(check(other));
                Assert.False(driver.IsDriverSupported);
                Assert.False(check(lower));
                Assert.True(check(higher));
                Assert.Equal(0, controller.DriverInstallation("localhost", driver.DriverName, higher, bits, false));
                // Single means that installing replaced P2's entry rather than adding a second
                // one, and the new version now shows in displayVersion.
                Assert.Equal("4.2.1.0", (string)SpoolerState().Elements("Driver").Single(d => (string)d.Attribute("name") == "Fenvevo P2").Attribute("displayVersion"));
            }
            finally
            {
                // Removes the INF folder even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AdditionalDriverIsInstalledForTheOtherArchitectureBesideTheHostsOwn()
        {
            string inf = Path.Combine(Path.GetTempPath(), "fenvevo-" + Guid.NewGuid().ToString("N") + ".inf");
            // This INF lists P2 under both the x86 and the amd64 sections, so it can serve either
            // architecture.
            File.WriteAllText(inf, "[Version]\r\nClass=Printer\r\nDriverVer=05/06/2024,4.2.1.0\r\n[Manufacturer]\r\nFenvevo=M,NTx86,NTamd64\r\n" +
                "[M.NTx86]\r\n\"Fenvevo P2\" = Install\r\n[M.NTamd64]\r\n\"Fenvevo P2\" = Install\r\n");
            PrinterUpgradeController controller = new PrinterUpgradeController("localhost");
            try
            {
                // The first argument is the same negated-OS flag used for Bit_Type. P2 ends up in
                // the other environment beside the native copy it already had.
                Assert.Equal(0, controller.driverInstallation(!Environment.Is64BitOperatingSystem, "Fenvevo P2", "localhost", inf, false));

                Assert.Contains("Fenvevo P2", Names("Driver", Other));
                Assert.Contains("Fenvevo P2", Names("Driver", Native));
            }
            finally
            {
                File.Delete(inf);
            }
        }
    }
}
