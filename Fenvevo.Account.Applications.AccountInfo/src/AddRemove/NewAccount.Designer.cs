namespace Fenvevo.Account.Applications.AccountInfo.AddRemove
{
    partial class NewAccount
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAccount));
            this.lblAccID = new System.Windows.Forms.Label();
            this.lblAccName = new System.Windows.Forms.Label();
            this.lblAccSubName = new System.Windows.Forms.Label();
            this.tbAccID = new System.Windows.Forms.TextBox();
            this.tbAccName = new System.Windows.Forms.TextBox();
            this.tbAccSubName = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.columnHeaderDisplayName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIpAddress = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHostName = new System.Windows.Forms.ColumnHeader();
            this.cbRefresh = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblAccID
            // 
            resources.ApplyResources(this.lblAccID, "lblAccID");
            this.lblAccID.Name = "lblAccID";
            // 
            // lblAccName
            // 
            resources.ApplyResources(this.lblAccName, "lblAccName");
            this.lblAccName.Name = "lblAccName";
            // 
            // lblAccSubName
            // 
            resources.ApplyResources(this.lblAccSubName, "lblAccSubName");
            this.lblAccSubName.Name = "lblAccSubName";
            // 
            // tbAccID
            // 
            resources.ApplyResources(this.tbAccID, "tbAccID");
            this.tbAccID.Name = "tbAccID";
            // 
            // tbAccName
            // 
            resources.ApplyResources(this.tbAccName, "tbAccName");
            this.tbAccName.Name = "tbAccName";
            // 
            // tbAccSubName
            // 
            resources.ApplyResources(this.tbAccSubName, "tbAccSubName");
            this.tbAccSubName.Name = "tbAccSubName";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // listViewDevices
            // 
            resources.ApplyResources(this.listViewDevices, "listViewDevices");
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDisplayName,
            this.columnHeaderIpAddress,
            this.columnHeaderHostName});
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderDisplayName
            // 
            resources.ApplyResources(this.columnHeaderDisplayName, "columnHeaderDisplayName");
            // 
            // columnHeaderIpAddress
            // 
            resources.ApplyResources(this.columnHeaderIpAddress, "columnHeaderIpAddress");
            // 
            // columnHeaderHostName
            // 
            resources.ApplyResources(this.columnHeaderHostName, "columnHeaderHostName");
            // 
            // cbRefresh
            // 
            resources.ApplyResources(this.cbRefresh, "cbRefresh");
            this.cbRefresh.Checked = true;
            this.cbRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRefresh.Name = "cbRefresh";
            this.cbRefresh.UseVisualStyleBackColor = true;
            this.cbRefresh.CheckedChanged += new System.EventHandler(this.cbRefresh_CheckedChanged);
            // 
            // NewAccount
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cbRefresh);
            this.Controls.Add(this.listViewDevices);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbAccSubName);
            this.Controls.Add(this.tbAccName);
            this.Controls.Add(this.tbAccID);
            this.Controls.Add(this.lblAccSubName);
            this.Controls.Add(this.lblAccName);
            this.Controls.Add(this.lblAccID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewAccount";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NewAccount_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAccID;
        private System.Windows.Forms.Label lblAccName;
        private System.Windows.Forms.Label lblAccSubName;
        private System.Windows.Forms.TextBox tbAccID;
        private System.Windows.Forms.TextBox tbAccName;
        private System.Windows.Forms.TextBox tbAccSubName;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ListView listViewDevices;
        private System.Windows.Forms.ColumnHeader columnHeaderDisplayName;
        private System.Windows.Forms.ColumnHeader columnHeaderIpAddress;
        private System.Windows.Forms.ColumnHeader columnHeaderHostName;
        private System.Windows.Forms.CheckBox cbRefresh;
    }
}
