using System;
using System.Windows.Forms;

namespace SELLELOR.Applications.MainDialog.Application
{
    /// <summary>
    /// Asks a question with Yes, No and Cancel. ShowDialog returns the button pressed; closing the
    /// window counts as Cancel.
    /// </summary>
    public partial class ConfirmationDlg : Form
    {
        public ConfirmationDlg(string message, string caption)
        {
            InitializeComponent();
            this.labelMessage.Text = message;
            this.Text = caption;
        }
    }
}
