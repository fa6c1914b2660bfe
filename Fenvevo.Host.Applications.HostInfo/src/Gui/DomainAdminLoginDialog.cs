/*
 * Lets the user choose between the current login and an entered user name, password and domain for
 * domain access, and stores the choice in HostInfoManager.Instance.DomainLogin. On construction
 * the domain list is filled from discovery, and any stored login that has a user name is loaded
 * back into the fields. The radio buttons decide which fields are enabled. OK validates, saves and
 * closes; Cancel closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ICSharpCode.Core;

using Fenvevo.Host.Services.HostDiscovery;
using Fenvevo.Host.Applications.HostInfo.Model;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo.Gui
{
    public partial class DomainAdminLoginDialog : Form
    {
        public DomainAdminLoginDialog()
        {
            InitializeComponent();

            InitData();
        }

        #region Private Method
        private void InitData()
        {
            cbxDomain.Items.Clear();
            cbxDomain.Items.AddRange(DiscoveryManager.Instance.FindDomains().ToArray());

            // A stored login counts only when its user name is non-empty; otherwise the designer
            // default, the current login, stays selected.
            HostLoginInfo info = HostInfoManager.Instance.DomainLogin;
            if (info != null && info.UserName.Length > 0)
            {
                this.rdbCurrentLogin.Checked = false;
                // Changing the radio buttons raises CheckedChanged, so ResetSelections runs and
                // enables the user, password and domain fields.
                this.rdbSpecifyDomain.Checked = true;
                this.txbUser.Text = info.UserName;
                this.txbPassword.Text = info.Password;
                this.cbxDomain.SelectedItem = info.Domain;

                // A domain that is not among the discovered ones cannot be selected as an item, so
                // it is written into the editable text instead.
                if (cbxDomain.SelectedItem == null)
                {
                    this.cbxDomain.Text = info.Domain;
                }
            }
        }

        private void ResetSelections()
        {
            txbUser.Enabled = rdbSpecifyDomain.Checked;
            txbPassword.Enabled = rdbSpecifyDomain.Checked;
            cbxDomain.Enabled = rdbSpecifyDomain.Checked;
        }
        #endregion
        
        #region Event Handler

        private void rdbCurrentLogin_CheckedChanged(object sender, EventArgs e)
        {
            ResetSelections();
        }

        private void rdbSpecifyDomain_CheckedChanged(object sender, EventArgs e)
        {
            ResetSelections();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateInput())
            {
                return;
            }

            // Choosing the current login replaces any stored credentials with a new HostLoginInfo
            // that has no fields set here.
            if (rdbCurrentLogin.Checked )
            {
               HostInfoManager.Instance.DomainLogin = new HostLoginInfo();
            }
            else if (rdbSpecifyDomain.Checked)
            {
                HostLoginInfo info = new HostLoginInfo();
                info.UserName = txbUser.Text;
                info.Password = txbPassword.Text;
                // Text is read rather than SelectedItem, so a domain typed by hand is kept.
                info.Domain = cbxDomain.Text;
                
                HostInfoManager.Instance.DomainLogin = info;

            }

            Close();
        }

        private bool ValidateInput()
        {
            // Only the user name is required; the password and domain may be left empty.
            if (rdbSpecifyDomain.Checked && txbUser.Text.Length < 1)
            {
                MessageBox.Show(this, ResourceService.GetString("user_name_empty"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion

        #region Help Event Handler
        private void DomainAdminLoginDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(new Form(), WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "76320.html");
        }
        #endregion
    }
}
