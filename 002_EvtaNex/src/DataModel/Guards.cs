namespace EvtaNex.DataModel
{
    /// <summary>
    /// Names used by the code access checks.
    /// </summary>
    internal static class Guards
    {
        /// <summary>
        /// Permission set demanded before the system event handlers are removed.
        /// </summary>
        internal const string PermissionSetName = "FullTrust";
    }
}
