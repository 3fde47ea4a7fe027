namespace EzBankRec.PAL
{
    partial class DescriptionTypeSetupForm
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
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionTypeSetupForm));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtContolField = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.ddlUpdateType = new System.Windows.Forms.ComboBox();
            this.pbDelete = new System.Windows.Forms.Button();
            this.pbLast = new System.Windows.Forms.Button();
            this.pbNext = new System.Windows.Forms.Button();
            this.pbPrevious = new System.Windows.Forms.Button();
            this.pbFirst = new System.Windows.Forms.Button();
            this.pbLookupContolField = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.pbSave = new System.Windows.Forms.Button();
            this.txtDexRowID = new System.Windows.Forms.TextBox();
            this.pbLookupAccount = new System.Windows.Forms.Button();
            this.txtAccountDescription = new System.Windows.Forms.TextBox();
            this.ddlTransactionTypes = new System.Windows.Forms.ComboBox();
            this.txtTransactionType = new System.Windows.Forms.TextBox();
            this.gpHiddenFields = new System.Windows.Forms.GroupBox();
            this.gpStyleLabel5 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel4 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel3 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel2 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel1 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpAccountNumber2 = new EvtaNex.CustomControls.GPAccountNumber();
            this.cbSwap = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.gpHiddenFields.SuspendLayout();
            this.SuspendLayout();

            this.errorProvider1.ContainerControl = this;
            this.txtContolField.Location = new System.Drawing.Point(134, 46);
            this.txtContolField.Name = "txtContolField";
            this.txtContolField.Size = new System.Drawing.Size(149, 20);
            this.txtContolField.TabIndex = 1;
            this.txtContolField.Enter += new System.EventHandler(this.txtControlField_Enter);
            this.txtContolField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtControlField_KeyDown);
            this.txtContolField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContolField_KeyPress);
            this.txtContolField.Leave += new System.EventHandler(this.txtContolField_Leave);
            this.txtContolField.Validating += new System.ComponentModel.CancelEventHandler(this.txtContolField_Validating);
            this.txtContolField.Validated += new System.EventHandler(this.txtContolField_Validated);

            this.txtDescription.Location = new System.Drawing.Point(134, 65);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(167, 20);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.Enter += new System.EventHandler(this.txtDescription_Enter);
            this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
            this.txtDescription.Validating += new System.ComponentModel.CancelEventHandler(this.txtDescription_Validating);
            this.txtDescription.Validated += new System.EventHandler(this.txtDescription_Validated);


            this.ddlUpdateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlUpdateType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ddlUpdateType.FormattingEnabled = true;
            this.ddlUpdateType.Location = new System.Drawing.Point(135, 85);
            this.ddlUpdateType.Name = "ddlUpdateType";
            this.ddlUpdateType.Size = new System.Drawing.Size(166, 21);
            this.ddlUpdateType.TabIndex = 3;
            this.ddlUpdateType.SelectedIndexChanged += new System.EventHandler(this.ddlUpdateType_SelectedIndexChanged);
            this.ddlUpdateType.Validating += new System.ComponentModel.CancelEventHandler(this.ddlUpdateType_Validating);
            this.ddlUpdateType.Validated += new System.EventHandler(this.ddlUpdateType_Validated);

            this.pbDelete.Image = global::EzBankRec.Properties.Resources.Toolbar_Delete;
            this.pbDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbDelete.Location = new System.Drawing.Point(504, 127);
            this.pbDelete.Name = "pbDelete";
            this.pbDelete.Size = new System.Drawing.Size(75, 25);
            this.pbDelete.TabIndex = 7;
            this.pbDelete.Text = "&Delete";
            this.pbDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbDelete.UseVisualStyleBackColor = true;
            this.pbDelete.Click += new System.EventHandler(this.pbDelete_Click);

            this.pbLast.Image = global::EzBankRec.Properties.Resources.VCR_Last;
            this.pbLast.Location = new System.Drawing.Point(66, 129);
            this.pbLast.Name = "pbLast";
            this.pbLast.Size = new System.Drawing.Size(22, 23);
            this.pbLast.TabIndex = 11;
            this.pbLast.UseVisualStyleBackColor = true;
            this.pbLast.Click += new System.EventHandler(this.pbLast_Click);

            this.pbNext.Image = global::EzBankRec.Properties.Resources.VCR_Next;
            this.pbNext.Location = new System.Drawing.Point(45, 129);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new System.Drawing.Size(22, 23);
            this.pbNext.TabIndex = 10;
            this.pbNext.UseVisualStyleBackColor = true;
            this.pbNext.Click += new System.EventHandler(this.pbNext_Click);

            this.pbPrevious.Image = global::EzBankRec.Properties.Resources.VCR_Previous;
            this.pbPrevious.Location = new System.Drawing.Point(25, 129);
            this.pbPrevious.Name = "pbPrevious";
            this.pbPrevious.Size = new System.Drawing.Size(22, 23);
            this.pbPrevious.TabIndex = 9;
            this.pbPrevious.UseVisualStyleBackColor = true;
            this.pbPrevious.Click += new System.EventHandler(this.pbPrevious_Click);

            this.pbFirst.Image = global::EzBankRec.Properties.Resources.VCR_First;
            this.pbFirst.Location = new System.Drawing.Point(5, 129);
            this.pbFirst.Name = "pbFirst";
            this.pbFirst.Size = new System.Drawing.Size(22, 23);
            this.pbFirst.TabIndex = 8;
            this.pbFirst.UseVisualStyleBackColor = true;
            this.pbFirst.Click += new System.EventHandler(this.pbFirst_Click);

            this.pbLookupContolField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbLookupContolField.Image = global::EzBankRec.Properties.Resources.Field_Lookup;
            this.pbLookupContolField.Location = new System.Drawing.Point(282, 46);
            this.pbLookupContolField.Name = "pbLookupContolField";
            this.pbLookupContolField.Size = new System.Drawing.Size(19, 20);
            this.pbLookupContolField.TabIndex = 3;
            this.pbLookupContolField.UseVisualStyleBackColor = true;
            this.pbLookupContolField.Click += new System.EventHandler(this.pbLookupControlField_Click);
            this.pbLookupContolField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pbLookupContolField_KeyDown);

            this.pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbCancel.Image = global::EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(345, 127);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(75, 25);
            this.pbCancel.TabIndex = 6;
            this.pbCancel.Text = "&Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = true;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);

            this.pbSave.Image = global::EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbSave.Location = new System.Drawing.Point(264, 127);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(75, 25);
            this.pbSave.TabIndex = 5;
            this.pbSave.Text = "&Save";
            this.pbSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbSave.UseVisualStyleBackColor = true;
            this.pbSave.Click += new System.EventHandler(this.pbSave_Click);

            this.txtDexRowID.Enabled = false;
            this.txtDexRowID.Location = new System.Drawing.Point(88, 18);
            this.txtDexRowID.Name = "txtDexRowID";
            this.txtDexRowID.Size = new System.Drawing.Size(100, 20);
            this.txtDexRowID.TabIndex = 11;
            this.txtDexRowID.TabStop = false;
            this.txtDexRowID.Visible = false;


            this.pbLookupAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbLookupAccount.Image = global::EzBankRec.Properties.Resources.Field_Lookup;
            this.pbLookupAccount.Location = new System.Drawing.Point(545, 46);
            this.pbLookupAccount.Name = "pbLookupAccount";
            this.pbLookupAccount.Size = new System.Drawing.Size(19, 20);
            this.pbLookupAccount.TabIndex = 18;
            this.pbLookupAccount.UseVisualStyleBackColor = true;
            this.pbLookupAccount.Click += new System.EventHandler(this.pbLookupAccountNumber_Click);

            this.txtAccountDescription.Location = new System.Drawing.Point(315, 67);
            this.txtAccountDescription.Name = "txtAccountDescription";
            this.txtAccountDescription.ReadOnly = true;
            this.txtAccountDescription.Size = new System.Drawing.Size(232, 20);
            this.txtAccountDescription.TabIndex = 19;

            this.ddlTransactionTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTransactionTypes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ddlTransactionTypes.FormattingEnabled = true;
            this.ddlTransactionTypes.Location = new System.Drawing.Point(135, 23);
            this.ddlTransactionTypes.Name = "ddlTransactionTypes";
            this.ddlTransactionTypes.Size = new System.Drawing.Size(166, 21);
            this.ddlTransactionTypes.TabIndex = 0;
            this.ddlTransactionTypes.SelectedIndexChanged += new System.EventHandler(this.ddlTransactionType_SelectedIndexChanged);
            this.ddlTransactionTypes.Validating += new System.ComponentModel.CancelEventHandler(this.ddlTransactionsTypes_Validating);
            this.ddlTransactionTypes.Validated += new System.EventHandler(this.ddlUpdateType_Validated);
       
            this.txtTransactionType.Location = new System.Drawing.Point(88, 44);
            this.txtTransactionType.Name = "txtTransactionType";
            this.txtTransactionType.Size = new System.Drawing.Size(100, 20);
            this.txtTransactionType.TabIndex = 22;


            this.gpHiddenFields.Controls.Add(this.txtDexRowID);
            this.gpHiddenFields.Controls.Add(this.txtTransactionType);
            this.gpHiddenFields.Enabled = false;
            this.gpHiddenFields.Location = new System.Drawing.Point(110, 129);
            this.gpHiddenFields.Name = "gpHiddenFields";
            this.gpHiddenFields.Size = new System.Drawing.Size(200, 100);
            this.gpHiddenFields.TabIndex = 23;
            this.gpHiddenFields.TabStop = false;
            this.gpHiddenFields.Text = "HiddenFields";
            this.gpHiddenFields.Visible = false;


            this.gpStyleLabel5.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel5.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel5.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel5.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel5.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel5.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel5.Location = new System.Drawing.Point(20, 28);
            this.gpStyleLabel5.Name = "gpStyleLabel5";
            this.gpStyleLabel5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel5.Size = new System.Drawing.Size(114, 18);
            this.gpStyleLabel5.TabIndex = 21;
            this.gpStyleLabel5.Text = "Transaction Type:";
            this.gpStyleLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.gpStyleLabel4.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel4.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel4.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel4.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel4.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel4.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel4.Location = new System.Drawing.Point(315, 48);
            this.gpStyleLabel4.Name = "gpStyleLabel4";
            this.gpStyleLabel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel4.Size = new System.Drawing.Size(114, 18);
            this.gpStyleLabel4.TabIndex = 17;
            this.gpStyleLabel4.Text = "Account Number:";
            this.gpStyleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.gpStyleLabel3.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel3.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel3.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel3.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel3.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel3.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel3.Location = new System.Drawing.Point(18, 88);
            this.gpStyleLabel3.Name = "gpStyleLabel3";
            this.gpStyleLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel3.Size = new System.Drawing.Size(116, 18);
            this.gpStyleLabel3.TabIndex = 15;
            this.gpStyleLabel3.Text = "Description Type:";
            this.gpStyleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.gpStyleLabel2.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel2.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel2.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel2.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel2.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel2.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel2.Location = new System.Drawing.Point(19, 67);
            this.gpStyleLabel2.Name = "gpStyleLabel2";
            this.gpStyleLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel2.Size = new System.Drawing.Size(116, 18);
            this.gpStyleLabel2.TabIndex = 14;
            this.gpStyleLabel2.Text = "Description:";
            this.gpStyleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.gpStyleLabel1.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel1.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel1.BottomtBorderWidth = ((short)(1));
            this.gpStyleLabel1.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel1.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel1.DefaultBorderWidth = ((short)(1));
            this.gpStyleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStyleLabel1.Location = new System.Drawing.Point(19, 48);
            this.gpStyleLabel1.Name = "gpStyleLabel1";
            this.gpStyleLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel1.Size = new System.Drawing.Size(116, 18);
            this.gpStyleLabel1.TabIndex = 13;
            this.gpStyleLabel1.Text = "Description Code:";
            this.gpStyleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.gpAccountNumber2.Changed = false;
            this.gpAccountNumber2.Format = "####-####-####";
            this.gpAccountNumber2.Location = new System.Drawing.Point(429, 46);
            this.gpAccountNumber2.Name = "gpAccountNumber2";
            this.gpAccountNumber2.OldValue = "";
            this.gpAccountNumber2.Separator = '-';
            this.gpAccountNumber2.Size = new System.Drawing.Size(117, 20);
            this.gpAccountNumber2.TabIndex = 4;
            this.gpAccountNumber2.Value = "";
            this.gpAccountNumber2.GPAccountField_KeyDown += new System.Windows.Forms.KeyEventHandler(this.gpAccountNumber2_KeyDown);
            this.gpAccountNumber2.Enter += new System.EventHandler(this.gpAccountNumber2_Enter);
            this.gpAccountNumber2.Leave += new System.EventHandler(this.gpAccountNumber2_Leave);
            this.gpAccountNumber2.Validated += new System.EventHandler(this.gpAccountNumber1_Validated);

            this.cbSwap.AutoSize = true;
            this.cbSwap.Checked = true;
            this.cbSwap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSwap.Location = new System.Drawing.Point(315, 94);
            this.cbSwap.Name = "cbSwap";
            this.cbSwap.Size = new System.Drawing.Size(93, 17);
            this.cbSwap.TabIndex = 24;
            this.cbSwap.Text = "Swap values?";
            this.cbSwap.UseVisualStyleBackColor = true;

            this.pbClear.Image = global::EzBankRec.Properties.Resources.Toolbar_Clear;
            this.pbClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbClear.Location = new System.Drawing.Point(426, 127);
            this.pbClear.Name = "pbClear";
            this.pbClear.Size = new System.Drawing.Size(75, 25);
            this.pbClear.TabIndex = 25;
            this.pbClear.Text = "C&lear";
            this.pbClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbClear.UseVisualStyleBackColor = true;
            this.pbClear.Click += new System.EventHandler(this.pbClear_Click);

            this.AcceptButton = this.pbSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pbCancel;
            this.ClientSize = new System.Drawing.Size(591, 158);
            this.Controls.Add(this.pbClear);
            this.Controls.Add(this.cbSwap);
            this.Controls.Add(this.gpAccountNumber2);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtContolField);
            this.Controls.Add(this.gpHiddenFields);
            this.Controls.Add(this.gpStyleLabel5);
            this.Controls.Add(this.ddlTransactionTypes);
            this.Controls.Add(this.txtAccountDescription);
            this.Controls.Add(this.pbLookupAccount);
            this.Controls.Add(this.gpStyleLabel4);
            this.Controls.Add(this.gpStyleLabel3);
            this.Controls.Add(this.gpStyleLabel2);
            this.Controls.Add(this.gpStyleLabel1);
            this.Controls.Add(this.pbDelete);
            this.Controls.Add(this.pbLast);
            this.Controls.Add(this.pbNext);
            this.Controls.Add(this.pbPrevious);
            this.Controls.Add(this.pbFirst);
            this.Controls.Add(this.ddlUpdateType);
            this.Controls.Add(this.pbLookupContolField);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DescriptionTypeSetupForm";
            this.Text = "Description Type Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DescriptionTypeSetupForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DescriptionTypeSetupForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.gpHiddenFields.ResumeLayout(false);
            this.gpHiddenFields.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        private System.Windows.Forms.Button pbSave;
        private System.Windows.Forms.Button pbCancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox txtContolField;
        private System.Windows.Forms.Button pbLookupContolField;
        private System.Windows.Forms.ComboBox ddlUpdateType;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button pbFirst;
        private System.Windows.Forms.Button pbPrevious;
        private System.Windows.Forms.Button pbNext;
        private System.Windows.Forms.Button pbLast;
        private System.Windows.Forms.Button pbDelete;
        private System.Windows.Forms.TextBox txtDexRowID;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel1;
        private System.Windows.Forms.TextBox txtAccountDescription;
        private System.Windows.Forms.Button pbLookupAccount;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel3;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel2;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel4;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel5;
        private System.Windows.Forms.ComboBox ddlTransactionTypes;
        private System.Windows.Forms.GroupBox gpHiddenFields;
        private System.Windows.Forms.TextBox txtTransactionType;
        private EvtaNex.CustomControls.GPAccountNumber gpAccountNumber2;
        private System.Windows.Forms.CheckBox cbSwap;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button pbClear;
    }
}
