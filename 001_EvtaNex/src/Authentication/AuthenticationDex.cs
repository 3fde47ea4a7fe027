using System;
using System.Runtime.InteropServices;
using System.Security;
using EvtaNex.Exceptions;
using EvtaNex.Shared;

namespace EvtaNex.Authentication
{
    [ComVisible(true)]
    [Guid("CC4A1E3D-030C-45E2-80EA-B81E111C3C70")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AuthenticationDex : Authentication,  IAuthenticationDex
    {

        #region Chained Objects
        /// <summary>
        /// Site name as a plain string, converted to SiteName when the RegKey is created.
        /// </summary>
        public String SiteNameString { get; set; }
        /// <summary>
        /// Plain-string counterpart of DravonixKey, copied into it by CreateRegKey.
        /// </summary>
        public String DravonixKeyString { get; set; }
        #endregion
        //*************************************************************************
        //Function: CreateRegKey
        //This function handles creating the RegKey from SiteNameString and DravonixKeyString.
        //**********************************************************************
        //Return: String - Base64 hash of the site name and key
        public override String CreateRegKey()
        {
            // Tested before conversion because ConvertToSecureString throws ArgumentNullException
            // on null, which would replace this ArgumentException.
            if (string.IsNullOrEmpty(DravonixKeyString) ||
                string.IsNullOrEmpty(SiteNameString))
            {
                throw new ArgumentException("SiteName or DravonixKey was passed in empty or Null.");
            }

            // Overwrites the inherited secure properties, so equal text gives the same hash as the
            // base CreateRegKey.
            SiteName = EvtaNex.Authentication.Security.ConvertToSecureString(SiteNameString);
            DravonixKey = EvtaNex.Authentication.Security.ConvertToSecureString(DravonixKeyString);

            return CryptoGP.Encryption(SiteName, DravonixKey);
        }

    }
}
