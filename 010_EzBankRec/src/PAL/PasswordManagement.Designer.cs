using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace EzBankRec.PAL
{
    partial class PasswordManagement
    {
        private IContainer components;

        private Button pbUpdate;
        private Button pbCancel;
        private CheckBox cbShowpassword;
        private TextBox txtMasterPassword;
        private Label label2;
        private Label label1;
        private TextBox txtPreviewPassword;
        private TextBox txtHistRulePassword;
        private Label label3;
        private CheckBox cbPreviewPwdRequired;
        private CheckBox cbHistoricalPwdRequired;
        private Label label4;
        private TextBox txtPreviewEditPassword;
        private CheckBox cbPreviewEditPwdRequired;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordManagement));
            this.pbCancel = new System.Windows.Forms.Button();
            this.pbUpdate = new System.Windows.Forms.Button();
            this.cbShowpassword = new System.Windows.Forms.CheckBox();
            this.txtMasterPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPreviewPassword = new System.Windows.Forms.TextBox();
            this.txtHistRulePassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPreviewPwdRequired = new System.Windows.Forms.CheckBox();
            this.cbHistoricalPwdRequired = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPreviewEditPassword = new System.Windows.Forms.TextBox();
            this.cbPreviewEditPwdRequired = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // pbCancel
            // 
            this.pbCancel.Image = global::EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.Location = new System.Drawing.Point(100, 10);
            this.pbCancel.Margin = new System.Windows.Forms.Padding(2);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(82, 23);
            this.pbCancel.TabIndex = 1;
            this.pbCancel.Text = "Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.UseVisualStyleBackColor = true;
            // 
            // pbUpdate
            // 
            this.pbUpdate.Image = global::EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbUpdate.Location = new System.Drawing.Point(9, 10);
            this.pbUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.pbUpdate.Name = "pbUpdate";
            this.pbUpdate.Size = new System.Drawing.Size(87, 23);
            this.pbUpdate.TabIndex = 0;
            this.pbUpdate.Text = "Update";
            this.pbUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbUpdate.UseVisualStyleBackColor = true;
            // 
            // cbShowpassword
            // 
            this.cbShowpassword.AutoSize = true;
            this.cbShowpassword.Location = new System.Drawing.Point(196, 42);
            this.cbShowpassword.Margin = new System.Windows.Forms.Padding(2);
            this.cbShowpassword.Name = "cbShowpassword";
            this.cbShowpassword.Size = new System.Drawing.Size(123, 19);
            this.cbShowpassword.TabIndex = 10;
            this.cbShowpassword.Text = "Show Passwords";
            this.cbShowpassword.UseVisualStyleBackColor = true;
            this.cbShowpassword.CheckedChanged += new System.EventHandler(this.cbShowpassword_CheckedChanged);
            // 
            // txtMasterPassword
            // 
            this.txtMasterPassword.Location = new System.Drawing.Point(196, 63);
            this.txtMasterPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtMasterPassword.Name = "txtMasterPassword";
            this.txtMasterPassword.Size = new System.Drawing.Size(194, 20);
            this.txtMasterPassword.TabIndex = 2;
            this.txtMasterPassword.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 67);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Master Password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 86);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Preview Data Delete Password:";
            // 
            // txtPreviewPassword
            // 
            this.txtPreviewPassword.Location = new System.Drawing.Point(196, 82);
            this.txtPreviewPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtPreviewPassword.Name = "txtPreviewPassword";
            this.txtPreviewPassword.Size = new System.Drawing.Size(194, 20);
            this.txtPreviewPassword.TabIndex = 3;
            this.txtPreviewPassword.UseSystemPasswordChar = true;
            // 
            // txtHistRulePassword
            // 
            this.txtHistRulePassword.Location = new System.Drawing.Point(196, 120);
            this.txtHistRulePassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtHistRulePassword.Name = "txtHistRulePassword";
            this.txtHistRulePassword.Size = new System.Drawing.Size(194, 20);
            this.txtHistRulePassword.TabIndex = 7;
            this.txtHistRulePassword.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 122);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(186, 15);
            this.label3.TabIndex = 16;
            this.label3.Text = "Historical Rule Delete Password:";
            // 
            // cbPreviewPwdRequired
            // 
            this.cbPreviewPwdRequired.AutoSize = true;
            this.cbPreviewPwdRequired.Location = new System.Drawing.Point(409, 86);
            this.cbPreviewPwdRequired.Name = "cbPreviewPwdRequired";
            this.cbPreviewPwdRequired.Size = new System.Drawing.Size(87, 19);
            this.cbPreviewPwdRequired.TabIndex = 4;
            this.cbPreviewPwdRequired.Text = "Required?";
            this.cbPreviewPwdRequired.UseVisualStyleBackColor = true;
            // 
            // cbHistoricalPwdRequired
            // 
            this.cbHistoricalPwdRequired.AutoSize = true;
            this.cbHistoricalPwdRequired.Location = new System.Drawing.Point(409, 122);
            this.cbHistoricalPwdRequired.Name = "cbHistoricalPwdRequired";
            this.cbHistoricalPwdRequired.Size = new System.Drawing.Size(87, 19);
            this.cbHistoricalPwdRequired.TabIndex = 8;
            this.cbHistoricalPwdRequired.Text = "Required?";
            this.cbHistoricalPwdRequired.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 103);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(178, 15);
            this.label4.TabIndex = 19;
            this.label4.Text = "Preview Data Modify Password:";
            // 
            // txtPreviewEditPassword
            // 
            this.txtPreviewEditPassword.Location = new System.Drawing.Point(196, 101);
            this.txtPreviewEditPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtPreviewEditPassword.Name = "txtPreviewEditPassword";
            this.txtPreviewEditPassword.Size = new System.Drawing.Size(194, 20);
            this.txtPreviewEditPassword.TabIndex = 5;
            this.txtPreviewEditPassword.UseSystemPasswordChar = true;
            // 
            // cbPreviewEditPwdRequired
            // 
            this.cbPreviewEditPwdRequired.AutoSize = true;
            this.cbPreviewEditPwdRequired.Location = new System.Drawing.Point(409, 104);
            this.cbPreviewEditPwdRequired.Name = "cbPreviewModifyPwdRequired";
            this.cbPreviewEditPwdRequired.Size = new System.Drawing.Size(87, 19);
            this.cbPreviewEditPwdRequired.TabIndex = 6;
            this.cbPreviewEditPwdRequired.Text = "Required?";
            this.cbPreviewEditPwdRequired.UseVisualStyleBackColor = true;
            // 
            // PasswordManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F); 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 186);
            this.Controls.Add(this.cbPreviewEditPwdRequired);
            this.Controls.Add(this.txtPreviewEditPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbHistoricalPwdRequired);
            this.Controls.Add(this.cbPreviewPwdRequired);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtHistRulePassword);
            this.Controls.Add(this.txtPreviewPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMasterPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbShowpassword);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbUpdate);                                    
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximumSize = new System.Drawing.Size(673, 306);
            this.MinimumSize = new System.Drawing.Size(587, 233);
            this.Name = "PasswordManagement";
            this.Text = "Password Management";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
