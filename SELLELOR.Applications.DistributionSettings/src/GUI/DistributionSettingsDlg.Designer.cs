namespace SELLELOR.Applications.DistributionSettings.GUI
{
    partial class DistributionSettingsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributionSettingsDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button_Close = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_DeleteDistibution = new System.Windows.Forms.Button();
            this.button_AddDistribution = new System.Windows.Forms.Button();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl_Condition = new System.Windows.Forms.TabControl();
            this.tabPage_Input = new System.Windows.Forms.TabPage();
            this.buttonEditDistributionFolder = new System.Windows.Forms.Button();
            this.buttonAddDistributionFolder = new System.Windows.Forms.Button();
            this.labelDistributionFolder = new System.Windows.Forms.Label();
            this.label_DistinatinID = new System.Windows.Forms.Label();
            this.button_DeleteDestination = new System.Windows.Forms.Button();
            this.textBox_DisplayName = new System.Windows.Forms.TextBox();
            this.textBox_DistinationID = new System.Windows.Forms.TextBox();
            this.labelDisplayName = new System.Windows.Forms.Label();
            this.dataGridView_OutputCondition = new System.Windows.Forms.DataGridView();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destinationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distributionSettingsOutputDataSet1 = new DistributionSettingsOutputDataSet();
            this.tabPage_Output = new System.Windows.Forms.TabPage();
            this.labelFilter = new System.Windows.Forms.Label();
            this.labelSeparatorWorkflowSettings = new System.Windows.Forms.Label();
            this.checkBox_AttachedInformationfile = new System.Windows.Forms.CheckBox();
            this.comboBox_Actions = new System.Windows.Forms.ComboBox();
            this.button_select = new System.Windows.Forms.Button();
            this.textBoxExtension = new System.Windows.Forms.TextBox();
            this.checkBox_Extension = new System.Windows.Forms.CheckBox();
            this.textBox_Receiving_folder_ID = new System.Windows.Forms.TextBox();
            this.checkBox_File_name = new System.Windows.Forms.CheckBox();
            this.checkBox_Receiving_folder_ID = new System.Windows.Forms.CheckBox();
            this.label_Actions = new System.Windows.Forms.Label();
            this.listBoxFileName = new System.Windows.Forms.ListBox();
            this.buttonDeleteFileName = new System.Windows.Forms.Button();
            this.buttonEditFileName = new System.Windows.Forms.Button();
            this.buttonAddFileName = new System.Windows.Forms.Button();
            this.tabPage_Output1 = new System.Windows.Forms.TabPage();
            this.checkBox_User_defined = new System.Windows.Forms.CheckBox();
            this.checkBox_User_name = new System.Windows.Forms.CheckBox();
            this.listBoxUserDefined = new System.Windows.Forms.ListBox();
            this.checkBox_Host_name = new System.Windows.Forms.CheckBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.buttonAddUserDefined = new System.Windows.Forms.Button();
            this.buttonEditUserDefined = new System.Windows.Forms.Button();
            this.button_UserDefined_Delete = new System.Windows.Forms.Button();
            this.checkBox_Date = new System.Windows.Forms.CheckBox();
            this.label_Start_Date = new System.Windows.Forms.Label();
            this.label_End_Date = new System.Windows.Forms.Label();
            this.dateTime_Start_Time = new System.Windows.Forms.DateTimePicker();
            this.dateTime_Start_Date = new System.Windows.Forms.DateTimePicker();
            this.dateTime_End_Time = new System.Windows.Forms.DateTimePicker();
            this.dateTime_End_Date = new System.Windows.Forms.DateTimePicker();
            this.textBoxHostName = new System.Windows.Forms.TextBox();
            this.checkBox_Daily = new System.Windows.Forms.CheckBox();
            this.buttonApplyToList = new System.Windows.Forms.Button();
            this.dataGridView_DistributionMain = new System.Windows.Forms.DataGridView();
            this.distributionIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deleteFileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MonitoringFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttachedFile = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Overwrite = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Extension = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.User_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Host_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Daily = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.distrubutionSettingsDataSet = new DistrubutionSettingsDataSet();
            this.separator = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.dataTable1BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.outPutConditionbindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.tabControl_Condition.SuspendLayout();
            this.tabPage_Input.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_OutputCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionSettingsOutputDataSet1)).BeginInit();
            this.tabPage_Output.SuspendLayout();
            this.tabPage_Output1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DistributionMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distrubutionSettingsDataSet)).BeginInit();
            this.panelContent.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outPutConditionbindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Name = "button_Close";
            this.helpProvider1.SetShowHelp(this.button_Close, ((bool)(resources.GetObject("button_Close.ShowHelp"))));
            this.button_Close.UseCompatibleTextRendering = true;
            this.button_Close.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.helpProvider1.SetShowHelp(this.contextMenuStrip1, ((bool)(resources.GetObject("contextMenuStrip1.ShowHelp"))));
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // button_DeleteDistibution
            // 
            resources.ApplyResources(this.button_DeleteDistibution, "button_DeleteDistibution");
            this.button_DeleteDistibution.Name = "button_DeleteDistibution";
            this.helpProvider1.SetShowHelp(this.button_DeleteDistibution, ((bool)(resources.GetObject("button_DeleteDistibution.ShowHelp"))));
            this.button_DeleteDistibution.UseVisualStyleBackColor = true;
            this.button_DeleteDistibution.Click += new System.EventHandler(this.button_DeleteDistribution_Click);
            // 
            // button_AddDistribution
            // 
            resources.ApplyResources(this.button_AddDistribution, "button_AddDistribution");
            this.button_AddDistribution.Name = "button_AddDistribution";
            this.helpProvider1.SetShowHelp(this.button_AddDistribution, ((bool)(resources.GetObject("button_AddDistribution.ShowHelp"))));
            this.button_AddDistribution.UseVisualStyleBackColor = true;
            this.button_AddDistribution.Click += new System.EventHandler(this.button_AddDistribution_Click);
            // 
            // contextMenuStrip2
            // 
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.helpProvider1.SetShowHelp(this.contextMenuStrip2, ((bool)(resources.GetObject("contextMenuStrip2.ShowHelp"))));
            this.contextMenuStrip2.Opened += new System.EventHandler(this.contextMenuStrip2_Opened);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // contextMenuStrip3
            // 
            resources.ApplyResources(this.contextMenuStrip3, "contextMenuStrip3");
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.helpProvider1.SetShowHelp(this.contextMenuStrip3, ((bool)(resources.GetObject("contextMenuStrip3.ShowHelp"))));
            // 
            // fToolStripMenuItem
            // 
            this.fToolStripMenuItem.Name = "fToolStripMenuItem";
            resources.ApplyResources(this.fToolStripMenuItem, "fToolStripMenuItem");
            this.fToolStripMenuItem.Click += new System.EventHandler(this.fToolStripMenuItem_Click);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // tabControl_Condition
            // 
            resources.ApplyResources(this.tabControl_Condition, "tabControl_Condition");
            this.tabControl_Condition.Controls.Add(this.tabPage_Input);
            this.tabControl_Condition.Controls.Add(this.tabPage_Output);
            this.tabControl_Condition.Controls.Add(this.tabPage_Output1);
            this.tabControl_Condition.MaximumSize = new System.Drawing.Size(511, 310);
            this.tabControl_Condition.MinimumSize = new System.Drawing.Size(511, 0);
            this.tabControl_Condition.Name = "tabControl_Condition";
            this.tabControl_Condition.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl_Condition, ((bool)(resources.GetObject("tabControl_Condition.ShowHelp"))));
            // 
            // tabPage_Input
            // 
            resources.ApplyResources(this.tabPage_Input, "tabPage_Input");
            this.tabPage_Input.Controls.Add(this.buttonEditDistributionFolder);
            this.tabPage_Input.Controls.Add(this.buttonAddDistributionFolder);
            this.tabPage_Input.Controls.Add(this.labelDistributionFolder);
            this.tabPage_Input.Controls.Add(this.label_DistinatinID);
            this.tabPage_Input.Controls.Add(this.button_DeleteDestination);
            this.tabPage_Input.Controls.Add(this.textBox_DisplayName);
            this.tabPage_Input.Controls.Add(this.textBox_DistinationID);
            this.tabPage_Input.Controls.Add(this.labelDisplayName);
            this.tabPage_Input.Controls.Add(this.dataGridView_OutputCondition);
            this.tabPage_Input.Name = "tabPage_Input";
            this.helpProvider1.SetShowHelp(this.tabPage_Input, ((bool)(resources.GetObject("tabPage_Input.ShowHelp"))));
            this.tabPage_Input.UseVisualStyleBackColor = true;
            // 
            // buttonEditDistributionFolder
            // 
            resources.ApplyResources(this.buttonEditDistributionFolder, "buttonEditDistributionFolder");
            this.buttonEditDistributionFolder.Name = "buttonEditDistributionFolder";
            this.helpProvider1.SetShowHelp(this.buttonEditDistributionFolder, ((bool)(resources.GetObject("buttonEditDistributionFolder.ShowHelp"))));
            this.buttonEditDistributionFolder.UseVisualStyleBackColor = true;
            this.buttonEditDistributionFolder.Click += new System.EventHandler(this.buttonEditDistributionFolder_Click);
            // 
            // buttonAddDistributionFolder
            // 
            resources.ApplyResources(this.buttonAddDistributionFolder, "buttonAddDistributionFolder");
            this.buttonAddDistributionFolder.Name = "buttonAddDistributionFolder";
            this.helpProvider1.SetShowHelp(this.buttonAddDistributionFolder, ((bool)(resources.GetObject("buttonAddDistributionFolder.ShowHelp"))));
            this.buttonAddDistributionFolder.UseVisualStyleBackColor = true;
            this.buttonAddDistributionFolder.Click += new System.EventHandler(this.buttonAddDistributionFolder_Click);
            // 
            // labelDistributionFolder
            // 
            resources.ApplyResources(this.labelDistributionFolder, "labelDistributionFolder");
            this.labelDistributionFolder.Name = "labelDistributionFolder";
            this.helpProvider1.SetShowHelp(this.labelDistributionFolder, ((bool)(resources.GetObject("labelDistributionFolder.ShowHelp"))));
            // 
            // label_DistinatinID
            // 
            resources.ApplyResources(this.label_DistinatinID, "label_DistinatinID");
            this.label_DistinatinID.Name = "label_DistinatinID";
            this.helpProvider1.SetShowHelp(this.label_DistinatinID, ((bool)(resources.GetObject("label_DistinatinID.ShowHelp"))));
            // 
            // button_DeleteDestination
            // 
            resources.ApplyResources(this.button_DeleteDestination, "button_DeleteDestination");
            this.button_DeleteDestination.Name = "button_DeleteDestination";
            this.helpProvider1.SetShowHelp(this.button_DeleteDestination, ((bool)(resources.GetObject("button_DeleteDestination.ShowHelp"))));
            this.button_DeleteDestination.UseVisualStyleBackColor = true;
            this.button_DeleteDestination.Click += new System.EventHandler(this.button_DeleteDestination_Click);
            // 
            // textBox_DisplayName
            // 
            resources.ApplyResources(this.textBox_DisplayName, "textBox_DisplayName");
            this.textBox_DisplayName.Name = "textBox_DisplayName";
            this.helpProvider1.SetShowHelp(this.textBox_DisplayName, ((bool)(resources.GetObject("textBox_DisplayName.ShowHelp"))));
            this.textBox_DisplayName.TextChanged += new System.EventHandler(this.textBox_DisplayName_TextChanged);
            // 
            // textBox_DistinationID
            // 
            resources.ApplyResources(this.textBox_DistinationID, "textBox_DistinationID");
            this.textBox_DistinationID.Name = "textBox_DistinationID";
            this.textBox_DistinationID.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.textBox_DistinationID, ((bool)(resources.GetObject("textBox_DistinationID.ShowHelp"))));
            this.textBox_DistinationID.TabStop = false;
            // 
            // labelDisplayName
            // 
            resources.ApplyResources(this.labelDisplayName, "labelDisplayName");
            this.labelDisplayName.Name = "labelDisplayName";
            this.helpProvider1.SetShowHelp(this.labelDisplayName, ((bool)(resources.GetObject("labelDisplayName.ShowHelp"))));
            // 
            // dataGridView_OutputCondition
            // 
            this.dataGridView_OutputCondition.AllowUserToAddRows = false;
            this.dataGridView_OutputCondition.AllowUserToDeleteRows = false;
            this.dataGridView_OutputCondition.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_OutputCondition.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_OutputCondition.AutoGenerateColumns = false;
            this.dataGridView_OutputCondition.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_OutputCondition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_OutputCondition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_OutputCondition.ContextMenuStrip = this.contextMenuStrip3;
            this.dataGridView_OutputCondition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.destinationDataGridViewTextBoxColumn,
            this.UserName,
            this.Password});
            this.dataGridView_OutputCondition.DataMember = "DataTable1";
            this.dataGridView_OutputCondition.DataSource = this.distributionSettingsOutputDataSet1;
            this.dataGridView_OutputCondition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_OutputCondition.GridColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.dataGridView_OutputCondition, "dataGridView_OutputCondition");
            this.dataGridView_OutputCondition.MaximumSize = new System.Drawing.Size(383, 175);
            this.dataGridView_OutputCondition.MinimumSize = new System.Drawing.Size(383, 0);
            this.dataGridView_OutputCondition.Name = "dataGridView_OutputCondition";
            this.dataGridView_OutputCondition.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.AliceBlue;
            this.dataGridView_OutputCondition.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_OutputCondition.RowTemplate.Height = 30;
            this.dataGridView_OutputCondition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_OutputCondition.ShowCellErrors = false;
            this.dataGridView_OutputCondition.ShowEditingIcon = false;
            this.helpProvider1.SetShowHelp(this.dataGridView_OutputCondition, ((bool)(resources.GetObject("dataGridView_OutputCondition.ShowHelp"))));
            this.dataGridView_OutputCondition.ShowRowErrors = false;
            this.dataGridView_OutputCondition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_OutputCondition_MouseDown);
            this.dataGridView_OutputCondition.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_OutputCondition_CellFormatting);
            this.dataGridView_OutputCondition.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_OutputCondition_EditingControlShowing);
            this.dataGridView_OutputCondition.SelectionChanged += new System.EventHandler(this.dataGridView_OutputCondition_SelectionChanged);
            // 
            // No
            // 
            dataGridViewCellStyle4.NullValue = "0";
            this.No.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.No, "No");
            this.No.Name = "No";
            // 
            // destinationDataGridViewTextBoxColumn
            // 
            this.destinationDataGridViewTextBoxColumn.DataPropertyName = "Destination";
            resources.ApplyResources(this.destinationDataGridViewTextBoxColumn, "destinationDataGridViewTextBoxColumn");
            this.destinationDataGridViewTextBoxColumn.Name = "destinationDataGridViewTextBoxColumn";
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "UserName";
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Name = "UserName";
            // 
            // Password
            // 
            this.Password.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Password.DataPropertyName = "Password";
            resources.ApplyResources(this.Password, "Password");
            this.Password.Name = "Password";
            // 
            // distributionSettingsOutputDataSet1
            // 
            this.distributionSettingsOutputDataSet1.DataSetName = "DistributionSettingsOutputDataSet";
            this.distributionSettingsOutputDataSet1.Locale = new System.Globalization.CultureInfo("en-US");
            this.distributionSettingsOutputDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabPage_Output
            // 
            resources.ApplyResources(this.tabPage_Output, "tabPage_Output");
            this.tabPage_Output.Controls.Add(this.labelFilter);
            this.tabPage_Output.Controls.Add(this.labelSeparatorWorkflowSettings);
            this.tabPage_Output.Controls.Add(this.checkBox_AttachedInformationfile);
            this.tabPage_Output.Controls.Add(this.comboBox_Actions);
            this.tabPage_Output.Controls.Add(this.button_select);
            this.tabPage_Output.Controls.Add(this.textBoxExtension);
            this.tabPage_Output.Controls.Add(this.checkBox_Extension);
            this.tabPage_Output.Controls.Add(this.textBox_Receiving_folder_ID);
            this.tabPage_Output.Controls.Add(this.checkBox_File_name);
            this.tabPage_Output.Controls.Add(this.checkBox_Receiving_folder_ID);
            this.tabPage_Output.Controls.Add(this.label_Actions);
            this.tabPage_Output.Controls.Add(this.listBoxFileName);
            this.tabPage_Output.Controls.Add(this.buttonDeleteFileName);
            this.tabPage_Output.Controls.Add(this.buttonEditFileName);
            this.tabPage_Output.Controls.Add(this.buttonAddFileName);
            this.tabPage_Output.Name = "tabPage_Output";
            this.helpProvider1.SetShowHelp(this.tabPage_Output, ((bool)(resources.GetObject("tabPage_Output.ShowHelp"))));
            this.tabPage_Output.UseVisualStyleBackColor = true;
            // 
            // labelFilter
            // 
            resources.ApplyResources(this.labelFilter, "labelFilter");
            this.labelFilter.Name = "labelFilter";
            // 
            // labelSeparatorWorkflowSettings
            // 
            this.labelSeparatorWorkflowSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelSeparatorWorkflowSettings, "labelSeparatorWorkflowSettings");
            this.labelSeparatorWorkflowSettings.Name = "labelSeparatorWorkflowSettings";
            this.helpProvider1.SetShowHelp(this.labelSeparatorWorkflowSettings, ((bool)(resources.GetObject("labelSeparatorWorkflowSettings.ShowHelp"))));
            // 
            // checkBox_AttachedInformationfile
            // 
            resources.ApplyResources(this.checkBox_AttachedInformationfile, "checkBox_AttachedInformationfile");
            this.checkBox_AttachedInformationfile.Checked = true;
            this.checkBox_AttachedInformationfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AttachedInformationfile.Name = "checkBox_AttachedInformationfile";
            this.helpProvider1.SetShowHelp(this.checkBox_AttachedInformationfile, ((bool)(resources.GetObject("checkBox_AttachedInformationfile.ShowHelp"))));
            this.checkBox_AttachedInformationfile.UseVisualStyleBackColor = true;
            this.checkBox_AttachedInformationfile.CheckedChanged += new System.EventHandler(this.checkBox_AttachedInformationfile_CheckedChanged);
            // 
            // comboBox_Actions
            // 
            this.comboBox_Actions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Actions.FormattingEnabled = true;
            this.comboBox_Actions.Items.AddRange(new object[] {
            resources.GetString("comboBox_Actions.Items"),
            resources.GetString("comboBox_Actions.Items1"),
            resources.GetString("comboBox_Actions.Items2")});
            resources.ApplyResources(this.comboBox_Actions, "comboBox_Actions");
            this.comboBox_Actions.Name = "comboBox_Actions";
            this.helpProvider1.SetShowHelp(this.comboBox_Actions, ((bool)(resources.GetObject("comboBox_Actions.ShowHelp"))));
            this.comboBox_Actions.SelectedIndexChanged += new System.EventHandler(this.comboBox_Actions_SelectedIndexChanged);
            // 
            // button_select
            // 
            resources.ApplyResources(this.button_select, "button_select");
            this.button_select.Name = "button_select";
            this.helpProvider1.SetShowHelp(this.button_select, ((bool)(resources.GetObject("button_select.ShowHelp"))));
            this.button_select.UseVisualStyleBackColor = true;
            this.button_select.Click += new System.EventHandler(this.button_select_Click);
            // 
            // textBoxExtension
            // 
            resources.ApplyResources(this.textBoxExtension, "textBoxExtension");
            this.textBoxExtension.Name = "textBoxExtension";
            this.helpProvider1.SetShowHelp(this.textBoxExtension, ((bool)(resources.GetObject("textBoxExtension.ShowHelp"))));
            this.textBoxExtension.TextChanged += new System.EventHandler(this.textBox_Extension_TextChanged);
            // 
            // checkBox_Extension
            // 
            resources.ApplyResources(this.checkBox_Extension, "checkBox_Extension");
            this.checkBox_Extension.Name = "checkBox_Extension";
            this.helpProvider1.SetShowHelp(this.checkBox_Extension, ((bool)(resources.GetObject("checkBox_Extension.ShowHelp"))));
            this.checkBox_Extension.UseVisualStyleBackColor = true;
            this.checkBox_Extension.CheckedChanged += new System.EventHandler(this.checkBox_Extension_CheckedChanged);
            // 
            // textBox_Receiving_folder_ID
            // 
            resources.ApplyResources(this.textBox_Receiving_folder_ID, "textBox_Receiving_folder_ID");
            this.textBox_Receiving_folder_ID.Name = "textBox_Receiving_folder_ID";
            this.textBox_Receiving_folder_ID.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.textBox_Receiving_folder_ID, ((bool)(resources.GetObject("textBox_Receiving_folder_ID.ShowHelp"))));
            this.textBox_Receiving_folder_ID.TextChanged += new System.EventHandler(this.textBox_Receiving_folder_ID_TextChanged);
            // 
            // checkBox_File_name
            // 
            resources.ApplyResources(this.checkBox_File_name, "checkBox_File_name");
            this.checkBox_File_name.Name = "checkBox_File_name";
            this.helpProvider1.SetShowHelp(this.checkBox_File_name, ((bool)(resources.GetObject("checkBox_File_name.ShowHelp"))));
            this.checkBox_File_name.UseVisualStyleBackColor = true;
            this.checkBox_File_name.CheckedChanged += new System.EventHandler(this.checkBox_File_name_CheckedChanged);
            // 
            // checkBox_Receiving_folder_ID
            // 
            resources.ApplyResources(this.checkBox_Receiving_folder_ID, "checkBox_Receiving_folder_ID");
            this.checkBox_Receiving_folder_ID.Name = "checkBox_Receiving_folder_ID";
            this.helpProvider1.SetShowHelp(this.checkBox_Receiving_folder_ID, ((bool)(resources.GetObject("checkBox_Receiving_folder_ID.ShowHelp"))));
            this.checkBox_Receiving_folder_ID.UseVisualStyleBackColor = true;
            this.checkBox_Receiving_folder_ID.CheckedChanged += new System.EventHandler(this.checkBox_Receiving_folder_ID_CheckedChanged);
            // 
            // label_Actions
            // 
            resources.ApplyResources(this.label_Actions, "label_Actions");
            this.label_Actions.Name = "label_Actions";
            this.helpProvider1.SetShowHelp(this.label_Actions, ((bool)(resources.GetObject("label_Actions.ShowHelp"))));
            // 
            // listBoxFileName
            // 
            resources.ApplyResources(this.listBoxFileName, "listBoxFileName");
            this.listBoxFileName.ContextMenuStrip = this.contextMenuStrip2;
            this.listBoxFileName.FormattingEnabled = true;
            this.listBoxFileName.Name = "listBoxFileName";
            this.helpProvider1.SetShowHelp(this.listBoxFileName, ((bool)(resources.GetObject("listBoxFileName.ShowHelp"))));
            this.listBoxFileName.SelectedIndexChanged += new System.EventHandler(this.listBoxFileName_SelectedIndexChanged);
            this.listBoxFileName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxFileName_MouseDown);
            // 
            // buttonDeleteFileName
            // 
            resources.ApplyResources(this.buttonDeleteFileName, "buttonDeleteFileName");
            this.buttonDeleteFileName.Name = "buttonDeleteFileName";
            this.helpProvider1.SetShowHelp(this.buttonDeleteFileName, ((bool)(resources.GetObject("buttonDeleteFileName.ShowHelp"))));
            this.buttonDeleteFileName.UseVisualStyleBackColor = true;
            this.buttonDeleteFileName.Click += new System.EventHandler(this.buttonDeleteFileName_Click);
            // 
            // buttonEditFileName
            // 
            resources.ApplyResources(this.buttonEditFileName, "buttonEditFileName");
            this.buttonEditFileName.Name = "buttonEditFileName";
            this.helpProvider1.SetShowHelp(this.buttonEditFileName, ((bool)(resources.GetObject("buttonEditFileName.ShowHelp"))));
            this.buttonEditFileName.UseVisualStyleBackColor = true;
            this.buttonEditFileName.Click += new System.EventHandler(this.buttonEditFileName_Click);
            // 
            // buttonAddFileName
            // 
            resources.ApplyResources(this.buttonAddFileName, "buttonAddFileName");
            this.buttonAddFileName.Name = "buttonAddFileName";
            this.helpProvider1.SetShowHelp(this.buttonAddFileName, ((bool)(resources.GetObject("buttonAddFileName.ShowHelp"))));
            this.buttonAddFileName.UseVisualStyleBackColor = true;
            this.buttonAddFileName.Click += new System.EventHandler(this.buttonAddFileName_Click);
            // 
            // tabPage_Output1
            // 
            resources.ApplyResources(this.tabPage_Output1, "tabPage_Output1");
            this.tabPage_Output1.Controls.Add(this.checkBox_User_defined);
            this.tabPage_Output1.Controls.Add(this.checkBox_User_name);
            this.tabPage_Output1.Controls.Add(this.listBoxUserDefined);
            this.tabPage_Output1.Controls.Add(this.checkBox_Host_name);
            this.tabPage_Output1.Controls.Add(this.textBoxUserName);
            this.tabPage_Output1.Controls.Add(this.buttonAddUserDefined);
            this.tabPage_Output1.Controls.Add(this.buttonEditUserDefined);
            this.tabPage_Output1.Controls.Add(this.button_UserDefined_Delete);
            this.tabPage_Output1.Controls.Add(this.checkBox_Date);
            this.tabPage_Output1.Controls.Add(this.label_Start_Date);
            this.tabPage_Output1.Controls.Add(this.label_End_Date);
            this.tabPage_Output1.Controls.Add(this.dateTime_Start_Time);
            this.tabPage_Output1.Controls.Add(this.dateTime_Start_Date);
            this.tabPage_Output1.Controls.Add(this.dateTime_End_Time);
            this.tabPage_Output1.Controls.Add(this.dateTime_End_Date);
            this.tabPage_Output1.Controls.Add(this.textBoxHostName);
            this.tabPage_Output1.Controls.Add(this.checkBox_Daily);
            this.tabPage_Output1.Name = "tabPage_Output1";
            this.helpProvider1.SetShowHelp(this.tabPage_Output1, ((bool)(resources.GetObject("tabPage_Output1.ShowHelp"))));
            this.tabPage_Output1.UseVisualStyleBackColor = true;
            this.tabPage_Output1.Click += new System.EventHandler(this.tabPage_Output1_Click);
            // 
            // checkBox_User_defined
            // 
            resources.ApplyResources(this.checkBox_User_defined, "checkBox_User_defined");
            this.checkBox_User_defined.Name = "checkBox_User_defined";
            this.helpProvider1.SetShowHelp(this.checkBox_User_defined, ((bool)(resources.GetObject("checkBox_User_defined.ShowHelp"))));
            this.checkBox_User_defined.UseVisualStyleBackColor = true;
            this.checkBox_User_defined.CheckedChanged += new System.EventHandler(this.checkBox_User_defined_CheckedChanged);
            // 
            // checkBox_User_name
            // 
            resources.ApplyResources(this.checkBox_User_name, "checkBox_User_name");
            this.checkBox_User_name.Name = "checkBox_User_name";
            this.helpProvider1.SetShowHelp(this.checkBox_User_name, ((bool)(resources.GetObject("checkBox_User_name.ShowHelp"))));
            this.checkBox_User_name.UseVisualStyleBackColor = true;
            this.checkBox_User_name.CheckedChanged += new System.EventHandler(this.checkBox_User_name_CheckedChanged);
            // 
            // listBoxUserDefined
            // 
            this.listBoxUserDefined.ContextMenuStrip = this.contextMenuStrip4;
            this.listBoxUserDefined.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxUserDefined, "listBoxUserDefined");
            this.listBoxUserDefined.Name = "listBoxUserDefined";
            this.helpProvider1.SetShowHelp(this.listBoxUserDefined, ((bool)(resources.GetObject("listBoxUserDefined.ShowHelp"))));
            this.listBoxUserDefined.SelectedIndexChanged += new System.EventHandler(this.listBox_UserDefined_SelectedIndexChanged);
            this.listBoxUserDefined.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxUserDefined_MouseDown);
            // 
            // checkBox_Host_name
            // 
            resources.ApplyResources(this.checkBox_Host_name, "checkBox_Host_name");
            this.checkBox_Host_name.Name = "checkBox_Host_name";
            this.helpProvider1.SetShowHelp(this.checkBox_Host_name, ((bool)(resources.GetObject("checkBox_Host_name.ShowHelp"))));
            this.checkBox_Host_name.UseVisualStyleBackColor = true;
            this.checkBox_Host_name.CheckedChanged += new System.EventHandler(this.checkBox_Host_name_CheckedChanged);
            // 
            // textBoxUserName
            // 
            resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
            this.textBoxUserName.Name = "textBoxUserName";
            this.helpProvider1.SetShowHelp(this.textBoxUserName, ((bool)(resources.GetObject("textBoxUserName.ShowHelp"))));
            this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
            // 
            // buttonAddUserDefined
            // 
            resources.ApplyResources(this.buttonAddUserDefined, "buttonAddUserDefined");
            this.buttonAddUserDefined.Name = "buttonAddUserDefined";
            this.helpProvider1.SetShowHelp(this.buttonAddUserDefined, ((bool)(resources.GetObject("buttonAddUserDefined.ShowHelp"))));
            this.buttonAddUserDefined.UseVisualStyleBackColor = true;
            this.buttonAddUserDefined.Click += new System.EventHandler(this.buttonAddUserDefined_Click);
            // 
            // buttonEditUserDefined
            // 
            resources.ApplyResources(this.buttonEditUserDefined, "buttonEditUserDefined");
            this.buttonEditUserDefined.Name = "buttonEditUserDefined";
            this.helpProvider1.SetShowHelp(this.buttonEditUserDefined, ((bool)(resources.GetObject("buttonEditUserDefined.ShowHelp"))));
            this.buttonEditUserDefined.UseVisualStyleBackColor = true;
            this.buttonEditUserDefined.Click += new System.EventHandler(this.buttonEditUserDefined_Click);
            // 
            // button_UserDefined_Delete
            // 
            resources.ApplyResources(this.button_UserDefined_Delete, "button_UserDefined_Delete");
            this.button_UserDefined_Delete.Name = "button_UserDefined_Delete";
            this.helpProvider1.SetShowHelp(this.button_UserDefined_Delete, ((bool)(resources.GetObject("button_UserDefined_Delete.ShowHelp"))));
            this.button_UserDefined_Delete.UseVisualStyleBackColor = true;
            this.button_UserDefined_Delete.Click += new System.EventHandler(this.button_UserDefined_Delete_Click);
            // 
            // checkBox_Date
            // 
            resources.ApplyResources(this.checkBox_Date, "checkBox_Date");
            this.checkBox_Date.Name = "checkBox_Date";
            this.helpProvider1.SetShowHelp(this.checkBox_Date, ((bool)(resources.GetObject("checkBox_Date.ShowHelp"))));
            this.checkBox_Date.UseVisualStyleBackColor = true;
            this.checkBox_Date.CheckedChanged += new System.EventHandler(this.checkBox_Date_CheckedChanged);
            // 
            // label_Start_Date
            // 
            resources.ApplyResources(this.label_Start_Date, "label_Start_Date");
            this.label_Start_Date.Name = "label_Start_Date";
            this.helpProvider1.SetShowHelp(this.label_Start_Date, ((bool)(resources.GetObject("label_Start_Date.ShowHelp"))));
            // 
            // label_End_Date
            // 
            resources.ApplyResources(this.label_End_Date, "label_End_Date");
            this.label_End_Date.Name = "label_End_Date";
            this.helpProvider1.SetShowHelp(this.label_End_Date, ((bool)(resources.GetObject("label_End_Date.ShowHelp"))));
            // 
            // dateTime_Start_Time
            // 
            resources.ApplyResources(this.dateTime_Start_Time, "dateTime_Start_Time");
            this.dateTime_Start_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTime_Start_Time.MaxDate = new System.DateTime(2028, 12, 31, 23, 59, 0, 0);
            this.dateTime_Start_Time.MinDate = new System.DateTime(2000, 1, 11, 0, 0, 0, 0);
            this.dateTime_Start_Time.Name = "dateTime_Start_Time";
            this.helpProvider1.SetShowHelp(this.dateTime_Start_Time, ((bool)(resources.GetObject("dateTime_Start_Time.ShowHelp"))));
            this.dateTime_Start_Time.ShowUpDown = true;
            this.dateTime_Start_Time.Value = new System.DateTime(2009, 12, 22, 23, 59, 59, 0);
            this.dateTime_Start_Time.ValueChanged += new System.EventHandler(this.dateTime_Start_Time_ValueChanged);
            // 
            // dateTime_Start_Date
            // 
            resources.ApplyResources(this.dateTime_Start_Date, "dateTime_Start_Date");
            this.dateTime_Start_Date.MaxDate = new System.DateTime(2028, 12, 31, 23, 59, 0, 0);
            this.dateTime_Start_Date.MinDate = new System.DateTime(2000, 1, 11, 0, 0, 0, 0);
            this.dateTime_Start_Date.Name = "dateTime_Start_Date";
            this.helpProvider1.SetShowHelp(this.dateTime_Start_Date, ((bool)(resources.GetObject("dateTime_Start_Date.ShowHelp"))));
            this.dateTime_Start_Date.ValueChanged += new System.EventHandler(this.dateTime_Start_Date_ValueChanged);
            // 
            // dateTime_End_Time
            // 
            resources.ApplyResources(this.dateTime_End_Time, "dateTime_End_Time");
            this.dateTime_End_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTime_End_Time.MaxDate = new System.DateTime(2028, 12, 31, 23, 59, 0, 0);
            this.dateTime_End_Time.MinDate = new System.DateTime(2000, 1, 11, 0, 0, 0, 0);
            this.dateTime_End_Time.Name = "dateTime_End_Time";
            this.helpProvider1.SetShowHelp(this.dateTime_End_Time, ((bool)(resources.GetObject("dateTime_End_Time.ShowHelp"))));
            this.dateTime_End_Time.ShowUpDown = true;
            this.dateTime_End_Time.Value = new System.DateTime(2009, 12, 22, 0, 0, 0, 0);
            this.dateTime_End_Time.ValueChanged += new System.EventHandler(this.dateTime_End_Time_ValueChanged);
            // 
            // dateTime_End_Date
            // 
            resources.ApplyResources(this.dateTime_End_Date, "dateTime_End_Date");
            this.dateTime_End_Date.MaxDate = new System.DateTime(2028, 12, 31, 23, 59, 0, 0);
            this.dateTime_End_Date.MinDate = new System.DateTime(2000, 1, 11, 0, 0, 0, 0);
            this.dateTime_End_Date.Name = "dateTime_End_Date";
            this.helpProvider1.SetShowHelp(this.dateTime_End_Date, ((bool)(resources.GetObject("dateTime_End_Date.ShowHelp"))));
            this.dateTime_End_Date.ValueChanged += new System.EventHandler(this.dateTime_End_Date_ValueChanged);
            // 
            // textBoxHostName
            // 
            resources.ApplyResources(this.textBoxHostName, "textBoxHostName");
            this.textBoxHostName.Name = "textBoxHostName";
            this.helpProvider1.SetShowHelp(this.textBoxHostName, ((bool)(resources.GetObject("textBoxHostName.ShowHelp"))));
            this.textBoxHostName.TextChanged += new System.EventHandler(this.textBox_Host_name_TextChanged);
            // 
            // checkBox_Daily
            // 
            resources.ApplyResources(this.checkBox_Daily, "checkBox_Daily");
            this.checkBox_Daily.Name = "checkBox_Daily";
            this.helpProvider1.SetShowHelp(this.checkBox_Daily, ((bool)(resources.GetObject("checkBox_Daily.ShowHelp"))));
            this.checkBox_Daily.UseVisualStyleBackColor = true;
            this.checkBox_Daily.CheckedChanged += new System.EventHandler(this.checkBox_Daily_CheckedChanged);
            // 
            // buttonApplyToList
            // 
            resources.ApplyResources(this.buttonApplyToList, "buttonApplyToList");
            this.buttonApplyToList.Name = "buttonApplyToList";
            this.helpProvider1.SetShowHelp(this.buttonApplyToList, ((bool)(resources.GetObject("buttonApplyToList.ShowHelp"))));
            this.buttonApplyToList.UseVisualStyleBackColor = true;
            this.buttonApplyToList.Click += new System.EventHandler(this.button_ApplyToList_Click);
            // 
            // dataGridView_DistributionMain
            // 
            this.dataGridView_DistributionMain.AllowUserToAddRows = false;
            this.dataGridView_DistributionMain.AllowUserToDeleteRows = false;
            this.dataGridView_DistributionMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_DistributionMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridView_DistributionMain, "dataGridView_DistributionMain");
            this.dataGridView_DistributionMain.AutoGenerateColumns = false;
            this.dataGridView_DistributionMain.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_DistributionMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_DistributionMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView_DistributionMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_DistributionMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.distributionIDDataGridViewTextBoxColumn,
            this.displayNameDataGridViewTextBoxColumn,
            this.deleteFileDataGridViewTextBoxColumn,
            this.MonitoringFolder,
            this.AttachedFile,
            this.Overwrite,
            this.Extension,
            this.User_name,
            this.Host_name,
            this.StartDate,
            this.EndDate,
            this.Daily,
            this.Date});
            this.dataGridView_DistributionMain.DataMember = "DataTable1";
            this.dataGridView_DistributionMain.DataSource = this.distrubutionSettingsDataSet;
            this.dataGridView_DistributionMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_DistributionMain.GridColor = System.Drawing.Color.LightGray;
            this.dataGridView_DistributionMain.MaximumSize = new System.Drawing.Size(509, 145);
            this.dataGridView_DistributionMain.MinimumSize = new System.Drawing.Size(509, 145);
            this.dataGridView_DistributionMain.Name = "dataGridView_DistributionMain";
            this.dataGridView_DistributionMain.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.AliceBlue;
            this.dataGridView_DistributionMain.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView_DistributionMain.RowTemplate.Height = 30;
            this.dataGridView_DistributionMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_DistributionMain.ShowCellErrors = false;
            this.dataGridView_DistributionMain.ShowEditingIcon = false;
            this.helpProvider1.SetShowHelp(this.dataGridView_DistributionMain, ((bool)(resources.GetObject("dataGridView_DistributionMain.ShowHelp"))));
            this.dataGridView_DistributionMain.ShowRowErrors = false;
            this.dataGridView_DistributionMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewDistributionMain_MouseDown);
            this.dataGridView_DistributionMain.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_DistributionMain_RowValidating);
            this.dataGridView_DistributionMain.SelectionChanged += new System.EventHandler(this.dataGridView_DistributionMain_SelectionChanged);
            this.dataGridView_DistributionMain.Click += new System.EventHandler(this.dataGridView_DistributionMain_Click);
            // 
            // distributionIDDataGridViewTextBoxColumn
            // 
            this.distributionIDDataGridViewTextBoxColumn.DataPropertyName = "DistributionID";
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.distributionIDDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.distributionIDDataGridViewTextBoxColumn.FillWeight = 3.129317F;
            resources.ApplyResources(this.distributionIDDataGridViewTextBoxColumn, "distributionIDDataGridViewTextBoxColumn");
            this.distributionIDDataGridViewTextBoxColumn.Name = "distributionIDDataGridViewTextBoxColumn";
            // 
            // displayNameDataGridViewTextBoxColumn
            // 
            this.displayNameDataGridViewTextBoxColumn.DataPropertyName = "DisplayName";
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.displayNameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.displayNameDataGridViewTextBoxColumn.FillWeight = 203.0456F;
            resources.ApplyResources(this.displayNameDataGridViewTextBoxColumn, "displayNameDataGridViewTextBoxColumn");
            this.displayNameDataGridViewTextBoxColumn.Name = "displayNameDataGridViewTextBoxColumn";
            // 
            // deleteFileDataGridViewTextBoxColumn
            // 
            this.deleteFileDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.deleteFileDataGridViewTextBoxColumn.DataPropertyName = "DeleteFile";
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.deleteFileDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.deleteFileDataGridViewTextBoxColumn.FillWeight = 131.2771F;
            resources.ApplyResources(this.deleteFileDataGridViewTextBoxColumn, "deleteFileDataGridViewTextBoxColumn");
            this.deleteFileDataGridViewTextBoxColumn.Name = "deleteFileDataGridViewTextBoxColumn";
            // 
            // MonitoringFolder
            // 
            this.MonitoringFolder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MonitoringFolder.DataPropertyName = "MonitoringFolder";
            resources.ApplyResources(this.MonitoringFolder, "MonitoringFolder");
            this.MonitoringFolder.Name = "MonitoringFolder";
            // 
            // AttachedFile
            // 
            this.AttachedFile.DataPropertyName = "AttachedFile";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle11.NullValue = false;
            this.AttachedFile.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.AttachedFile, "AttachedFile");
            this.AttachedFile.Name = "AttachedFile";
            // 
            // Overwrite
            // 
            this.Overwrite.DataPropertyName = "Overwrite";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle12.NullValue = false;
            this.Overwrite.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.Overwrite, "Overwrite");
            this.Overwrite.Name = "Overwrite";
            // 
            // Extension
            // 
            this.Extension.DataPropertyName = "Extension";
            resources.ApplyResources(this.Extension, "Extension");
            this.Extension.Name = "Extension";
            // 
            // User_name
            // 
            this.User_name.DataPropertyName = "User_name";
            resources.ApplyResources(this.User_name, "User_name");
            this.User_name.Name = "User_name";
            // 
            // Host_name
            // 
            this.Host_name.DataPropertyName = "Host_name";
            resources.ApplyResources(this.Host_name, "Host_name");
            this.Host_name.Name = "Host_name";
            // 
            // StartDate
            // 
            this.StartDate.DataPropertyName = "StartDate";
            resources.ApplyResources(this.StartDate, "StartDate");
            this.StartDate.Name = "StartDate";
            // 
            // EndDate
            // 
            this.EndDate.DataPropertyName = "EndDate";
            resources.ApplyResources(this.EndDate, "EndDate");
            this.EndDate.Name = "EndDate";
            // 
            // Daily
            // 
            this.Daily.DataPropertyName = "Daily";
            resources.ApplyResources(this.Daily, "Daily");
            this.Daily.Name = "Daily";
            // 
            // Date
            // 
            this.Date.DataPropertyName = "Date";
            resources.ApplyResources(this.Date, "Date");
            this.Date.Name = "Date";
            // 
            // distrubutionSettingsDataSet
            // 
            this.distrubutionSettingsDataSet.DataSetName = "DistrubutionSettingsDataSet";
            this.distrubutionSettingsDataSet.Locale = new System.Globalization.CultureInfo("ja-JP");
            this.distrubutionSettingsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // separator
            // 
            resources.ApplyResources(this.separator, "separator");
            this.separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separator.Name = "separator";
            this.helpProvider1.SetShowHelp(this.separator, ((bool)(resources.GetObject("separator.ShowHelp"))));
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.button_AddDistribution);
            this.panelContent.Controls.Add(this.button_DeleteDistibution);
            this.panelContent.Controls.Add(this.buttonApplyToList);
            this.panelContent.Controls.Add(this.button_Close);
            this.panelContent.Controls.Add(this.tabControl_Condition);
            this.panelContent.Controls.Add(this.dataGridView_DistributionMain);
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.Name = "panelContent";
            this.helpProvider1.SetShowHelp(this.panelContent, ((bool)(resources.GetObject("panelContent.ShowHelp"))));
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem1});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            resources.ApplyResources(this.contextMenuStrip4, "contextMenuStrip4");
            this.contextMenuStrip4.Opened += new System.EventHandler(this.contextMenuStrip4_Opened);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            resources.ApplyResources(this.deleteToolStripMenuItem1, "deleteToolStripMenuItem1");
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 0;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // DistributionSettingsDlg
            // 
            this.AcceptButton = this.buttonApplyToList;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.CancelButton = this.button_Close;
            this.Controls.Add(this.separator);
            this.Controls.Add(this.panelContent);
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistributionSettingsDlg";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.distributionSettingsDlg_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DistributionSettingsDlg_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DistributionSettingsDlg_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DistributionSettingsDlg_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.tabControl_Condition.ResumeLayout(false);
            this.tabPage_Input.ResumeLayout(false);
            this.tabPage_Input.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_OutputCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionSettingsOutputDataSet1)).EndInit();
            this.tabPage_Output.ResumeLayout(false);
            this.tabPage_Output.PerformLayout();
            this.tabPage_Output1.ResumeLayout(false);
            this.tabPage_Output1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DistributionMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distrubutionSettingsDataSet)).EndInit();
            this.panelContent.ResumeLayout(false);
            this.contextMenuStrip4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outPutConditionbindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource dataTable1BindingSource;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.Button button_DeleteDistibution;
        private System.Windows.Forms.Button button_AddDistribution;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItem;
        private DistrubutionSettingsDataSet distrubutionSettingsDataSet;
        private System.Windows.Forms.BindingSource outPutConditionbindingSource;
        private DistributionSettingsOutputDataSet distributionSettingsOutputDataSet1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button buttonApplyToList;
        private System.Windows.Forms.TabControl tabControl_Condition;
        private System.Windows.Forms.TabPage tabPage_Input;
        private System.Windows.Forms.Label label_DistinatinID;
        private System.Windows.Forms.TextBox textBox_DisplayName;
        private System.Windows.Forms.TextBox textBox_DistinationID;
        private System.Windows.Forms.Label labelDisplayName;
        private System.Windows.Forms.TabPage tabPage_Output;
        private System.Windows.Forms.DataGridView dataGridView_DistributionMain;
        private System.Windows.Forms.DataGridView dataGridView_OutputCondition;
        private System.Windows.Forms.Button button_DeleteDestination;
        private System.Windows.Forms.CheckBox checkBox_Daily;
        private System.Windows.Forms.Label label_End_Date;
        private System.Windows.Forms.DateTimePicker dateTime_Start_Time;
        private System.Windows.Forms.DateTimePicker dateTime_End_Time;
        private System.Windows.Forms.DateTimePicker dateTime_End_Date;
        private System.Windows.Forms.DateTimePicker dateTime_Start_Date;
        private System.Windows.Forms.Label label_Start_Date;
        private System.Windows.Forms.CheckBox checkBox_Receiving_folder_ID;
        private System.Windows.Forms.TextBox textBox_Receiving_folder_ID;
        private System.Windows.Forms.CheckBox checkBox_File_name;
        private System.Windows.Forms.TextBox textBoxHostName;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.CheckBox checkBox_Host_name;
        private System.Windows.Forms.CheckBox checkBox_User_name;
        private System.Windows.Forms.CheckBox checkBox_User_defined;
        private System.Windows.Forms.TextBox textBoxExtension;
        private System.Windows.Forms.CheckBox checkBox_Extension;
        private System.Windows.Forms.Button buttonAddFileName;
        private System.Windows.Forms.ListBox listBoxUserDefined;
        private System.Windows.Forms.ListBox listBoxFileName;
        private System.Windows.Forms.Button buttonDeleteFileName;
        private System.Windows.Forms.Button buttonAddUserDefined;
        private System.Windows.Forms.CheckBox checkBox_Date;
        private System.Windows.Forms.Button button_UserDefined_Delete;
        private System.Windows.Forms.ComboBox comboBox_Actions;
        private System.Windows.Forms.Label label_Actions;
        private System.Windows.Forms.CheckBox checkBox_AttachedInformationfile;
        private System.Windows.Forms.Button button_select;
        private System.Windows.Forms.Button buttonEditFileName;
        private System.Windows.Forms.Button buttonEditUserDefined;
        private System.Windows.Forms.Label labelDistributionFolder;
        private System.Windows.Forms.Button buttonAddDistributionFolder;
        private System.Windows.Forms.TabPage tabPage_Output1;
        private System.Windows.Forms.Label separator;
        private System.Windows.Forms.Label labelSeparatorWorkflowSettings;
        private System.Windows.Forms.Button buttonEditDistributionFolder;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn destinationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Password;
        private System.Windows.Forms.DataGridViewTextBoxColumn distributionIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn displayNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deleteFileDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MonitoringFolder;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AttachedFile;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Overwrite;
        private System.Windows.Forms.DataGridViewTextBoxColumn Extension;
        private System.Windows.Forms.DataGridViewTextBoxColumn User_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Host_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndDate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Daily;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Date;
    }
}
