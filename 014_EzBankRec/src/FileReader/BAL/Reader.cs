/*
 * Decides which configured import formats a file matches by testing formatter criteria against the
 * file's opening lines. The obsolete constructor validates its arguments, then calls CheckFormat
 * for the Csv delimiter and, only when no Csv criterion matches, for every other delimiter.
 * CheckFormat sends each criterion with that delimiter to AnalyseFile, which picks a line-text or
 * column test by pattern type. Every test reopens the file for shared reading and reads at most
 * LinesToRead records. Matches accumulate in FormatData and AvailableFormatMatches, which the
 * parameterless constructor must create before any check runs.
 */
using CL = EzBankRec.Common.Descriptor;
using DM = EzBankRec.DataModel.Models;
using Log = EvtaNex.Logging.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using EvtaNex.Common;
using Descriptor = EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.FileReader.BAL
{
    public class Reader : IDisposable
    {
        #region disposable code

        /// <summary>
        /// Set once Dispose has run, so later Dispose calls return at once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Maps each matched criterion's trimmed FormatName to its FileFormat; CheckFormat fills
        /// it.
        /// </summary>
        public Dictionary<string, string> AvailableFormatMatches { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Keyed by the untrimmed FormatName and FileFormat pair, and holds the matching criterion
        /// object itself.
        /// </summary>
        [Description("Just so we can capture the matching data to the format.")]
        public Dictionary<Tuple<string, string>, object> FormatData { get; set; }

        /// <summary>
        /// Criteria under test; the validating constructor sets it and Dispose clears it to null.
        /// </summary>
        public IEnumerable<DM.FormatterCriteria> FormtterCriteriaList { get; set; }

        #endregion disposable code

        public Reader()
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                   MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // CheckFormat adds to both dictionaries directly, so they must exist before any
                // format check; a failure here is logged and rethrown.
                AvailableFormatMatches = new Dictionary<string, string>();
                FormatData = new Dictionary<Tuple<string, string>, object>();
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        [Obsolete("Replaced with the FormatHelper.Formatter().  This is just a link to the new Helper.  Do not Delete!")]
        public Reader(string filename, IEnumerable<DM.FormatterCriteria> formatterCriteriaList)
            : this()
        {
            // Argument checks run in order (empty name, missing file, then empty criteria), and
            // each one throws before any reading starts.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("fileName");
            }
            //let's just test the actual file arg

            if (!System.IO.File.Exists(filename))
            {
                throw new FileNotFoundException(filename);
            }

            // let's check the formatter objects
            if ((formatterCriteriaList == null) || (formatterCriteriaList.Count() == 0))
            {
                // Reflection takes the name of parameter 1, formatterCriteriaList, and uses it as
                // the exception message.
                throw new ArgumentException(MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }

            //we are all good
            this.FileName = filename;
            this.FormtterCriteriaList = formatterCriteriaList;

            // let's default to Csv and fall over
            var defaultDelimiter = CL.ImportFileTypes.Csv;

            //only check csv files first
            // check default delimiter.  if it fails - loop through other delimiters
            if (!CheckFormat(this.FormtterCriteriaList, defaultDelimiter))
            {
                // Txt and Csv are other names of Text and CSV, so each delimiter is tried once.
                foreach (CL.ImportFileTypes delimiter in Enum.GetValues(typeof(CL.ImportFileTypes)).Cast<CL.ImportFileTypes>().Distinct())
                {
                    // Csv was already tried above, so the fallback loop skips it.
                    if (delimiter == defaultDelimiter)
                    {
                        continue;
                    }

                    // Unlike the Csv pass, this loop does not stop on a match: every remaining
                    // delimiter is checked and all matches are kept.
                    CheckFormat(this.FormtterCriteriaList, delimiter);
                }
            }
        }

        /// <summary>
        /// Tests every criterion whose Delimiter equals importFileType and returns true if at least
        /// one matched; it does not stop at the first match.
        /// </summary>
        private bool CheckFormat(IEnumerable<DM.FormatterCriteria> formatterCriteriaList,
            CL.ImportFileTypes importFileType)
        {
            var retVal = false;
            foreach (var criteria in formatterCriteriaList.Where(r => r.Delimiter == importFileType))
            {
                if (AnalyseFile(criteria))
                {
                    // Dictionary.Add throws ArgumentException on an existing key. Two matching
                    // criteria with the same FormatName and FileFormat, or with FormatNames equal
                    // after trimming on the next line, make the check throw. FormatData is written
                    // first, so it can already hold the entry when the second Add fails.
                    this.FormatData.Add(new Tuple<string, string>(criteria.FormatName, criteria.FileFormat), criteria);
                    this.AvailableFormatMatches.Add(criteria.FormatName.Trim(), criteria.FileFormat);
                    retVal = true;
                }
                else
                {
                    // A failed criterion is only logged and stays out of both dictionaries.
                    Log.WriteLine(string.Format("{0} Failed format Test for {1}: {2} / pattern Type : {3}",
                        this.FileName,
                        importFileType.ToString(),
                        criteria.FileFormat,
                        criteria.PatternType.ToString()));
                }
            }
            return retVal;
        }

        private bool AnalyseFile(DM.FormatterCriteria criteria)
        {
            var retVal = false;
            Log.WriteLine(string.Format("Checking File: {0}, for pattern Type: {1}",this.FileName,criteria.PatternType));
            // Each pattern type maps to one test; any other value yields false.
            switch (criteria.PatternType)
            {
                case CL.ImportPatternTypes.Exact_Match_On_Line:
                    return this.IsExactStringMatch(criteria);

                case CL.ImportPatternTypes.Contains_Match:
                    return this.IsContainsStringMatch(criteria);

                case CL.ImportPatternTypes.Column_Name_Match:
                    return this.IsColumnNameMatch(criteria);

                case CL.ImportPatternTypes.Column_Type_Match:
                    return this.IsColumnTypeMatch(criteria);
                case CL.ImportPatternTypes.Column_Name_And_Type_Match:
                    return this.IsColumnTypeAndNameMatch(criteria);

                default:
                    return retVal;
            }
        }

        /// <summary>
        /// Column keys are 1-based positions, so key 1 reads currentRecord[0]. Each listed column
        /// must equal its expected name after trimming both sides, using a culture-sensitive,
        /// case-sensitive comparison. Any exception while reading a column, such as an index past
        /// the record's end, gives false. An empty ColumnNames gives true.
        /// </summary>
        private bool CheckColumnNameMatch(DM.FormatterCriteria criteria, string[] currentRecord)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                   MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                foreach (var pair in criteria.ColumnNames)
                {
                    try
                    {
                        var rec = currentRecord[pair.Key - 1];
                        var name = pair.Value;
                        if (string.Compare(rec.Trim(), name.Trim()) != 0)
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "CheckColumnNameMatch");
                throw;
            }
        }

        /// <summary>
        /// Succeeds only if every listed column converts to its expected type with
        /// Convert.ChangeType. For example, "42" converts to Int32 but "abc" does not. Any
        /// conversion error or missing column yields false, and an empty ColumnTypes gives true.
        /// </summary>
        private bool CheckColumnTypeMatch(DM.FormatterCriteria criteria, string[] currentRecord)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                   MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                foreach (var pair in criteria.ColumnTypes)
                {
                    try
                    {
                        var rec = currentRecord[pair.Key - 1];
                        var type = pair.Value;
                        Convert.ChangeType(rec, type);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "CheckColumnTypeMatch");
                throw;
            }
        }

        /// <summary>
        /// Returns true as soon as any one of up to LinesToRead records matches the column names.
        /// It returns false if none matches, if the file ends first, or if LinesToRead is zero.
        /// </summary>
        private bool IsColumnNameMatch(DM.FormatterCriteria criteria)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                using (var fileStream = new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var sr = new DM.StreamReaderExtended(fileStream))
                    {
                        // The header skip reads one plain line, while the records below are split
                        // by StreamReaderExtended.ReadLines.
                        if (criteria.IgnoreHeaderRow && (sr.Peek() != -1))
                        {
                            sr.ReadLine();
                        }
                        for (int i = 0; i < criteria.LinesToRead; i++)
                        {
                            if (sr.Peek() == -1)
                            {
                                return false;
                            }
                            // The Delimiter enum value is cast to a character code for splitting,
                            // and the double quote is passed alongside it.
                            var currentRecord = sr.ReadLines((char)criteria.Delimiter, '"').ToArray();
                            if (CheckColumnNameMatch(criteria, currentRecord))
                            {
                                return true;
                            }
                        }
                        sr.Close();
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "IsColumnNameMatch");
                throw;
            }
        }

        /// <summary>
        /// The first row read must match the column names, and every later row must pass the type
        /// checks. With IgnoreHeaderRow the header is not skipped but counted as an extra row, so
        /// LinesToRead 3 reads 4 rows: one name check and three type checks. Reaching end of file
        /// returns false before the name row and true after it.
        /// </summary>
        private bool IsColumnTypeAndNameMatch(DM.FormatterCriteria criteria)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var retVal = false;
                using (var fileStream = new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int linesToRead = criteria.LinesToRead;
                    using (var sr = new DM.StreamReaderExtended(fileStream))
                    {
                        if (criteria.IgnoreHeaderRow)
                        {
                            linesToRead++;
                        }
                        var firstRow = false;
                        for (int i = 0; i < linesToRead; i++)
                        {
                            if (sr.Peek() == -1)
                            {
                                return retVal;
                            }
                            var currentRecord = sr.ReadLines((char)criteria.Delimiter, '"').ToArray();
                            // The first row read is checked against the column names, and a name
                            // mismatch gives false. Later rows must pass the type checks.
                            if (!firstRow)
                            {
                                firstRow = true;
                                if (!CheckColumnNameMatch(criteria, currentRecord))
                                {
                                    return false;
                                }
                                retVal = true;
                                continue;
                            }
                            else
                            {
                                if (!CheckColumnTypeMatch(criteria, currentRecord))
                                {
                                    return false;
                                }
                            }
                        }
                        sr.Close();
                    }
                    // Also reached when the loop never runs, for example LinesToRead 0 without a
                    // header, which gives true.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "IsColumnTypeAndNameMatch");
                throw;
            }
        }

        /// <summary>
        /// Every one of the first LinesToRead records, after the optional header skip, must pass
        /// the type checks. The file ending early gives false, while LinesToRead 0 gives true.
        /// </summary>
        private bool IsColumnTypeMatch(DM.FormatterCriteria criteria)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                using (var fileStream = new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var sr = new DM.StreamReaderExtended(fileStream))
                    {
                        if (criteria.IgnoreHeaderRow && (sr.Peek() != -1))
                        {
                            sr.ReadLine();
                        }
                        for (int i = 0; i < criteria.LinesToRead; i++)
                        {
                            if (sr.Peek() == -1)
                            {
                                return false;
                            }
                            var currentRecord = sr.ReadLines((char)criteria.Delimiter, '"').ToArray();
                            if (!CheckColumnTypeMatch(criteria, currentRecord))
                            {
                                return false;
                            }
                        }
                        sr.Close();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "IsColumnTypeMatch");
                throw;
            }
        }

        /// <summary>
        /// Upper-cases both the line and StringToSearchFor, so the search ignores case. If
        /// ExactLine is nonzero, only that line counts, numbered from 1 after any skipped header:
        /// ExactLine 3 matches only when i is 2. An ExactLine beyond LinesToRead therefore never
        /// matches.
        /// </summary>
        private bool IsContainsStringMatch(DM.FormatterCriteria criteria)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                using (FileStream fileStream = new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fileStream))
                    {
                        //this is true in all cases other than a type check.
                        if (criteria.IgnoreHeaderRow && (sr.Peek() != -1))
                        {
                            sr.ReadLine();
                        }
                        for (int i = 0; i < criteria.LinesToRead; i++)
                        {
                            if (sr.Peek() == -1)
                            {
                                return false;
                            }
                            string currentLine = sr.ReadLine();

                            // When ExactLine is 0 the ternary yields i itself, so the position
                            // test always holds and any read line may match.
                            if ((i == ((criteria.ExactLine == 0) ? i : (criteria.ExactLine - 1))) &&
                                (currentLine.ToUpper().Contains(criteria.StringToSearchFor.ToUpper())))
                            {
                                return true;
                            }
                        }
                        sr.Close();
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "IsContainsStringMatch");
                throw;
            }
        }

        /// <summary>
        /// Uses the same line selection as IsContainsStringMatch, but the whole trimmed line must
        /// equal the trimmed StringToSearchFor, with case significant.
        /// </summary>
        private bool IsExactStringMatch(DM.FormatterCriteria criteria)
        {
            Log.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                using (FileStream fileStream = new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fileStream))
                    {
                        //this is true in all cases other than a type check.
                        if (criteria.IgnoreHeaderRow && (sr.Peek() != -1))
                        {
                            sr.ReadLine();
                        }
                        for (int i = 0; i < criteria.LinesToRead; i++)
                        {
                            if (sr.Peek() == -1)

                                return false;
                            var currentLine = sr.ReadLine();

                            if ((i == ((criteria.ExactLine == 0) ? i : (criteria.ExactLine - 1))) &&
                                (currentLine.Trim() == criteria.StringToSearchFor.Trim()))
                            {
                                return true;
                            }
                        }
                        sr.Close();
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLineException(ex, "IsExactStringMatch");
                throw;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops the criteria list reference; the result dictionaries and FileName stay set.
        /// The disposed flag makes repeat calls no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            // If disposing equals true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                // Dispose managed resources.
                this.FormtterCriteriaList = null;
            }

            // Note disposing has been done.
            disposed = true;
        }

        /// <summary>
        /// Calls Dispose(false), which skips the managed branch and only sets the disposed flag.
        /// </summary>
        ~Reader()
        {
            Dispose(false);
        }
    }
}
