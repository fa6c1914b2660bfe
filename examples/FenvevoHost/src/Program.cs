// Host example: does the workbench's part and no more. It reads the add-in files, opens or creates the
// workspace (each plug-in's IWSMigration builds its tables in a new one), initializes and starts each
// plug-in's activator, shows the workbench window and stops the activators when it closes. The
// workbench's settings are read from Fenvevo/FenvevoProperties.xml in the user's application data
// folder at start and saved there at exit.
// Start: FenvevoHost.exe [workspace folder]
namespace FenvevoHost
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using Fenvevo.Core.Extension;
    using Fenvevo.Core.Services.Configuration;
    using Fenvevo.Core.Services.Scheduler;
    using Fenvevo.Core.Workbench;
    using Fenvevo.Core.Workspace;
    using Fenvevo.Core.Workspace.ExtensionPoints;
    using ICSharpCode.Core;

    public static class Program
    {
        private static readonly Dictionary<string, string[]> noArgs = new Dictionary<string, string[]>();

        [STAThread]
        public static void Main(string[] args)
        {
            string workspaceDirectory = args.Length > 0 ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Fenvevo", "Workspace");
            Application.EnableVisualStyles();
            List<IActivator> activators = Start(workspaceDirectory);
            Application.Run(new WorkbenchForm("Fenvevo"));
            foreach (IActivator activator in activators)
                activator.Stop(noArgs);
            // The workbench's scheduler ends with it (under Mono its running Quartz loop would keep the process alive).
            SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler().Shutdown().Wait();
            PropertyService.Save();
        }

        /// <summary>The workbench's properties file.</summary>
        public static string PropertiesFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fenvevo", "FenvevoProperties.xml"); }
        }

        /// <summary>Everything before the window: add-in files, workspace, activators.</summary>
        public static List<IActivator> Start(string workspaceDirectory)
        {
            PropertyService.Load(PropertiesFile);
            ResourceService.RegisterNeutralStrings(new ResourceManager("Fenvevo.Core.Workbench.Resources.StringResources", typeof(WorkbenchForm).Assembly));
            AddInTree.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIns"));
            foreach (Codon feature in AddInTree.GetTreeNode("/Fenvevo/Features").Codons)
                Configuration.FeaturesInstalled.Add(feature.Id);
            WorkspaceManager.Instance.OpenWorkspace(workspaceDirectory,
                AddInTree.BuildItems<IWSMigration>("/Fenvevo/Workspace/Migration", null).ToArray());
            List<IActivator> activators = AddInTree.BuildItems<IActivator>("/Fenvevo/Activators", null);
            foreach (IActivator activator in activators)
                activator.Initialize(noArgs);
            foreach (IActivator activator in activators)
                activator.Start(noArgs);
            return activators;
        }
    }
}
