/*
 * Holds the user-facing texts, SQL templates and configuration key names used by the login
 * controls. Some texts exist twice: once as a constant and once as a static field that can be
 * reassigned.
 */
using System.Linq;

namespace EvtaNex.CustomControls.Descriptor
{
    public static class Messages
    {
        public const string LoginErrorNotLoggedIn = "You have not sucessfully logged in yet.";
        public const string ErrorMsgCaption1 = "Error Message";

        public static string NotLoggedInYet = "You have not sucessfully logged in yet.";
        public static string ErrorMessage = "Error Message";
        public static string InitializationError = "PanelLogin Initialization Error: ";
        /// <summary>
        /// {0} receives the bracketed system database name. {1} is appended straight after the
        /// table name and so must be empty or a where clause.
        /// </summary>
        public static string SqlStmtCompanyList = "use {0}; select cast(CMPANYID as int) as CMPANYID, CMPNYNAM, INTERID from SY01500{1} order by CMPANYID ";
        /// <summary>
        /// Has no initializer, so it is null. string.Format writes a null argument as an empty
        /// string, which leaves the query unfiltered and lists all companies.
        /// </summary>
        public static string SqlStmtCompanyListWhereStmtTrue;
        public static string SqlStmtCompanyListWhereStmtActive = " where ISFININT = 0 ";
        public const string ConfigFilename = "LoginConfig.xml";
        public const string GPConnection = "GPConnection";
        public const string DynamicsDB = "DynamicsDB";

        /// <summary>
        /// The single placeholder {0} is filled in by the caller.
        /// </summary>
        public static string InvalidTextPropertySetting_OneParm ="Invalid Text Property Setting Attempted: Cannot set text contained in {0} to empty, if ShowLabel is true, or the MustContain property is equal to true.";

        public const string StringEventMessage = "Error thrown from string field: ";
        public const string NumericEventMessage = "Error thrown from numeric field: ";
    }
}
