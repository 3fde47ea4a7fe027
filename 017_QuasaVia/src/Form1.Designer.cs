namespace QuasaVia
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.intYear = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ddlQuarter = new System.Windows.Forms.ComboBox();
            this.cbWeeksWorked = new System.Windows.Forms.CheckBox();
            this.intWeeksWorked = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pbProcess = new System.Windows.Forms.Button();
            this.pbPrint = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtSutaState = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEmployeeSutaRate = new System.Windows.Forms.TextBox();
            this.cbAmmendedReport = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // intYear
            // 
            this.intYear.Location = new System.Drawing.Point(151, 12);
            this.intYear.Name = "intYear";
            this.intYear.Size = new System.Drawing.Size(55, 21);
            this.intYear.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Reporting Year :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Reporting Quarter :";
            // 
            // ddlQuarter
            // 
            this.ddlQuarter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlQuarter.FormattingEnabled = true;
            this.ddlQuarter.Items.AddRange(new object[] {
            "Qtr 1",
            "Qtr 2",
            "Qtr 3",
            "Qtr 4"});
            this.ddlQuarter.Location = new System.Drawing.Point(151, 41);
            this.ddlQuarter.Name = "ddlQuarter";
            this.ddlQuarter.Size = new System.Drawing.Size(55, 21);
            this.ddlQuarter.TabIndex = 1;
            // 
            // cbWeeksWorked
            // 
            this.cbWeeksWorked.AutoSize = true;
            this.cbWeeksWorked.Location = new System.Drawing.Point(223, 15);
            this.cbWeeksWorked.Name = "cbWeeksWorked";
            this.cbWeeksWorked.Size = new System.Drawing.Size(153, 17);
            this.cbWeeksWorked.TabIndex = 4;
            this.cbWeeksWorked.Text = "Override Weeks Worked ?";
            this.cbWeeksWorked.UseVisualStyleBackColor = true;
            this.cbWeeksWorked.CheckedChanged += new System.EventHandler(this.cbWeeksWorked_CheckedChanged);
            // 
            // intWeeksWorked
            // 
            this.intWeeksWorked.Location = new System.Drawing.Point(322, 41);
            this.intWeeksWorked.Name = "intWeeksWorked";
            this.intWeeksWorked.Size = new System.Drawing.Size(71, 21);
            this.intWeeksWorked.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(223, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Weeks Worked :";
            // 
            // pbProcess
            // 
            this.pbProcess.Location = new System.Drawing.Point(377, 159);
            this.pbProcess.Name = "pbProcess";
            this.pbProcess.Size = new System.Drawing.Size(75, 23);
            this.pbProcess.TabIndex = 7;
            this.pbProcess.Text = "Process";
            this.pbProcess.UseVisualStyleBackColor = true;
            this.pbProcess.Click += new System.EventHandler(this.pbProcess_Click);
            // 
            // pbPrint
            // 
            this.pbPrint.Image = global::QuasaVia.Properties.Resources.Devices_printer_laser_icon16x16;
            this.pbPrint.Location = new System.Drawing.Point(12, 159);
            this.pbPrint.Name = "pbPrint";
            this.pbPrint.Size = new System.Drawing.Size(32, 23);
            this.pbPrint.TabIndex = 8;
            this.pbPrint.UseVisualStyleBackColor = true;
            this.pbPrint.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // txtSutaState
            // 
            this.txtSutaState.Location = new System.Drawing.Point(151, 71);
            this.txtSutaState.Name = "txtSutaState";
            this.txtSutaState.Size = new System.Drawing.Size(55, 20);
            this.txtSutaState.TabIndex = 2;
            this.txtSutaState.Text = "PA";
            this.txtSutaState.Validated += new System.EventHandler(this.txtSutaState_Validated);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Suta State : ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Employee Suta Rate :";
            // 
            // txtEmployeeSutaRate
            // 
            this.txtEmployeeSutaRate.Location = new System.Drawing.Point(151, 98);
            this.txtEmployeeSutaRate.Name = "txtEmployeeSutaRate";
            this.txtEmployeeSutaRate.Size = new System.Drawing.Size(55, 21);
            this.txtEmployeeSutaRate.TabIndex = 3;
            // 
            // cbAmmendedReport
            // 
            this.cbAmmendedReport.AutoSize = true;
            this.cbAmmendedReport.Location = new System.Drawing.Point(226, 77);
            this.cbAmmendedReport.Name = "cbAmmendedReport";
            this.cbAmmendedReport.Size = new System.Drawing.Size(123, 17);
            this.cbAmmendedReport.TabIndex = 6;
            this.cbAmmendedReport.Text = "Ammended Report ?";
            this.cbAmmendedReport.UseVisualStyleBackColor = true;
            this.cbAmmendedReport.CheckedChanged += new System.EventHandler(this.cbAmmendedReport_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 194);
            this.Controls.Add(this.cbAmmendedReport);
            this.Controls.Add(this.txtEmployeeSutaRate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSutaState);
            this.Controls.Add(this.pbPrint);
            this.Controls.Add(this.pbProcess);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.intWeeksWorked);
            this.Controls.Add(this.cbWeeksWorked);
            this.Controls.Add(this.ddlQuarter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.intYear);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "PA Suta Mag Media Tool";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox intYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ddlQuarter;
        private System.Windows.Forms.CheckBox cbWeeksWorked;
        private System.Windows.Forms.TextBox intWeeksWorked;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button pbProcess;
        private System.Windows.Forms.Button pbPrint;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtSutaState;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEmployeeSutaRate;
        private System.Windows.Forms.CheckBox cbAmmendedReport;
    }
}
