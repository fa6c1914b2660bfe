namespace SELLELOR.Applications.OptionSettings.GUI
{
    partial class OptionSettingsDlg
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionSettingsDlg));
            this.checkBox_AutoLaunch = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_FolderPath = new System.Windows.Forms.Label();
            this.textBox_ErrorFolder = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.button_Help = new System.Windows.Forms.Button();
            this.button_BrowseBin = new System.Windows.Forms.Button();
            this.textBox_BinFolder = new System.Windows.Forms.TextBox();
            this.checkBox_maxSize = new System.Windows.Forms.CheckBox();
            this.label_folderForDeletedFiles = new System.Windows.Forms.Label();
            this.button_removeFile = new System.Windows.Forms.Button();
            this.numericUpDown_MaxSize = new System.Windows.Forms.NumericUpDown();
            this.checkBox_keepDeleted = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.selectFolderLabel = new System.Windows.Forms.Label();
            this.selectFolderLabel2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSize)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_AutoLaunch
            // 
            resources.ApplyResources(this.checkBox_AutoLaunch, "checkBox_AutoLaunch");
            this.checkBox_AutoLaunch.Checked = true;
            this.checkBox_AutoLaunch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoLaunch.Name = "checkBox_AutoLaunch";
            this.checkBox_AutoLaunch.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Browse
            // 
            resources.ApplyResources(this.button_Browse, "button_Browse");
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // label_FolderPath
            // 
            resources.ApplyResources(this.label_FolderPath, "label_FolderPath");
            this.label_FolderPath.Name = "label_FolderPath";
            // 
            // textBox_ErrorFolder
            // 
            resources.ApplyResources(this.textBox_ErrorFolder, "textBox_ErrorFolder");
            this.textBox_ErrorFolder.Name = "textBox_ErrorFolder";
            this.textBox_ErrorFolder.TextChanged += new System.EventHandler(this.textBox_ErrorFolder_TextChanged);
            this.textBox_ErrorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_ErrorFolder_Validating);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 0;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // button_Help
            // 
            this.button_Help.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.button_Help, "button_Help");
            this.button_Help.Name = "button_Help";
            this.button_Help.UseVisualStyleBackColor = false;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // button_BrowseBin
            // 
            resources.ApplyResources(this.button_BrowseBin, "button_BrowseBin");
            this.button_BrowseBin.Name = "button_BrowseBin";
            this.button_BrowseBin.UseVisualStyleBackColor = true;
            this.button_BrowseBin.Click += new System.EventHandler(this.button_BrowseBin_Click);
            // 
            // textBox_BinFolder
            // 
            resources.ApplyResources(this.textBox_BinFolder, "textBox_BinFolder");
            this.textBox_BinFolder.Name = "textBox_BinFolder";
            this.textBox_BinFolder.TextChanged += new System.EventHandler(this.textBox_BinFolder_TextChanged);
            // 
            // checkBox_maxSize
            // 
            resources.ApplyResources(this.checkBox_maxSize, "checkBox_maxSize");
            this.checkBox_maxSize.Name = "checkBox_maxSize";
            this.checkBox_maxSize.UseVisualStyleBackColor = true;
            this.checkBox_maxSize.CheckedChanged += new System.EventHandler(this.checkBox_maxSize_CheckedChanged);
            // 
            // label_folderForDeletedFiles
            // 
            resources.ApplyResources(this.label_folderForDeletedFiles, "label_folderForDeletedFiles");
            this.label_folderForDeletedFiles.Name = "label_folderForDeletedFiles";
            // 
            // button_removeFile
            // 
            resources.ApplyResources(this.button_removeFile, "button_removeFile");
            this.button_removeFile.Name = "button_removeFile";
            this.button_removeFile.UseVisualStyleBackColor = true;
            this.button_removeFile.Click += new System.EventHandler(this.button_removeFile_Click);
            // 
            // numericUpDown_MaxSize
            // 
            resources.ApplyResources(this.numericUpDown_MaxSize, "numericUpDown_MaxSize");
            this.numericUpDown_MaxSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_MaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_MaxSize.Name = "numericUpDown_MaxSize";
            this.numericUpDown_MaxSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBox_keepDeleted
            // 
            resources.ApplyResources(this.checkBox_keepDeleted, "checkBox_keepDeleted");
            this.checkBox_keepDeleted.Checked = true;
            this.checkBox_keepDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_keepDeleted.Name = "checkBox_keepDeleted";
            this.checkBox_keepDeleted.UseVisualStyleBackColor = true;
            this.checkBox_keepDeleted.CheckedChanged += new System.EventHandler(this.checkBox_keepDeleted_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // selectFolderLabel
            // 
            resources.ApplyResources(this.selectFolderLabel, "selectFolderLabel");
            this.selectFolderLabel.Name = "selectFolderLabel";
            // 
            // selectFolderLabel2
            // 
            resources.ApplyResources(this.selectFolderLabel2, "selectFolderLabel2");
            this.selectFolderLabel2.Name = "selectFolderLabel2";
            // 
            // OptionSettingsDlg
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.selectFolderLabel2);
            this.Controls.Add(this.selectFolderLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkBox_keepDeleted);
            this.Controls.Add(this.numericUpDown_MaxSize);
            this.Controls.Add(this.button_removeFile);
            this.Controls.Add(this.checkBox_maxSize);
            this.Controls.Add(this.label_folderForDeletedFiles);
            this.Controls.Add(this.button_BrowseBin);
            this.Controls.Add(this.textBox_BinFolder);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.label_FolderPath);
            this.Controls.Add(this.textBox_ErrorFolder);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_AutoLaunch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionSettingsDlg";
            this.Load += new System.EventHandler(this.OptionSettingsDlg_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Help_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OptionSettingsDlg_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_AutoLaunch;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_FolderPath;
        private System.Windows.Forms.TextBox textBox_ErrorFolder;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.Button button_BrowseBin;
        private System.Windows.Forms.TextBox textBox_BinFolder;
        private System.Windows.Forms.CheckBox checkBox_maxSize;
        private System.Windows.Forms.Label label_folderForDeletedFiles;
        private System.Windows.Forms.Button button_removeFile;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxSize;
        private System.Windows.Forms.CheckBox checkBox_keepDeleted;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label selectFolderLabel2;
        private System.Windows.Forms.Label selectFolderLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
    }
}
