/*
 * Shows a modal dialog around the PasswordEntry control that asks for a master password and
 * records whether the control reported it as validated. The constructors wire the control's accept
 * and cancel events to this form. Each accept click raises OnPasswordValidationChange, and a
 * validated accept or any cancel also closes the form. Closing runs HandleClose, which clears a
 * slot in the calling form's window-handle array. Handlers log their start, and any exception is
 * logged and shown through the shared error message, so it goes no further than the form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.PAL;
using EvtaNex.Logging;

namespace EzBankRec.PAL
{
    #region Classes

    public class PasswordVerificationForm : System.Windows.Forms.Form, ICallableForm, ICallingForm
    {
        #region Properties
        
        /// <summary>
        /// Stays null until an accept or cancel handler runs; a validated accept stores the
        /// control's password, and cancel stores an empty SecureString.
        /// </summary>
        private SecureString _password;
        /// <summary>
        /// User-entered master password
        /// </summary>
        public SecureString Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// Stays false until a validated accept; cancel copies whatever the cancel event args
        /// report.
        /// </summary>
        private bool _passwordVerified;
        /// <summary>
        /// Indicates whether the password entered is the configured master password
        /// </summary>
        public bool PasswordVerified
        {
            get
            {
                return _passwordVerified;
            }
        }
        /// <summary>
        /// Set to true only when the form is built with a non-empty password to confirm, and
        /// mirrored onto the entry control.
        /// </summary>
        private bool _verificationCall;
        #endregion

        #region Events

        /// <summary>
        /// Raised on every accept click, validated or not, and on cancel, always before Close, so
        /// handlers can read Password and PasswordVerified.
        /// </summary>
        public event EventHandler<PasswordValidationEventArgs> OnPasswordValidationChange;

        #endregion

        #region Constructors

        public PasswordVerificationForm()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Must run before anything below, because the centring uses the form's size and
                // the event wiring needs passwordEntryUC to exist.
                InitializeComponent();

                // Centres the form on its screen's working area: a 1920 by 1040 area and a 443 by
                // 165 form give a location of (738, 437).
                Location = new System.Drawing.Point((int)(System.Windows.Forms.Screen.FromControl(this).WorkingArea.Width - this.Width) / 2,
                (int)(System.Windows.Forms.Screen.FromControl(this).WorkingArea.Height - this.Height) / 2);
                this.passwordEntryUC.AcceptButtonClicked +=
                    PasswordEntryUC_AcceptButtonClicked;
                // Pressing Enter clicks the control's accept button, and Esc clicks its cancel
                // button, so the keyboard takes the same paths as the mouse.
                AcceptButton = passwordEntryUC.pbAccept;
                this.passwordEntryUC.CancelButtonClicked +=
                    PasswordEntryUC_CancelButtonClicked;
                CancelButton = passwordEntryUC.pbCancel;
                // Closing by any route, including the title-bar close box, reaches HandleClose.
                FormClosed += Form_Closed;

            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);

                EvtaNex.Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        /// <summary>
        /// The chained this() call runs first, so the control and its handlers are already in place
        /// when the caption and password are applied.
        /// </summary>
        public PasswordVerificationForm(SecureString password, string caption = "Enter Master Password") : this()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                this.Text = caption;

                // An empty password leaves the field editable for plain entry; a non-empty one
                // turns the dialog into a confirmation of that value.
                if (password.Length != 0)
                {
                    _verificationCall = true;
                    passwordEntryUC.VerificationCall = true;
                    // The given password is shown as plain text in the entry field, which is then
                    // disabled so the user can only accept or cancel it.
                    passwordEntryUC.txtPassword.Text = Security.ConvertToUnsecureString(password);
                    passwordEntryUC.txtPassword.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);

                EvtaNex.Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        #endregion

        #region Methods

        #region Overrides

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
        #endregion

        #region Basic

        private void PasswordEntryUC_AcceptButtonClicked(object sender,
            PasswordValidationEventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // A failed validation leaves the form open so the user can try again; only a
                // validated accept updates the stored password and closes.
                if (e.PasswordValidated)
                {
                    _passwordVerified = e.PasswordValidated;
                    _password = e.Password;
                    OnPasswordValidationChange?.Invoke(this, e);
                    Close();
                }
                else
                {
                    OnPasswordValidationChange?.Invoke(this, e);
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);

                EvtaNex.Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        /// <summary>
        /// Cancel always clears the stored password to an empty SecureString and closes, whatever
        /// was typed.
        /// </summary>
        private void PasswordEntryUC_CancelButtonClicked(object sender, PasswordValidationEventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                _passwordVerified = e.PasswordValidated;
                _password = new SecureString();
                OnPasswordValidationChange?.Invoke(this, e);
                Close();
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);

                EvtaNex.Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // HandleClose rethrows its exceptions, and they stop here, where they are logged
                // and shown instead of escaping the close event.
                HandleClose();
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);

                EvtaNex.Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        #endregion

        #region Advanced

        #region Window Handles
        /// <summary>
        /// Set by the form that opens this dialog; while it is null, closing leaves no handle to
        /// clear.
        /// </summary>
        public ICallingForm ParentFormObject
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until SetupChildrenWindowHandles sizes it.
        /// </summary>
        public IntPtr[] ChildFormWindowHandle
        {
            get;
            set;
        }

        public void HandleClose()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (ParentFormObject != null)
                {
                    // Indexes slot 1 of the parent's array, so the parent must have sized that
                    // array with at least two slots before this form closes.
                    if (ParentFormObject.ChildFormWindowHandle[1] !=
                    IntPtr.Zero)
                    {
                        // new IntPtr() equals IntPtr.Zero, so the slot is cleared only when it
                        // holds a handle.
                        ParentFormObject.ChildFormWindowHandle[1] =
                            new IntPtr();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public void SetupChildrenWindowHandles()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Gives one zero-valued slot per member of EzBankRecWindowHandleTypes, so an enum
                // with three members yields three slots that all start as IntPtr.Zero.
                ChildFormWindowHandle =
                    new IntPtr[
                    System.Enum.GetValues(typeof(EzBankRec.Common.Descriptor.EzBankRecWindowHandleTypes)).Cast<Enum>()
                        .Count()];
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }
        #endregion

        #endregion

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private PasswordEntry passwordEntryUC;

        /// <summary>
        /// Disposes the designer component container when one exists; passwordEntryUC is disposed
        /// along with the form's control collection by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordVerificationForm));
            this.passwordEntryUC = new PasswordEntry();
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
    }

    #endregion
}
