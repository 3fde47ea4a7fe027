/*
 * COM-visible contract that converts passwords between plain strings and SecureString, encrypts
 * and decrypts them, and creates and reads registration keys.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace EvtaNex.Authentication
{
    [ComVisible(true)]
    [Guid("ADBD7D2E-64FA-4746-B36C-B086D4DCC13B")]
    public interface IAuthentication
    {
        /// <summary>
        /// DispIds are fixed numbers for late-bound COM callers and do not follow declaration
        /// order; renumbering one breaks callers bound to the old number.
        /// </summary>
        [DispId(6)]
        SecureString SiteName { get; set; }
        [DispId(7)]
        SecureString DravonixKey { get; set; }

        [DispId(1)]
        string ConvertToUnsecuredString(SecureString securePassword);
        [DispId(2)]
        SecureString ConvertToSecureString(string password);
        [DispId(3)]
        string ReturnEncryptedPassword(SecureString unencryptedPassword);
        [DispId(4)]
        SecureString ReturnDecryptedPassword(string password);
        [DispId(5)]
        SecureString ReturnGPConnKey(SecureString password);
        [DispId(8)]
        string CreateRegKey();
        [DispId(9)]
        string DecriptRegKey(string regKey);
        [DispId(10)]
        string HelpVersion();
    }
}
