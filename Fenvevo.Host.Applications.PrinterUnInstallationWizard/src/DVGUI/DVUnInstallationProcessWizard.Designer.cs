namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
    partial class DVUnInstallationProcessWizard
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVUnInstallationProcessWizard));
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.progressBar_dv = new System.Windows.Forms.ProgressBar();
            this.treeViewUnInstallProcess = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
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
            // progressBar_dv
            // 
            resources.ApplyResources(this.progressBar_dv, "progressBar_dv");
            this.progressBar_dv.Name = "progressBar_dv";
            this.progressBar_dv.Step = 0;
            this.progressBar_dv.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // treeViewUnInstallProcess
            // 
            resources.ApplyResources(this.treeViewUnInstallProcess, "treeViewUnInstallProcess");
            this.treeViewUnInstallProcess.Name = "treeViewUnInstallProcess";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "StatusReadyOKSmall16x16.png");
            this.imageList1.Images.SetKeyName(1, "StatusCriticalSmall16x16.png");
            // 
            // DVUnInstallationProcessWizard
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.progressBar_dv);
            this.Controls.Add(this.treeViewUnInstallProcess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DVUnInstallationProcessWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DVUnInstallationProcessWizard_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DVUnInstallationProcessWizard_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar progressBar_dv;
        private System.Windows.Forms.TreeView treeViewUnInstallProcess;
        private System.Windows.Forms.ImageList imageList1;
    }
}
