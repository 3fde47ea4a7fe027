namespace EzBankRec.PAL
{
    using System.ComponentModel;

    partial class PasswordVerificationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources =
              new System.ComponentModel.ComponentResourceManager(
            typeof(PasswordVerificationForm));
            this.passwordEntryUC = new EvtaNex.PAL.PasswordEntry();
            this.SuspendLayout();
            // 
            // passwordEntryUC
            // 
            this.passwordEntryUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordEntryUC.Location = new System.Drawing.Point(0, 0);
            this.passwordEntryUC.Name = "passwordEntryUC";
            this.passwordEntryUC.Size = new System.Drawing.Size(427, 126);
            this.passwordEntryUC.TabIndex = 0;
            // 
            // PasswordEntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 126);
            this.Controls.Add(this.passwordEntryUC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PasswordEntryForm";
            this.Text = "Password Entry";
            this.ResumeLayout(false);
        }

        #endregion

        private EvtaNex.PAL.PasswordEntry passwordEntryUC;
    }
}
