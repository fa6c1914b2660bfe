namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
    partial class HVSelectDriverINF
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HVSelectDriverINF));
            this.treeView_driverlist = new System.Windows.Forms.TreeView();
            this.button_havedisk = new System.Windows.Forms.Button();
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
            this.panelBaseCenter.Controls.Add(this.button_havedisk);
            this.panelBaseCenter.Controls.Add(this.treeView_driverlist);
            this.panelBaseCenter.Controls.SetChildIndex(this.treeView_driverlist, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.button_havedisk, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            // 
            // treeView_driverlist
            // 
            resources.ApplyResources(this.treeView_driverlist, "treeView_driverlist");
            this.treeView_driverlist.Name = "treeView_driverlist";
            // 
            // button_havedisk
            // 
            resources.ApplyResources(this.button_havedisk, "button_havedisk");
            this.button_havedisk.Name = "button_havedisk";
            this.button_havedisk.UseVisualStyleBackColor = true;
            this.button_havedisk.Click += new System.EventHandler(this.button_havedisk_Click);
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
            // 
            // HVSelectDriverINF
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HVSelectDriverINF";
            this.Load += new System.EventHandler(this.SelectDriverINF_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeView_driverlist;
        private System.Windows.Forms.Button button_havedisk;
        private System.Windows.Forms.Label lbMsg;

    }
}
