using System;
using System.Linq;
using System.Security;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Manages all the security settings for ezBankRec
    /// </summary>
    public class SecuritySettings
    {
        /// <summary>
        /// Provides access to the master password since
        /// we use a secure string for safe keeping of
        /// the password the string will be encrypted
        /// in memory. It will also be needed in plain text
        /// when we encrypt/decrypt data.
        /// </summary>
        public SecureString MasterPassword { get; set; }

        /// <summary>
        /// Indicates if the masterpassword is required for the session
        /// </summary>
        public Boolean MasterPasswordRequired { get; set; }

        /// <summary>
        /// Provides password container for the historical rules delete command
        /// </summary>
        public SecureString HistoricalRulesDeletePassword { get; set; }

        /// <summary>
        /// Indicates if a password is required to delete historical rules
        /// </summary>
        public Boolean HistoricalPasswordRequired { get; set; }

        /// <summary>
        /// Provides password container for the preview data delete command
        /// </summary>
        public SecureString PreviewDataDeletePassword { get; set; }

        /// <summary>
        /// Indicates if a password is required to delete historical rules
        /// and runs from exception list.
        /// </summary>
        public Boolean PreviewPasswordRequired { get; set; }

        /// <summary>
        /// Provides password container for the preview data edit mode
        /// </summary>
        public SecureString PreviewEditPassword { get; set; }

        /// <summary>
        /// Indicates if a password is required for the preview data edit mode
        /// </summary>
        public Boolean PreviewEditPasswordRequired { get; set; }

        /// <summary>
        /// Indicates if the user still needs to be asked for the preview
        /// password
        /// </summary>
        public Boolean NeedToInitPreviewPassword { get; set; }

        /// <summary>
        /// Indicates if the user still needs to be asked for the 
        /// historical password
        /// </summary>
        public Boolean NeedToInitHistPassword { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public SecuritySettings() : base() { }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            // Every password container starts null and every Required flag starts false, and
            // nothing here checks one against the other. SecureString does not override ToString,
            // so its text form is the type name rather than the password. What the helper prints
            // for these properties depends on how it reads them.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
