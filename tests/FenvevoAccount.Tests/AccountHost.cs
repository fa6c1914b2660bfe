/*
 * Starts the host once per test run on a new temp workspace, with its workbench window on a
 * dedicated STA thread running the WinForms message loop. The first Workbench read calls Start
 * under a lock; OnUi, SelectView and Restart then act on that window, so UI work runs on the
 * thread that built it. Scalar and Execute open a connection per call and bind values as unnamed
 * parameters in argument order. SmtpListener is separate: a one-session SMTP server on a free
 * loopback port whose text and recipients a test reads after Wait.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Core.Extension;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Workbench;

// The test classes share one host example and its workspace.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FenvevoAccount.Tests
{
    /// <summary>
    /// The host example, started once for the test run on a workspace of its own: add-in files,
    /// workspace migration, activators, and the workbench window on a UI thread of its own.
    /// </summary>
    internal static class AccountHost
    {
        /// <summary>
        /// Held during Start, so concurrent readers of Workbench wait until the window exists and
        /// only one start runs at a time.
        /// </summary>
        private static readonly object sync = new object();

        /// <summary>An account with a copy limit, or none for 0.</summary>
        internal static AccountsValue Account(string id, string name, int copyLimit)
        {
            AccountsValue account = new AccountsValue(id);
            account.AccountName = name;
            // The copy total is set to the limit even when the limit is 0, so only the limit kind
            // tells the two apart: a limit of 500 gets CounterLimit, while Account("200",
            // "Design", 0) gets OFF.
            account.BalItemValue = new AccountsBalanceItemValue(0) { BalItem_CopyTotal = copyLimit };
            account.BalLimitValue = new AccountsBalanceLimitValue(0) { BalLim_CopyTotal = copyLimit > 0 ? balanceLimits.CounterLimit : balanceLimits.OFF };
            return account;
        }
        /// <summary>
        /// Null until the first Workbench read. If the start fails before the window is built, it
        /// stays null, so the next read calls Start again on a new workspace.
        /// </summary>
        private static WorkbenchForm workbench;
        private static TreeView viewTree;
        private static List<IActivator> activators;
        private static readonly Dictionary<string, string[]> noArgs = new Dictionary<string, string[]>();

        public static string Workspace { get; private set; }

        public static WorkbenchForm Workbench
        {
            get
            {
                lock (sync)
                {
                    if (workbench == null)
                    {
                        Start();
                    }
                    return workbench;
                }
            }
        }

        private static void Start()
        {
            // Set only when absent or empty, so an outside value wins; the directory is created
            // for whichever value is in force.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIREBIRD_LOCK")))
            {
                Environment.SetEnvironmentVariable("FIREBIRD_LOCK", "/tmp/firebird-lock");
            }
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("FIREBIRD_LOCK"));
            Workspace = Path.Combine(Path.GetTempPath(), "fenvevo-account-" + Guid.NewGuid().ToString("N"));
            Exception error = null;
            // Set by the UI thread after the start has either succeeded or failed, so the caller
            // never waits forever.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(delegate ()
            {
                try
                {
                    activators = FenvevoHost.Program.Start(Workspace);
                    workbench = new WorkbenchForm("Fenvevo");
                    workbench.Show();
                }
                catch (Exception e)
                {
                    // Kept rather than thrown, because an unhandled exception on this thread would
                    // end the process instead of reaching the caller, which rethrows it.
                    error = e;
                }
                ready.Set();
                if (error == null)
                {
                    Application.Run(workbench);
                }
            });
            // A background thread, so the running message loop does not keep the test process
            // alive when the run ends.
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            if (error != null)
            {
                throw new InvalidOperationException("The host example did not start", error);
            }
        }

        /// <summary>The host example closed and started again on the same workspace: activators stopped, a new
        /// workbench window (the old one hidden: the account views' grid is one for the process), activators started.</summary>
        public static void Restart()
        {
            // Hiding instead of closing also keeps Application.Run running the UI loop, since it
            // ends when its form closes. The new window is built on that same thread, so later
            // Invoke calls through it still reach the loop.
            OnUi(delegate
            {
                foreach (IActivator activator in activators)
                {
                    // Every activator is stopped before the new window exists, then started again
                    // in the same order only after it is shown.
                    activator.Stop(noArgs);
                }
                workbench.Hide();
                workbench = new WorkbenchForm("Fenvevo");
                workbench.Show();
                viewTree = null;
                foreach (IActivator activator in activators)
                {
                    activator.Start(noArgs);
                }
            });
        }

        /// <summary>Selects the manager view with the id in the view tree (on the UI thread).</summary>
        public static void SelectView(string viewId)
        {
            // Only top-level nodes are compared; an id found on none of them gives
            // ArgumentException.
            TreeView tree = viewTree ?? (viewTree = Find<TreeView>(Workbench));
            foreach (TreeNode node in tree.Nodes)
            {
                IManagerView view = node.Tag as IManagerView;
                if (view != null && view.ViewId == viewId)
                {
                    tree.SelectedNode = node;
                    return;
                }
            }
            throw new ArgumentException("No view " + viewId);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first: a child is tested itself, then all its descendants, before the next
                // sibling; the result is null when no T exists anywhere below parent.
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Runs the code on the workbench's UI thread.</summary>
        public static T OnUi<T>(Func<T> code)
        {
            // Invoke blocks until the code has run on the window's thread and hands back its
            // result as object, hence the cast. An exception from the code comes out of Invoke to
            // the caller.
            return (T)Workbench.Invoke(code);
        }

        public static void OnUi(Action code)
        {
            Workbench.Invoke(code);
        }

        public static object Scalar(string sql, params object[] values)
        {
            // Each call opens and disposes its own connection; ExecuteScalar gives the first
            // column of the first row, or null when there are no rows.
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                using (DbCommand command = Command(connection, sql, values))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        public static void Execute(string sql, params object[] values)
        {
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                using (DbCommand command = Command(connection, sql, values))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        private static DbCommand Command(DbConnection connection, string sql, object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Parameters get no names and follow the order of values, so they can only match the
            // SQL's placeholders by position.
            foreach (object value in values)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    /// <summary>
    /// A one-message SMTP server on 127.0.0.1: it accepts one mail and keeps its text.
    /// </summary>
    internal sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free loopback port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly ManualResetEvent received = new ManualResetEvent(false);
        private readonly List<string> recipients = new List<string>();

        public SmtpListener()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public string Data { get; private set; }

        public List<string> Recipients
        {
            get { return recipients; }
        }

        /// <summary>Waits for the mail; false when none came in time.</summary>
        public bool Wait(TimeSpan timeout)
        {
            // Because received is also set when the session ends without a mail, true only means
            // Serve has finished; Data can still be null.
            return received.WaitOne(timeout);
        }

        private void Serve()
        {
            try
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII))
                {
                    // SMTP replies end in CRLF, and AutoFlush sends each one at once, since the
                    // client waits for it before its next command.
                    writer.NewLine = "\r\n";
                    writer.AutoFlush = true;
                    writer.WriteLine("220 localhost");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The verb is the first four characters upper-cased, or the whole line
                        // when it is shorter: "rcpt to:<a@b>" gives "RCPT".
                        string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                        if (verb == "DATA")
                        {
                            writer.WriteLine("354 end with <CRLF>.<CRLF>");
                            StringBuilder data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                            {
                                data.AppendLine(line);
                            }
                            Data = data.ToString();
                            writer.WriteLine("250 queued");
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                        {
                            if (verb == "RCPT")
                            {
                                // Keeps what follows the first colon, trimmed: "RCPT TO: <a@b>"
                                // gives "<a@b>". With no colon, IndexOf gives -1 and the whole
                                // line is kept.
                                recipients.Add(line.Substring(line.IndexOf(':') + 1).Trim());
                            }
                            writer.WriteLine("250 OK");
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            finally
            {
                // Set in finally, so Wait wakes even when the client drops or the socket fails.
                received.Set();
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
