using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
    /// <summary>
    /// Child dialog of the distribution settings dialog: one destination folder with the user name
    /// and password used to reach it. The dialog is kept and reused; the properties hold the values
    /// between uses. OK is enabled only while a folder is entered.
    /// </summary>
    public partial class FolderDlg : Form
    {
        public enum mode { ADD_FOLDER, EDIT_FOLDER }

        private mode folderMode = mode.ADD_FOLDER;
        private FolderDialogMode dialogMode = FolderDialogMode.AddFolder;
        private List<string> folderLists = new List<string>();
        private string originalDestination = string.Empty;
        private string originalUsername = string.Empty;
        private string originalPassword = string.Empty;
        private bool valueChanged = false;

        public FolderDlg()
        {
            InitializeComponent();
        }

        public mode Mode
        {
            get { return folderMode; }
            set { folderMode = value; }
        }

        public FolderDialogMode DialogMode
        {
            get { return dialogMode; }
            set { dialogMode = value; }
        }

        public string Destination
        {
            get { return this.textBoxFolder.Text; }
            set { this.textBoxFolder.Text = value; }
        }

        public string Username
        {
            get { return this.textBoxUserName.Text; }
            set { this.textBoxUserName.Text = value; }
        }

        public string Password
        {
            get { return this.textBoxPassword.Text; }
            set { this.textBoxPassword.Text = value; }
        }

        public string DialogTitle
        {
            set { this.Text = value; }
        }

        /// <summary>
        /// The destinations the rule already has, upper-cased.
        /// </summary>
        public List<string> FolderLists
        {
            get { return folderLists; }
            set { folderLists = value; }
        }

        /// <summary>
        /// True when the dialog was closed with OK and the folder, user name or password differs
        /// from what it opened with.
        /// </summary>
        public bool ValueChanged
        {
            get { return valueChanged; }
        }

        /// <summary>
        /// The logged-on user as DOMAIN\user, the default user name of a new destination.
        /// </summary>
        public static string getFullUsername()
        {
            return Environment.UserDomainName + @"\" + Environment.UserName;
        }

        /// <summary>
        /// Each time the dialog opens, the values it opens with are remembered for ValueChanged.
        /// </summary>
        private void FolderDlg_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            originalDestination = Destination;
            originalUsername = Username;
            originalPassword = Password;
            textBoxFolder_TextChanged(sender, e);
            this.textBoxFolder.Select();
        }

        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            this.buttonOk.Enabled = !this.textBoxFolder.Text.Equals(string.Empty);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
            if (this.textBoxFolder.Text != "")
            {
                folderBrowserDlg.SelectedPath = this.textBoxFolder.Text;
            }
            if (folderBrowserDlg.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxFolder.Text = folderBrowserDlg.SelectedPath;
            }
        }

        private void FolderDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            valueChanged = (this.DialogResult == DialogResult.OK)
                && (Destination != originalDestination || Username != originalUsername || Password != originalPassword);
        }
    }
}
