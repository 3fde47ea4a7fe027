/*
 * Hashes the plain text of two SecureStrings, first the text and then the key, as UTF-8 with
 * SHA-256 and returns Base64. The hash is one-way, so the RegKey made in
 * Authentication.CreateRegKey can only be compared, never decrypted.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace EvtaNex.Authentication
{
    public static class CryptoGP
    {
        public static string Encryption(this SecureString strText, SecureString strEncrKey)
        {
            try
            {
                var shaM = new SHA256Managed();
                var utf8Encoder = new UTF8Encoding();

                return Convert.ToBase64String(shaM.ComputeHash(utf8Encoder.GetBytes(
                    Security.ConvertToUnsecureString(strText) + Security.ConvertToUnsecureString(strEncrKey))));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
