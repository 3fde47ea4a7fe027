/*
 * Converts between plain strings and read-only SecureStrings and wraps the AES and DES helpers
 * with fixed static seeds. Seed keys password encryption and decryption through CryptoAES, and
 * GpSeed keys the ECR pair through CryptoDES. ReturnGPConnKey hands out a fixed key only when a
 * fixed password is given.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace EvtaNex.Authentication
{
    public static class Security
    {
        private static string gpSeedling = "<GP_SEED>";
        private static string seedling = "<PASSWORD_SEED>";
        private static string ecrSeedling = "<ECR_SEED>";
        /// <summary>
        /// Static field initializers run in text order, so the seed strings above must stay
        /// declared first. Otherwise ConvertToSecureString would receive null, and the type would
        /// fail to initialize.
        /// </summary>
        private static SecureString Seed = ConvertToSecureString(seedling);
        private static SecureString EcrSeed = ConvertToSecureString(ecrSeedling);
        private static SecureString GpSeed = ConvertToSecureString(gpSeedling);

        public static string ConvertToUnsecureString(this SecureString securePassword)
        {
            // The formatted text is passed as the parameter name, so it reads "securePassword in
            // ConvertToUnsecureString".
            if (securePassword == null)
            {
                throw new ArgumentNullException(string.Format("securePassword in {0}",
                    MethodBase.GetCurrentMethod().Name));
            }

            try
            {
                IntPtr unmanagedString = IntPtr.Zero;
                try
                {
                    // The secret is copied to unmanaged UTF-16 memory, and PtrToStringUni copies
                    // it into a managed string before the finally block frees that memory.
                    unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                    return Marshal.PtrToStringUni(unmanagedString);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The finally block runs after the return value has been built, so the
                    // unmanaged copy is zeroed and freed on both success and failure.
                    Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static SecureString ConvertToSecureString(this string password)
        {
            try
            {
                if (password == null)
                {
                    throw new ArgumentNullException(string.Format("password in {0}",
                        MethodBase.GetCurrentMethod().Name));
                }

                SecureString securePassword = new SecureString();

                foreach (char c in password)
                {
                    securePassword.AppendChar(c);
                }
                // After MakeReadOnly, any later AppendChar on the result throws
                // InvalidOperationException.
                securePassword.MakeReadOnly();
                return securePassword;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string ReturnEncryptedPassword(this SecureString unencryptedPassword)
        {
            try
            {
                // ReturnDecryptedPassword must use this same Seed, or CryptoAES.Decrypt fails with
                // AuthenticationException.
                return unencryptedPassword.Encrypt(Seed);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string ReturnEncryptedECRPassword(this string password)
        {
            try
            {
                // The ECR pair uses GpSeed's plain text as the DES key, and
                // ReturnDecryptedECRPassword must use the same seed.
                return CryptoDES.Encrypt(password, GpSeed.ConvertToUnsecureString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SecureString ReturnDecryptedPassword(this string password)
        {
            try
            {
                return CryptoAES.Decrypt(password, Seed);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SecureString ReturnDecryptedECRPassword(this string password)
        {
            try
            {
                return ConvertToSecureString(CryptoDES.Decrypt(password, GpSeed.ConvertToUnsecureString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SecureString ReturnGPConnKey(this SecureString password)
        {
            // A null password throws ArgumentNullException from ConvertToUnsecureString instead of
            // SecurityException.
            if (password.ConvertToUnsecureString() != "<GP_CONN_PASSWORD>") { throw new SecurityException("Incorrect Password Attempt"); }

            // Each call builds a new read-only SecureString.
            SecureString secureString = ConvertToSecureString("<GP_CONN_KEY>");
            return secureString;
        }
    }
}
