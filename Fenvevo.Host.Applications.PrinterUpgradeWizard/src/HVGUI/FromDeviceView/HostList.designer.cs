namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI.FromDeviceView
{
    partial class HostList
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostList));
            this.getList = new System.Windows.Forms.ListView();
            this.lbMsg = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBaseTop
            // 
            resources.ApplyResources(this.panelBaseTop, "panelBaseTop");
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
            this.panelBaseCenter.Controls.Add(this.getList);
            resources.ApplyResources(this.panelBaseCenter, "panelBaseCenter");
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.getList, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            // 
            // getList
            // 
            resources.ApplyResources(this.getList, "getList");
            this.getList.Name = "getList";
            this.getList.UseCompatibleStateImageBehavior = false;
            this.getList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.getList_ColumnClick);
            this.getList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.getList_ItemChecked);
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Column Sort Descending.png");
            this.imageList1.Images.SetKeyName(1, "Column Sort Ascending.png");
            // 
            // HostList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HostList";
            this.Load += new System.EventHandler(this.HostList_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView getList;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.ImageList imageList1;

    }
}
