// Stand-in storage of the eConnect stand-in (no counterpart in eConnect itself): the folder where
// accepted documents are recorded and the document-number counters are kept.
// The folder is the appSettings key "eConnectStandInFolder" of the program's config; without it the
// environment variable ECONNECT_STANDIN_FOLDER; without that <temp>/eConnectStandIn.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Microsoft.Dynamics.GP.eConnect
{
    internal static class StandInStore
    {
        internal const string FolderSetting = "eConnectStandInFolder";
        internal const string FolderVariable = "ECONNECT_STANDIN_FOLDER";
        private const string DocumentCounter = "Document";
        private static readonly object Sync = new object();

        /// <summary>The folder named by the setting, created when missing.</summary>
        internal static string Folder
        {
            get
            {
                string folder = ConfigurationManager.AppSettings[FolderSetting];
                if (string.IsNullOrWhiteSpace(folder)) folder = Environment.GetEnvironmentVariable(FolderVariable);
                if (string.IsNullOrWhiteSpace(folder)) folder = Path.Combine(Path.GetTempPath(), "eConnectStandIn");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Moves the counter of one kind (file &lt;kind&gt;.counter). Increment stores and returns the
        /// next number; Decrement returns the last number handed out and gives it back.
        /// </summary>
        internal static long MoveCounter(string kind, bool increment)
        {
            string name = new string(kind.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '_').ToArray());
            string path = Path.Combine(Folder, name + ".counter");
            lock (Sync)
            {
                for (int attempt = 0; ; attempt++)
                {
                    try
                    {
                        // The file stays locked while it is read and written, so two programs
                        // sharing the folder never hand out the same number.
                        using (var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                        {
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            string text = reader.ReadToEnd().Trim();
                            long current = text.Length == 0 ? 0 : long.Parse(text, CultureInfo.InvariantCulture);
                            long result = increment ? current + 1 : current;
                            long stored = increment ? current + 1 : Math.Max(0, current - 1);
                            stream.SetLength(0);
                            byte[] bytes = Encoding.ASCII.GetBytes(stored.ToString(CultureInfo.InvariantCulture));
                            stream.Write(bytes, 0, bytes.Length);
                            return result;
                        }
                    }
                    catch (IOException) when (attempt < 50)
                    {
                        Thread.Sleep(20);
                    }
                }
            }
        }

        /// <summary>Writes an accepted document as &lt;number&gt;_&lt;operation&gt;.xml and returns its path.</summary>
        internal static string Record(string operation, string xml)
        {
            long number = MoveCounter(DocumentCounter, true);
            string path = Path.Combine(Folder, string.Format(CultureInfo.InvariantCulture, "{0:D8}_{1}.xml", number, operation));
            File.WriteAllText(path, xml, Encoding.UTF8);
            return path;
        }

        /// <summary>The recorded documents, oldest first.</summary>
        internal static string[] RecordedFiles()
        {
            return Directory.GetFiles(Folder, "*_*.xml").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToArray();
        }
    }
}
