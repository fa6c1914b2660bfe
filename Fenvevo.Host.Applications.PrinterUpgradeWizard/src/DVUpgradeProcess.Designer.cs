namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    partial class DVUpgradeProcess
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVUpgradeProcess));
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.DVupgrade_progressBar = new System.Windows.Forms.ProgressBar();
            this.treeView_Up_Process = new Fenvevo.Host.Applications.Commonctrl.ProcessTreeview(this.imageList1);
            this.SuspendLayout();
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "StatusReadyOKSmall16x16.png");
            this.imageList1.Images.SetKeyName(1, "StatusCriticalSmall16x16.png");
            // 
            // DVupgrade_progressBar
            // 
            resources.ApplyResources(this.DVupgrade_progressBar, "DVupgrade_progressBar");
            this.DVupgrade_progressBar.Name = "DVupgrade_progressBar";
            this.DVupgrade_progressBar.Step = 0;
            this.DVupgrade_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // treeView_Up_Process
            // 
            resources.ApplyResources(this.treeView_Up_Process, "treeView_Up_Process");
            this.treeView_Up_Process.ImageList = this.imageList1;
            this.treeView_Up_Process.Name = "treeView_Up_Process";
            // 
            // DVUpgradeProcess
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView_Up_Process);
            this.Controls.Add(this.DVupgrade_progressBar);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DVUpgradeProcess";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DVUpgradeProcess_FormClosed);
            this.Load += new System.EventHandler(this.DVUpgradeProcess_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar DVupgrade_progressBar;
        private System.Windows.Forms.ImageList imageList1;
        private Fenvevo.Host.Applications.Commonctrl.ProcessTreeview treeView_Up_Process;
    }
}
