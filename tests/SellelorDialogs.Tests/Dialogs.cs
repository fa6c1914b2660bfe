using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SellelorDialogs.Tests
{
    /// <summary>
    /// Drives the dialogs as the settings hub shows them: the stores keep their files in Data\ under
    /// the test's base directory, private handlers are called as the controls call them, and every
    /// modal window that opens meanwhile is answered.
    /// </summary>
    internal static class Dialogs
    {
        // the stores add Data\ to the base directory as it is; under the test host it has no closing separator
        public static readonly string DataDir = AppDomain.CurrentDomain.BaseDirectory + "Data";

        public static void Reset()
        {
            if (Directory.Exists(DataDir))
            {
                Directory.Delete(DataDir, true);
            }
            Directory.CreateDirectory(DataDir);
        }

        public static string NewFolder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "sellelor-dialogs-tests", name);
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            Directory.CreateDirectory(path);
            return path;
        }

        public static T Show<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            return form;
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(object form, string handler, params object[] args)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            return method.Invoke(form, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Closes a dialog the way the user does, answering No to a save prompt.
        /// </summary>
        public static void CloseDropping(Form dialog)
        {
            Answer(() => dialog.Close(), DialogResult.OK, form => form.DialogResult = DialogResult.No);
        }

        /// <summary>
        /// Runs body and answers each modal window it opens: a message box is given answer and its
        /// text is returned in order; any other dialog goes to onDialog, which fills it and sets its
        /// DialogResult.
        /// </summary>
        public static List<string> Answer(Action body, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            List<string> messages = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // a dialog kept for reuse still holds its last DialogResult when it opens again on Mono
                    if (!open.Visible || !open.Modal || answered.Contains(open))
                    {
                        continue;
                    }
                    answered.Add(open);
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(open));
                        open.DialogResult = answer;
                    }
                    else if (onDialog != null)
                    {
                        onDialog(open);
                    }
                    else
                    {
                        open.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            try
            {
                body();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }
    }
}
