namespace EvtaNex.Abstracts
{
    public abstract partial class DexTypeForm2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button pbCancel;
        private System.Windows.Forms.Button pbClear;
        private System.Windows.Forms.Button pbDelete;
        private System.Windows.Forms.Button pbSave;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Label lblControlField;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gbHiddenFields;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button pbFirst;
        private System.Windows.Forms.Button pbLast;
        private System.Windows.Forms.Button pbLookupContolField;
        private System.Windows.Forms.Button pbNext;
        private System.Windows.Forms.Button pbPrevious;
        private System.Windows.Forms.TextBox txtContolField;
        private System.Windows.Forms.TextBox txtControlType;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtDexRowID;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbClear = new System.Windows.Forms.Button();
            this.pbDelete = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.pbSave = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbLast = new System.Windows.Forms.Button();
            this.pbNext = new System.Windows.Forms.Button();
            this.pbPrevious = new System.Windows.Forms.Button();
            this.pbFirst = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbHiddenFields = new System.Windows.Forms.GroupBox();
            this.txtDexRowID = new System.Windows.Forms.TextBox();
            this.txtControlType = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblControlField = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtContolField = new System.Windows.Forms.TextBox();
            this.pbLookupContolField = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbHiddenFields.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pbClear
            // 
            this.pbClear.BackColor = System.Drawing.Color.Transparent;
            this.pbClear.FlatAppearance.BorderSize = 0;
            this.pbClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbClear.Image = global::EvtaNex.Common.Properties.Resources.Toolbar_Clear;
            this.pbClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbClear.Location = new System.Drawing.Point(194, 4);
            this.pbClear.Margin = new System.Windows.Forms.Padding(4);
            this.pbClear.Name = "pbClear";
            this.pbClear.Size = new System.Drawing.Size(86, 24);
            this.pbClear.TabIndex = 33;
            this.pbClear.Text = "C&lear";
            this.pbClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbClear.UseVisualStyleBackColor = false;
            this.pbClear.Click += new System.EventHandler(this.PbClear_Click);
            // 
            // pbDelete
            // 
            this.pbDelete.BackColor = System.Drawing.Color.Transparent;
            this.pbDelete.FlatAppearance.BorderSize = 0;
            this.pbDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbDelete.Image = global::EvtaNex.Common.Properties.Resources.Toolbar_Delete;
            this.pbDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbDelete.Location = new System.Drawing.Point(288, 4);
            this.pbDelete.Margin = new System.Windows.Forms.Padding(4);
            this.pbDelete.Name = "pbDelete";
            this.pbDelete.Size = new System.Drawing.Size(86, 24);
            this.pbDelete.TabIndex = 34;
            this.pbDelete.Text = "&Delete";
            this.pbDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbDelete.UseVisualStyleBackColor = false;
            this.pbDelete.Click += new System.EventHandler(this.PbDelete_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbCancel.FlatAppearance.BorderSize = 0;
            this.pbCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbCancel.Image = global::EvtaNex.Common.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(100, 4);
            this.pbCancel.Margin = new System.Windows.Forms.Padding(4);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(86, 24);
            this.pbCancel.TabIndex = 32;
            this.pbCancel.Text = "&Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = false;
            this.pbCancel.Click += new System.EventHandler(this.PbCancel_Click);
            // 
            // pbSave
            // 
            this.pbSave.BackColor = System.Drawing.Color.Transparent;
            this.pbSave.FlatAppearance.BorderSize = 0;
            this.pbSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbSave.Image = global::EvtaNex.Common.Properties.Resources.ok_icon_16x16;
            this.pbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbSave.Location = new System.Drawing.Point(6, 4);
            this.pbSave.Margin = new System.Windows.Forms.Padding(4);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(86, 24);
            this.pbSave.TabIndex = 30;
            this.pbSave.Text = "&Save";
            this.pbSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbSave.UseVisualStyleBackColor = false;
            this.pbSave.Click += new System.EventHandler(this.PbSave_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(570, 300);
            this.tableLayoutPanel1.TabIndex = 101;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbLast);
            this.panel1.Controls.Add(this.pbNext);
            this.panel1.Controls.Add(this.pbPrevious);
            this.panel1.Controls.Add(this.pbFirst);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 270);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(277, 26);
            this.panel1.TabIndex = 0;
            // 
            // pbLast
            // 
            this.pbLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbLast.BackColor = System.Drawing.Color.Transparent;
            this.pbLast.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            this.pbLast.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbLast.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbLast.Image = global::EvtaNex.Common.Properties.Resources.VCR_Last;
            this.pbLast.Location = new System.Drawing.Point(69, 1);
            this.pbLast.Margin = new System.Windows.Forms.Padding(4);
            this.pbLast.Name = "pbLast";
            this.pbLast.Size = new System.Drawing.Size(20, 20);
            this.pbLast.TabIndex = 48;
            this.pbLast.TabStop = false;
            this.pbLast.UseVisualStyleBackColor = false;
            // 
            // pbNext
            // 
            this.pbNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbNext.BackColor = System.Drawing.Color.Transparent;
            this.pbNext.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            this.pbNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbNext.Image = global::EvtaNex.Common.Properties.Resources.VCR_Next;
            this.pbNext.Location = new System.Drawing.Point(48, 1);
            this.pbNext.Margin = new System.Windows.Forms.Padding(4);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new System.Drawing.Size(20, 20);
            this.pbNext.TabIndex = 47;
            this.pbNext.TabStop = false;
            this.pbNext.UseVisualStyleBackColor = false;
            // 
            // pbPrevious
            // 
            this.pbPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbPrevious.BackColor = System.Drawing.Color.Transparent;
            this.pbPrevious.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            this.pbPrevious.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbPrevious.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbPrevious.Image = global::EvtaNex.Common.Properties.Resources.VCR_Previous;
            this.pbPrevious.Location = new System.Drawing.Point(27, 1);
            this.pbPrevious.Margin = new System.Windows.Forms.Padding(4);
            this.pbPrevious.Name = "pbPrevious";
            this.pbPrevious.Size = new System.Drawing.Size(20, 20);
            this.pbPrevious.TabIndex = 45;
            this.pbPrevious.TabStop = false;
            this.pbPrevious.UseVisualStyleBackColor = false;
            // 
            // pbFirst
            // 
            this.pbFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbFirst.BackColor = System.Drawing.Color.Transparent;
            this.pbFirst.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            this.pbFirst.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbFirst.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbFirst.Image = global::EvtaNex.Common.Properties.Resources.VCR_First;
            this.pbFirst.Location = new System.Drawing.Point(6, 1);
            this.pbFirst.Margin = new System.Windows.Forms.Padding(4);
            this.pbFirst.Name = "pbFirst";
            this.pbFirst.Size = new System.Drawing.Size(20, 20);
            this.pbFirst.TabIndex = 46;
            this.pbFirst.TabStop = false;
            this.pbFirst.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gbHiddenFields);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(288, 270);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(278, 26);
            this.panel2.TabIndex = 1;
            // 
            // gbHiddenFields
            // 
            this.gbHiddenFields.Controls.Add(this.txtDexRowID);
            this.gbHiddenFields.Controls.Add(this.txtControlType);
            this.gbHiddenFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbHiddenFields.Enabled = false;
            this.gbHiddenFields.Location = new System.Drawing.Point(0, 0);
            this.gbHiddenFields.Margin = new System.Windows.Forms.Padding(4);
            this.gbHiddenFields.Name = "gbHiddenFields";
            this.gbHiddenFields.Padding = new System.Windows.Forms.Padding(4);
            this.gbHiddenFields.Size = new System.Drawing.Size(278, 26);
            this.gbHiddenFields.TabIndex = 101;
            this.gbHiddenFields.TabStop = false;
            this.gbHiddenFields.Text = "HiddenFields";
            this.gbHiddenFields.Visible = false;
            // 
            // txtDexRowID
            // 
            this.txtDexRowID.Enabled = false;
            this.txtDexRowID.Location = new System.Drawing.Point(8, 23);
            this.txtDexRowID.Margin = new System.Windows.Forms.Padding(4);
            this.txtDexRowID.Name = "txtDexRowID";
            this.txtDexRowID.Size = new System.Drawing.Size(132, 22);
            this.txtDexRowID.TabIndex = 102;
            this.txtDexRowID.TabStop = false;
            this.txtDexRowID.Visible = false;
            // 
            // txtControlType
            // 
            this.txtControlType.Location = new System.Drawing.Point(117, 52);
            this.txtControlType.Margin = new System.Windows.Forms.Padding(4);
            this.txtControlType.Name = "txtControlType";
            this.txtControlType.Size = new System.Drawing.Size(132, 22);
            this.txtControlType.TabIndex = 101;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 2);
            this.panel3.Controls.Add(this.pbSave);
            this.panel3.Controls.Add(this.pbCancel);
            this.panel3.Controls.Add(this.pbDelete);
            this.panel3.Controls.Add(this.pbClear);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(562, 34);
            this.panel3.TabIndex = 2;
            // 
            // panel4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel4, 2);
            this.panel4.Controls.Add(this.lblDescription);
            this.panel4.Controls.Add(this.lblControlField);
            this.panel4.Controls.Add(this.txtDescription);
            this.panel4.Controls.Add(this.txtContolField);
            this.panel4.Controls.Add(this.pbLookupContolField);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(4, 45);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(562, 218);
            this.panel4.TabIndex = 3;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(4, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(159, 17);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "lblDescription";
            // 
            // lblControlField
            // 
            this.lblControlField.Location = new System.Drawing.Point(4, 11);
            this.lblControlField.Name = "lblControlField";
            this.lblControlField.Size = new System.Drawing.Size(159, 17);
            this.lblControlField.TabIndex = 4;
            this.lblControlField.Text = "lblControlField";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Location = new System.Drawing.Point(165, 29);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(197, 22);
            this.txtDescription.TabIndex = 6;
            // 
            // txtContolField
            // 
            this.txtContolField.BackColor = System.Drawing.SystemColors.Window;
            this.txtContolField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContolField.Location = new System.Drawing.Point(165, 8);
            this.txtContolField.Margin = new System.Windows.Forms.Padding(4);
            this.txtContolField.Name = "txtContolField";
            this.txtContolField.Size = new System.Drawing.Size(197, 22);
            this.txtContolField.TabIndex = 5;
            // 
            // pbLookupContolField
            // 
            this.pbLookupContolField.BackColor = System.Drawing.Color.Transparent;
            this.pbLookupContolField.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            this.pbLookupContolField.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbLookupContolField.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbLookupContolField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbLookupContolField.Image = global::EvtaNex.Common.Properties.Resources.Field_Lookup;
            this.pbLookupContolField.Location = new System.Drawing.Point(361, 8);
            this.pbLookupContolField.Margin = new System.Windows.Forms.Padding(4);
            this.pbLookupContolField.Name = "pbLookupContolField";
            this.pbLookupContolField.Size = new System.Drawing.Size(20, 22);
            this.pbLookupContolField.TabIndex = 7;
            this.pbLookupContolField.TabStop = false;
            this.pbLookupContolField.UseVisualStyleBackColor = false;
            // 
            // DexTypeForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DexTypeForm2";
            this.Size = new System.Drawing.Size(570, 300);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbHiddenFields.ResumeLayout(false);
            this.gbHiddenFields.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
