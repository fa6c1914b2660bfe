using Fenvevo.Host.Applications.Commonctrl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI
{
    internal partial class QVUpgradeProcess
    {
        private IContainer components;
        private Button button1;
        private GroupBox groupBox1;
        private Button button2;
        private Label label1;
        private ProgressBar qvupgrade_progressBar;
        private ImageList imageList1;
        private ProcessTreeview treeView_qv_upgrade;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QVUpgradeProcess));
            this.button1 = new Button();
            this.groupBox1 = new GroupBox();
            this.button2 = new Button();
            this.label1 = new Label();
            this.imageList1 = new ImageList(this.components);
            this.qvupgrade_progressBar = new ProgressBar();
            this.treeView_qv_upgrade = new ProcessTreeview(this.imageList1);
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
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "StatusReadyOKSmall16x16.png");
            this.imageList1.Images.SetKeyName(1, "StatusCriticalSmall16x16.png");
            // 
            // qvupgrade_progressBar
            // 
            resources.ApplyResources(this.qvupgrade_progressBar, "qvupgrade_progressBar");
            this.qvupgrade_progressBar.Name = "qvupgrade_progressBar";
            this.qvupgrade_progressBar.Step = 0;
            this.qvupgrade_progressBar.Style = ProgressBarStyle.Marquee;
            // 
            // treeView_qv_upgrade
            // 
            this.treeView_qv_upgrade.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            resources.ApplyResources(this.treeView_qv_upgrade, "treeView_qv_upgrade");
            this.treeView_qv_upgrade.ImageList = this.imageList1;
            this.treeView_qv_upgrade.LineColor = Color.Silver;
            this.treeView_qv_upgrade.Name = "treeView_qv_upgrade";
            // 
            // QVUpgradeProcess
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeView_qv_upgrade);
            this.Controls.Add(this.qvupgrade_progressBar);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QVUpgradeProcess";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new FormClosedEventHandler(this.QVUpgradeProcess_FormClosed);
            this.Load += new System.EventHandler(this.QVUpgradeProcess_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
