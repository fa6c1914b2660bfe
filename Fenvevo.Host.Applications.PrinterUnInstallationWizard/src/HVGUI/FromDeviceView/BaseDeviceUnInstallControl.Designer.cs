namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView
{
    partial class BaseDeviceUnInstallControl
    {
        /// <summary> 
        /// Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">yönetilen kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Bileşen Tasarımcısı üretimi kodu

        /// <summary> 
        /// Tasarımcı desteği için gerekli metod - bu metodun 
        /// içeriğini kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDeviceUnInstallControl));
            this.panelBaseTop = new System.Windows.Forms.Panel();
            this.labelBaseTopCaption = new System.Windows.Forms.Label();
            this.panelBaseCenter = new System.Windows.Forms.Panel();
            this.labelBasePanelDescription = new System.Windows.Forms.Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBaseTop
            // 
            this.panelBaseTop.BackColor = System.Drawing.SystemColors.Window;
            this.panelBaseTop.Controls.Add(this.labelBaseTopCaption);
            resources.ApplyResources(this.panelBaseTop, "panelBaseTop");
            this.panelBaseTop.Name = "panelBaseTop";
            // 
            // labelBaseTopCaption
            // 
            resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
            this.labelBaseTopCaption.Name = "labelBaseTopCaption";
            // 
            // panelBaseCenter
            // 
            resources.ApplyResources(this.panelBaseCenter, "panelBaseCenter");
            this.panelBaseCenter.Controls.Add(this.labelBasePanelDescription);
            this.panelBaseCenter.Name = "panelBaseCenter";
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            this.labelBasePanelDescription.Name = "labelBasePanelDescription";
            // 
            // BaseDeviceUnInstallControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBaseCenter);
            this.Controls.Add(this.panelBaseTop);
            this.Name = "BaseDeviceUnInstallControl";
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel panelBaseTop;
        protected System.Windows.Forms.Label labelBaseTopCaption;
        protected System.Windows.Forms.Panel panelBaseCenter;
        protected System.Windows.Forms.Label labelBasePanelDescription;
    }
}
