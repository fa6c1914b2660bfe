using System;
using System.IO;
using System.Threading;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Workspace;
using Fenvevo.Host.Data.WorkspaceMigration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvevoHost.Tests
{
    /// <summary>
    /// One workspace (Firebird database with the host tables) for the whole test run, because the host
    /// data manager loads it once per process; the helper programs the host controller started are
    /// told to quit at the end.
    /// </summary>
    public class HostWorkspace : IDisposable
    {
        public static readonly string Directory = Path.Combine(Path.GetTempPath(), "fenvevo-host-" + Guid.NewGuid().ToString("N"));

        public HostWorkspace()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIREBIRD_LOCK")))
            {
                Environment.SetEnvironmentVariable("FIREBIRD_LOCK", "/tmp/firebird-lock");
            }
            System.IO.Directory.CreateDirectory(Environment.GetEnvironmentVariable("FIREBIRD_LOCK"));
            WorkspaceManager.Instance.OpenWorkspace(Directory, new[] { new HostWSMigration() });
        }

        public void Dispose()
        {
            Fenvevo.Host.HostController.HostController.Instance.ShutDown(true);
            if (System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.Delete(Directory, true);
            }
        }

        /// <summary>Writes the spooler state that the helper program serves for this machine.</summary>
        public static void SetSpooler(string xml)
        {
            string dir = Path.GetDirectoryName(typeof(HostWorkspace).Assembly.Location);
            File.WriteAllText(Path.Combine(dir, "KmHostInst.xml"), "<Spooler>" + xml + "</Spooler>");
        }

        /// <summary>Waits for the next event of that name whose arguments satisfy the filter.</summary>
        public static GlobalEventArgs WaitFor(string eventName, Func<GlobalEventArgs, bool> filter, Action start)
        {
            GlobalEventArgs received = null;
            ManualResetEvent done = new ManualResetEvent(false);
            GlobalEventHandler handler = delegate(object sender, GlobalEventArgs e)
            {
                if (filter(e))
                {
                    received = e;
                    done.Set();
                }
            };
            EventManagerFactory.GetEventManager().AddHandler(eventName, handler);
            try
            {
                start();
                done.WaitOne(60000);
            }
            finally
            {
                EventManagerFactory.GetEventManager().RemoveHandler(eventName, handler);
            }
            return received;
        }
    }

    [CollectionDefinition("Host")]
    public class HostCollection : ICollectionFixture<HostWorkspace>
    {
    }
}
