/*
 * Modal form that collects a driver INF path, typed or picked through a file browser, and reports
 * it through FilePath. The text box is the only store of the path, so callers can preset it before
 * showing the form and read it afterwards. OK and Cancel close the form with their dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// "Have disk" dialog: asks for the driver's INF file. FilePath holds the chosen file after OK.
    /// </summary>
    internal class HaveDiskDlg : Form
    {
        private TextBox textBoxPath = new TextBox();
        private Button buttonBrowse = new Button();
        private Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        public HaveDiskDlg()
        {
            Text = "Install From Disk";
            ClientSize = new Size(440, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.Text = "Copy manufacturer's files from:";
            label.SetBounds(12, 12, 300, 18);
            textBoxPath.Name = "textBoxPath";
            textBoxPath.SetBounds(12, 34, 320, 21);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Text = "Browse...";
            buttonBrowse.SetBounds(342, 32, 86, 25);
            buttonBrowse.Click += buttonBrowse_Click;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";
            buttonOk.SetBounds(256, 74, 80, 25);
            // Setting DialogResult lets this button close a modal ShowDialog call with OK without
            // a click handler; the path is not checked here.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.SetBounds(348, 74, 80, 25);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, textBoxPath, buttonBrowse, buttonOk, buttonCancel });
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string FilePath
        {
            // Returns whatever is in the text box, typed or browsed, with no check that the file
            // exists.
            get { return textBoxPath.Text; }
            set { textBoxPath.Text = value; }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Setup Information (*.inf)|*.inf";
                // The path is replaced only on OK; cancelling the browser keeps the earlier text.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxPath.Text = dialog.FileName;
            }
        }
    }
}
