namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
    partial class DVUnInstallConfirmSetting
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVUnInstallConfirmSetting));
            this.treeViewUnInstall = new System.Windows.Forms.TreeView();
            this.lbMsg = new System.Windows.Forms.Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
            //
            // panelBaseTop
            //
            resources.ApplyResources(this.panelBaseTop, "panelBaseTop");
            //
            // labelBaseTopCaption
            //
            resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
            //
            // panelBaseCenter
            //
            this.panelBaseCenter.Controls.Add(this.lbMsg);
            this.panelBaseCenter.Controls.Add(this.treeViewUnInstall);
            resources.ApplyResources(this.panelBaseCenter, "panelBaseCenter");
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.treeViewUnInstall, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            //
            // labelBasePanelDescription
            //
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            //
            // treeViewUnInstall
            //
            resources.ApplyResources(this.treeViewUnInstall, "treeViewUnInstall");
            this.treeViewUnInstall.Name = "treeViewUnInstall";
            //
            // lbMsg
            //
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DVUnInstallConfirmSetting";
            this.Load += new System.EventHandler(this.DVUnInstallConfirmSetting_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeViewUnInstall;
        private System.Windows.Forms.Label lbMsg;
        public delegate void AddLabel();
        public delegate void InvokeProgressDelegate();
        private delegate void AddToDriverNode(System.Windows.Forms.TreeNode tnode);
        private delegate void AddToDriverSubNode(System.Windows.Forms.TreeNode tnode, string nc);
    }
}
