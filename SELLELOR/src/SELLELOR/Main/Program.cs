using System;
using System.Windows.Forms;
using System.Threading;
using SELLELOR.Applications.MainDialog.GUI;
using SELLELOR.Main.GUI;

namespace SELLELOR.Main
{
    static class Program
    {
        /// <summary>
        /// Run SELLELOR to resident in memory
        /// </summary>
        [STAThread]
        static void Main()
        {
            // if SELLELOR is running then SELLELOR will be closed.
            Mutex memory = new Mutex(false, Application.ProductName);
            // WaitOne(0) tests without waiting. A second instance finds the mutex named by
            // ProductName held and exits without showing anything.
            if (memory.WaitOne(0, false))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                MainList.InitializeForm();
                Application.Run(new StartDialog());
            }
            // Keeps the mutex from being collected, and so released, while Application.Run is
            // going.
            GC.KeepAlive(memory);
            memory.Close();

        }
    }
}
