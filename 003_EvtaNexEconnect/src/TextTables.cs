using System.IO;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Texts the eConnect classes read by name: the start-of-method log line, the suffix of the
    /// serializer's "...Specified" flag properties and the debug file for eConnect documents.
    /// Each value is the one the neighbouring code uses in the same place.
    /// </summary>
    internal static class TextTables
    {
        /// <summary>Debug file for the documents sent (written only when Logger.Debug is on).</summary>
        internal static readonly string ResultText17 = Path.Combine(Path.GetTempPath(), "econnectDebug.xml");

        /// <summary>Log line: start message, method name, declaring type.</summary>
        internal const string ResultText18 = "{0}, {1}, {2}";
        internal const string ResultText20 = ResultText18;
        internal const string ResultText25 = ResultText18;

        /// <summary>Name suffix of the flag properties that tell the serializer a value is set.</summary>
        internal const string ResultText24 = "Specified";
    }
}
