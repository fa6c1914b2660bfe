namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    partial class SelectRemotePrinter
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeViewPrinterDriver;
        private System.Windows.Forms.Label lbMsg;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectRemotePrinter));
            this.treeViewPrinterDriver = new System.Windows.Forms.TreeView();
            this.lbMsg = new System.Windows.Forms.Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();

            //
            // labelBaseTopCaption
            //
            resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");

            //
            // panelBaseCenter
            //
            this.panelBaseCenter.Controls.Add(this.lbMsg);
            this.panelBaseCenter.Controls.Add(this.treeViewPrinterDriver);
            this.panelBaseCenter.Controls.SetChildIndex(this.treeViewPrinterDriver, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);

            //
            // labelBasePanelDescription
            //
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");

            //
            // treeViewPrinterDriver
            //
            resources.ApplyResources(this.treeViewPrinterDriver, "treeViewPrinterDriver");
            this.treeViewPrinterDriver.Name = "treeViewPrinterDriver";
            this.treeViewPrinterDriver.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPrinterDriver_AfterCheck);

            //
            // lbMsg
            //
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);

            //
            // SelectRemotePrinter
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelectRemotePrinter";
            this.Load += new System.EventHandler(this.SelectRemotePrinter_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
