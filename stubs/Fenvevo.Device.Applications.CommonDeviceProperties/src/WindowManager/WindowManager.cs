// Stand-in for the device plug-ins' window helper (CommonDeviceProperties.WindowManager): dialogs take the
// workbench's icon and open centred on their owner window.
using System.Windows.Forms;

namespace Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager
{
    public class WindowManager
    {
        private static readonly WindowManager instance = new WindowManager();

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
