/*
 * Lets a user who knows the master password view and change it, along with three guarded passwords
 * (preview delete, preview modify, historical rule delete), each with a required flag.
 * Construction loads the stored values through a SecurityManager and then checks the stored master
 * password. A blank one aborts; one equal to the default forces a new one to be set through a
 * modal PasswordVerificationForm; any other must be confirmed through that dialog. On a security
 * failure the form closes and IsOpen stays false. Entering a guarded box re-checks the master
 * password, and leaving it copies its text into a SecureString field. Update writes all of them
 * and closes, while a handle array stops a second verification dialog from opening.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using EzBankRec.Common;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Models;
using EzBankRec.SecurityManager;
using EvtaNex;

namespace EzBankRec.PAL
{
    public partial class PasswordManagement : Form, ICallableForm, ICallingForm
    {   
        #region Private Variables
        /// <summary>
        /// All four passwords start empty; InitComponent loads the three guarded ones as stored.
        /// An empty _masterPassword means no master password has been entered or verified yet.
        /// </summary>
        private SecureString _masterPassword = new SecureString();
        private SecureString _previewDeletePassword = new SecureString();
        private SecureString _previewEditPassword = new SecureString();
        private SecureString _histRuleDeletePassword = new SecureString();
        /// <summary>
        /// Replaced with a new dialog each time SetMasterPassword or VerifyMasterPassword opens
        /// one; the NeedsInitilized path reads the new password back from it.
        /// </summary>
        private PasswordVerificationForm _passwordVerificationForm = new PasswordVerificationForm();
        /// <summary>
        /// Gate for Update: pbUpdate_Click refuses to write anything while this is false.
        /// </summary>
        private Boolean _masterPasswordVerified = false;
        /// <summary>
        /// Required non-null; it feeds the SecurityManager and the three Required? check boxes.
        /// </summary>
        BankReconciliationConfigData _configData;
        /// <summary>
        /// Stays null until InitComponent creates it; the event handlers use it unchecked, so they
        /// rely on construction having got that far.
        /// </summary>
        SecurityManager.SecurityManager _securityManager = null;

        [Description("Used to indicate if the form passed inital password validation")]
        Boolean _isOpen = false;

        /// <summary>
        /// Any assignment, even an empty SecureString, also marks the master password as verified.
        /// </summary>
        public SecureString MasterPassword
        {
            get => _masterPassword;
            set
            {
                _masterPassword = value;
                _masterPasswordVerified = true;
            }
        }
       
        /// <summary>
        /// When set, HandleClose clears this form's slot in the parent's handle array on close.
        /// </summary>
        public EvtaNex.ICallingForm ParentFormObject { get; set; }

        /// <summary>
        /// One slot per EzBankRecWindowHandleTypes member; a zero handle means no child form of
        /// that kind is open.
        /// </summary>
        public IntPtr[] ChildFormWindowHandle { get; set; }

        public Boolean IsOpen
        {
            get
            {
                return _isOpen;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Any exception here, including the null check, is logged and shown rather than rethrown,
        /// so the caller still gets a form object and should check IsOpen.
        /// </summary>
        public PasswordManagement(BankReconciliationConfigData configData)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
            
                if (configData == null)
                {
                    throw new ArgumentNullException(nameof(configData));
                }

                _configData = configData;

                // The designer controls must exist before InitComponent reads and wires them.
                InitializeComponent();
                InitComponent();
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        } 
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the text from this form's properties through the shared helper.
        /// </summary>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        } 
        #endregion

        #region Private Methods

        /// <summary>
        /// Switches masking on the three guarded boxes only; the master password box keeps its
        /// system password character.
        /// </summary>
        private void cbShowpassword_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowpassword.Checked)
            {
                txtHistRulePassword.UseSystemPasswordChar = false;
                txtPreviewPassword.UseSystemPasswordChar = false;
                txtPreviewEditPassword.UseSystemPasswordChar = false;
            }
            else
            {
                txtHistRulePassword.UseSystemPasswordChar = true;
                txtPreviewPassword.UseSystemPasswordChar = true;
                txtPreviewEditPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// Skips the dialog when the box is blank or still holds the current master password.
        /// Otherwise the typed text is checked through the verification dialog, and a failure sets
        /// e.Cancel so focus stays in the box. Example: with current master "abc", leaving the box
        /// holding "abc" returns at once; "abd" opens the dialog.
        /// </summary>
        private void txtMasterPassword_Validating(object sender, CancelEventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Only wired to txtMasterPassword, so sender is that box.
                TextBox txtPassword = sender as TextBox;

                if (string.IsNullOrWhiteSpace(txtPassword.Text) || txtPassword.Text == EvtaNex.Authentication.Security.ConvertToUnsecureString(_masterPassword))
                {
                    return;
                }
                else if (!VerifyMasterPassword(EvtaNex.Authentication.Security.ConvertToSecureString(txtPassword.Text)))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Runs after Validating has passed. A non-empty _masterPassword is taken as verified, so
        /// the typed text is pushed to the SecurityManager and kept locally; an empty one resets
        /// the state, refocuses the box and raises an error that the catch below shows to the user.
        /// </summary>
        private void txtMasterPassword_Validated(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                if (string.IsNullOrEmpty(txtMasterPassword.Text))
                {
                    return;
                }

                if (_masterPassword.Length != 0)
                {
                    // Only updates the SecurityManager in memory here; nothing is written until
                    // pbUpdate_Click calls WritePasswords.
                    _securityManager.SetMasterPassword(EvtaNex.Authentication.Security.ConvertToSecureString(txtMasterPassword.Text));
                    _masterPassword = EvtaNex.Authentication.Security.ConvertToSecureString(txtMasterPassword.Text);
                    _masterPasswordVerified = true;
                }
                else
                {
                    _masterPassword = new SecureString();
                    _masterPasswordVerified = false;
                    txtMasterPassword.Focus();
                    txtMasterPassword.SelectAll();

                    throw new SecurityException(Messages.ExceptionInvalidMasterPassword);

                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Passing true skips the default-password test, so CheckMasterPassword can only return
        /// NotSet or Okay here; NotSet sends focus back to the master box and shows the error.
        /// </summary>
        private void txtPreviewPassword_Enter(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                if(CheckMasterPassword(true) != PasswordStateTypes.Okay)
                {
                    txtMasterPassword.Focus();
                    throw new Exception(Messages.ExceptionInvalidMasterPassword);
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Copies the box into the preview delete field once it loses focus, so typed changes reach
        /// Update only after validation; an empty box stores an empty SecureString.
        /// </summary>
        private void txtPreviewPassword_Validate(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                TextBox txtPassword = sender as TextBox;
                _previewDeletePassword = EvtaNex.Authentication.Security.ConvertToSecureString(txtPassword.Text);
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Same master password check as txtPreviewPassword_Enter, for the preview modify box.
        /// </summary>
        private void TxtPreviewEditPassword_Enter(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (CheckMasterPassword(true) != PasswordStateTypes.Okay)
                {
                    txtMasterPassword.Focus();
                    throw new Exception(Messages.ExceptionInvalidMasterPassword);
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Copies the preview modify box into its SecureString field after validation, in the same
        /// way as txtPreviewPassword_Validate.
        /// </summary>
        private void TxtPreviewEditPassword_Validated(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                TextBox txtPassword = sender as TextBox;
                _previewEditPassword = EvtaNex.Authentication.Security.ConvertToSecureString(txtPassword.Text);
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Same master password check as the other Enter handlers, for the historical rule box.
        /// </summary>
        private void txtHistRulePassword_Enter(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (CheckMasterPassword(true) != PasswordStateTypes.Okay)
                {
                    txtMasterPassword.Focus();
                    throw new Exception(Messages.ExceptionInvalidMasterPassword);
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Copies the historical rule box into its SecureString field after validation.
        /// </summary>
        private void txtHistRulePassword_Validate(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                TextBox txtPassword = sender as TextBox;
                _histRuleDeletePassword = EvtaNex.Authentication.Security.ConvertToSecureString(txtPassword.Text);
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Wired in InitComponent so that every close, whether through Update, Cancel or the window
        /// frame, releases this form's slot in the parent.
        /// </summary>
        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                HandleClose();
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Only logs; InitComponent does not attach it to any event.
        /// </summary>
        private void passwordEntryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
        }

        /// <summary>
        /// Refuses to save unless the master password was verified. Each Set call only stages a
        /// value, so all four must come before WritePasswords, which persists them. If any step
        /// throws, the error is shown and the form stays open with the user's input intact.
        /// </summary>
        private void pbUpdate_Click(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                if (!_masterPasswordVerified)
                {
                    throw new SecurityException(Messages.ExceptionInvalidMasterPassword);
                }

                _securityManager.SetMasterPassword(MasterPassword);
                // Each required flag is read from its check box at click time, so toggling a box
                // without editing its password still changes the stored flag.
                _securityManager.SetPassword(_previewDeletePassword, PasswordTypes.PreviewDelete, cbPreviewPwdRequired.Checked);
                _securityManager.SetPassword(_previewEditPassword, PasswordTypes.PreviewModify, cbPreviewEditPwdRequired.Checked);
                _securityManager.SetPassword(_histRuleDeletePassword, PasswordTypes.HistoricalRuleDelete, cbHistoricalPwdRequired.Checked);
                _securityManager.WritePasswords();

                Close();
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Replaces the master password with an empty one and closes without calling
        /// WritePasswords, so staged changes are not persisted here.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                MasterPassword = new SecureString();
                Close();
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Order matters: the handle array must exist before the dialogs index it, and the
        /// SecurityManager must exist before passwords are loaded or checked. A security failure
        /// tagged with PasswordVerificationForm is shown and closes the form; any other exception
        /// is rethrown to the constructor.
        /// </summary>
        private void InitComponent()
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                SetupChildrenWindowHandles();
                // Centres the form in the working area. Example: a 1920x1080 area and a 587x233
                // form give (1920-587)/2 = 666 and (1080-233)/2 = 423.
                Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2, (Screen.FromControl(this).WorkingArea.Height - Height) / 2);

                _securityManager = new SecurityManager.SecurityManager(_configData);
                // The guarded passwords and their required flags start as stored, so Update keeps
                // the ones the user does not edit.
                _previewDeletePassword = _securityManager.PreviewDeletePassword ?? _previewDeletePassword;
                _previewEditPassword = _securityManager.PreviewEditPassword ?? _previewEditPassword;
                _histRuleDeletePassword = _securityManager.HistRuleDeletePassword ?? _histRuleDeletePassword;
                // The required flags come from the config data, not from the SecurityManager.
                cbPreviewPwdRequired.Checked = _configData.ProcessSettings.SecuritySettings.PreviewPasswordRequired;
                cbPreviewEditPwdRequired.Checked = _configData.ProcessSettings.SecuritySettings.PreviewEditPasswordRequired;
                cbHistoricalPwdRequired.Checked = _configData.ProcessSettings.SecuritySettings.HistoricalPasswordRequired;

                #region Password Controls
                // Handlers are attached here rather than in the designer, except cbShowpassword,
                // which the designer already wires.
                txtMasterPassword.Validated += new EventHandler(txtMasterPassword_Validated);
                txtMasterPassword.Validating += new CancelEventHandler(txtMasterPassword_Validating);
                txtHistRulePassword.Enter += new EventHandler(txtHistRulePassword_Enter);
                txtHistRulePassword.Validated += new EventHandler(txtHistRulePassword_Validate);
                txtPreviewPassword.Validated += new EventHandler(txtPreviewPassword_Validate);
                txtPreviewPassword.Enter += new EventHandler(txtPreviewPassword_Enter);
                txtPreviewEditPassword.Validated += new EventHandler(TxtPreviewEditPassword_Validated);
                txtPreviewEditPassword.Enter += new EventHandler(TxtPreviewEditPassword_Enter);

                FormClosed += new FormClosedEventHandler(Form_Closed);
                pbCancel.Click += new EventHandler(pbCancel_Click);
                pbUpdate.Click += new EventHandler(pbUpdate_Click);
                #endregion

                // Passing false includes the default-password test, so all three states can occur
                // here.
                switch (CheckMasterPassword(false))
                {
                    case PasswordStateTypes.NotSet:
                        // A blank stored master password cannot be recovered from this form, so it
                        // aborts.
                        throw new SecurityException(Messages.ExceptionSecurityMasterPasswordBlankAttempt, typeof(PasswordVerificationForm));
                    case PasswordStateTypes.NeedsInitilized:
                        if (!SetMasterPassword())
                        {
                            _isOpen = false;
                            throw new SecurityException(Messages.ExceptionInvalidMasterPassword, typeof(PasswordVerificationForm));
                        }
                        else
                        {
                            // Fills the master box with the newly chosen password so a later
                            // Validating sees it as unchanged and does not prompt again.
                            txtMasterPassword.Text = EvtaNex.Authentication.Security.ConvertToUnsecureString(_passwordVerificationForm.Password);
                            txtPreviewPassword.Focus();

                            ShowPasswords(true);
                        }
                        break;
                    case PasswordStateTypes.Okay:
                        //Check if the master password is correct else close down
                        if (!VerifyMasterPassword(_securityManager.MasterPassword))
                        {
                            _isOpen = false;
                            throw new SecurityException(Messages.ExceptionInvalidMasterPassword, typeof(PasswordVerificationForm));
                        }
                        else
                        {
                            // _masterPassword now holds what the dialog returned, so the box shows
                            // the verified value.
                            txtMasterPassword.Text = EvtaNex.Authentication.Security.ConvertToUnsecureString(_masterPassword);
                            txtPreviewPassword.Focus();
                            ShowPasswords(true);
                        }
                        break;
                };

                // Reached only when no case threw.
                _isOpen = true;
            }
            catch (SecurityException ex) when (ex.PermissionType == typeof(PasswordVerificationForm))
            {
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
                Close();
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// True loads the three guarded SecureString fields into their boxes as plain text; false
        /// empties the boxes.
        /// </summary>
        private void ShowPasswords(Boolean show)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (show)
                {
                    txtPreviewPassword.Text = EvtaNex.Authentication.Security.ConvertToUnsecureString(_previewDeletePassword);
                    txtPreviewEditPassword.Text = EvtaNex.Authentication.Security.ConvertToUnsecureString(_previewEditPassword);
                    txtHistRulePassword.Text = EvtaNex.Authentication.Security.ConvertToUnsecureString(_histRuleDeletePassword);

                    Refresh();
                }
                else
                {
                    txtPreviewPassword.Clear();
                    txtPreviewEditPassword.Clear();
                    txtHistRulePassword.Clear();
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Shows a modal dialog for a new master password. It returns false if a verification
        /// dialog is already open, in which case that dialog is brought forward instead, or if the
        /// user does not verify or enters an empty password. On success _masterPassword takes the
        /// dialog's password.
        /// </summary>
        private Boolean SetMasterPassword()
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                // A non-zero slot means a verification dialog already holds it.
                if (ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.MasterPasswordVerification] == (IntPtr)0)
                {
                    _passwordVerificationForm = new PasswordVerificationForm();
                    MessageBox.Show("The master password needs to be initialized.  You will be prompted to enter a new password.");

                    _passwordVerificationForm.ParentFormObject = this;
                    // Reading Handle creates the dialog's window, so the slot is filled before
                    // ShowDialog blocks.
                    ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.MasterPasswordVerification] = _passwordVerificationForm.Handle;
                    _passwordVerificationForm.ShowDialog();

                    if (!_passwordVerificationForm.PasswordVerified || _passwordVerificationForm.Password.Length == 0)
                    {
                        _masterPassword = new SecureString();
                        _masterPasswordVerified = false;

                        return false;
                    }

                    _masterPassword = _passwordVerificationForm.Password;
                    _masterPasswordVerified = true;

                    return true;
                }
                else
                {
                    EvtaNex.Shared.Common.SetForegroundWindow(ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.MasterPasswordVerification]);
                    return false;
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Classifies the stored master password as NotSet (empty), NeedsInitilized (equal to the
        /// default, checked only when ignoreInitilization is false) or Okay. Exceptions are logged
        /// and rethrown to the caller.
        /// </summary>
        private PasswordStateTypes CheckMasterPassword(Boolean ignoreInitilization)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                //Check if the password is blank
                if (_securityManager.MasterPassword.Length == 0)
                {
                    return PasswordStateTypes.NotSet;
                }
                else if (!ignoreInitilization)
                {//Check to see if it is set to the default
                    // The stored value is compared, as plain text, with what the SecurityManager
                    // decrypts from this fixed literal.
                    if (EvtaNex.Authentication.Security.ConvertToUnsecureString(_securityManager.MasterPassword) == EvtaNex.Authentication.Security.ConvertToUnsecureString(_securityManager.Decrypt(EvtaNex.Authentication.Security.ConvertToSecureString("ENCRYPTED_DEFAULT_MASTER_PASSWORD"))))
                    {
                        return PasswordStateTypes.NeedsInitilized;
                    }
                }

                return PasswordStateTypes.Okay;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens a modal dialog seeded with the expected password and trusts its PasswordVerified
        /// result. On success _masterPassword takes the dialog's password; on failure it is
        /// emptied. It also returns false without prompting when the slot shows a dialog already
        /// open.
        /// </summary>
        private Boolean VerifyMasterPassword(SecureString masterPassword)
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {                
                if (ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.MasterPasswordVerification] == (IntPtr)0)
                {
                    _passwordVerificationForm = new PasswordVerificationForm(masterPassword, "Enter Master Password");
                    _passwordVerificationForm.ParentFormObject = this;
                    ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.MasterPasswordVerification] = _passwordVerificationForm.Handle;
                    _passwordVerificationForm.ShowDialog();

                    if (!_passwordVerificationForm.PasswordVerified)
                    {
                        _masterPassword = new SecureString();
                        _masterPasswordVerified = false;
                        return false;
                    }

                    _masterPasswordVerified = true;
                    _masterPassword = _passwordVerificationForm.Password;
                    
                    return true;
                }
                else
                {
                    EvtaNex.Shared.Common.SetForegroundWindow(ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.MasterPasswordVerification]);
                    return false;
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Resets this form's slot in the parent to a zero handle; it is skipped when there is no
        /// parent or the slot is already zero.
        /// </summary>
        public void HandleClose()
        {
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (ParentFormObject != null)
                {
                    if (ParentFormObject.ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.PasswordManagement] != (IntPtr)0)
                    {
                        ParentFormObject.ChildFormWindowHandle[(int)EzBankRecWindowHandleTypes.PasswordManagement] = new IntPtr();
                    }
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sizes the array to the number of EzBankRecWindowHandleTypes members. Callers index it by
        /// casting a member to int, so each member's value must be below that count; for example,
        /// three members give slots 0 to 2.
        /// </summary>
        public void SetupChildrenWindowHandles()
        {
            EvtaNex.Logging.Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                ChildFormWindowHandle = new IntPtr[Enum.GetValues(typeof(EzBankRecWindowHandleTypes)).Cast<Enum>().Count()];
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex);
                throw;
            }
        } 
        #endregion



    }
}
