/*
 * A COM-visible class that forwards string protection and password helpers to the static Security
 * class and builds a RegKey from two SecureString properties. A caller first sets SiteName and
 * DravonixKey, then calls CreateRegKey, which checks both and hashes them through
 * CryptoGP.Encryption. The RegKey cannot be reversed, so DecriptRegKey only throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using EvtaNex.Exceptions;
using EvtaNex.Shared;

namespace EvtaNex.Authentication
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach members only through the IAuthentication
    /// interface, and the fixed Guid keeps the class id the same across builds.
    /// </summary>
    [ComVisible(true)]
    [Guid("9D2BF39C-7E6A-40D3-9EDE-9CEB00A23567")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Authentication : IAuthentication
    {
        #region Chained Objects
        /// <summary>
        /// SiteName and DravonixKey must both be set before CreateRegKey is called.
        /// </summary>
        public SecureString SiteName { get; set; }
        public SecureString DravonixKey { get; set; }
        #endregion
        //**********************************************************************
        //Function HelpVersion
        //**********************************************************************
        //Parameters Passed
        //******************
        //NONE
        //**********************************************************************
        //Return: String - version of the COM assembly
        public String HelpVersion()
        {
            // The version is read from the assembly that defines Connection, and the result is
            // "Dll Version " followed by that assembly version.
            var info = new AssemblyInfoHelper(typeof(Connection));
            return String.Format("Dll Version {0}", info.AssemblyVersion);
        }

        public string ConvertToUnsecuredString(SecureString securePassword)
        {
            return EvtaNex.Authentication.Security.ConvertToUnsecureString(securePassword);
        }

        public SecureString ConvertToSecureString(string password)
        {
            return EvtaNex.Authentication.Security.ConvertToSecureString(password);
        }

        public string ReturnEncryptedPassword(SecureString unencryptedPassword)
        {
            return EvtaNex.Authentication.Security.ReturnEncryptedPassword(unencryptedPassword);
        }

        public SecureString ReturnDecryptedPassword(string password)
        {
            return EvtaNex.Authentication.Security.ReturnDecryptedPassword(password);
        }

        /// <summary>
        /// Throws SecurityException unless the password matches the fixed value checked in
        /// Security.ReturnGPConnKey.
        /// </summary>
        public SecureString ReturnGPConnKey(SecureString password)
        {
            return EvtaNex.Authentication.Security.ReturnGPConnKey(password);
        }

        //*************************************************************************
        //Function: CreateRegKey
        //This function handles creating the RegKey from the SiteName and DravonixKey.
        //**********************************************************************
        //Return: String - Base64 hash of the SiteName and DravonixKey
        public virtual string CreateRegKey()
        {
            // Both keys are turned into plain strings only for this check. A null property makes
            // ConvertToUnsecureString throw ArgumentNullException before this ArgumentException is
            // reached, so only empty values get the message below.
            if (string.IsNullOrEmpty(EvtaNex.Authentication.Security.ConvertToUnsecureString(DravonixKey)) ||
                string.IsNullOrEmpty(EvtaNex.Authentication.Security.ConvertToUnsecureString(SiteName)))
            {
                throw new ArgumentException("SiteName or DravonixKey was passed in empty or Null.");
            }

            // The result is the Base64 form of a SHA-256 digest of SiteName followed by
            // DravonixKey. The 32 digest bytes always give 44 characters, and swapping the two
            // values gives a different key.
            return CryptoGP.Encryption(SiteName, DravonixKey);
        }

        //*************************************************************************
        //Function: DecriptRegKey
        //The RegKey made by CreateRegKey is a one-way SHA256 hash, so it cannot be decrypted.
        //**********************************************************************
        public virtual string DecriptRegKey(string regKey)
        {
            // Throws for every input, because CreateRegKey keeps no reversible data.
            throw new NotSupportedException("The RegKey is a one-way hash and cannot be decrypted.");
        }
    }
}
