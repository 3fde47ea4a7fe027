/*
 * Turns a SecureString password into its encrypted form and back again, using the Security class
 * for the work and Logger for tracing. Neither method keeps state, and any exception is logged
 * under the method name and rethrown unchanged.
 */
namespace EzBankRec.SecurityManager
{
    using System;
    using System.Security;
    using EvtaNex.Authentication;
    using EvtaNex.Logging;
    using HostDescriptor = EvtaNex.Common.Descriptor;

    /// <summary>
    /// Static wrappers that log each call and delegate to EvtaNex.Authentication.Security.
    /// </summary>
    public static class SecurityHelper
	{
        public static SecureString Encrypt(SecureString password)
        {
            Logger.WriteLine(
              string.Format(
                "{0}, {1}, {2}",
                HostDescriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Encryption yields a plain string, which is wrapped back into a SecureString so
                // callers use one type in both directions.
                string encryptedValue = Security.ReturnEncryptedPassword(password);

                return Security.ConvertToSecureString(encryptedValue);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Encrypt));
                throw;
            }
        }

        public static SecureString Decrypt(SecureString password)
        {
            Logger.WriteLine(
              string.Format(
                "{0}, {1}, {2}",
                HostDescriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The encrypted text is copied out as a plain string because
                // ReturnDecryptedPassword takes a string; its SecureString result is returned
                // directly.
                string encryptedValue = password.ConvertToUnsecureString();

                return Security.ReturnDecryptedPassword(encryptedValue);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Decrypt));
                throw;
            }
        }
	}
}
