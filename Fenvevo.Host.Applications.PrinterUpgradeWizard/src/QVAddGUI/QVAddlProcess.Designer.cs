namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    partial class QVAddlProcess
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar qvaddl_progressBar;
        private System.Windows.Forms.ImageList imageList1;
        private Fenvevo.Host.Applications.Commonctrl.ProcessTreeview treeView_qv_addl;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QVAddlProcess));
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.qvaddl_progressBar = new System.Windows.Forms.ProgressBar();
            this.treeView_qv_addl = new Fenvevo.Host.Applications.Commonctrl.ProcessTreeview(this.imageList1);
            this.SuspendLayout();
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "StatusReadyOKSmall16x16.png");
            this.imageList1.Images.SetKeyName(1, "StatusCriticalSmall16x16.png");
            // 
            // qvaddl_progressBar
            // 
            resources.ApplyResources(this.qvaddl_progressBar, "qvaddl_progressBar");
            this.qvaddl_progressBar.Name = "qvaddl_progressBar";
            this.qvaddl_progressBar.Step = 0;
            this.qvaddl_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // treeView_qv_addl
            // 
            resources.ApplyResources(this.treeView_qv_addl, "treeView_qv_addl");
            this.treeView_qv_addl.ImageList = this.imageList1;
            this.treeView_qv_addl.Name = "treeView_qv_addl";
            // 
            // QVAddlProcess
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView_qv_addl);
            this.Controls.Add(this.qvaddl_progressBar);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QVAddlProcess";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QVAddlProcess_FormClosed);
            this.Load += new System.EventHandler(this.QVAddlProcess_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
