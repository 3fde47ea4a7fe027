/*
 * Encrypts SecureString text with AES into Base64 and decrypts it back into a SecureString. Both
 * methods take the key as SHA-256 of the key string's UTF-16 bytes and use the same fixed IV, so
 * Decrypt only reverses Encrypt when it gets the same key string. Failures become
 * AuthenticationException.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using EvtaNex.Exceptions;

namespace EvtaNex.Authentication
{
    /// <summary>
    /// https://www.codeproject.com/articles/85674/understanding-basic-encryption-in-c
    /// https://msdn.microsoft.com/en-us/library/system.security.cryptography.aescryptoserviceprovider(v=vs.110).aspx
    /// </summary>
    public static class CryptoAES
    {
        public static string Encrypt(this SecureString strText, SecureString strEncrKey)
        {
            try
            {
                AesCryptoServiceProvider AES = new AesCryptoServiceProvider();
                SHA256 sha = SHA256.Create();

                // SHA-256 always yields 32 bytes, so a key string of any length becomes a 256-bit
                // AES key.
                AES.Key = sha.ComputeHash(Encoding.Unicode.GetBytes(Security.ConvertToUnsecureString(strEncrKey)));
                // The IV must stay byte-for-byte equal to the one in Decrypt, and its length must
                // stay 16 bytes, the AES block size.
                AES.IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF, 0x2D, 0x3A, 0x5E, 0x17, 0xCB, 0x0F, 0x41, 0x44 };
                ICryptoTransform encryptor = AES.CreateEncryptor();
                Byte[] xBuff = null;
                xBuff = Encoding.Unicode.GetBytes(Security.ConvertToUnsecureString(strText));
                // With the provider's default CBC mode and PKCS7 padding, "abc" is 6 UTF-16 bytes,
                // padded to 16, which gives 24 Base64 characters.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(xBuff, 0, xBuff.Length));
            }
            catch (Exception ex)
            {
                // Every failure is wrapped here, including a null text or key.
                throw new AuthenticationException("Error in Encryption", ex);
            }
        }

        public static SecureString Decrypt(this string strText, SecureString strDecrKey)
        {
            try
            {
                AesCryptoServiceProvider AES = new AesCryptoServiceProvider();
                SHA256 sha = SHA256.Create();
                AES.Key = sha.ComputeHash(Encoding.Unicode.GetBytes(Security.ConvertToUnsecureString(strDecrKey)));

                AES.IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF, 0x2D, 0x3A, 0x5E, 0x17, 0xCB, 0x0F, 0x41, 0x44 };

                ICryptoTransform decryptor = AES.CreateDecryptor();
                Byte[] xBuff = null;
                // Text that is not valid Base64 raises FormatException, handled below.
                xBuff = Convert.FromBase64String(strText);
                Byte[] bytes = decryptor.TransformFinalBlock(xBuff, 0, xBuff.Length);
                return Security.ConvertToSecureString(Encoding.Unicode.GetString(bytes));
            }
            catch (CryptographicException ex)
            {
                // A wrong key or damaged ciphertext usually fails the padding check and ends up
                // here.
                throw new AuthenticationException("Invalid Entry (l1)", ex);
            }
            catch (FormatException ex)
            {
                throw new AuthenticationException("Invalid Entry (f1): Bad Encryption Key", ex);
            }
            catch (Exception ex)
            {
                // Other errors, such as ArgumentNullException for a null key or text, are passed
                // on without wrapping.
                throw ex;
            }
        }
    }
}
