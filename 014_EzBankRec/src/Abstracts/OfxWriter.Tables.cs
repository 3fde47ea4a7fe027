/*
 * Writes parsed OFX transactions into the bank transaction table. CreateTableData opens one SQL
 * connection and finds each STMTTRN element in the data. For each one it builds an OfxRecord with
 * the next sequence number, passes it to WriteToTables and raises ProgressEvent. Both methods log
 * any failure and rethrow it.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex;
using EvtaNex.Logging;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;

namespace EzBankRec.Abstracts
{
    public abstract partial class OfxWriter
    {
        #region Table writes

        /// <summary>
        /// Writes one OFX transaction as a bank transaction row of the checkbook; returns the rows
        /// written.
        /// </summary>
        public virtual int WriteToTables(IConnection connClass, SqlConnection sqlConn, DataModel.Models.OfxRecord ofxRecord)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Fields are copied as they are, without the trimming and empty-string defaults of
                // the delimited import, and Deleted comes from the record.
                EbrBankTransactionsWork.Write(connClass, sqlConn, new SelreRioBankTransaction
                {
                    ProcessID = ofxRecord.Processid,
                    CheckBookID = ofxRecord.CheckBookID,
                    TransactionDate = ofxRecord.TransactionDate,
                    CheckNumber = ofxRecord.CheckNumber,
                    Descripton = ofxRecord.Description,
                    TransType = ofxRecord.TransType,
                    DebitAmount = ofxRecord.DebitAmount,
                    CreditAmount = ofxRecord.CreditAmount,
                    FileName = ofxRecord.Filename,
                    SEQNUMBR = ofxRecord.SequenceNumber,
                    ProcessStatus = (int)ofxRecord.ProcessStatus,
                    Deleted = ofxRecord.Deleted
                });
                // Always one, so callers can add the result to a running count.
                return 1;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(WriteToTables));
                throw;
            }
        }

        /// <summary>
        /// Writes every STMTTRN element of the OFX data under the process ID, numbering them after
        /// the highest sequence already in the process; returns i plus the rows written.
        /// </summary>
        protected virtual int CreateTableData(IConnection connClass, string filename, string checkBook, XElement xmlData, ImportMappings importMappings, Guid processID, int i)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Descendants finds STMTTRN elements at any depth. The list is materialized so its
                // Count is known for the progress percentage.
                var transactions = xmlData.Descendants("STMTTRN").ToList();
                using (SqlConnection sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(connClass, true, false))
                {
                    // Numbers continue from the highest sequence already stored for the process,
                    // so repeated imports into one process do not reuse numbers.
                    int sequence = EbrBankTransactionsWork.Max(connClass, sqlConn, processID);
                    int count = 0;
                    foreach (var transaction in transactions)
                    {
                        // The sequence is incremented before use, and each record is created not
                        // deleted, with status Imported.
                        var record = new DataModel.Models.OfxRecord(transaction, processID, checkBook, filename, importMappings.OfxSettings,
                            ++sequence, false, ProcessStatusTypes.Imported);
                        i += WriteToTables(connClass, sqlConn, record);
                        // The percentage uses integer arithmetic after the increment, so with 3
                        // transactions the events report 33, 66 and 100. With no transactions the
                        // loop body never runs, so no division by zero occurs.
                        ProgressEvent?.Invoke(this, new ProgressEventArgs
                        {
                            Message = $"Writing - {record.Description}",
                            PercentComplete = ++count * 100 / transactions.Count
                        });
                    }
                }
                // Returns the caller's starting count plus the rows written; for example, i = 4
                // with 3 transactions returns 7.
                return i;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CreateTableData));
                throw;
            }
        }

        #endregion
    }
}
