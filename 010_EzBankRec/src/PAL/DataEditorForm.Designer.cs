namespace EzBankRec.PAL
{
    public partial class DataEditorForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataEditorForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preProcessorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descriptionTypeSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passwordSetupToolStringMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvBankData = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarImport = new System.Windows.Forms.ProgressBar();
            this.lblBankDataDrop = new System.Windows.Forms.Label();
            this.pbPublish = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.panelRules = new System.Windows.Forms.Panel();
            this.txtAccountDescription = new System.Windows.Forms.TextBox();
            this.ddlTrxType = new System.Windows.Forms.ComboBox();
            this.lblTrxType = new EvtaNex.CustomControls.GPStyleLabel();
            this.lblDescType = new EvtaNex.CustomControls.GPStyleLabel();
            this.pbLookupAccount = new System.Windows.Forms.Button();
            this.cbSwapValues = new System.Windows.Forms.CheckBox();
            this.gpAccountNumber1 = new EvtaNex.CustomControls.GPAccountNumber();
            this.label9 = new System.Windows.Forms.Label();
            this.lblCheckNumber = new EvtaNex.CustomControls.GPStyleLabel();
            this.lblNewString = new EvtaNex.CustomControls.GPStyleLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.txtNewString = new System.Windows.Forms.TextBox();
            this.txtOriginalString = new System.Windows.Forms.TextBox();
            this.ddlDescriptionTypes = new System.Windows.Forms.ComboBox();
            this.pbApplyRule = new System.Windows.Forms.Button();
            this.pbClearRule = new System.Windows.Forms.Button();
            this.pbDeleteRule = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvPreviewData = new System.Windows.Forms.DataGridView();
            this.pbDeleteProcess = new System.Windows.Forms.Button();
            this.pbRefreshBankData = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtCreditCount = new System.Windows.Forms.TextBox();
            this.txtDebitCount = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.gpStyleLabel3 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel1 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel2 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpLabelLowDate = new EvtaNex.CustomControls.GPStyleLabel();
            this.txtTotalCredits = new System.Windows.Forms.TextBox();
            this.txtTotalDebits = new System.Windows.Forms.TextBox();
            this.dtHighDate = new System.Windows.Forms.DateTimePicker();
            this.cbDebug = new System.Windows.Forms.CheckBox();
            this.dtLowDate = new EvtaNex.CustomControls.DPDateTimePicker();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabCurrentRules = new System.Windows.Forms.TabPage();
            this.dgvCurrentRules = new System.Windows.Forms.DataGridView();
            this.tabOldRules = new System.Windows.Forms.TabPage();
            this.dgvAppliedRules = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtProgress = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBankData)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelRules.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreviewData)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabCurrentRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurrentRules)).BeginInit();
            this.tabOldRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppliedRules)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1196, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.CheckOnClick = true;
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preProcessorToolStripMenuItem,
            this.descriptionTypeSetupToolStripMenuItem,
            this.passwordSetupToolStringMenuItem});
            this.setupToolStripMenuItem.Image = global::EzBankRec.Properties.Resources.Toolbar_Post;
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.setupToolStripMenuItem.Text = "&Setup";
            // 
            // preProcessorToolStripMenuItem
            // 
            this.preProcessorToolStripMenuItem.Name = "preProcessorToolStripMenuItem";
            this.preProcessorToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.preProcessorToolStripMenuItem.Text = "Description &Filter Setup";
            this.preProcessorToolStripMenuItem.Click += new System.EventHandler(this.PreProcessorToolStripMenuItem_Click);
            // 
            // descriptionTypeSetupToolStripMenuItem
            // 
            this.descriptionTypeSetupToolStripMenuItem.Name = "descriptionTypeSetupToolStripMenuItem";
            this.descriptionTypeSetupToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.descriptionTypeSetupToolStripMenuItem.Text = "&Description Type Setup";
            this.descriptionTypeSetupToolStripMenuItem.Click += new System.EventHandler(this.DescriptionTypeSetupToolStripMenuItem_Click);
            // 
            // passwordSetupToolStringMenuItem
            // 
            this.passwordSetupToolStringMenuItem.Name = "passwordSetupToolStringMenuItem";
            this.passwordSetupToolStringMenuItem.Size = new System.Drawing.Size(196, 22);
            this.passwordSetupToolStringMenuItem.Text = "&Password Setup";
            this.passwordSetupToolStringMenuItem.Click += new System.EventHandler(this.PasswordSetupToolStripMenuItem_Click);
            // 
            // dgvBankData
            // 
            this.dgvBankData.AllowUserToAddRows = false;
            this.dgvBankData.AllowUserToDeleteRows = false;
            this.dgvBankData.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.NavajoWhite;
            this.dgvBankData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBankData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBankData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBankData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvBankData.Location = new System.Drawing.Point(3, 3);
            this.dgvBankData.Name = "dgvBankData";
            this.dgvBankData.Size = new System.Drawing.Size(1176, 246);
            this.dgvBankData.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.Controls.Add(this.progressBarImport, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblBankDataDrop, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.pbPublish, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbCancel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelRules, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.pbApplyRule, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pbClearRule, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.pbDeleteRule, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pbDeleteProcess, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbRefreshBankData, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabControl2, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(1196, 739);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 122F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1196, 779);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // progressBarImport
            // 
            this.progressBarImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarImport.Location = new System.Drawing.Point(899, 3);
            this.progressBarImport.Name = "progressBarImport";
            this.progressBarImport.Size = new System.Drawing.Size(294, 27);
            this.progressBarImport.TabIndex = 2;
            // 
            // lblBankDataDrop
            // 
            this.lblBankDataDrop.AllowDrop = true;
            this.lblBankDataDrop.AutoSize = true;
            this.lblBankDataDrop.BackColor = System.Drawing.Color.LightBlue;
            this.lblBankDataDrop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBankDataDrop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBankDataDrop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBankDataDrop.Image = global::EzBankRec.Properties.Resources.Settings_Backup_Sync_icon64x64;
            this.lblBankDataDrop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBankDataDrop.Location = new System.Drawing.Point(899, 33);
            this.lblBankDataDrop.Name = "lblBankDataDrop";
            this.lblBankDataDrop.Size = new System.Drawing.Size(294, 60);
            this.lblBankDataDrop.TabIndex = 3;
            this.lblBankDataDrop.Text = "Drop Bank File Here";
            this.lblBankDataDrop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBankDataDrop.DragDrop += new System.Windows.Forms.DragEventHandler(this.dragAndDropFilesHereLabel_DragDrop);
            this.lblBankDataDrop.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblBankDataDrop_Drop);
            this.lblBankDataDrop.DoubleClick += new System.EventHandler(this.lblBankDataDrop_DoubleClick);
            // 
            // pbPublish
            // 
            this.pbPublish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPublish.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbPublish.Image = global::EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbPublish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbPublish.Location = new System.Drawing.Point(3, 3);
            this.pbPublish.Name = "pbPublish";
            this.pbPublish.Size = new System.Drawing.Size(93, 27);
            this.pbPublish.TabIndex = 4;
            this.pbPublish.Text = "&Publish";
            this.pbPublish.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbPublish.UseVisualStyleBackColor = true;
            this.pbPublish.Click += new System.EventHandler(this.pbProcess_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbCancel.Image = global::EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(102, 3);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(91, 27);
            this.pbCancel.TabIndex = 5;
            this.pbCancel.Text = "&Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = true;
            this.pbCancel.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 377);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Rules Editor";
            // 
            // panelRules
            // 
            this.panelRules.BackColor = System.Drawing.Color.NavajoWhite;
            this.panelRules.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panelRules, 6);
            this.panelRules.Controls.Add(this.txtAccountDescription);
            this.panelRules.Controls.Add(this.ddlTrxType);
            this.panelRules.Controls.Add(this.lblTrxType);
            this.panelRules.Controls.Add(this.lblDescType);
            this.panelRules.Controls.Add(this.pbLookupAccount);
            this.panelRules.Controls.Add(this.cbSwapValues);
            this.panelRules.Controls.Add(this.gpAccountNumber1);
            this.panelRules.Controls.Add(this.label9);
            this.panelRules.Controls.Add(this.lblCheckNumber);
            this.panelRules.Controls.Add(this.lblNewString);
            this.panelRules.Controls.Add(this.label5);
            this.panelRules.Controls.Add(this.txtResult);
            this.panelRules.Controls.Add(this.txtNewString);
            this.panelRules.Controls.Add(this.txtOriginalString);
            this.panelRules.Controls.Add(this.ddlDescriptionTypes);
            this.panelRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRules.Location = new System.Drawing.Point(3, 396);
            this.panelRules.Name = "panelRules";
            this.panelRules.Size = new System.Drawing.Size(1190, 116);
            this.panelRules.TabIndex = 9;
            // 
            // txtAccountDescription
            // 
            this.txtAccountDescription.Location = new System.Drawing.Point(603, 80);
            this.txtAccountDescription.Name = "txtAccountDescription";
            this.txtAccountDescription.ReadOnly = true;
            this.txtAccountDescription.Size = new System.Drawing.Size(218, 20);
            this.txtAccountDescription.TabIndex = 23;
            // 
            // ddlTrxType
            // 
            this.ddlTrxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTrxType.FormattingEnabled = true;
            this.ddlTrxType.Location = new System.Drawing.Point(121, 78);
            this.ddlTrxType.Name = "ddlTrxType";
            this.ddlTrxType.Size = new System.Drawing.Size(121, 21);
            this.ddlTrxType.TabIndex = 22;
            this.ddlTrxType.SelectedIndexChanged += new System.EventHandler(this.ddlTransactionTypes_SelectedIndexChanged);
            this.ddlTrxType.Click += new System.EventHandler(this.ddlTrxType_Click);
            this.ddlTrxType.Leave += new System.EventHandler(this.ddlTrxType_Leave);
            this.ddlTrxType.Validating += new System.ComponentModel.CancelEventHandler(this.ddlTrxType_Validating);
            this.ddlTrxType.Validated += new System.EventHandler(this.ddlTransactionTypes_Validated);
            // 
            // lblTrxType
            // 
            this.lblTrxType.BottomBorderColor = System.Drawing.Color.Black;
            this.lblTrxType.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.lblTrxType.BottomtBorderWidth = ((short)(1));
            this.lblTrxType.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.lblTrxType.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.lblTrxType.DefaultBorderWidth = ((short)(1));
            this.lblTrxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrxType.Location = new System.Drawing.Point(14, 81);
            this.lblTrxType.Name = "lblTrxType";
            this.lblTrxType.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblTrxType.Size = new System.Drawing.Size(107, 18);
            this.lblTrxType.TabIndex = 21;
            this.lblTrxType.Text = "Transaction Type:";
            this.lblTrxType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDescType
            // 
            this.lblDescType.BottomBorderColor = System.Drawing.Color.Black;
            this.lblDescType.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.lblDescType.BottomtBorderWidth = ((short)(1));
            this.lblDescType.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.lblDescType.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.lblDescType.DefaultBorderWidth = ((short)(1));
            this.lblDescType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescType.Location = new System.Drawing.Point(14, 61);
            this.lblDescType.Name = "lblDescType";
            this.lblDescType.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblDescType.Size = new System.Drawing.Size(107, 18);
            this.lblDescType.TabIndex = 20;
            this.lblDescType.Text = "Description Type:";
            this.lblDescType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbLookupAccount
            // 
            this.pbLookupAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbLookupAccount.Image = global::EzBankRec.Properties.Resources.Field_Lookup;
            this.pbLookupAccount.Location = new System.Drawing.Point(802, 61);
            this.pbLookupAccount.Name = "pbLookupAccount";
            this.pbLookupAccount.Size = new System.Drawing.Size(19, 20);
            this.pbLookupAccount.TabIndex = 19;
            this.pbLookupAccount.UseVisualStyleBackColor = true;
            this.pbLookupAccount.Click += new System.EventHandler(this.pbLookupAccount_Click);
            // 
            // cbSwapValues
            // 
            this.cbSwapValues.AutoSize = true;
            this.cbSwapValues.Location = new System.Drawing.Point(854, 62);
            this.cbSwapValues.Name = "cbSwapValues";
            this.cbSwapValues.Size = new System.Drawing.Size(94, 17);
            this.cbSwapValues.TabIndex = 11;
            this.cbSwapValues.Text = "Swap Values?";
            this.cbSwapValues.UseVisualStyleBackColor = true;
            this.cbSwapValues.CheckedChanged += new System.EventHandler(this.cbSwapValues_CheckedChanged);
            // 
            // gpAccountNumber1
            // 
            this.gpAccountNumber1.Changed = false;
            this.gpAccountNumber1.Format = "###-####-##";
            this.gpAccountNumber1.Location = new System.Drawing.Point(696, 61);
            this.gpAccountNumber1.Name = "gpAccountNumber1";
            this.gpAccountNumber1.OldValue = ((object)(""));
            this.gpAccountNumber1.Separator = '-';
            this.gpAccountNumber1.Size = new System.Drawing.Size(111, 20);
            this.gpAccountNumber1.TabIndex = 10;
            this.gpAccountNumber1.Value = "";
            this.gpAccountNumber1.GPAccountField_KeyDown += new System.Windows.Forms.KeyEventHandler(this.gpAccountNumber1_KeyDown);
            this.gpAccountNumber1.Validating += new System.ComponentModel.CancelEventHandler(this.gpAccountNumber1_Validating);
            this.gpAccountNumber1.Validated += new System.EventHandler(this.gpAccountNumber1_Validated);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(600, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Account Number:";
            // 
            // lblCheckNumber
            // 
            this.lblCheckNumber.BottomBorderColor = System.Drawing.Color.Black;
            this.lblCheckNumber.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.lblCheckNumber.BottomtBorderWidth = ((short)(1));
            this.lblCheckNumber.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.lblCheckNumber.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.lblCheckNumber.DefaultBorderWidth = ((short)(1));
            this.lblCheckNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCheckNumber.Location = new System.Drawing.Point(252, 82);
            this.lblCheckNumber.Name = "lblCheckNumber";
            this.lblCheckNumber.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblCheckNumber.Size = new System.Drawing.Size(102, 18);
            this.lblCheckNumber.TabIndex = 7;
            this.lblCheckNumber.Text = "Result:";
            this.lblCheckNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewString
            // 
            this.lblNewString.BottomBorderColor = System.Drawing.Color.Black;
            this.lblNewString.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.lblNewString.BottomtBorderWidth = ((short)(1));
            this.lblNewString.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.lblNewString.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.lblNewString.DefaultBorderWidth = ((short)(1));
            this.lblNewString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewString.Location = new System.Drawing.Point(252, 61);
            this.lblNewString.Name = "lblNewString";
            this.lblNewString.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblNewString.Size = new System.Drawing.Size(102, 20);
            this.lblNewString.TabIndex = 6;
            this.lblNewString.Text = "New String:";
            this.lblNewString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Original String";
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(354, 80);
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(195, 20);
            this.txtResult.TabIndex = 3;
            // 
            // txtNewString
            // 
            this.txtNewString.Location = new System.Drawing.Point(354, 61);
            this.txtNewString.Name = "txtNewString";
            this.txtNewString.Size = new System.Drawing.Size(195, 20);
            this.txtNewString.TabIndex = 2;
            this.txtNewString.Validated += new System.EventHandler(this.txtNewString_Validated);
            // 
            // txtOriginalString
            // 
            this.txtOriginalString.Location = new System.Drawing.Point(9, 25);
            this.txtOriginalString.Name = "txtOriginalString";
            this.txtOriginalString.ReadOnly = true;
            this.txtOriginalString.Size = new System.Drawing.Size(1172, 20);
            this.txtOriginalString.TabIndex = 1;
            // 
            // ddlDescriptionTypes
            // 
            this.ddlDescriptionTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDescriptionTypes.FormattingEnabled = true;
            this.ddlDescriptionTypes.Location = new System.Drawing.Point(121, 57);
            this.ddlDescriptionTypes.Name = "ddlDescriptionTypes";
            this.ddlDescriptionTypes.Size = new System.Drawing.Size(121, 21);
            this.ddlDescriptionTypes.TabIndex = 0;
            this.ddlDescriptionTypes.SelectedIndexChanged += new System.EventHandler(this.ddlDescriptionTypes_SelectedIndexChanged);
            this.ddlDescriptionTypes.Click += new System.EventHandler(this.ddlDescriptionTypes_Click);
            this.ddlDescriptionTypes.Leave += new System.EventHandler(this.ddlDescriptionTypes_Leave);
            this.ddlDescriptionTypes.Validating += new System.ComponentModel.CancelEventHandler(this.ddlDescriptionTypes_Validating);
            this.ddlDescriptionTypes.Validated += new System.EventHandler(this.ddlDescriptionTypes_Validated);
            this.ddlDescriptionTypes.DropDownWidth = 150;
            // 
            // pbApplyRule
            // 
            this.pbApplyRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbApplyRule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbApplyRule.Image = global::EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbApplyRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbApplyRule.Location = new System.Drawing.Point(3, 518);
            this.pbApplyRule.Name = "pbApplyRule";
            this.pbApplyRule.Size = new System.Drawing.Size(93, 24);
            this.pbApplyRule.TabIndex = 10;
            this.pbApplyRule.Text = "Apply Rule";
            this.pbApplyRule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbApplyRule.UseVisualStyleBackColor = true;
            this.pbApplyRule.Click += new System.EventHandler(this.pbApplyRule_Click);
            // 
            // pbClearRule
            // 
            this.pbClearRule.CausesValidation = false;
            this.pbClearRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbClearRule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbClearRule.Image = global::EzBankRec.Properties.Resources.Toolbar_Clear;
            this.pbClearRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbClearRule.Location = new System.Drawing.Point(102, 518);
            this.pbClearRule.Name = "pbClearRule";
            this.pbClearRule.Size = new System.Drawing.Size(91, 24);
            this.pbClearRule.TabIndex = 11;
            this.pbClearRule.Text = "Clear Rule";
            this.pbClearRule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbClearRule.UseVisualStyleBackColor = true;
            this.pbClearRule.Click += new System.EventHandler(this.pbClearRule_Click);
            // 
            // pbDeleteRule
            // 
            this.pbDeleteRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbDeleteRule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbDeleteRule.Image = global::EzBankRec.Properties.Resources.Toolbar_Delete;
            this.pbDeleteRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbDeleteRule.Location = new System.Drawing.Point(199, 518);
            this.pbDeleteRule.Name = "pbDeleteRule";
            this.pbDeleteRule.Size = new System.Drawing.Size(91, 24);
            this.pbDeleteRule.TabIndex = 12;
            this.pbDeleteRule.Text = "Delete Rule";
            this.pbDeleteRule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbDeleteRule.UseVisualStyleBackColor = true;
            this.pbDeleteRule.Click += new System.EventHandler(this.pbDeleteRule_Click);
            // 
            // tabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 6);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 96);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1190, 278);
            this.tabControl1.TabIndex = 16;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvBankData);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1182, 252);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Descriptions";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvPreviewData);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1182, 252);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Preview";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvPreviewData
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dgvPreviewData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPreviewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreviewData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPreviewData.Location = new System.Drawing.Point(3, 3);
            this.dgvPreviewData.Name = "dgvPreviewData";
            this.dgvPreviewData.Size = new System.Drawing.Size(1176, 246);
            this.dgvPreviewData.TabIndex = 0;
            this.dgvPreviewData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPreviewData_CellFormatting);
            // 
            // pbDeleteProcess
            // 
            this.pbDeleteProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbDeleteProcess.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbDeleteProcess.Image = global::EzBankRec.Properties.Resources.Toolbar_Delete;
            this.pbDeleteProcess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbDeleteProcess.Location = new System.Drawing.Point(199, 3);
            this.pbDeleteProcess.Name = "pbDeleteProcess";
            this.pbDeleteProcess.Size = new System.Drawing.Size(91, 27);
            this.pbDeleteProcess.TabIndex = 18;
            this.pbDeleteProcess.Text = "&Delete";
            this.pbDeleteProcess.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbDeleteProcess.UseVisualStyleBackColor = true;
            this.pbDeleteProcess.Click += new System.EventHandler(this.pbDeleteProcess_Click);
            // 
            // pbRefreshBankData
            // 
            this.pbRefreshBankData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbRefreshBankData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbRefreshBankData.Image = global::EzBankRec.Properties.Resources.Toolbar_Redisplay;
            this.pbRefreshBankData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbRefreshBankData.Location = new System.Drawing.Point(296, 3);
            this.pbRefreshBankData.Name = "pbRefreshBankData";
            this.pbRefreshBankData.Size = new System.Drawing.Size(92, 27);
            this.pbRefreshBankData.TabIndex = 17;
            this.pbRefreshBankData.Text = "&Refresh";
            this.pbRefreshBankData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbRefreshBankData.UseVisualStyleBackColor = true;
            this.pbRefreshBankData.Click += new System.EventHandler(this.pbRefreshAll_Click);
            // 
            // panel2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 5);
            this.panel2.Controls.Add(this.txtCreditCount);
            this.panel2.Controls.Add(this.txtDebitCount);
            this.panel2.Controls.Add(this.lblMessage);
            this.panel2.Controls.Add(this.gpStyleLabel3);
            this.panel2.Controls.Add(this.gpStyleLabel1);
            this.panel2.Controls.Add(this.gpStyleLabel2);
            this.panel2.Controls.Add(this.gpLabelLowDate);
            this.panel2.Controls.Add(this.txtTotalCredits);
            this.panel2.Controls.Add(this.txtTotalDebits);
            this.panel2.Controls.Add(this.dtHighDate);
            this.panel2.Controls.Add(this.cbDebug);
            this.panel2.Controls.Add(this.dtLowDate);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(890, 54);
            this.panel2.TabIndex = 19;
            // 
            // txtCreditCount
            // 
            this.txtCreditCount.Enabled = false;
            this.txtCreditCount.Location = new System.Drawing.Point(486, 28);
            this.txtCreditCount.Name = "txtCreditCount";
            this.txtCreditCount.ReadOnly = true;
            this.txtCreditCount.Size = new System.Drawing.Size(54, 20);
            this.txtCreditCount.TabIndex = 11;
            // 
            // txtDebitCount
            // 
            this.txtDebitCount.Enabled = false;
            this.txtDebitCount.Location = new System.Drawing.Point(486, 9);
            this.txtDebitCount.Name = "txtDebitCount";
            this.txtDebitCount.ReadOnly = true;
            this.txtDebitCount.Size = new System.Drawing.Size(54, 20);
            this.txtDebitCount.TabIndex = 10;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(549, 8);
            this.lblMessage.MaximumSize = new System.Drawing.Size(261, 40);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 13);
            this.lblMessage.TabIndex = 9;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gpStyleLabel3
            // 
            this.gpStyleLabel3.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel3.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel3.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel3.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel3.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel3.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel3.Location = new System.Drawing.Point(256, 30);
            this.gpStyleLabel3.Name = "gpStyleLabel3";
            this.gpStyleLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel3.Size = new System.Drawing.Size(116, 18);
            this.gpStyleLabel3.TabIndex = 8;
            this.gpStyleLabel3.Text = "Total Credits:";
            this.gpStyleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gpStyleLabel1
            // 
            this.gpStyleLabel1.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel1.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel1.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel1.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel1.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel1.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel1.Location = new System.Drawing.Point(256, 11);
            this.gpStyleLabel1.Name = "gpStyleLabel1";
            this.gpStyleLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel1.Size = new System.Drawing.Size(116, 18);
            this.gpStyleLabel1.TabIndex = 7;
            this.gpStyleLabel1.Text = "Total Debits:";
            this.gpStyleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gpStyleLabel2
            // 
            this.gpStyleLabel2.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel2.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel2.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel2.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel2.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel2.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel2.Location = new System.Drawing.Point(15, 30);
            this.gpStyleLabel2.Name = "gpStyleLabel2";
            this.gpStyleLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel2.Size = new System.Drawing.Size(116, 18);
            this.gpStyleLabel2.TabIndex = 6;
            this.gpStyleLabel2.Text = "Highest Date";
            this.gpStyleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gpLabelLowDate
            // 
            this.gpLabelLowDate.BottomBorderColor = System.Drawing.Color.Black;
            this.gpLabelLowDate.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpLabelLowDate.BottomtBorderWidth = ((short)(1));
            this.gpLabelLowDate.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpLabelLowDate.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpLabelLowDate.DefaultBorderWidth = ((short)(1));
            this.gpLabelLowDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpLabelLowDate.Location = new System.Drawing.Point(15, 11);
            this.gpLabelLowDate.Name = "gpLabelLowDate";
            this.gpLabelLowDate.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpLabelLowDate.Size = new System.Drawing.Size(116, 18);
            this.gpLabelLowDate.TabIndex = 5;
            this.gpLabelLowDate.Text = "Lowest Date";
            this.gpLabelLowDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalCredits
            // 
            this.txtTotalCredits.Enabled = false;
            this.txtTotalCredits.Location = new System.Drawing.Point(372, 28);
            this.txtTotalCredits.Name = "txtTotalCredits";
            this.txtTotalCredits.ReadOnly = true;
            this.txtTotalCredits.Size = new System.Drawing.Size(108, 20);
            this.txtTotalCredits.TabIndex = 3;
            this.txtTotalCredits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalDebits
            // 
            this.txtTotalDebits.Enabled = false;
            this.txtTotalDebits.Location = new System.Drawing.Point(372, 9);
            this.txtTotalDebits.Name = "txtTotalDebits";
            this.txtTotalDebits.ReadOnly = true;
            this.txtTotalDebits.Size = new System.Drawing.Size(108, 20);
            this.txtTotalDebits.TabIndex = 2;
            this.txtTotalDebits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dtHighDate
            // 
            this.dtHighDate.Enabled = false;
            this.dtHighDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtHighDate.Location = new System.Drawing.Point(131, 28);
            this.dtHighDate.Name = "dtHighDate";
            this.dtHighDate.Size = new System.Drawing.Size(88, 20);
            this.dtHighDate.TabIndex = 1;
            // 
            // cbDebug
            // 
            this.cbDebug.AutoSize = true;
            this.cbDebug.Location = new System.Drawing.Point(816, 3);
            this.cbDebug.Name = "cbDebug";
            this.cbDebug.Size = new System.Drawing.Size(64, 17);
            this.cbDebug.TabIndex = 15;
            this.cbDebug.Text = "Debug?";
            this.cbDebug.UseVisualStyleBackColor = true;
            this.cbDebug.CheckedChanged += new System.EventHandler(this.cbDebug_CheckedChanged);
            // 
            // dtLowDate
            // 
            this.dtLowDate.Enabled = false;
            this.dtLowDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtLowDate.Location = new System.Drawing.Point(131, 9);
            this.dtLowDate.Name = "dtLowDate";
            this.dtLowDate.Size = new System.Drawing.Size(88, 20);
            this.dtLowDate.TabIndex = 0;
            // 
            // tabControl2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl2, 6);
            this.tabControl2.Controls.Add(this.tabCurrentRules);
            this.tabControl2.Controls.Add(this.tabOldRules);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 548);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1190, 228);
            this.tabControl2.TabIndex = 20;
            // 
            // tabCurrentRules
            // 
            this.tabCurrentRules.BackColor = System.Drawing.Color.Transparent;
            this.tabCurrentRules.Controls.Add(this.dgvCurrentRules);
            this.tabCurrentRules.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCurrentRules.Location = new System.Drawing.Point(4, 22);
            this.tabCurrentRules.Name = "tabCurrentRules";
            this.tabCurrentRules.Padding = new System.Windows.Forms.Padding(3);
            this.tabCurrentRules.Size = new System.Drawing.Size(1182, 202);
            this.tabCurrentRules.TabIndex = 0;
            this.tabCurrentRules.Text = "Current Rules";
            // 
            // dgvCurrentRules
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.NavajoWhite;
            this.dgvCurrentRules.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCurrentRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCurrentRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCurrentRules.Location = new System.Drawing.Point(3, 3);
            this.dgvCurrentRules.Name = "dgvCurrentRules";
            this.dgvCurrentRules.Size = new System.Drawing.Size(1176, 196);
            this.dgvCurrentRules.TabIndex = 14;
            this.dgvCurrentRules.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCurrentRules_CellFormatting);
            this.dgvCurrentRules.DoubleClick += new System.EventHandler(this.dgvCurrentRules_DoubleClick);
            // 
            // tabOldRules
            // 
            this.tabOldRules.Controls.Add(this.dgvAppliedRules);
            this.tabOldRules.Location = new System.Drawing.Point(4, 22);
            this.tabOldRules.Name = "tabOldRules";
            this.tabOldRules.Padding = new System.Windows.Forms.Padding(3);
            this.tabOldRules.Size = new System.Drawing.Size(1182, 202);
            this.tabOldRules.TabIndex = 1;
            this.tabOldRules.Text = "Old Rules";
            this.tabOldRules.UseVisualStyleBackColor = true;
            // 
            // dgvAppliedRules
            // 
            this.dgvAppliedRules.AllowUserToAddRows = false;
            this.dgvAppliedRules.AllowUserToDeleteRows = false;
            this.dgvAppliedRules.AllowUserToOrderColumns = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dgvAppliedRules.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAppliedRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAppliedRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAppliedRules.Location = new System.Drawing.Point(3, 3);
            this.dgvAppliedRules.Name = "dgvAppliedRules";
            this.dgvAppliedRules.ReadOnly = true;
            this.dgvAppliedRules.Size = new System.Drawing.Size(1176, 196);
            this.dgvAppliedRules.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtProgress);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(394, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 27);
            this.panel1.TabIndex = 21;
            // 
            // txtProgress
            // 
            this.txtProgress.BackColor = System.Drawing.Color.LightSteelBlue;
            this.txtProgress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtProgress.Location = new System.Drawing.Point(0, 14);
            this.txtProgress.Name = "txtProgress";
            this.txtProgress.ReadOnly = true;
            this.txtProgress.Size = new System.Drawing.Size(499, 13);
            this.txtProgress.TabIndex = 0;
            this.txtProgress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // DataEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 803);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DataEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataEditorForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataEditorForm_FormClosed);
            this.Load += new System.EventHandler(this.DataEditorForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBankData)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelRules.ResumeLayout(false);
            this.panelRules.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreviewData)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabCurrentRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurrentRules)).EndInit();
            this.tabOldRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppliedRules)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
