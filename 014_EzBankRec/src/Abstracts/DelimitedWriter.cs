/*
 * Turns a delimited bank file into bank transaction rows for one checkbook. Process first gets a
 * process ID from Processor and treats Guid.Empty as a cancel. It then reads the file row by row
 * and maps columns through the FileFormat's import mappings into a FormatDestinationRecord. Each
 * record becomes an OfxRecord that EbrBankTransactionsWork writes, with sequence numbers
 * continuing from the highest one already stored for the process. FileFormat must be set before
 * Process is called.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using EvtaNex;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.DAL;
using EzBankRec.DataModel.Models;
using EzBankRec.FileReader.BAL;

namespace EzBankRec.Abstracts
{
    /// <summary>
    /// Writes the rows of a delimited bank file (CSV: comma, Text: tab) as bank transaction rows of
    /// the checkbook, using the column mappings of the chosen file format.
    /// </summary>
    public abstract class DelimitedWriter : IDisposable
    {
        #region Fields

        /// <summary>
        /// Connection details used for every SQL connection and every Processor call in Process.
        /// </summary>
        private readonly IConnection _connClass;
        private readonly string _checkbookID;
        private bool _disposed;

        #endregion

        #region Constructors

        protected DelimitedWriter() { }

        protected DelimitedWriter(IConnection connClass, string checkbookID)
        {
            _connClass = connClass ?? throw new ArgumentNullException(nameof(connClass));
            // An empty checkbook ID is rejected the same way as null, with ArgumentNullException.
            _checkbookID = string.IsNullOrEmpty(checkbookID) ? throw new ArgumentNullException(nameof(checkbookID)) : checkbookID;
        }

        #endregion

        #region Properties

        /// <summary>The file format the rows are read with.</summary>
        public FileFormat FileFormat { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the file and writes one bank transaction per data row; returns the rows written.
        /// Rows whose type is excluded by the format are skipped.
        /// </summary>
        public virtual int Process(string file, CalledByWindowTypes calledByWindowType)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // FileFormat is a settable property rather than a constructor argument, so it is
                // checked here, before any database work starts.
                if (FileFormat == null)
                    throw new ArgumentNullException(nameof(FileFormat));
                if (!File.Exists(file))
                    throw new FileNotFoundException(file);

                // The process ID is looked up first and then checked against data already stored
                // for the checkbook. If the check returns Guid.Empty, the run is treated as a user
                // cancel.
                Guid processID = Processor.GetProcessID(_connClass, _checkbookID, calledByWindowType);
                processID = Processor.CheckForExistingData(_connClass, _checkbookID, processID, calledByWindowType);
                if (processID == Guid.Empty)
                    throw new CancelledByUserException();

                var mappings = FileFormat.ImportMappings;
                // Only Text selects tab; every other file type, including CSV and the OFX types,
                // reads as comma delimited. Txt has the same value as Text, so it also gives tab.
                char delimiter = FileFormat.FileType == ImportFileTypes.Text ? '\t' : ',';
                int written = 0;

                // One SQL connection serves the sequence lookup, the data manager and every write.
                // The file is opened with FileShare.ReadWrite, so opening it does not fail when
                // another program already has it open for writing.
                using (var sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(_connClass, true, false))
                using (var dataManager = new DataManager(_connClass, sqlConn))
                using (var fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReaderExtended(fileStream))
                {
                    // Starting from the stored maximum keeps numbers unique across files of the
                    // same process. For example, with 5 stored, this file's rows get 6, 7 and so
                    // on.
                    int sequence = EbrBankTransactionsWork.Max(_connClass, sqlConn, processID);
                    // The header line is skipped only when the file holds at least one line.
                    if (FileFormat.HeaderIncluded && reader.Peek() != -1)
                        reader.ReadLine();

                    while (reader.Peek() != -1)
                    {
                        // Reads the next row as fields split on the delimiter, with a double quote
                        // passed as the quote character.
                        var row = reader.ReadLines(delimiter, '"').ToArray();
                        // Rows with only blank fields are skipped before a sequence number is
                        // taken.
                        if (row.All(string.IsNullOrWhiteSpace))
                            continue;

                        // Each field comes through Column, so a missing mapping, a zero column or
                        // a column past the row's end gives an empty string.
                        var record = new FormatDestinationRecord
                        {
                            TrxType = Column(mappings.TrxType, row),
                            DocumentNumber = Column(mappings.Docnumber, row),
                            TrxDate = Column(mappings.TrxDate, row),
                            DepositAmount = Column(mappings.DepositAmount, row),
                            PaymentAmount = Column(mappings.CheckAmount, row),
                            Description = Column(mappings.Description, row),
                            PaidToRcvdFrom = Column(mappings.PaidToRcvdFrom, row)
                        };

                        // Excluded types are skipped before the sequence is incremented, so the
                        // rows that are written keep consecutive numbers.
                        if (mappings.ExcludedTypes.Contains(record.TrxType.Trim()))
                            continue;

                        // One signed amount column: a negative amount is a payment.
                        if (mappings.SimpleTypeUsed)
                        {
                            // SourceColumn is one-based, hence the minus one. A value of -25.50
                            // gives deposit "0" and payment "25.50", and 0 gives "0" for both. A
                            // column past the row's end throws, and the catch logs and rethrows
                            // it.
                            decimal amount = row[mappings.SimpleModel.SimpleType.SourceColumn - 1].ToNumeric();
                            record.DepositAmount = amount > 0 ? amount.ToString() : "0";
                            record.PaymentAmount = amount < 0 ? (-amount).ToString() : "0";
                        }

                        // Runs after the single-column split, so it sees the amounts as split
                        // above.
                        record = dataManager.HandleNegativeTrxAmounts(mappings, record);

                        // The checkbook ID is stored upper-cased and trimmed. Only the file name
                        // is kept, not the path, and the sequence is incremented before it is
                        // used.
                        var ofxRecord = new DataModel.Models.OfxRecord { Processid = processID, CheckBookID = _checkbookID.ToUpper().Trim(), Filename = Path.GetFileName(file), SequenceNumber = ++sequence, ProcessStatus = ProcessStatusTypes.Imported };
                        ofxRecord.ToOfxRecord(record);
                        // The date is parsed only when the format has an incoming pattern. If
                        // there is no pattern or the parse fails, the date set by ToOfxRecord
                        // stays.
                        if (!string.IsNullOrEmpty(mappings.DateIncommingFormat) && DateTime.TryParseExact(record.TrxDate.Trim(), mappings.DateIncommingFormat, null, System.Globalization.DateTimeStyles.None, out DateTime trxDate))
                            ofxRecord.TransactionDate = trxDate;

                        // A null check number, description or type becomes an empty string;
                        // description and type are also trimmed. Deleted is always false for
                        // imported rows.
                        EbrBankTransactionsWork.Write(_connClass, sqlConn, new SelreRioBankTransaction
                        {
                            ProcessID = ofxRecord.Processid,
                            CheckBookID = ofxRecord.CheckBookID,
                            TransactionDate = ofxRecord.TransactionDate,
                            CheckNumber = ofxRecord.CheckNumber ?? string.Empty,
                            Descripton = (ofxRecord.Description ?? string.Empty).Trim(),
                            TransType = (ofxRecord.TransType ?? string.Empty).Trim(),
                            DebitAmount = ofxRecord.DebitAmount,
                            CreditAmount = ofxRecord.CreditAmount,
                            FileName = ofxRecord.Filename,
                            SEQNUMBR = ofxRecord.SequenceNumber,
                            ProcessStatus = (int)ofxRecord.ProcessStatus,
                            Deleted = false
                        });
                        // Counts only rows actually written, leaving out blank and excluded rows.
                        written++;
                    }
                }

                Logger.WriteLine($"{written} rows written from {file}");
                return written;
            }
            catch (Exception ex)
            {
                // Every failure, including the cancel thrown above, is logged and then rethrown
                // unchanged.
                Logger.WriteLineException(ex, nameof(Process));
                throw;
            }
        }

        /// <summary>The mapped text of a row, or an empty string when the mapping names no column.</summary>
        private static string Column(Mapping mapping, string[] row)
            => mapping == null || mapping.SourceColumn <= 0 || mapping.SourceColumn > row.Length ? string.Empty : mapping.ToString(row);

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only marks the instance as disposed. Process opens and closes every connection and
            // stream it uses, so nothing else is held between calls.
            _disposed = true;
        }

        #endregion
    }
}
