// Stand-in for the device plug-ins' window helper (CommonDeviceProperties.WindowManager): dialogs take the
// workbench's icon and open centred on their owner window.
using System.Windows.Forms;

namespace Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager
{
    /// <summary>Keeps one open dialog per key (a dialog type and an item), and a limit of open dialogs per type.</summary>
    public interface IWindowManager
    {
        string GenerateKey(System.Type type, string id);

        Form GetDialogWindow(string key);

        void SetDialogWindow(string key, Form form);

        bool IsMaximumWindowsOpened(System.Type type);

        void CenterFormTo(Form form, Form owner);
    }

    public class WindowManager : IWindowManager
    {
        /// <summary>Open dialogs of one type at most.</summary>
        public const int MaximumWindowsPerType = 10;

        private static readonly WindowManager instance = new WindowManager();
        private readonly System.Collections.Generic.Dictionary<string, Form> dialogs = new System.Collections.Generic.Dictionary<string, Form>();

        public string GenerateKey(System.Type type, string id)
        {
            return type.FullName + "|" + id;
        }

        /// <summary>The open dialog under the key; null when there is none or it was closed.</summary>
        public Form GetDialogWindow(string key)
        {
            Form form;
            return dialogs.TryGetValue(key, out form) && !form.IsDisposed ? form : null;
        }

        /// <summary>Keeps the dialog under the key until it closes.</summary>
        public void SetDialogWindow(string key, Form form)
        {
            dialogs[key] = form;
            form.FormClosed += delegate { dialogs.Remove(key); };
        }

        public bool IsMaximumWindowsOpened(System.Type type)
        {
            int count = 0;
            foreach (Form form in dialogs.Values)
                if (form.GetType() == type && !form.IsDisposed)
                    count++;
            return count >= MaximumWindowsPerType;
        }

        public static WindowManager Instance()
        {
            return instance;
        }

        /// <summary>Gives the form the icon of the program's main window.</summary>
        public static void SetFormIcon(Form form)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main != form && main.Icon != null)
            {
                form.Icon = main.Icon;
            }
        }

        /// <summary>Opens the form centred on the owner window (on the screen when there is none).</summary>
        public void CenterFormTo(Form form, Form owner)
        {
            if (owner == null || owner.IsDisposed || !owner.Visible)
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                return;
            }
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
        }
    }
}
