using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SELLELOR.Applications.MainDialog.GUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sellelor.Tests
{
    /// <summary>
    /// The stores keep their files in Data\ under the test's base directory; each test starts with it empty.
    /// </summary>
    internal static class TestData
    {
        // the stores add Data\ to the base directory as it is; under the test host it has no closing separator
        public static readonly string DataDir = AppDomain.CurrentDomain.BaseDirectory + "Data";

        public static void Reset()
        {
            if (Directory.Exists(DataDir))
            {
                Directory.Delete(DataDir, true);
            }
            MainList.InitializeForm();
        }

        public static string NewFolder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "sellelor-tests", name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < 30000)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
