namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    partial class QVAddlConfirmSetting
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txbConfirm;
        private System.Windows.Forms.Label lbMsg;
        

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - don't modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QVAddlConfirmSetting));
            this.txbConfirm = new System.Windows.Forms.TextBox();
            this.lbMsg = new System.Windows.Forms.Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBaseTopDescription
            // 
            resources.ApplyResources(this.labelBaseTopDescription, "labelBaseTopDescription");
            // 
            // labelBaseTopCaption
            // 
            resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
            // 
            // panelBaseCenter
            // 
            this.panelBaseCenter.Controls.Add(this.lbMsg);
            this.panelBaseCenter.Controls.Add(this.txbConfirm);
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.txbConfirm, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            // 
            // txbConfirm
            // 
            resources.ApplyResources(this.txbConfirm, "txbConfirm");
            this.txbConfirm.Name = "txbConfirm";
            this.txbConfirm.ReadOnly = true;
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
            // 
            // QVAddlConfirmSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QVAddlConfirmSetting";
            this.Load += new System.EventHandler(this.QVAddlConfirmSetting_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
