/*
 * Writes the rows of three tables in a QuasaVia.DAL.OutputData set to one delimited text file, one
 * line per row, with each field forced to a fixed width. OutputARecord creates or overwrites the
 * file, and OutputERecord and OutputSRecords append to it. OutputARecord must therefore run first,
 * or it erases what the others wrote. Fields are padded and cut either inline or through the
 * FormatOutput overloads, then passed to MiscRoutines.csvPrep, which adds the delimiter to every
 * field but the last. FileName, Delimiter and OutputDS must be set before any output call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using QuasaVia.DAL;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;

namespace QuasaVia.BAL
{
    class OutputData
    {
        /// <summary>
        /// Builds the 62 base characters: ten digits, then 26 capitals, then 26 lowercase ASCII
        /// letters. It logs on entry, and on failure it logs the exception and rethrows it with the
        /// original stack.
        /// </summary>
        internal static List<char> LoadAllowableChars()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                List<char> allowableChars = new List<char>();

                // Digits
                for (int i = '0'; i <= '9'; i++)
                {
                    allowableChars.Add((char)i);
                }


                // Capitals
                for (int i = 'A'; i <= 'Z'; i++)
                {
                    allowableChars.Add((char)i);
                }


                // Lowercase
                for (int i = 'a'; i <= 'z'; i++)
                {
                    allowableChars.Add((char)i);
                }

                return allowableChars;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Filled when each instance is constructed. GetAllowableChars hands out copies, so the
        /// extras added for one field never end up in this list.
        /// </summary>
        private List<char> _allowableChars = LoadAllowableChars();

        /// <summary>
        /// These three are the extra characters allowed in contact names. In S records, SPACE and
        /// HYPHEN also turn spaces inside names into hyphens.
        /// </summary>
        private readonly char APPOSTROPHE = '\'';
        private readonly char SPACE = ' ';
        private readonly char HYPHEN = '-';

        #region Enums
        /// <summary>
        /// Left right-justifies a value by padding in front of it, as used for zero-filled numbers;
        /// Right left-justifies it by padding after it.
        /// </summary>
        public enum PadDir
        {
            Right,
            Left
        }
        #endregion

        #region Properties
        public string FileName { get; set; }
        public string Delimiter { get; set; }
        public QuasaVia.DAL.OutputData OutputDS { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Writes one line per aRecord row: seven data fields and nine one-character filler fields,
        /// 16 in all. The writer is opened with append set to false, so any existing file content
        /// is replaced.
        /// </summary>
        public void OutputARecord()
        {
            try
            {
                // Create the necessary variables to write out the output file
                if (Delimiter == null || Delimiter == String.Empty)
                {
                    throw new ArgumentException("Delimiter cannot be null or empty");
                }

                if (FileName == null || FileName == String.Empty)
                {
                    throw new ArgumentException("Filename cannot be null or empty");
                }


                // One builder is reused for every row and cleared before each row is built.
                StringBuilder oStream = new StringBuilder();

                // Create the output directory if it does not exist
                if (!Directory.Exists(Path.GetDirectoryName(FileName)))
                {
                    // FileName needs a directory part. For a bare file name GetDirectoryName
                    // returns an empty string, Directory.Exists reports false, and CreateDirectory
                    // then throws.
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                }

                // create the output file               
                using (StreamWriter sw = new StreamWriter(FileName, false))
                {

                    // Iterate through the data to prepare the Output files
                    foreach (DataRow theRow in OutputDS.aRecord.Rows)
                    {
                        // Clearing here keeps one row's fields from running into the next line.
                        oStream.Clear();

                        // This field is cut without padding first, so an empty RecordIdentifier
                        // makes Substring throw. The fields below are padded to their width before
                        // being cut, so short values never throw.
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.RecordIdentifier].ToString().Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Pad-then-cut forces exactly one character: an empty value becomes a
                        // single space and "AB" becomes "A".
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.RecordType].ToString().PadRight(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Letters, digits, apostrophe, space and hyphen are kept, and anything
                        // else becomes a space before the value is fitted to 50 characters. For
                        // example, "Ann & Co" becomes "Ann   Co" followed by 42 spaces.
                        // GetAllowableChars runs, and logs, once per row.
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.ContactName].ToString().SpecialCharsRemoval(GetAllowableChars(new char[] { APPOSTROPHE, SPACE, HYPHEN }).ToArray()).PadRight(50, ' ').Substring(0, 50), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // The email gets no character filtering, only the fit to 320 characters;
                        // phone and extension below are fitted to 10 and 5.
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.ContactEmail].ToString().PadRight(320, ' ').Substring(0, 320), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.ContactPhoneNumber].ToString().PadRight(10, ' ').Substring(0, 10), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.ContactPhoneExtension].ToString().PadRight(5, ' ').Substring(0, 5), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // The same Filler1 column is written nine times as one-character fields.
                        // An empty value pads to a single space.
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Last field of the line, so no delimiter follows it.
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler1].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: true, nDelimiter: Delimiter));

                        // Close out the row data
                        sw.WriteLine(oStream.ToString());
                    }
                    sw.Close();
                    sw.Dispose();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one line per eRecord row in append mode, so these lines follow whatever the file
        /// already holds, normally the A line.
        /// </summary>
        public void OutputERecord()
        {
            try
            {
                // Create the necessary variables to write out the output file
                if (Delimiter == null || Delimiter == String.Empty)
                {
                    throw new ArgumentException("Delimiter cannot be null or empty");
                }

                if (FileName == null || FileName == String.Empty)
                {
                    throw new ArgumentException("Filename cannot be null or empty");
                }

                StringBuilder oStream = new StringBuilder();

                // Create the output directory if it does not exist
                if (!Directory.Exists(Path.GetDirectoryName(FileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                }


                // create the output file              
                using (StreamWriter sw = new StreamWriter(FileName, true))
                {
                    // Iterate through the data to prepare the Output files
                    foreach (DataRow theRow in OutputDS.eRecord.Rows)
                    {
                        oStream.Clear();

                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.RecordIdentifier].ToString().Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.EmployerAccount].ToString().PadRight(7, ' ').Substring(0, 7), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.FIN].ToString().PadRight(9, ' ').Substring(0, 9), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Filler].ToString().PadLeft(1, ' ').Substring(0, 1), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // The filing period is right-justified with zeros to 5, so "123" becomes
                        // "00123". A longer value keeps its leftmost five characters.
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow[Descriptor.Messages.FilingPeriod].ToString(), 5, OutputData.PadDir.Left, '0'), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Monthly employee counts are zero-filled on the left to five digits. A
                        // value longer than five keeps its first five characters.
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Employees1stMonth].ToString().PadLeft(5, '0').Substring(0, 5), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Employees2ndMonth].ToString().PadLeft(5, '0').Substring(0, 5), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(theRow[Descriptor.Messages.Employees3rdMonth].ToString().PadLeft(5, '0').Substring(0, 5), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Money amounts become whole cents through FormatDec and are then
                        // zero-filled to 13. For example, "1234.5" gives "123450", which becomes
                        // "0000000123450".
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(FormatDec(theRow[Descriptor.Messages.GrossWages].ToString()), 13, OutputData.PadDir.Left, '0'), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(FormatDec(theRow[Descriptor.Messages.EmployeeWithholding].ToString()), 13, OutputData.PadDir.Left, '0'), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(FormatDec(theRow[Descriptor.Messages.TaxableWages].ToString()), 13, OutputData.PadDir.Left, '0'), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Last field of the E line, written without a trailing delimiter.
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(FormatDec(theRow[Descriptor.Messages.EmployerContributions].ToString()), 13, OutputData.PadDir.Left, '0'), nOmitTrailingComma: true, nDelimiter: Delimiter));

                        // Close out the row data
                        sw.WriteLine(oStream.ToString());
                    }


                    sw.Close();
                    sw.Dispose();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one line per sRecord row in append mode. Columns are looked up by literal name
        /// rather than through Descriptor.Messages. Here money is 12 wide and the account is 9,
        /// where the E record uses 13 and 7.
        /// </summary>
        public void OutputSRecords()
        {
            try
            {
                // Create the necessary variables to write out the output file
                if (Delimiter == null || Delimiter == String.Empty)
                {
                    throw new ArgumentException("Delimiter cannot be null or empty");
                }

                if (FileName == null || FileName == String.Empty)
                {
                    throw new ArgumentException("Filename cannot be null or empty");
                }


                StringBuilder oStream = new StringBuilder();

                // Never changes, so the field written right after GrossWages is always twelve
                // zeros, whatever the row's WeeksWorked column holds.
                string weeksWorked = "0";

                // Create the output directory if it does not exist
                if (!Directory.Exists(Path.GetDirectoryName(FileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                }

                // create the output file
                using (StreamWriter sw = new StreamWriter(FileName, true))
                {

                    // Iterate through the data to prepare the Output files
                    foreach (DataRow theRow in OutputDS.sRecord.Rows)
                    {
                        oStream.Clear();

                        // Fitted to one character, left-padded with a space: empty gives " ", and
                        // "AB" gives "A".
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["RecordIdentifier"].ToString(), 1, OutputData.PadDir.Left, ' '), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Left-justified with trailing spaces to 9 characters; longer values are
                        // cut to their first nine.
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["EmployerAccount"].ToString(), 9, OutputData.PadDir.Right, ' '), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["SSN"].ToString(), 9, OutputData.PadDir.Right, ' '), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Spaces are turned into hyphens before FormatStr strips anything other
                        // than letters, digits, hyphens and whitespace. The result is cut at 25
                        // but not padded, so this field can be shorter. For example, "O'Neil Jr."
                        // becomes "ONeil-Jr".
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["LastName"].ToString().Replace(SPACE,HYPHEN), 25), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["FirstName"].ToString().Replace(SPACE, HYPHEN), 15), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["MiddleName"].ToString().Replace(SPACE, HYPHEN), 15), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // The Trim leaves the zero-filled digits unchanged, because the padding is
                        // zeros, not spaces.
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(FormatDec(theRow["GrossWages"].ToString()), 12, OutputData.PadDir.Left, '0').Trim(), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(weeksWorked, 12, OutputData.PadDir.Left, '0').Trim(), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        // Two-digit weeks worked: "7" gives "07", and "123" is cut to "12".
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["WeeksWorked"].ToString(), 2, OutputData.PadDir.Left, '0').Trim(), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["Filler1"].ToString(), 1, OutputData.PadDir.Left, ' '), nOmitTrailingComma: false, nDelimiter: Delimiter));
                        oStream.Append(MiscRoutines.csvPrep(FormatOutput(theRow["Filler2"].ToString(), 1, OutputData.PadDir.Left, ' '), nOmitTrailingComma: true, nDelimiter: Delimiter));

                        // Close out the row data
                        sw.WriteLine(oStream.ToString());
                    }

                    sw.Close();
                    sw.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a fresh copy of the 62 base characters with extras appended; a null extras gives
        /// just the base set. Duplicates are not removed, which does not matter for the Contains
        /// checks that use the result.
        /// </summary>
        internal List<char> GetAllowableChars(char[] extras = null)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {

                var allowableChars = _allowableChars.Select(r => r).ToList();

                if (extras != null)
                {
                    foreach (var extra in extras)
                    {
                        allowableChars.Add(extra);
                    }
                }

                return allowableChars;


            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        /// <summary>
        /// Produces whole cents as digits. "##0.00" always gives at least one integer digit and
        /// exactly two decimals, and removing the point leaves cents, e.g. "0.5" gives "0.50" and
        /// then "050". Non-numeric input, including an empty string, gives "000", which is zero
        /// cents.
        /// </summary>
        internal string FormatDec(string numericValue)
        {
            if (IsNumeric(numericValue))
                return Convert.ToDecimal(numericValue).ToString("##0.00").Replace(".", String.Empty);
            else
                return "000";
        }
        /// <summary>
        /// Trims the value, then deletes every character other than ASCII letters, digits, hyphens
        /// and whitespace. Inner whitespace is kept, and nothing is padded or cut.
        /// </summary>
        internal string FormatStr(string stringValue)
        {
            try
            {
                return Regex.Replace(stringValue.Trim(), @"[^a-zA-Z0-9-\s]", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The output width is padChars; maxLength is only passed along to the recursive call. The
        /// minus handling applies only to left padding with '0'. With any other pad character or
        /// direction, "-" is treated like any other character.
        /// </summary>
        internal string FormatOutput(string stringValue, short maxLength, PadDir padDirection, short padChars, char padChar)
        {
            try
            {
                if (padDirection == PadDir.Left)
                {
                    // With left padding, a value longer than the width keeps its leftmost
                    // characters, dropping the low-order end of a number. A minus sign goes
                    // before the zero padding, so -150.25 in 13 gives "-000000015025".
                    if (padChar == '0' && stringValue.StartsWith("-"))
                    {
                        return "-" + FormatOutput(stringValue.Substring(1), maxLength, padDirection, (short)(padChars - 1), padChar);
                    }
                    return stringValue.PadLeft(padChars, padChar).Substring(0, padChars);
                }
                else
                {
                    // Right padding keeps the leftmost padChars characters and drops the rest.
                    return stringValue.PadRight(padChars, padChar).Substring(0, padChars);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pads and cuts to exactly maxLength by using it as the width in the five-argument
        /// overload.
        /// </summary>
        internal string FormatOutput(string stringValue, short maxLength, PadDir padDirection, char padChar)
        {
            try
            {
                return FormatOutput(stringValue, maxLength, padDirection, maxLength, padChar);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Filters the value through FormatStr and cuts it to maxLength without padding, so "Smith"
        /// with 25 stays "Smith". Every call writes a log line.
        /// </summary>
        internal string FormatOutput(string stringValue, short maxLength)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                string tempStr = String.Empty;
                int strLength = 0;

                tempStr = FormatStr(stringValue);
                strLength = tempStr.Length;

                return tempStr.Substring(0, Math.Min(maxLength, strLength));

            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        /// <summary>
        /// True if any of the int, float or decimal parsers accepts the string under the current
        /// culture, e.g. "12.5" or "7". An empty string or null makes all three return false.
        /// </summary>
        internal static bool IsNumeric(string stringToTest)
        {
            int intValue;
            float floatingPointValue;
            Decimal decimalValue;

            return (Int32.TryParse(stringToTest, out intValue) ||
                float.TryParse(stringToTest, out floatingPointValue) ||
                Decimal.TryParse(stringToTest, out decimalValue));
        }
        #endregion
    }
}
