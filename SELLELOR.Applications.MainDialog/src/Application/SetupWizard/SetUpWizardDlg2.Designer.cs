namespace SELLELOR.Applications.MainDialog.Application.SetupWizard
{
    partial class SetUpWizardDlg2
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Step;
        private System.Windows.Forms.TextBox textBox_FolderPath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Button button_Distribution;
        private System.Windows.Forms.Button button_Next;
        private System.Windows.Forms.Button button_Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpWizardDlg2));
            this.label_Step = new System.Windows.Forms.Label();
            this.textBox_FolderPath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.button_Distribution = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Step
            // 
            this.label_Step.Location = new System.Drawing.Point(12, 12);
            this.label_Step.Size = new System.Drawing.Size(456, 48);
            this.label_Step.Name = "label_Step";
            // 
            // textBox_FolderPath
            // 
            this.textBox_FolderPath.Location = new System.Drawing.Point(12, 68);
            this.textBox_FolderPath.Size = new System.Drawing.Size(360, 20);
            this.textBox_FolderPath.Name = "textBox_FolderPath";
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(378, 66);
            this.button_Browse.Size = new System.Drawing.Size(90, 24);
            this.button_Browse.Name = "button_Browse";
            resources.ApplyResources(this.button_Browse, "button_Browse");
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // button_Distribution
            // 
            this.button_Distribution.Location = new System.Drawing.Point(12, 66);
            this.button_Distribution.Size = new System.Drawing.Size(160, 24);
            this.button_Distribution.Name = "button_Distribution";
            resources.ApplyResources(this.button_Distribution, "button_Distribution");
            this.button_Distribution.Click += new System.EventHandler(this.button_Distribution_Click);
            // 
            // button_Next
            // 
            this.button_Next.Location = new System.Drawing.Point(282, 112);
            this.button_Next.Size = new System.Drawing.Size(90, 24);
            this.button_Next.Name = "button_Next";
            resources.ApplyResources(this.button_Next, "button_Next");
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(378, 112);
            this.button_Cancel.Size = new System.Drawing.Size(90, 24);
            this.button_Cancel.Name = "button_Cancel";
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            // 
            // SetUpWizardDlg2
            // 
            this.AcceptButton = this.button_Next;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(480, 148);
            this.Controls.Add(this.label_Step);
            this.Controls.Add(this.textBox_FolderPath);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.button_Distribution);
            this.Controls.Add(this.button_Next);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "SetUpWizardDlg2";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
