using System.IO;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Master types written to the internet-address records of a vendor document.
    /// </summary>
    public enum TransactionType
    {
        Vendor,
        VendorAddress
    }

    /// <summary>
    /// Document kinds reported in EconnectDocument.DocumentType by the master-record classes.
    /// </summary>
    public enum eConnDocType
    {
        Employee_Master
    }

    /// <summary>
    /// Names shared by the vendor master calls.
    /// </summary>
    internal static class Variables
    {
        /// <summary>Debug file for the documents sent (written only when Logger.Debug is on).</summary>
        internal static readonly string FileDebug = Path.Combine(Path.GetTempPath(), "econnectDebug.xml");
        internal const string EconnectProcessorMethod = "EconnectProcessor";
    }
}
