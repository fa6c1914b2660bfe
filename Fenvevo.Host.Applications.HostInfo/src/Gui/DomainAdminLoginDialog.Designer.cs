namespace Fenvevo.Host.Applications.HostInfo.Gui
{
    partial class DomainAdminLoginDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DomainAdminLoginDialog));
            this.rdbCurrentLogin = new System.Windows.Forms.RadioButton();
            this.rdbSpecifyDomain = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txbUser = new System.Windows.Forms.TextBox();
            this.cbxDomain = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txbPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rdbCurrentLogin
            // 
            resources.ApplyResources(this.rdbCurrentLogin, "rdbCurrentLogin");
            this.rdbCurrentLogin.Checked = true;
            this.rdbCurrentLogin.Name = "rdbCurrentLogin";
            this.rdbCurrentLogin.TabStop = true;
            this.rdbCurrentLogin.UseVisualStyleBackColor = true;
            this.rdbCurrentLogin.CheckedChanged += new System.EventHandler(this.rdbCurrentLogin_CheckedChanged);
            // 
            // rdbSpecifyDomain
            // 
            resources.ApplyResources(this.rdbSpecifyDomain, "rdbSpecifyDomain");
            this.rdbSpecifyDomain.Name = "rdbSpecifyDomain";
            this.rdbSpecifyDomain.UseVisualStyleBackColor = true;
            this.rdbSpecifyDomain.CheckedChanged += new System.EventHandler(this.rdbSpecifyDomain_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txbUser
            // 
            resources.ApplyResources(this.txbUser, "txbUser");
            this.txbUser.Name = "txbUser";
            // 
            // cbxDomain
            // 
            resources.ApplyResources(this.cbxDomain, "cbxDomain");
            this.cbxDomain.FormattingEnabled = true;
            this.cbxDomain.Items.AddRange(new object[] {
            resources.GetString("cbxDomain.Items")});
            this.cbxDomain.Name = "cbxDomain";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txbPassword
            // 
            resources.ApplyResources(this.txbPassword, "txbPassword");
            this.txbPassword.Name = "txbPassword";
            this.txbPassword.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // DomainAdminLoginDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txbPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxDomain);
            this.Controls.Add(this.txbUser);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rdbSpecifyDomain);
            this.Controls.Add(this.rdbCurrentLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DomainAdminLoginDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DomainAdminLoginDialog_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbCurrentLogin;
        private System.Windows.Forms.RadioButton rdbSpecifyDomain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbUser;
        private System.Windows.Forms.ComboBox cbxDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txbPassword;
        private System.Windows.Forms.Label label4;
    }
}
