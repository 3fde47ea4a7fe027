/*
 * Compares two files by reading each fully into memory, recording both lengths and, when the
 * lengths match but the bytes do not, the positions of the differing bytes. The constructor only
 * checks that both paths are non-empty. FileCompareSmall checks that the files exist each time it
 * runs, then fills the count fields and ByteIndexDiffernces. Errors are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using EvtaNex.Logging.SeriLog;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Common.BAL
{
    /// <summary>
    /// Compares two files byte by byte.
    /// </summary>
    public class FileCompare : IDisposable
    {
        private string _file1;

        private int _file1ByteCount;

        private string _file2;

        private int _file2ByteCount;

        public int File1ByteCount => _file1ByteCount;

        public int File2ByteCount => _file2ByteCount;

        /// <summary>
        /// Set only when both files have the same length but different content; otherwise it keeps
        /// its previous value, which is null if it was never set.
        /// </summary>
        public IEnumerable<int> ByteIndexDiffernces { get; set; }

        public FileCompare(string fileName1, string fileName2)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // An empty string is rejected with ArgumentNullException, the same as null.
                if (string.IsNullOrEmpty(fileName1))
                    throw new ArgumentNullException("fileName1");

                if (string.IsNullOrEmpty(fileName2))
                    throw new ArgumentNullException("fileName2");

                _file1 = fileName1;
                _file2 = fileName2;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        public bool FileCompareSmall()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (!File.Exists(_file1))
                    throw new FileNotFoundException("File1 not Found", _file1);

                if (!File.Exists(_file2))
                    throw new FileNotFoundException("File2 not Found", _file2);

                byte[] shaM = File.ReadAllBytes(_file1);
                byte[] shaM2 = File.ReadAllBytes(_file2);

                // The counts are stored before the length check, so they are still available when
                // the method returns false because the sizes differ.
                _file1ByteCount = shaM.Length;
                _file2ByteCount = shaM2.Length;

                if (shaM.Length != shaM2.Length)
                    return false;

                if (!shaM.SequenceEqual(shaM2))
                {
                    // Zip pairs the bytes at each position; the lengths are already equal here, so
                    // no byte is left out.
                    IEnumerable<bool> compare = shaM.Zip(shaM2, (a, b) => a == b);

                    // The query is deferred and runs again each time it is enumerated; for bytes
                    // {1,2,3} against {1,9,3} it yields index 1.
                    ByteIndexDiffernces = compare
                        .Select((match, index) => new { Match = match, Index = index })
                        .Where(a => a.Match == false)
                        .Select(a => a.Index);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "FileCompareSmall");

                throw;
            }
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;

        /// <summary>
        /// Releases nothing; it only marks the instance as disposed so that repeated calls return
        /// at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }

        ~FileCompare()
        {
            Dispose(false);
        }

        #endregion Dispose
    }
}
