/*
 * Obsolete pass-throughs to CryptoRijndel that take the key as a plain string, wrap it in a
 * SecureString for the call, and convert the result back to a plain string.
 */
using System;
using System.Reflection;
using System.Security;
using EvtaNex.Authentication;
using EvtaNex.Logging;

namespace ECR.Helper
{
    public static class HelperMethods
    {
        /// <summary>
        /// Marked obsolete without error, so callers still compile, with a warning.
        /// </summary>
        [Obsolete("Consider using the Authorization Class in PmLite BAL")]
        public static string Decrypt(string value, string key)
        {
            Logger.WriteLine(LogLine.Method, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                return Security.ConvertToUnsecureString(CryptoRijndel.Decrypt(value, Security.ConvertToSecureString(key)));
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, "Decrypt");
                // The bare throw rethrows the original exception with its stack intact after
                // logging, so callers still see the failure.
                throw;
            }
        }

        [Obsolete("Consider using the Authorization Class in PmLite BAL")]
        public static string Encrypt(string value, string key)
        {
            Logger.WriteLine(LogLine.Method, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                return Security.ConvertToUnsecureString(CryptoRijndel.Encrypt(value, Security.ConvertToSecureString(key)));
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, "Encrypt");
                throw;
            }
        }
    }
}
