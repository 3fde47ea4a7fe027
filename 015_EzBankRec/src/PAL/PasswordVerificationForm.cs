/*
 * Shows a dialog around a password entry control that either takes a new password or checks one
 * passed in. It reports the outcome through PasswordVerified, Password and the
 * OnPasswordValidationChange event. The control's accept and cancel events drive the flow: an
 * accept with a validated password stores it and closes the form, an accept without one only
 * raises the event, and a cancel stores an empty password and closes. Any close goes through
 * Form_Closed to HandleClose, which clears a slot in the parent's handle array.
 * ChildFormWindowHandle stays null until SetupChildrenWindowHandles runs or its setter assigns it.
 */
namespace EzBankRec.PAL;

using Common.Descriptor;
using System;
using System.Linq;
using System.Security;
using System.Windows.Forms;

using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Logging;
using EvtaNex.PAL;
using EvtaNex.Shared;

using HostDescriptor = EvtaNex.Common.Descriptor;

public partial class PasswordVerificationForm : Form, ICallableForm, ICallingForm
{
    /// <summary>
    /// Stays null until an accept with a validated password or a cancel sets it, so Password can
    /// return null if the form is closed another way, such as the title-bar button.
    /// </summary>
    private SecureString _password;

    /// <summary>
    /// Set only when the constructor receives a non-empty password, marking the form as checking a
    /// given password rather than taking a new one.
    /// </summary>
    private bool _verificationCall;
    /// <summary>
    /// Becomes true after an accept with a validated password; a cancel copies whatever
    /// PasswordValidated its event carries.
    /// </summary>
    private bool _passwordVerified;

    /// <summary>
    /// Raised on every accept, validated or not, and on cancel, always before the form closes.
    /// </summary>
    public event EventHandler<PasswordValidationEventArgs> OnPasswordValidationChange;

    public bool PasswordVerified => _passwordVerified;
    public SecureString Password => _password;

    /// <summary>
    /// HandleClose writes into this parent's ChildFormWindowHandle array; null means there is no
    /// parent to update.
    /// </summary>
    public ICallingForm ParentFormObject { get; set; }
    public IntPtr[] ChildFormWindowHandle { get; set; }

    public PasswordVerificationForm()
    {
        // Each method here starts by logging a start marker with its own name and declaring type,
        // taken through reflection.
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        // Errors during setup are logged and shown to the user, not thrown, so construction still
        // returns a form even if the wiring stopped partway.
        try
        {
            // InitializeComponent must run first so Width and Height hold the designed size used
            // for centring; with a 1920-wide working area and a 440-wide form, the left edge lands
            // at (1920 - 440) / 2 = 740.
            InitializeComponent();

            // Setup the location of the form.
            Location = new System.Drawing.Point(
              ((Screen.FromControl(this)).WorkingArea.Width - this.Width) / 2,
              ((Screen.FromControl(this)).WorkingArea.Height - this.Height) / 2);

            // Wire the Click operations of the buttons.
            passwordEntryUC.AcceptButtonClicked += PasswordEntryUC_AcceptButtonClicked;
            // Enter and Esc press these buttons on the form's behalf.
            AcceptButton = passwordEntryUC.pbAccept;

            passwordEntryUC.CancelButtonClicked += PasswordEntryUC_CancelButtonClicked;
            CancelButton = passwordEntryUC.pbCancel;

            // Closing by any path, including the title-bar button, reaches HandleClose through
            // this handler.
            FormClosed += Form_Closed;
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, ".ctor");
            Common.StandardErrorMessage(ex, false);
        }
    }

    /// <summary>
    /// A non-empty password switches the form into checking mode, and an empty one leaves it taking
    /// a new password. The password must not be null, because its Length is read.
    /// </summary>
    public PasswordVerificationForm(
      SecureString password,
      string caption = "Enter Master Password")
      : this()
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            this.Text = caption;

            // In checking mode the control is told it is verifying, and the box shows the given
            // password in plain text. The box is disabled so that value cannot be edited.
            if (password.Length > 0)
            {
                _verificationCall = true;
                passwordEntryUC.VerificationCall = true;
                passwordEntryUC.txtPassword.Text = password.ConvertToUnsecureString();
                passwordEntryUC.txtPassword.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, ".ctor");
            Common.StandardErrorMessage(ex, false);
        }
    }

    public override string ToString()
    {
        return Common.PropertiesToString(this);
    }

    /// <summary>
    /// A failed validation raises the event but leaves the form open for another try; only a
    /// validated password is stored and closes the form.
    /// </summary>
    private void PasswordEntryUC_AcceptButtonClicked(object sender, PasswordValidationEventArgs e)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            if (e.PasswordValidated)
            {
                _passwordVerified = e.PasswordValidated;
                _password = e.Password;

                // The fields are set before the event so handlers that read PasswordVerified or
                // Password already see the new values.
                OnPasswordValidationChange?.Invoke(this, e);
                Close();
            }
            else
            {
                OnPasswordValidationChange?.Invoke(this, e);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(PasswordEntryUC_AcceptButtonClicked));
            Common.StandardErrorMessage(ex, false);
        }
    }

    /// <summary>
    /// Cancel always closes the form and replaces any earlier password with an empty SecureString,
    /// so callers never read one kept from a prior accept.
    /// </summary>
    private void PasswordEntryUC_CancelButtonClicked(object sender, PasswordValidationEventArgs e)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            _passwordVerified = e.PasswordValidated;
            _password = new SecureString();
            OnPasswordValidationChange?.Invoke(this, e);
            Close();
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(PasswordEntryUC_CancelButtonClicked));
            Common.StandardErrorMessage(ex, false);
        }
    }

    private void Form_Closed(object sender, FormClosedEventArgs e)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            // HandleClose rethrows, so its failures are logged and shown to the user here.
            HandleClose();
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(Form_Closed));
            Common.StandardErrorMessage(ex, false);
        }
    }

    public void HandleClose()
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        // The parent's array must already exist with at least two slots, or the index throws and
        // the exception goes back to Form_Closed.
        try
        {
            // Release this form's handle in the parent's list of child windows.
            if (ParentFormObject != null && ParentFormObject.ChildFormWindowHandle[1] != IntPtr.Zero)
            {
                ParentFormObject.ChildFormWindowHandle[1] = IntPtr.Zero;
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(HandleClose));
            // Rethrows so the calling handler decides how to report the failure.
            throw;
        }
    }

    public void SetupChildrenWindowHandles()
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            // Creates one slot per value of EzBankRecWindowHandleTypes. Each call replaces the
            // array and drops any handles stored earlier.
            ChildFormWindowHandle = new IntPtr[Enum.GetValues(typeof(EzBankRecWindowHandleTypes)).Cast<Enum>().Count()];
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(SetupChildrenWindowHandles));
            throw;
        }
    }
}
