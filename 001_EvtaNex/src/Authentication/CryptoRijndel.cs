/*
 * Provides symmetric string encryption with DES. CryptoRijndel takes its key and returns results
 * as SecureString and adds Decrypt as a string extension, while CryptoDES does the same with plain
 * strings. In both, the first characters of the key string become the 8-byte DES key and the fixed
 * Salt array is passed as the IV, so equal text with an equal key always gives equal output.
 * Ciphertext travels as Base64 of the encrypted UTF-8 bytes.
 */
namespace EvtaNex.Authentication
{
    using System;
    using System.Security;
    using System.Security.Cryptography;
    using System.Text;

    public static class CryptoRijndel
    {
        private static SecureString seedling = Security.ConvertToSecureString("SEEDLING_PLACEHOLDER");

        /// <summary>
        /// Decrypts Base64 text made by Encrypt and returns the UTF-8 plaintext as a SecureString,
        /// giving an empty SecureString for null or empty input. The key is turned back into a
        /// plain string, and its first 8 characters, UTF-8 encoded, form the DES key, so a key
        /// shorter than 8 characters throws from Substring. Bad padding is rethrown as "Invalid
        /// Entry (l1)" and malformed Base64 as "Invalid Entry (f1) Bad Encryption Key".
        /// </summary>
        public static SecureString Decrypt(this string strText, SecureString strDecrKey)
        {
            try
            {
                byte[] Salt;
                RijndaelManaged RijndaelKey = new RijndaelManaged();

                if (string.IsNullOrEmpty(strText))
                    return new SecureString();

                Salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                byte[] byKey = new byte[strText.Length + 1];
                try
                {
                    byte[] IV = Encoding.UTF8.GetBytes(Security.ConvertToUnsecureString(strDecrKey).Substring(0, 8));

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    byKey = Convert.FromBase64String(strText);

                    var ms = new System.IO.MemoryStream();
                    // CreateDecryptor takes the key first and the IV second, so the variable named
                    // IV is the key here and Salt is the IV; Encrypt passes them in the same
                    // order.
                    var cs = new CryptoStream(ms, des.CreateDecryptor(IV, Salt), CryptoStreamMode.Write);
                    cs.Write(byKey, 0, byKey.Length);
                    cs.FlushFinalBlock();

                    return Security.ConvertToSecureString(Encoding.UTF8.GetString(ms.ToArray()));
                }
                catch (Exception)
                {
                    // Rethrows to the outer handlers, which map CryptographicException and
                    // FormatException to the messages below.
                    throw;
                }
            }
            catch (CryptographicException)
            {
                throw new Exception("Invalid Entry (l1)");
            }
            catch (FormatException)
            {
                throw new Exception("Invalid Entry (f1) Bad Encryption Key");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of strText with DES and returns the Base64 text wrapped in a
        /// SecureString. Empty input returns an empty SecureString rather than ciphertext. The key
        /// needs at least 8 characters, and those must encode to exactly 8 UTF-8 bytes for DES to
        /// accept them.
        /// </summary>
        public static SecureString Encrypt(string strText, SecureString strEncrKey)
        {
            if (string.IsNullOrEmpty(strText))
                return new SecureString();

            byte[] Salt;

            Salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            try
            {
                byte[] IV = Encoding.UTF8.GetBytes(Security.ConvertToUnsecureString(strEncrKey).Substring(0, 8));

                byte[] byKey = Encoding.UTF8.GetBytes(strText);

                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(IV, Salt), CryptoStreamMode.Write);
                cs.Write(byKey, 0, byKey.Length);
                cs.FlushFinalBlock();

                return Security.ConvertToSecureString(Convert.ToBase64String(ms.ToArray()));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    public static class CryptoDES
    {
        /// <summary>
        /// Plain-string variant that takes keys shorter than 8 characters whole. DES still accepts
        /// only an 8-byte key, so the part taken must encode to exactly 8 UTF-8 bytes. Empty text
        /// returns an empty string. For example, 5 bytes of text pad to one 8-byte block, which
        /// encodes to 12 Base64 characters.
        /// </summary>
        public static string Encrypt(string strText, string strEncrKey)
        {
            if (string.IsNullOrEmpty(strText))
                return string.Empty;

            byte[] Salt;

            Salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            try
            {
                byte[] IV = Encoding.UTF8.GetBytes(strEncrKey.Substring(0, (Math.Min(8, strEncrKey.Length))));

                byte[] byKey = Encoding.UTF8.GetBytes(strText);

                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(IV, Salt), CryptoStreamMode.Write);
                cs.Write(byKey, 0, byKey.Length);
                cs.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inverse of Encrypt with the same key rule. Malformed Base64 throws FormatException, and
        /// a wrong key can fail the padding check with CryptographicException; both are rethrown.
        /// </summary>
        public static string Decrypt(string strText, string sDecrKey)
        {
            if (string.IsNullOrEmpty(strText))
                return string.Empty;

            byte[] Salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            byte[] buffer = new byte[strText.Length];

            try
            {

                byte[] IV = Encoding.UTF8.GetBytes(sDecrKey.Substring(0, (Math.Min(8, sDecrKey.Length))));

                var des = new DESCryptoServiceProvider();

                buffer = Convert.FromBase64String(strText);

                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(IV, Salt), CryptoStreamMode.Write);
                cs.Write(buffer, 0, buffer.Length);
                cs.FlushFinalBlock();

                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
