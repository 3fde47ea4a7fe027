/*
 * Holds the application's master, preview-data delete and historical-rules delete passwords,
 * loaded from BankReconciliationConfigData and changed in memory through SetMasterPassword,
 * SetPassword or the private dialog check. WritePasswords reloads the config file and writes the
 * master password and each delete password that SetPassword touched. It needs the config-data
 * constructor to have run, because the parameterless one leaves _configData null. SecurityHelper,
 * a static wrapper over Authentication.Security, does the encrypt and decrypt work for the
 * manager's Encrypt and Decrypt. Every method logs its start, and any exception is logged and
 * rethrown to the caller.
 */
using System;
using System.Reflection;
using System.Security;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EzBankRec.BankReconciliation;
using EzBankRec.BankReconciliation.Configuration;
using EzBankRec.DataModel.Models;
using EzBankRec.PAL;
using PasswordTypes = EzBankRec.Common.Descriptor.PasswordTypes;

namespace EzBankRec.SecurityManager
{
    #region Classes

    /// <summary>
    /// Manage encryption for ezBankRec, using functions and logic from Authentication.Security
    /// </summary>
    public class SecurityManager : IDisposable
    {
        #region Properties

        /// <summary>
        /// Starts as the config's stored master password and is replaced by SetMasterPassword, or
        /// by the outcome of VerifyMasterPassword.
        /// </summary>
        private SecureString _masterPassword;
        /// <summary>
        /// Unencrypted master password
        /// </summary>
        public SecureString MasterPassword
        {
            get
            {
                return _masterPassword;
            }
        }

        private SecureString _previewDeletePassword;
        /// <summary>
        /// Unencrypted preview data delete password
        /// </summary>
        public SecureString PreviewDeletePassword
        {
            get
            {
                return _previewDeletePassword;
            }
        }

        /// <summary>
        /// Both required flags start false and change only through SetPassword. The constructor
        /// does not read them from the config, so WritePasswords writes only the types
        /// SetPassword was called for.
        /// </summary>
        private bool _previewPasswordRequired;

        private bool _previewPasswordSet;

        private SecureString _histRulesDeletePassword;
        /// <summary>
        /// Unencrypted historical rules delete password
        /// </summary>
        public SecureString HistRuleDeletePassword
        {
            get
            {
                return _histRulesDeletePassword;
            }
        }

        /// <summary>
        /// Replaced with a freshly read copy on every WritePasswords call, so in-memory edits to
        /// the old object are not kept.
        /// </summary>
        private BankReconciliationConfigData _configData;

        private bool _histRulesPasswordRequired;

        private bool _histRulesPasswordSet;
        #endregion

        #region Constructors

        public SecurityManager()
        {

        }

        /// <summary>
        /// Takes the three passwords as the config object holds them; no decryption or verification
        /// happens here.
        /// </summary>
        public SecurityManager(BankReconciliationConfigData configData)
        {
            if (configData == null)
            {
                throw new ArgumentNullException("configData");
            }

            _configData = configData;

            _masterPassword = _configData.ProcessSettings.SecuritySettings.MasterPassword;
            _previewDeletePassword = _configData.ProcessSettings.SecuritySettings.PreviewDataDeletePassword;
            _histRulesDeletePassword = _configData.ProcessSettings.SecuritySettings.HistoricalRulesDeletePassword;
        }

        #endregion
        
        /// <summary>
        /// Shows the verification dialog modally with the given password pre-filled; a non-empty
        /// argument makes it a confirm-only prompt. A cancel or an unvalidated close leaves
        /// _masterPassword empty and returns false.
        /// </summary>
        private bool VerifyMasterPassword(SecureString masterPassword)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                PasswordVerificationForm passwordVerificationForm =
                    new PasswordVerificationForm(masterPassword);
                passwordVerificationForm.ShowDialog();

                if (!passwordVerificationForm.PasswordVerified)
                {
                    _masterPassword = new SecureString();
                    return false;
                }

