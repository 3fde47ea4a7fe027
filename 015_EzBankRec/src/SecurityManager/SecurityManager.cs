/*
 * Keeps the master password and three feature passwords in memory. Each feature password is paired
 * with a required flag. The config-data constructor seeds all seven values from the security
 * settings, SetMasterPassword and SetPassword change them, and WritePasswords saves them by
 * reloading the configuration file and writing each one back. WritePasswords takes the file
 * location from the held configuration, so it needs that constructor. Encrypt and Decrypt forward
 * to SecurityHelper, and VerifyMasterPassword asks the user through a modal password form.
 */
namespace EzBankRec.SecurityManager;
using System.Security;

using Common.Descriptor;
using EzBankRec.PAL;
using DataModel.Models;
using EvtaNex.Shared;
using BankReconciliation.Configuration;

using EvtaNex.Logging;
using System;

using HostDescriptor = EvtaNex.Common.Descriptor;

public class SecurityManager : IDisposable
{
    #region Fields

    /// <summary>
    /// Null until the config-data constructor or a setter assigns it; a failed VerifyMasterPassword
    /// check replaces it with an empty SecureString.
    /// </summary>
    private SecureString _masterPassword = null;
    private SecureString _previewDeletePassword = null;
    private SecureString _previewPasswordEdit = null;
    private SecureString _histRulesDeletePassword = null;

    /// <summary>
    /// Like the edit flag, these two flags are read from the configuration. SetPassword changes
    /// them, and WritePasswords saves whatever they hold.
    /// </summary>
    private bool _previewPasswordRequired;
    private bool _previewPasswordEditRequired = false;
    private bool _histRulesPasswordRequired;

    /// <summary>
    /// WritePasswords replaces this with a fresh read of the file, but the password fields are not
    /// reloaded from that read, so the in-memory values are what get written.
    /// </summary>
    private BankReconciliationConfigData _configData;

    #endregion Fields

    public SecureString MasterPassword => _masterPassword;
    public SecureString PreviewDeletePassword => _previewDeletePassword;
    public SecureString PreviewEditPassword => _previewPasswordEdit;
    public SecureString HistRuleDeletePassword => _histRulesDeletePassword;

    #region Constructor(s)

    public SecurityManager()
    {
        // Nothing else to do here.
    }

    /// <summary>
    /// This constructor performs the following operations:
    /// - Save the <paramref name="configData"/> argument.
    /// - Extracts the passwords from the config data.
    /// </summary>
    public SecurityManager(BankReconciliationConfigData configData)
      : this()
    {
        // Rejects a null configuration up front; the lines below also expect ProcessSettings and
        // SecuritySettings to be present.
        if (configData is null)
        {
            throw new ArgumentNullException(nameof(configData));
        }

        _configData = configData;

        _masterPassword = _configData.ProcessSettings.SecuritySettings.MasterPassword;
        _previewDeletePassword = _configData.ProcessSettings.SecuritySettings.PreviewDataDeletePassword;
        _previewPasswordRequired = _configData.ProcessSettings.SecuritySettings.PreviewPasswordRequired;
        _previewPasswordEdit = _configData.ProcessSettings.SecuritySettings.PreviewEditPassword;
        _previewPasswordEditRequired = configData.ProcessSettings.SecuritySettings.PreviewEditPasswordRequired;
        _histRulesDeletePassword = _configData.ProcessSettings.SecuritySettings.HistoricalRulesDeletePassword;
        _histRulesPasswordRequired = _configData.ProcessSettings.SecuritySettings.HistoricalPasswordRequired;
    }

    #endregion Constructor(s)

    /// <summary>
    /// Opens the password form with the current master password. A non-empty one puts the form in
    /// checking mode, while an empty one lets the user enter a new password. ShowDialog blocks
    /// until the form closes, and then PasswordVerified decides the result.
    /// </summary>
    private bool VerifyMasterPassword(SecureString masterPassword)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            PasswordVerificationForm form = new(masterPassword);
            form.ShowDialog();

