namespace EzBankRec.PAL
{
    partial class PreviewDataEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewDataEditForm));
            this.txtSeqNumber = new EvtaNex.CustomControls.GPNumericField();
            this.dtTrxDate = new EvtaNex.CustomControls.GPDateTimePicker();
            this.txtCheckNumber = new EvtaNex.CustomControls.GPTextField();
            this.txtDescription = new EvtaNex.CustomControls.GPTextField();
            this.txtTrxType = new EvtaNex.CustomControls.GPTextField();
            this.txtDebitAmount = new EvtaNex.CustomControls.GPNumericField();
            this.txtCreditAmount = new EvtaNex.CustomControls.GPNumericField();
            this.gpStyleLabel1 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel2 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel3 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel4 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel5 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel6 = new EvtaNex.CustomControls.GPStyleLabel();
            this.gpStyleLabel7 = new EvtaNex.CustomControls.GPStyleLabel();
            this.pbSave = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSeqNumber
            // 
            this.txtSeqNumber.AllowNegatives = true;
            this.txtSeqNumber.AutoSize = true;
            this.txtSeqNumber.Changed = true;
            this.txtSeqNumber.Enabled = false;
            this.txtSeqNumber.FieldFormat = EvtaNex.Descriptor.Format.Numeric;
            this.txtSeqNumber.Format = " ^ (\\-?)(\\d*)(\\.?)(\\d?)(\\d?)(\\d?)(\\d?)(\\d?)$";
            this.txtSeqNumber.Location = new System.Drawing.Point(12, 74);
            this.txtSeqNumber.Name = "txtSeqNumber";
            this.txtSeqNumber.NegativeForeColor = System.Drawing.Color.Red;
            this.txtSeqNumber.NumberOfDecimalPlaces = 0;
            this.txtSeqNumber.OldValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtSeqNumber.PositiveForeColor = System.Drawing.Color.Black;
            this.txtSeqNumber.Size = new System.Drawing.Size(69, 19);
            this.txtSeqNumber.TabIndex = 0;
            this.txtSeqNumber.TextTest = "0";
            this.txtSeqNumber.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // dtTrxDate
            // 
            this.dtTrxDate.Enabled = false;
            this.dtTrxDate.Location = new System.Drawing.Point(103, 74);
            this.dtTrxDate.Name = "dtTrxDate";
            this.dtTrxDate.Size = new System.Drawing.Size(100, 20);
            this.dtTrxDate.TabIndex = 1;
            this.dtTrxDate.Value = new System.DateTime(2020, 4, 6, 16, 23, 58, 632);
            // 
            // txtCheckNumber
            // 
            this.txtCheckNumber.Changed = false;
            this.txtCheckNumber.Location = new System.Drawing.Point(221, 74);
            this.txtCheckNumber.MaxNumberOfChars = 15;
            this.txtCheckNumber.Name = "txtCheckNumber";
            this.txtCheckNumber.Size = new System.Drawing.Size(260, 20);
            this.txtCheckNumber.TabIndex = 2;
            this.txtCheckNumber.UpperCase = false;
            this.txtCheckNumber.Value = "";
            // 
            // txtDescription
            // 
            this.txtDescription.Changed = false;
            this.txtDescription.Location = new System.Drawing.Point(12, 131);
            this.txtDescription.MaxNumberOfChars = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(775, 95);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.Value = "";
            this.txtDescription.WordWrap = false;
            // 
            // txtTrxType
            // 
            this.txtTrxType.Changed = false;
            this.txtTrxType.Location = new System.Drawing.Point(498, 74);
            this.txtTrxType.MaxNumberOfChars = 15;
            this.txtTrxType.Name = "txtTrxType";
            this.txtTrxType.Size = new System.Drawing.Size(124, 20);
            this.txtTrxType.TabIndex = 4;
            this.txtTrxType.UpperCase = false;
            this.txtTrxType.Value = "";
            // 
            // txtDebitAmount
            // 
            this.txtDebitAmount.AllowNegatives = false;
            this.txtDebitAmount.AutoSize = true;
            this.txtDebitAmount.Changed = true;
            this.txtDebitAmount.Enabled = false;
            this.txtDebitAmount.FieldFormat = EvtaNex.Descriptor.Format.Numeric;
            this.txtDebitAmount.Format = " ^ (\\-?)(\\d*)(\\.?)(\\d?)(\\d?)(\\d?)(\\d?)(\\d?)$";
            this.txtDebitAmount.Location = new System.Drawing.Point(485, 254);
            this.txtDebitAmount.Name = "txtDebitAmount";
            this.txtDebitAmount.NegativeForeColor = System.Drawing.Color.Red;
            this.txtDebitAmount.NumberOfDecimalPlaces = 2;
            this.txtDebitAmount.OldValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDebitAmount.PositiveForeColor = System.Drawing.Color.Black;
            this.txtDebitAmount.Size = new System.Drawing.Size(119, 19);
            this.txtDebitAmount.TabIndex = 5;
            this.txtDebitAmount.TextTest = "0.00";
            this.txtDebitAmount.Value = new decimal(new int[] { 0, 0, 0, 131072 });
            // 
            // txtCreditAmount
            // 
            this.txtCreditAmount.AllowNegatives = false;
            this.txtCreditAmount.AutoSize = true;
            this.txtCreditAmount.Changed = true;
            this.txtCreditAmount.FieldFormat = EvtaNex.Descriptor.Format.Numeric;
            this.txtCreditAmount.Format = " ^ (\\-?)(\\d*)(\\.?)(\\d?)(\\d?)(\\d?)(\\d?)(\\d?)$";
            this.txtCreditAmount.Location = new System.Drawing.Point(624, 254);
            this.txtCreditAmount.Name = "txtCreditAmount";
            this.txtCreditAmount.NegativeForeColor = System.Drawing.Color.Red;
            this.txtCreditAmount.NumberOfDecimalPlaces = 2;
            this.txtCreditAmount.OldValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCreditAmount.PositiveForeColor = System.Drawing.Color.Black;
            this.txtCreditAmount.Size = new System.Drawing.Size(119, 19);
            this.txtCreditAmount.TabIndex = 6;
            this.txtCreditAmount.TextTest = "0.00";
            this.txtCreditAmount.Value = new decimal(new int[] { 0, 0, 0, 131072 });
            // 
            // gpStyleLabel1
            // 
            this.gpStyleLabel1.AutoSize = true;
            this.gpStyleLabel1.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel1.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel1.BottomtBorderWidth = 1;
            this.gpStyleLabel1.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel1.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel1.DefaultBorderWidth = 1;
            this.gpStyleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel1.Location = new System.Drawing.Point(103, 52);
            this.gpStyleLabel1.Name = "gpStyleLabel1";
            this.gpStyleLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel1.Size = new System.Drawing.Size(66, 19);
            this.gpStyleLabel1.TabIndex = 8;
            this.gpStyleLabel1.Text = "Trx Date:";
            // 
            // gpStyleLabel2
            // 
            this.gpStyleLabel2.AutoSize = true;
            this.gpStyleLabel2.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel2.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel2.BottomtBorderWidth = 1;
            this.gpStyleLabel2.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel2.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel2.DefaultBorderWidth = 1;
            this.gpStyleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel2.Location = new System.Drawing.Point(12, 52);
            this.gpStyleLabel2.Name = "gpStyleLabel2";
            this.gpStyleLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel2.Size = new System.Drawing.Size(44, 19);
            this.gpStyleLabel2.TabIndex = 9;
            this.gpStyleLabel2.Text = "Trx #:";
            // 
            // gpStyleLabel3
            // 
            this.gpStyleLabel3.AutoSize = true;
            this.gpStyleLabel3.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel3.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel3.BottomtBorderWidth = 1;
            this.gpStyleLabel3.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel3.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel3.DefaultBorderWidth = 1;
            this.gpStyleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel3.Location = new System.Drawing.Point(221, 51);
            this.gpStyleLabel3.Name = "gpStyleLabel3";
            this.gpStyleLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel3.Size = new System.Drawing.Size(105, 19);
            this.gpStyleLabel3.TabIndex = 10;
            this.gpStyleLabel3.Text = "Check Number:";
            // 
            // gpStyleLabel4
            // 
            this.gpStyleLabel4.AutoSize = true;
            this.gpStyleLabel4.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel4.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel4.BottomtBorderWidth = 1;
            this.gpStyleLabel4.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel4.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel4.DefaultBorderWidth = 1;
            this.gpStyleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel4.Location = new System.Drawing.Point(498, 51);
            this.gpStyleLabel4.Name = "gpStyleLabel4";
            this.gpStyleLabel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel4.Size = new System.Drawing.Size(68, 19);
            this.gpStyleLabel4.TabIndex = 11;
            this.gpStyleLabel4.Text = "Trx Type:";
            // 
            // gpStyleLabel5
            // 
            this.gpStyleLabel5.AutoSize = true;
            this.gpStyleLabel5.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel5.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel5.BottomtBorderWidth = 1;
            this.gpStyleLabel5.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel5.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel5.DefaultBorderWidth = 1;
            this.gpStyleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel5.Location = new System.Drawing.Point(15, 106);
            this.gpStyleLabel5.Name = "gpStyleLabel5";
            this.gpStyleLabel5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel5.Size = new System.Drawing.Size(83, 19);
            this.gpStyleLabel5.TabIndex = 12;
            this.gpStyleLabel5.Text = "Description:";
            // 
            // gpStyleLabel6
            // 
            this.gpStyleLabel6.AutoSize = true;
            this.gpStyleLabel6.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel6.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel6.BottomtBorderWidth = 1;
            this.gpStyleLabel6.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel6.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel6.DefaultBorderWidth = 1;
            this.gpStyleLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel6.Location = new System.Drawing.Point(485, 229);
            this.gpStyleLabel6.Name = "gpStyleLabel6";
            this.gpStyleLabel6.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel6.Size = new System.Drawing.Size(112, 19);
            this.gpStyleLabel6.TabIndex = 13;
            this.gpStyleLabel6.Text = "Deposit Amount:";
            // 
            // gpStyleLabel7
            // 
            this.gpStyleLabel7.AutoSize = true;
            this.gpStyleLabel7.BottomBorderColor = System.Drawing.Color.Black;
            this.gpStyleLabel7.BottomBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.gpStyleLabel7.BottomtBorderWidth = 1;
            this.gpStyleLabel7.DefaultBorderColor = System.Drawing.SystemColors.Control;
            this.gpStyleLabel7.DefaultBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gpStyleLabel7.DefaultBorderWidth = 1;
            this.gpStyleLabel7.Enabled = false;
            this.gpStyleLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpStyleLabel7.Location = new System.Drawing.Point(624, 229);
            this.gpStyleLabel7.Name = "gpStyleLabel7";
            this.gpStyleLabel7.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gpStyleLabel7.Size = new System.Drawing.Size(101, 19);
            this.gpStyleLabel7.TabIndex = 14;
            this.gpStyleLabel7.Text = "Credit Amount:";
            // 
            // pbSave
            // 
            this.pbSave.Image = EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbSave.Location = new System.Drawing.Point(12, 12);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(100, 25);
            this.pbSave.TabIndex = 15;
            this.pbSave.Text = "&Save";
            this.pbSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbSave.UseVisualStyleBackColor = true;
            this.pbSave.Click += new System.EventHandler(this.pbSave_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.Image = EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(130, 12);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(100, 25);
            this.pbCancel.TabIndex = 16;
            this.pbCancel.Text = "&Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = true;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // PreviewDataEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 288);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbSave);
            this.Controls.Add(this.gpStyleLabel7);
            this.Controls.Add(this.gpStyleLabel6);
            this.Controls.Add(this.gpStyleLabel5);
            this.Controls.Add(this.gpStyleLabel4);
            this.Controls.Add(this.gpStyleLabel3);
            this.Controls.Add(this.gpStyleLabel2);
            this.Controls.Add(this.gpStyleLabel1);
            this.Controls.Add(this.txtCreditAmount);
            this.Controls.Add(this.txtDebitAmount);
            this.Controls.Add(this.txtTrxType);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtCheckNumber);
            this.Controls.Add(this.dtTrxDate);
            this.Controls.Add(this.txtSeqNumber);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(835, 335);
            this.MinimumSize = new System.Drawing.Size(835, 335);
            this.Name = "PreviewDataEditForm";
            this.Text = "Preview Data Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrevewDataEditForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public EvtaNex.CustomControls.GPNumericField txtSeqNumber;
        public EvtaNex.CustomControls.GPDateTimePicker dtTrxDate;
        public EvtaNex.CustomControls.GPTextField txtCheckNumber;
        public EvtaNex.CustomControls.GPTextField txtDescription;
        public EvtaNex.CustomControls.GPTextField txtTrxType;
        public EvtaNex.CustomControls.GPNumericField txtDebitAmount;
        public EvtaNex.CustomControls.GPNumericField txtCreditAmount;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel1;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel2;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel3;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel4;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel5;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel6;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel7;
        private System.Windows.Forms.Button pbSave;
        private System.Windows.Forms.Button pbCancel;
        internal System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
