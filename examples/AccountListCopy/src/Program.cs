// Account-list copy example: does the multi-set wizard's part for the account list and no more. In the host
// example's workbench (Accounting Devices view) it creates 031's AccountListCopier, sets the source (a device
// of the workspace, or an account list file .xml/.csv), the targets (devices and/or one .xml/.csv file),
// optionally lets the user view and edit the list, runs PreCopy and Copy (the progress window lists each
// target's result), then prints each target device's accounts as the account data holds them after the copy.
// Start: AccountListCopy.exe <workspace folder> <source> <target>... [--edit] [--delete] [--reset]
namespace AccountListCopy
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Fenvevo.Account.Applications.AccountInfo;
    using Fenvevo.Account.Applications.MultiSet.Copiers;
    using Fenvevo.Account.Data.AccountInfoData;
    using Fenvevo.Core.Extension;
    using Fenvevo.Core.Workbench;
    using Fenvevo.Device.Applications.CommonMultiSet.Copiers;

    public static class Program
    {
        /// <summary>
        /// Arguments are split by prefix, not by position. With "ws dev1 out.csv --edit", values
        /// become [ws, dev1, out.csv] and options become [--edit], so options may appear anywhere.
        /// Main returns 2 on a usage error; otherwise it returns Copy's 0 or 1, or 1 if the window
        /// closes before Copy has set a result.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            List<string> values = new List<string>();
            List<string> options = new List<string>();
            foreach (string arg in args)
                (arg.StartsWith("--") ? options : values).Add(arg);
            // Fewer than three values means no target was given, and in that case nothing is
            // started.
            if (values.Count < 3)
            {
                Console.Error.WriteLine("AccountListCopy.exe <workspace folder> <source device or file> <target device or file>... [--edit] [--delete] [--reset]");
                return 2;
            }
            Application.EnableVisualStyles();
            List<IActivator> activators = FenvevoHost.Program.Start(values[0]);
            WorkbenchForm workbench = new WorkbenchForm("Fenvevo");
            int result = 1;
            // Copy runs only once the window is shown. The handler first selects the Accounting
            // Devices view, then uses BeginInvoke to post Copy, so Copy runs on the UI thread
            // after the handler has returned.
            workbench.Shown += delegate
            {
                SelectView(workbench, "accounting_devices");
                workbench.BeginInvoke((MethodInvoker)delegate
                {
                    result = Copy(values[1], values.GetRange(2, values.Count - 2), options);
                    // Closing the workbench ends Application.Run, so Main goes on to stop the
                    // activators and return the result.
                    workbench.Close();
                });
            };
            Application.Run(workbench);
            foreach (IActivator activator in activators)
                activator.Stop(new Dictionary<string, string[]>());
            return result;
        }

        private static int Copy(string source, List<string> targets, List<string> options)
        {
            AccountListCopier copier = new AccountListCopier();
            copier.DeletePreviousSettings = options.Contains("--delete");
            copier.ResetAccountCounters = options.Contains("--reset");
            try
            {
                // Sources and targets are told apart only by extension (see IsFile). Only an .xml
                // source is checked with IsCorrectFileType; a .csv source goes straight to
                // SetSourceFile.
                if (IsFile(source))
                {
                    if (Path.GetExtension(source).ToLower() == ".xml" && !copier.IsCorrectFileType(source))
                    {
                        Console.WriteLine("Source refused: " + source + " is not an account list file");
                        return 1;
                    }
                    copier.SetSourceFile(source);
                }
                else
                {
                    copier.SetSourceDevice(source);
                }
            }
            catch (SourceCommunicationException)
            {
                // A SourceCommunicationException from either source setter is reported as a
                // refused source and gives exit code 1.
                Console.WriteLine("Source refused: " + source);
                return 1;
            }
            if (!copier.IsSupportedBySource)
            {
                Console.WriteLine("Source not supported: " + source);
                return 1;
            }

            // Every target without an .xml or .csv extension is taken as a device. Of the file
            // targets, Find keeps only the first.
            List<string> devices = targets.FindAll(delegate(string target) { return !IsFile(target); });
            string file = targets.Find(IsFile);
            if (devices.Count > 0)
            {
                // The destination type comes from the first device's MODEL_NAME, and
                // IsSupportedByDestination is then checked for the whole device list.
                copier.SetDestinationType(AccountInfo.Instance.GetPropertyById(devices[0], "MODEL_NAME"));
                copier.SetDestinationDevices(devices);
                if (!copier.IsSupportedByDestination)
                {
                    Console.WriteLine("Targets not supported: " + string.Join(", ", devices.ToArray()));
                    return 1;
                }
            }
            // A file target is set whether or not devices were given, so one run can write to
            // devices and to a file.
            if (file != null)
                copier.SetDestinationFile(file);

            if (options.Contains("--edit"))
                copier.ViewAndEdit();
            // With --edit, ViewAndEdit runs before PreCopy and Copy, so any edits are made before
            // the copy starts.
            copier.PreCopy();
            copier.Copy();

            foreach (string device in devices)
            {
                Console.WriteLine("Device " + device + ":");
                foreach (Account account in AccountInfoMemoryDB.GetDeviceAccountObject(device, false, false).AccountsCounters)
                    Console.WriteLine("  " + account.AccountID + " " + account.AccountName + " print " + account.PrintTotalR + " colour " + account.PrintFullColorR + " copy " + account.CopyTotalR);
            }
            if (file != null)
                Console.WriteLine("File " + file + (File.Exists(file) ? ": " + new FileInfo(file).Length + " bytes" : ": not written"));
            return 0;
        }

        /// <summary>
        /// ToLower makes the test case-insensitive: "list.XML" gives ".xml" and counts as a file. A
        /// device id with no extension gives an empty extension and does not.
        /// </summary>
        private static bool IsFile(string value)
        {
            string extension = Path.GetExtension(value).ToLower();
            return extension == ".xml" || extension == ".csv";
        }

        /// <summary>
        /// Walks the controls depth-first and looks only at the top-level nodes of each TreeView it
        /// finds. Every node whose Tag is an IManagerView with the given ViewId is selected, so the
        /// last match wins. Controls that are not trees are searched recursively; a TreeView's own
        /// child controls are not.
        /// </summary>
        private static void SelectView(Control parent, string viewId)
        {
            foreach (Control child in parent.Controls)
            {
                TreeView tree = child as TreeView;
                if (tree == null)
                {
                    SelectView(child, viewId);
                    continue;
                }
                foreach (TreeNode node in tree.Nodes)
                {
                    IManagerView view = node.Tag as IManagerView;
                    if (view != null && view.ViewId == viewId)
                        tree.SelectedNode = node;
                }
            }
        }
    }
}