            if (!form.PasswordVerified)
            {
                // Passwords don't match - exit routine.
                _masterPassword = new SecureString();

                return false;
            }
            else
            {
                // On success the master password becomes whatever the form returned, which
                // replaces the instance passed in.
                _masterPassword = form.Password;

                return true;
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(VerifyMasterPassword));
            throw;
        }
    }

    public void SetMasterPassword(SecureString password)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            // An empty password is refused with ArgumentNullException and the stored master
            // password stays unchanged; the exception is logged and rethrown.
            if (password.Length == 0)
            {
                throw new ArgumentNullException(nameof(password));
            }

            _masterPassword = password;
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(SetMasterPassword));
            throw;
        }
    }

    /// <summary>
    /// Only the stored value and its required flag change here; nothing reaches the file until
    /// WritePasswords runs.
    /// </summary>
    public void SetPassword(
      SecureString password,
      PasswordTypes passwordType,
      bool required)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            switch (passwordType)
            {
                case PasswordTypes.PreviewDataDelete:
                    _previewDeletePassword = password;
                    _previewPasswordRequired = required;
                    break;

                case PasswordTypes.HistoricalRuleDelete:
                    _histRulesDeletePassword = password;
                    _histRulesPasswordRequired = required;
                    break;

                case PasswordTypes.PreviewDataEdit:
                    _previewPasswordEdit = password;
                    _previewPasswordEditRequired = required;
                    break;
                
                // None and any unlisted value change nothing and raise no error.
                case PasswordTypes.None:
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(SetPassword));
            throw;
        }
    }

    public void WritePasswords()
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            // A processor is opened for each save and disposed when the block ends.
            using (ConfigProcessorEzBankRecon configProcessor =
              new(
                Messages.ConfigEzBankRecFileName,
                Messages.ConfigEzBankRecClient,
                Messages.ConfigEzBankRecVersion,
                true))
            {
                // Loading needs _configData from the config-data constructor, because the file
                // path comes from it; the read that follows replaces _configData with the file's
                // current contents.
                configProcessor.Load(_configData.ConfigFileInfo.ConfigFile);
                _configData = (BankReconciliationConfigData)configProcessor.Read();

                // When the file flags the historical password as needing initialisation, it is
                // first written with required set to false, and the later write below writes it
                // again with the held flag.
                if (_configData.ProcessSettings.SecuritySettings.NeedToInitHistPassword)
                {
                    configProcessor.WriteHistoryRulesDeletePassword(
                      _histRulesDeletePassword,
                      false);
                }

                // Writes go in a fixed order, each taken from the in-memory fields: master,
                // preview delete, preview edit, then historical rules.
                configProcessor.WriteMasterPassword(_masterPassword);

                configProcessor.WritePreviewDataDeletePassword(
                  _previewDeletePassword,
                  _previewPasswordRequired);

                configProcessor.WritePreviewEditPassword(
                  _previewPasswordEdit,
                  _previewPasswordEditRequired);

                configProcessor.WriteHistoryRulesDeletePassword(
                  _histRulesDeletePassword,
                  _histRulesPasswordRequired);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(WritePasswords));
            throw;
        }
    }

    public SecureString Encrypt(SecureString password)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            // Passes the call straight on, so each call is logged both here and inside
            // SecurityHelper.
            return SecurityHelper.Encrypt(password);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(Encrypt));
            throw;
        }
    }

    public SecureString Decrypt(SecureString password)
    {
        Logger.WriteLine(
          string.Format(
            "{0}, {1}, {2}",
            HostDescriptor.Messages.LogStartMethod,
            System.Reflection.MethodBase.GetCurrentMethod().Name,
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        try
        {
            // Like Encrypt, this adds only logging around the SecurityHelper call.
            return SecurityHelper.Decrypt(password);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(Decrypt));
            throw;
        }
    }

    public override string ToString()
    {
        return Common.PropertiesToString(this);
    }

    #region IDisposable implementation

    /// <summary>
    /// Set by the first Dispose so that later calls return at once.
    /// </summary>
    private bool disposed = false;

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Holds no resources to release: it only marks the instance as disposed, and the SecureString
    /// fields are left as they are.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        disposed = true;
    }

    /// <summary>
    /// Runs only if Dispose was never called, since Dispose suppresses finalisation.
    /// </summary>
    ~SecurityManager() => Dispose(disposing: false);

    #endregion IDisposable implementation
}
