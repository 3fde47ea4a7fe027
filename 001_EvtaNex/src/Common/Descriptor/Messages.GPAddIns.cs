namespace EvtaNex.Common.Descriptor
{
    /// <summary>
    /// Message texts of the add-in windows (EvtaNex.GPAddIns).
    /// </summary>
    public static partial class Messages
    {
        /// <summary>Connection string part that turns on multiple active result sets.</summary>
        public static string CnTrueString = ";MultipleActiveResultSets=True";

        /// <summary>Start of the message when the client refuses the connection; the return code follows.</summary>
        public static string MsgConnectionFailed = "Connection to the accounting system failed, return code: ";

        /// <summary>A connection was asked for without a database name.</summary>
        public static string MsgDatabaseRequired = "A database name is required.";

        /// <summary>The lookup's OK was pressed with no row selected.</summary>
        public static string NoListItemSelectedError = "No item is selected in the list.";

        /// <summary>Text of the lookup's find-by label; {0} is the field searched.</summary>
        public static string FindBySelectionLabelText = "{0}:";
    }
}