                // Stores the SecureString that the dialog received from its entry control on a
                // validated accept.
                _masterPassword = passwordVerificationForm.Password;
                return true;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public void SetMasterPassword(SecureString password)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // An empty password is rejected with ArgumentNullException, which the catch logs
                // and rethrows; the current master password is kept.
                if (password.Length == 0)
                {
                    throw new ArgumentNullException("password");
                }

                _masterPassword = password;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// Replaces one delete password and marks it for writing. Any password type other than the
        /// two handled leaves all state unchanged.
        /// </summary>
        public void SetPassword(SecureString password, PasswordTypes passwordType, bool required)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                switch (passwordType)
                {
                    case PasswordTypes.PreviewDataDelete:
                        _previewDeletePassword = password;
                        _previewPasswordRequired = required;
                        _previewPasswordSet = true;
                        break;
                    case PasswordTypes.HistoricalRulesDelete:
                        _histRulesDeletePassword = password;
                        _histRulesPasswordRequired = required;
                        _histRulesPasswordSet = true;
                        break;
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public void WritePasswords()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // The using block disposes the config processor even when a write throws.
                using (var configProcessor = new ConfigProcessorEzBankRecon(EzBankRec.Common.Descriptor.Messages.ConfigEzBankRecFileName,
                    EzBankRec.Common.Descriptor.Messages.ConfigEzBankRecClient, EzBankRec.Common.Descriptor.Messages.ConfigEzBankRecVersion, true))
                {
                    // The file path comes from the config data given to the constructor, and the
                    // read below replaces that data with the file's current contents.
                    configProcessor.Load(_configData.ConfigFileInfo.ConfigFile);

                    _configData =
                        (BankReconciliationConfigData)
                            configProcessor.Read(new string[0]);

                    // When the freshly read settings ask for it, the historical-rules password is
                    // written first with required set to false, then written again below if
                    // SetPassword set it.
                    if (_configData.ProcessSettings.SecuritySettings.NeedToInitHistPassword)
                    {
                        configProcessor.WriteHistoryRulesDeletePassword(_histRulesDeletePassword, false);
                    }

                    // The master password is written on every call, even when it is empty after a
                    // failed verification.
                    configProcessor.WriteMasterPassword(_masterPassword);
                    // Only types passed to SetPassword are written, so a manager that never called
                    // SetPassword writes the master password alone, apart from the init case
                    // above.
                    if (_previewPasswordSet)
                    {
                        configProcessor.WritePreviewDataDeletePassword(_previewDeletePassword,
                            _previewPasswordRequired);
                    }
                    if (_histRulesPasswordSet)
                    {
                        configProcessor.WriteHistoryRulesDeletePassword(_histRulesDeletePassword,
                            _histRulesPasswordRequired);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public SecureString Encrypt(SecureString password)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Delegates to SecurityHelper, so both paths share its logging and its conversion
                // to a SecureString.
                return SecurityHelper.Encrypt(password);
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public SecureString Decrypt(SecureString password)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                return SecurityHelper.Decrypt(password);
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #region IDisposable Support
        private bool disposed = false; // To detect redundant calls

        /// <summary>
        /// Only records that disposal happened; a second call returns at once, and no resources are
        /// released in either mode.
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
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~SecurityManager()
        {
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// Converts between SecureString values and the encrypted and decrypted forms used by
    /// Authentication.Security, with logging around each call.
    /// </summary>
    public static class SecurityHelper
    {
        public static SecureString Encrypt(SecureString password)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // The encrypted result is wrapped back into a SecureString, so callers never get
                // the encrypted value as a plain string.
                return
                    EvtaNex.Authentication.Security.ConvertToSecureString(
                        EvtaNex.Authentication.Security.ReturnEncryptedPassword(password));
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        public static SecureString Decrypt(SecureString password)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // The encrypted value is turned into a plain string first because the decrypt
                // routine takes that form, and its result is returned directly.
                return
                    EvtaNex.Authentication.Security.ReturnDecryptedPassword(EvtaNex.Authentication.Security.ConvertToUnsecureString(password));
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }
    }
    #endregion
}
