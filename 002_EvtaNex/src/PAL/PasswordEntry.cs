/*
 * Builds a password entry control with a password box, a confirmation box, and Accept, Cancel and
 * hold-to-reveal buttons. The constructor first creates and lays out the child controls, then
 * centres the control and wires the button handlers, so InitComponent depends on those controls
 * already existing. Accept raises AcceptButtonClicked only when both boxes hold identical text,
 * and it passes the password as a SecureString. Cancel raises CancelButtonClicked with an empty
 * SecureString and PasswordValidated set to false. Exceptions in the click and mouse handlers are
 * logged and shown through Shared.Common.StandardErrorMessage rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Authentication;
using EvtaNex.Shared;
using EvtaNex.Properties;

namespace EvtaNex.PAL
{
    public class PasswordEntry : UserControl
    {
        public event EventHandler<PasswordValidationEventArgs> AcceptButtonClicked;
        public event EventHandler<PasswordValidationEventArgs> CancelButtonClicked;

        /// <summary>
        /// When true, holding the reveal button unmasks only the confirmation box and leaves the
        /// first box masked.
        /// </summary>
        bool verificationCall = false;
        public bool VerificationCall { get => verificationCall; set => verificationCall = value; }

        private IContainer components;
        private Label label1;
        private Label label2;
        public TextBox txtPassword;
        public TextBox txtConfirm;
        public Button pbAccept;
        public Button pbCancel;
        public Button pbShowPassword;
        public ToolTip toolTip1;

        public PasswordEntry()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it subscribes to events of buttons that
            // method creates; in the reverse order the subscriptions would hit null buttons.
            InitComponent();
        }

        void InitComponent()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Centres against the working area of the screen holding the control: for a 1920
                // by 1040 area and the 444 by 106 size, the location is (738, 467).
                this.Location = new Point ((Screen.FromControl (this).WorkingArea.Width - this.Width) / 2,
                           (Screen.FromControl (this).WorkingArea.Height - this.Height) / 2);
                pbShowPassword.MouseDown += Pb_MouseDown_ShowPassword;
                pbShowPassword.MouseUp += Pb_MouseUp_ShowPassword;

                pbAccept.Click += Pb_Accept_Click;
                pbCancel.Click += Pb_Cancel_Click;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "InitComponent");
                // Rethrown so a failure aborts construction instead of leaving a control without
                // its handlers.
                throw;
            }
        }

        void Pb_Cancel_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                CancelButtonClicked?.Invoke(this, new PasswordValidationEventArgs() { Password = new SecureString(), PasswordValidated = false });
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbCancel_Click");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        void Pb_Accept_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Plain text comparison, so two empty boxes also match and an empty password is
                // accepted.
                if (txtPassword.Text == txtConfirm.Text)
                {
                    PasswordValidationEventArgs args = new PasswordValidationEventArgs()
                    {
                        Password = Security.ConvertToSecureString(txtPassword.Text),
                        PasswordValidated = true
                    };

                    AcceptButtonClicked?.Invoke(this, args);
                    
                }
                else
                {
                    // Caught by this handler's own catch below, so a mismatch is logged and shown
                    // to the user, and AcceptButtonClicked is not raised.
                    throw new SecurityException($"{Messages.ExceptionPasswordConfirmation}");
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbAccept_Click");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        void Pb_MouseUp_ShowPassword(object sender, MouseEventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Any box whose UseSystemPasswordChar was cleared on mouse-down is masked with '*'
                // from then on; a box that kept it, the first box when VerificationCall is true,
                // keeps the system character, which takes precedence.
                txtConfirm.PasswordChar = '*';
                txtPassword.PasswordChar = '*';
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbShowPassword_MouseUp");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        void Pb_MouseDown_ShowPassword(object sender, MouseEventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Setting '\0' and also clearing UseSystemPasswordChar shows plain text; both are
                // needed because the system setting overrides PasswordChar.
                txtConfirm.PasswordChar = '\0';
                txtConfirm.UseSystemPasswordChar = false;
                if (!VerificationCall)
                {
                    txtPassword.PasswordChar = '\0';
                    txtPassword.UseSystemPasswordChar = false;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbShowPassword_MouseDown");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtPassword = new TextBox();
            this.txtConfirm = new TextBox();
            this.pbShowPassword = new Button();
            this.pbCancel = new Button();
            this.pbAccept = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Password:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(125, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Confirm Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(132, 13);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(265, 22);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new Point(132, 40);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new Size(265, 22);
            this.txtConfirm.TabIndex = 3;
            this.txtConfirm.UseSystemPasswordChar = true;
            // 
            // pbShowPassword
            // 
            this.pbShowPassword.Image = Properties.Resources.CloakHide_16x;
            this.pbShowPassword.Location = new Point(403, 42);
            this.pbShowPassword.Name = "pbShowPassword";
            this.pbShowPassword.Size = new Size(18, 19);
            this.pbShowPassword.TabIndex = 6;
            this.toolTip1.SetToolTip(this.pbShowPassword, "Show password");
            this.pbShowPassword.UseVisualStyleBackColor = true;
            // 
            // pbCancel
            // 
            this.pbCancel.Image = Properties.Resources.Actions_window_close_icon16x16;
            this.pbCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new Point(307, 72);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new Size(100, 34);
            this.pbCancel.TabIndex = 5;
            this.pbCancel.Text = "Cancel";
            this.pbCancel.TextAlign = ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = true;
            // 
            // pbAccept
            // 
            this.pbAccept.Image = Properties.Resources.ok_icon_16x16;
            this.pbAccept.ImageAlign = ContentAlignment.MiddleLeft;
            this.pbAccept.Location = new Point(201, 72);
            this.pbAccept.Name = "pbAccept";
            this.pbAccept.Size = new Size(100, 34);
            this.pbAccept.TabIndex = 4;
            this.pbAccept.Text = "Accept";
            this.pbAccept.TextAlign = ContentAlignment.MiddleRight;
            this.pbAccept.UseVisualStyleBackColor = true;
            // 
            // PasswordEntry
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pbShowPassword);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbAccept);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "PasswordEntry";
            this.Size = new Size(444, 106);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Carries the entered password and whether the two entries matched; Cancel sends an empty
    /// SecureString with false.
    /// </summary>
    public class PasswordValidationEventArgs : EventArgs
    {
        SecureString password;
        bool passwordValidated;
        public SecureString Password { get => password; set => password = value; }
        public bool PasswordValidated { get => passwordValidated; set => passwordValidated = value; }
    }
}
