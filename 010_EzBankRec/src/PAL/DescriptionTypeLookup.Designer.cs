namespace EzBankRec.PAL
{
    partial class DescriptionTypeLookup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionTypeLookup));
            this.pbRedisplay = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.pbSelect = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbSearch = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.labelFindBy = new System.Windows.Forms.Label();
            this.panelGridView = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbRedisplay
            // 
            this.pbRedisplay.BackColor = System.Drawing.Color.Transparent;
            this.pbRedisplay.FlatAppearance.BorderSize = 0;
            this.pbRedisplay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbRedisplay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbRedisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbRedisplay.Image = global::EzBankRec.Properties.Resources.Toolbar_Redisplay;
            this.pbRedisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbRedisplay.Location = new System.Drawing.Point(168, 0);
            this.pbRedisplay.Name = "pbRedisplay";
            this.pbRedisplay.Size = new System.Drawing.Size(84, 21);
            this.pbRedisplay.TabIndex = 12;
            this.pbRedisplay.Text = "Redisplay";
            this.pbRedisplay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbRedisplay.UseVisualStyleBackColor = false;
            // 
            // pbCancel
            // 
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbCancel.FlatAppearance.BorderSize = 0;
            this.pbCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbCancel.Image = global::EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(90, 0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(72, 21);
            this.pbCancel.TabIndex = 11;
            this.pbCancel.Text = "Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            // 
            // pbSelect
            // 
            this.pbSelect.BackColor = System.Drawing.Color.Transparent;
            this.pbSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dexButtonProvider.SetButtonType(this.pbSelect, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            this.pbSelect.FlatAppearance.BorderSize = 0;
            this.pbSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbSelect.Image = global::EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbSelect.Location = new System.Drawing.Point(10, 0);
            this.pbSelect.Name = "pbSelect";
            this.pbSelect.Size = new System.Drawing.Size(72, 21);
            this.pbSelect.TabIndex = 10;
            this.pbSelect.Text = "Select";
            this.pbSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbSelect.UseVisualStyleBackColor = false;
            this.pbSelect.Click += new System.EventHandler(this.pbSelect_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelGridView, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(-1, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(568, 335);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbSearch);
            this.panel1.Controls.Add(this.txtDescription);
            this.panel1.Controls.Add(this.labelFindBy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(562, 24);
            this.panel1.TabIndex = 0;
            // 
            // pbSearch
            // 
            this.pbSearch.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.pbSearch, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this.pbSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(173)))), ((int)(((byte)(179)))));
            this.pbSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbSearch.Image = global::EzBankRec.Properties.Resources.Field_Lookup;
            this.pbSearch.Location = new System.Drawing.Point(393, 2);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(20, 20);
            this.pbSearch.TabIndex = 3;
            this.pbSearch.TabStop = false;
            this.pbSearch.UseVisualStyleBackColor = false;
            this.pbSearch.Click += new System.EventHandler(this.pbSearch_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(175, 2);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(218, 20);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.Validated += new System.EventHandler(this.txtDescription_Validated);
            // 
            // labelFindBy
            // 
            this.labelFindBy.AutoSize = true;
            this.dexLabelProvider.SetLinkField(this.labelFindBy, "txtDescription");
            this.labelFindBy.Location = new System.Drawing.Point(11, 6);
            this.labelFindBy.Name = "labelFindBy";
            this.labelFindBy.Size = new System.Drawing.Size(58, 13);
            this.labelFindBy.TabIndex = 0;
            this.labelFindBy.Text = "Find by {0}";
            // 
            // panelGridView
            // 
            this.panelGridView.Controls.Add(this.dataGridView1);
            this.panelGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridView.Location = new System.Drawing.Point(3, 33);
            this.panelGridView.Name = "panelGridView";
            this.panelGridView.Size = new System.Drawing.Size(562, 299);
            this.panelGridView.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 20;
            this.dataGridView1.Size = new System.Drawing.Size(562, 299);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // DescriptionTypeLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(567, 388);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pbRedisplay);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbSelect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DescriptionTypeLookup";
            this.Text = "Description Type Lookup";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DescriptionTypeLookupForm_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button pbRedisplay;
        private System.Windows.Forms.Button pbCancel;
        private System.Windows.Forms.Button pbSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label labelFindBy;
        private System.Windows.Forms.Panel panelGridView;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button pbSearch;
    }
}
