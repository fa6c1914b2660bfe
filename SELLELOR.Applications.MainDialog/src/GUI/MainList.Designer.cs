namespace SELLELOR.Applications.MainDialog.GUI
{
    partial class MainList
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Folders;
        private System.Windows.Forms.TabPage tabPage_History;
        private System.Windows.Forms.ListView listView_Folders;
        private System.Windows.Forms.ColumnHeader columnHeader_ID;
        private System.Windows.Forms.ColumnHeader columnHeader_Path;
        private System.Windows.Forms.ColumnHeader columnHeader_Popup;
        private System.Windows.Forms.Label label_FolderPath;
        private System.Windows.Forms.TextBox textBox_FolderPath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.CheckBox checkBox_DisplayPopup;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.Button button_Edit;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.ListView listView_History;
        private System.Windows.Forms.ColumnHeader columnHeader_Date;
        private System.Windows.Forms.ColumnHeader columnHeader_Result;
        private System.Windows.Forms.ColumnHeader columnHeader_FileName;
        private System.Windows.Forms.ColumnHeader columnHeader_Destination;
        private System.Windows.Forms.ColumnHeader columnHeader_Reason;
        private System.Windows.Forms.Button button_DeleteHistory;
        private System.Windows.Forms.Panel panel_Buttons;
        private System.Windows.Forms.Button button_Distribution;
        private System.Windows.Forms.Button button_Options;
        private System.Windows.Forms.Button button_Close;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainList));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Folders = new System.Windows.Forms.TabPage();
            this.tabPage_History = new System.Windows.Forms.TabPage();
            this.listView_Folders = new System.Windows.Forms.ListView();
            this.columnHeader_ID = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Path = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Popup = new System.Windows.Forms.ColumnHeader();
            this.label_FolderPath = new System.Windows.Forms.Label();
            this.textBox_FolderPath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.checkBox_DisplayPopup = new System.Windows.Forms.CheckBox();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_Edit = new System.Windows.Forms.Button();
            this.button_Delete = new System.Windows.Forms.Button();
            this.listView_History = new System.Windows.Forms.ListView();
            this.columnHeader_Date = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Result = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_FileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Destination = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Reason = new System.Windows.Forms.ColumnHeader();
            this.button_DeleteHistory = new System.Windows.Forms.Button();
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.button_Distribution = new System.Windows.Forms.Button();
            this.button_Options = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_Folders.SuspendLayout();
            this.tabPage_History.SuspendLayout();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Folders);
            this.tabControl1.Controls.Add(this.tabPage_History);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Size = new System.Drawing.Size(608, 360);
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage_Folders
            // 
            this.tabPage_Folders.Controls.Add(this.listView_Folders);
            this.tabPage_Folders.Controls.Add(this.label_FolderPath);
            this.tabPage_Folders.Controls.Add(this.textBox_FolderPath);
            this.tabPage_Folders.Controls.Add(this.button_Browse);
            this.tabPage_Folders.Controls.Add(this.checkBox_DisplayPopup);
            this.tabPage_Folders.Controls.Add(this.button_Add);
            this.tabPage_Folders.Controls.Add(this.button_Edit);
            this.tabPage_Folders.Controls.Add(this.button_Delete);
            this.tabPage_Folders.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Folders.Size = new System.Drawing.Size(600, 334);
            this.tabPage_Folders.Name = "tabPage_Folders";
            resources.ApplyResources(this.tabPage_Folders, "tabPage_Folders");
            // 
            // listView_Folders
            // 
            this.listView_Folders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Folders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_ID,
            this.columnHeader_Path,
            this.columnHeader_Popup});
            this.listView_Folders.FullRowSelect = true;
            this.listView_Folders.HideSelection = false;
            this.listView_Folders.MultiSelect = false;
            this.listView_Folders.View = System.Windows.Forms.View.Details;
            this.listView_Folders.Location = new System.Drawing.Point(8, 8);
            this.listView_Folders.Size = new System.Drawing.Size(584, 214);
            this.listView_Folders.Name = "listView_Folders";
            this.listView_Folders.SelectedIndexChanged += new System.EventHandler(this.listView_Folders_SelectedIndexChanged);
            resources.ApplyResources(this.columnHeader_ID, "columnHeader_ID");
            this.columnHeader_ID.Width = 40;
            resources.ApplyResources(this.columnHeader_Path, "columnHeader_Path");
            this.columnHeader_Path.Width = 440;
            resources.ApplyResources(this.columnHeader_Popup, "columnHeader_Popup");
            this.columnHeader_Popup.Width = 80;
            // 
            // label_FolderPath
            // 
            this.label_FolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_FolderPath.AutoSize = true;
            this.label_FolderPath.Location = new System.Drawing.Point(8, 230);
            this.label_FolderPath.Name = "label_FolderPath";
            resources.ApplyResources(this.label_FolderPath, "label_FolderPath");
            // 
            // textBox_FolderPath
            // 
            this.textBox_FolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FolderPath.Location = new System.Drawing.Point(8, 248);
            this.textBox_FolderPath.Size = new System.Drawing.Size(488, 20);
            this.textBox_FolderPath.Name = "textBox_FolderPath";
            // 
            // button_Browse
            // 
            this.button_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Browse.Location = new System.Drawing.Point(502, 246);
            this.button_Browse.Size = new System.Drawing.Size(90, 24);
            this.button_Browse.Name = "button_Browse";
            resources.ApplyResources(this.button_Browse, "button_Browse");
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // checkBox_DisplayPopup
            // 
            this.checkBox_DisplayPopup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_DisplayPopup.AutoSize = true;
            this.checkBox_DisplayPopup.Checked = true;
            this.checkBox_DisplayPopup.Location = new System.Drawing.Point(8, 276);
            this.checkBox_DisplayPopup.Name = "checkBox_DisplayPopup";
            resources.ApplyResources(this.checkBox_DisplayPopup, "checkBox_DisplayPopup");
            // 
            // button_Add, button_Edit, button_Delete
            // 
            this.button_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Add.Location = new System.Drawing.Point(8, 304);
            this.button_Add.Size = new System.Drawing.Size(90, 24);
            this.button_Add.Name = "button_Add";
            resources.ApplyResources(this.button_Add, "button_Add");
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            this.button_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Edit.Location = new System.Drawing.Point(104, 304);
            this.button_Edit.Size = new System.Drawing.Size(90, 24);
            this.button_Edit.Name = "button_Edit";
            resources.ApplyResources(this.button_Edit, "button_Edit");
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            this.button_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Delete.Location = new System.Drawing.Point(200, 304);
            this.button_Delete.Size = new System.Drawing.Size(90, 24);
            this.button_Delete.Name = "button_Delete";
            resources.ApplyResources(this.button_Delete, "button_Delete");
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // tabPage_History
            // 
            this.tabPage_History.Controls.Add(this.listView_History);
            this.tabPage_History.Controls.Add(this.button_DeleteHistory);
            this.tabPage_History.Location = new System.Drawing.Point(4, 22);
            this.tabPage_History.Size = new System.Drawing.Size(600, 334);
            this.tabPage_History.Name = "tabPage_History";
            resources.ApplyResources(this.tabPage_History, "tabPage_History");
            // 
            // listView_History
            // 
            this.listView_History.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_History.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Date,
            this.columnHeader_Result,
            this.columnHeader_FileName,
            this.columnHeader_Destination,
            this.columnHeader_Reason});
            this.listView_History.FullRowSelect = true;
            this.listView_History.View = System.Windows.Forms.View.Details;
            this.listView_History.Location = new System.Drawing.Point(8, 8);
            this.listView_History.Size = new System.Drawing.Size(584, 288);
            this.listView_History.Name = "listView_History";
            resources.ApplyResources(this.columnHeader_Date, "columnHeader_Date");
            this.columnHeader_Date.Width = 130;
            resources.ApplyResources(this.columnHeader_Result, "columnHeader_Result");
            this.columnHeader_Result.Width = 70;
            resources.ApplyResources(this.columnHeader_FileName, "columnHeader_FileName");
            this.columnHeader_FileName.Width = 130;
            resources.ApplyResources(this.columnHeader_Destination, "columnHeader_Destination");
            this.columnHeader_Destination.Width = 160;
            resources.ApplyResources(this.columnHeader_Reason, "columnHeader_Reason");
            this.columnHeader_Reason.Width = 90;
            // 
            // button_DeleteHistory
            // 
            this.button_DeleteHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DeleteHistory.Location = new System.Drawing.Point(8, 304);
            this.button_DeleteHistory.Size = new System.Drawing.Size(120, 24);
            this.button_DeleteHistory.Name = "button_DeleteHistory";
            resources.ApplyResources(this.button_DeleteHistory, "button_DeleteHistory");
            this.button_DeleteHistory.Click += new System.EventHandler(this.button_DeleteHistory_Click);
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.Controls.Add(this.button_Distribution);
            this.panel_Buttons.Controls.Add(this.button_Options);
            this.panel_Buttons.Controls.Add(this.button_Close);
            this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Buttons.Location = new System.Drawing.Point(0, 360);
            this.panel_Buttons.Size = new System.Drawing.Size(608, 40);
            this.panel_Buttons.Name = "panel_Buttons";
            this.button_Distribution.Location = new System.Drawing.Point(8, 8);
            this.button_Distribution.Size = new System.Drawing.Size(160, 24);
            this.button_Distribution.Name = "button_Distribution";
            resources.ApplyResources(this.button_Distribution, "button_Distribution");
            this.button_Distribution.Click += new System.EventHandler(this.button_Distribution_Click);
            this.button_Options.Location = new System.Drawing.Point(176, 8);
            this.button_Options.Size = new System.Drawing.Size(120, 24);
            this.button_Options.Name = "button_Options";
            resources.ApplyResources(this.button_Options, "button_Options");
            this.button_Options.Click += new System.EventHandler(this.button_Options_Click);
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(510, 8);
            this.button_Close.Size = new System.Drawing.Size(90, 24);
            this.button_Close.Name = "button_Close";
            resources.ApplyResources(this.button_Close, "button_Close");
            // 
            // MainList
            // 
            this.ClientSize = new System.Drawing.Size(608, 400);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel_Buttons);
            this.CancelButton = this.button_Close;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "MainList";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.MainList_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Folders.ResumeLayout(false);
            this.tabPage_Folders.PerformLayout();
            this.tabPage_History.ResumeLayout(false);
            this.panel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
