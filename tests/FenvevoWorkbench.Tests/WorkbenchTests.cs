/*
 * Checks three workbench jobs. The SyreDor activator must register its resource strings.
 * VersionProvider's text must be "Version " plus the versioning assembly's informational version.
 * FenvevoHost.Program.Start on a new folder holding a saved QuickViews.xml must let a
 * WorkbenchForm show its menu, version text and two quick views. The last test also checks for two
 * tables in the database, and its finally block clears the Firebird pools and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Workbench;
using Fenvevo.Versioning;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.Core;
using Xunit;

namespace FenvevoWorkbench.Tests
{
    /// <summary>The workbench's jobs: 013's strings, 028's version text, the host example's start with its saved quick views.</summary>
    public class WorkbenchTests
    {
        [Fact]
        public void SyreDorActivatorRegistersItsStrings()
        {
            // Initialize gets an empty dictionary; the lookup below passes only if it registered
            // csv_file_filter.
            new Fenvevo.Account.Applications.SyreDor.Activator().Initialize(new Dictionary<string, string[]>());

            Assert.Equal("CSV files (*.csv)", ResourceService.GetString("csv_file_filter"));
        }

        [Fact]
        public void VersionTextComesFromTheVersioningAssembly()
        {
            // The workbench's neutral strings are registered before VersionProvider is read.
            ResourceService.RegisterNeutralStrings(new ResourceManager("Fenvevo.Core.Workbench.Resources.StringResources", typeof(WorkbenchForm).Assembly));
            // The expected text comes straight from the informational version attribute on
            // VersionProvider's assembly.
            string version = typeof(VersionProvider).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

            Assert.Equal("Version " + version, VersionProvider.AssemblyInformationalVersion);
        }

        [Fact]
        public void HostExampleShowsTheWorkbenchOnAMigratedWorkspace()
        {
            // Uses the same FIREBIRD_LOCK default and folder creation as the workspace tests.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIREBIRD_LOCK")))
                Environment.SetEnvironmentVariable("FIREBIRD_LOCK", "/tmp/firebird-lock");
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("FIREBIRD_LOCK"));
            string workspace = Path.Combine(Path.GetTempPath(), "fenvevo-host-" + Guid.NewGuid().ToString("N"));
            // Manual quick views that an earlier run saved, each clicked before its view.
            Directory.CreateDirectory(workspace);
            // Two QuickView entries, one for HostDriverView and one for HostQueueView, so two
            // quick-view nodes are expected in the tree.
            File.WriteAllText(Path.Combine(workspace, "QuickViews.xml"), "<QuickViews>"
                + "<QuickView view='HostDriverView' name='Drivers 1'><Property key='Type' value='2' /><Property key='Data' value='P1,PC' />"
                + "<Property key='Columns' value='DRIVER_NAME;HOST_NAME' /><Property key='ColumnWidth' value='200;160' /></QuickView>"
                + "<QuickView view='HostQueueView' name='Queues 1'><Property key='Type' value='2' /><Property key='Data' value='Q1,PC' />"
                + "<Property key='Columns' value='QUEUE_NAME;HOST_NAME' /><Property key='ColumnWidth' value='160;160' /></QuickView></QuickViews>");
            try
            {
                FenvevoHost.Program.Start(workspace);
                using (WorkbenchForm form = new WorkbenchForm("Fenvevo"))
                {
                    form.Show();
                    // Processes pending messages so the shown form is set up before its controls
                    // are inspected.
                    Application.DoEvents();

                    Assert.True(form.Visible);
                    Assert.Contains("File", form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                    // Only the first eight characters, "Version ", are compared, so the version
                    // number itself is not fixed.
                    Assert.Equal("Version ", form.Controls.OfType<StatusStrip>().Single().Items[0].Text.Substring(0, 8));
                    TreeView tree = form.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<TreeView>().Single();
                    // Quick views are the second level of the tree, the children of each top-level
                    // node.
                    List<TreeNode> quickViews = tree.Nodes.Cast<TreeNode>().SelectMany(node => node.Nodes.Cast<TreeNode>()).ToList();
                    Assert.Equal(2, quickViews.Count);
                    foreach (TreeNode quickView in quickViews)
                    {
                        // Selecting a node must leave the form with non-null ActiveContent,
                        // checked for each of the two nodes.
                        tree.SelectedNode = quickView;
                        Assert.NotNull(form.ActiveContent);
                    }
                    form.Close();
                }
                using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
                {
                    connection.Open();
                    DbCommand command = connection.CreateCommand();
                    // Both HOST_HOST_INFO and ACC_DEVICE must exist in the workspace database
                    // after the start.
                    command.CommandText = "select count(*) from rdb$relations where rdb$relation_name in ('HOST_HOST_INFO', 'ACC_DEVICE')";
                    Assert.Equal(2, Convert.ToInt32(command.ExecuteScalar()));
                }
            }
            finally
            {
                // Clears pooled connections so that none is left open on the database file when
                // the folder is deleted.
                FbConnection.ClearAllPools();
                if (Directory.Exists(workspace))
                    Directory.Delete(workspace, true);
            }
        }
    }
}
