/*
 * Builds eConnect general ledger journal entry documents and sends them to Dynamics GP, then
 * reports the result through two events. The list overload gives each TransactionEntry a new
 * journal number in the instance field journalEntryNumber. CreateGLTransaction and
 * CreateGLTransactionDists read that field to build the header and lines, and every entry goes
 * into one eConnectType in a single send. The other overload takes a prebuilt GLTransactionType,
 * assigns a journal number only when it is zero, and copies the header's number, batch and date
 * onto its lines. Both overloads raise DocumentCreated on success, or DocumentErrored before
 * rethrowing. Static fields hold the connection and serializer, so every instance shares them.
 */
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Post GL Transactions to Dynamics GP using eConnect
    /// </summary>
    public abstract class EconnectGLTransactions : IDisposable
    {
        #region Fields and Properties

        /// <summary>
        /// Raised after a successful send; the sender is the list of processed entries in the list
        /// overload, or the GLTransactionType in the single overload.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentCreated;
        /// <summary>
        /// Raised inside the catch blocks before the exception is rethrown, so handlers hear of the
        /// failure even when the caller catches it.
        /// </summary>
        public event EventHandler<EconnectDocumentErrorArgs> DocumentErrored;

        /// <summary>
        /// Used only in CreateGLTransactionType, as the step between generated line sequence
        /// numbers, not as a limit on how many entries are sent.
        /// </summary>
        private const int BATCH_SIZE = 500;

        /// <summary>
        /// Debug flag passed to the send in the list overload; the single overload uses
        /// Logger.Debug instead.
        /// </summary>
        private static bool eConnectDebug = false;
        private static string ConnectionString;

        /// <summary>
        /// Static, so each call of the list overload overwrites it for every instance.
        /// </summary>
        private static Connection ConnClass;
        /// <summary>
        /// Holds the eConnect connection string as a SecureString between its creation and the
        /// moment it is unsecured for the Econnect object.
        /// </summary>
        private static System.Security.SecureString EConnectConnectionString;

        /// <summary>
        /// Each GetNextGLJournalEntryNumber call with Increment draws the next journal number; the
        /// generator is disposed with this instance.
        /// </summary>
        private GetNextDocNumbers nextDocumentNumber = new GetNextDocNumbers();
        /// <summary>
        /// Shared across instances and built lazily by the list overload; the single overload
        /// creates its own serializer per call.
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// Set once per record before the builders run; calling CreateGLTransaction or
        /// CreateGLTransactionDists outside that loop uses whatever number was set last.
        /// </summary>
        private int journalEntryNumber;

        public List<TransactionEntry> Transactions { get; set; }

        #endregion

        #region Constructors, Initializers and Methods
        /// <summary>
        /// Main entry point for an E-Connect General Ledger Transaction Post
        /// </summary>
        /// <param name="connClass">DB Credentials</param>
        /// <param name="dataRecords">List of a General Ledger Entries</param>
        public virtual bool EconnectProcessor(Connection connClass, IEnumerable<TransactionEntry> dataRecords, object[] args)
        {
            // Logs the method name and declaring type at entry, using the shared message format.
            Logger.WriteLine(String.Format(TextTables.ResultText25, Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                ConnClass = connClass;

                // The eConnect string is derived from the plain connection string plus the
                // database name, and it is unsecured again below for the Econnect object.
                EConnectConnectionString = Security.ConvertToSecureString(EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(ConnClass.SecuredConnectionString), ConnClass.Database));

                Econnect EconnectProcess = new Econnect
                {
                    EconnectConnString = Security.ConvertToUnsecureString(EConnectConnectionString),
                    ConnectionString = Security.ConvertToUnsecureString(ConnClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };

                // Collects entries as they are reached, so the error handlers report only records
                // processed before the failure.
                List<TransactionEntry> e = new List<TransactionEntry>();
                try
                {
                    // The array is sized from Count() up front and indexed by tranCount; the
                    // foreach then enumerates dataRecords a second time, so both passes must yield
                    // the same records.
                    eConnectType RecordsSent = new eConnectType()
                    {
                        GLTransactionType = new GLTransactionType[dataRecords.Count()]
                    };
                    int tranCount = 0;
                    foreach (var record in dataRecords)
                    {
                        Logger.WriteLine($"GL Record to process - {record.ToString()}");
                        e.Add(record);
                        // Each record takes a new journal number before its header and lines are
                        // built, because CreateGLTransaction and CreateGLTransactionDists read this
                        // instance's journalEntryNumber rather than the record.
                        journalEntryNumber = Shared.Common.ToInt(nextDocumentNumber.GetNextGLJournalEntryNumber(IncrementDecrement.Increment, EconnectProcess.EconnectConnString));
                        // The number is copied onto the entry so the error events can report it
                        // after the field has moved on to the next record.
                        e.Last().JournalEntryNumber = journalEntryNumber;
                        Logger.WriteLine($"GL Record New Je Number - {journalEntryNumber.ToString()}");

                        //Create Transaction Type for Batch
                        RecordsSent.GLTransactionType[tranCount] = new GLTransactionType();

                        //Create Header Transaction
                        RecordsSent.GLTransactionType[tranCount].taGLTransactionHeaderInsert = CreateGLTransaction(record);

                        //Create Distributions
                        RecordsSent.GLTransactionType[tranCount].taGLTransactionLineInsert_Items = CreateGLTransactionDists(record);

                        tranCount++;
                    }

                    //Post Message
                    EconnectProcess.EconnectObject = RecordsSent;
                    // The static serializer is built on first use (Dispose sets it to null).
                    EconnectProcess.Serializer = serializer ??= new XmlSerializer(typeof(eConnectType));
                    // Serializes the whole eConnectType with an empty temp file path, and the
                    // result is sent in one call below.
                    EconnectProcess.XmlDocument = EconnClassHelper.SerializeObject(EconnectProcess.XmlTempFile, EconnectProcess.EconnectObject, EconnectProcess.Serializer);

                    Econnect.EconnectProcess(EconnectProcess, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.NonBatch, eConnectDebug,  "c:\\temp\\econnectDebug.xml");

                    //Call back to caller that the transaction sent
                    DocumentCreated?.Invoke(e, new EconnectDocumentArgs()
                    {
                        DocumentProperties = RecordsSent.GLTransactionType.Select(r => new EconnectDocument()
                        {
                            DocumentID = r.taGLTransactionHeaderInsert.JRNENTRY.ToString(),
                            DocumentType = r.taGLTransactionHeaderInsert.TRXTYPE,
                            Args = args
                        })
                    });

                    // Reached only after the send returned and the DocumentCreated handlers
                    // finished; each handler got one EconnectDocument per header, with JRNENTRY as
                    // DocumentID and TRXTYPE as DocumentType.
                    Logger.WriteLine($"Econnect Success");
                    return true;
                }
                catch (EconnectException se)
                {
                    //Call back to caller that the transaction errored
                    DocumentErrored?.Invoke(e, new EconnectDocumentErrorArgs()
                    {
                        ControlID = e.Last().JournalEntryNumber.ToString(),
                        Data = e,
                        DocumentID = e.Last().JournalEntryNumber.ToString(),
                        DocumentType = (int)e.Last().TrxType,
                        Message = se.Message,
                        Args = args
                    });
                    // This branch raises one event for the whole list and uses the last entry's
                    // number; for entries numbered 101, 102 and 103 the event carries 103, with
                    // all three entries in Data.
                    Logger.WriteLineException(se, "EconnectProcessor");
                    throw;
                }
                catch (Exception e3000)
                {
                    // Any other failure raises one event per entry reached. If the number request
                    // for the second of five records throws, events go out for entries one and
                    // two; entry two is already in the list but still carries its earlier
                    // JournalEntryNumber.
                    foreach (var trx in e)
                    {
                        //Call back to caller that the transaction errored
                        DocumentErrored?.Invoke(e, new EconnectDocumentErrorArgs()
                        {
                            ControlID = e.ToString(),
                            Data = e,
                            DocumentID = trx.JournalEntryNumber.ToString(),
                            DocumentType = (int)trx.TrxType,
                            Message = e3000.Message,
                            Args = args
                        });
                    }
                    Logger.WriteLineException(e3000, "EconnectProcessor");
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by the inner catches land here as well, so they are logged a
                // second time before propagating.
                Logger.WriteLineException(ex, "EconnectProcessor");
                throw ex;
            }
        }

        /// <summary>
        /// Single GL Create Transaction
        /// This Method uses the xsd Object - GeneralTransactionType sent to this method
        /// It contains all of the GL attributes in the xsd
        /// </summary>
        /// <param name="connClass">Connection Credentials</param>
        /// <param name="GeneralTransactionType">A single JE xsd Object</param>
        public virtual void EconnectProcessor(Connection connClass, GLTransactionType GeneralTransactionType)
        {
            // Built locally from connClass; this overload leaves the static connection fields
            // untouched.
            Econnect EconnectProcess = new Econnect
            {
                EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                XmlTempFile = string.Empty
            };
            try
            {
                // A zero JRNENTRY asks for a new number; any other value is sent as given.
                if (GeneralTransactionType.taGLTransactionHeaderInsert.JRNENTRY == 0)
                {
                    GeneralTransactionType.taGLTransactionHeaderInsert.JRNENTRY = Shared.Common.ToInt(nextDocumentNumber.GetNextGLJournalEntryNumber(IncrementDecrement.Increment, EconnectProcess.EconnectConnString));
                }

                eConnectType RecordsSent = new eConnectType
                {
                    GLTransactionType = new GLTransactionType[1]
                };
                // CreateGLTransactionType copies the journal number, batch and date from the
                // header onto the lines.
                RecordsSent.GLTransactionType[0] = CreateGLTransactionType(GeneralTransactionType);

                //Create Serializer Objects
                EconnectProcess.EconnectObject = RecordsSent;
                EconnectProcess.Serializer = new XmlSerializer(RecordsSent.GetType());
                // The send that follows uses Batch mode and Logger's debug settings, whereas the
                // list overload sends in NonBatch mode.
                EconnectProcess.XmlDocument = EconnClassHelper.SerializeObject(EconnectProcess.XmlTempFile, EconnectProcess.EconnectObject, EconnectProcess.Serializer);

                //Post Messages
                Econnect.EconnectProcess(EconnectProcess, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, Logger.DebugFileName);

                //Call back to caller that the transaction sent
                DocumentCreated?.Invoke(GeneralTransactionType, new EconnectDocumentArgs()
                {
                    DocumentProperties = RecordsSent.GLTransactionType.Select(r => new EconnectDocument()
                    {
                        DocumentID = r.taGLTransactionHeaderInsert.JRNENTRY.ToString(),
                        DocumentType = r.taGLTransactionHeaderInsert.TRXTYPE
                    })
                });

                Logger.WriteLine($"Econnect Success");
            }
            catch (EconnectException sex)
            {
                //Call back to caller that the transaction errored
                DocumentErrored?.Invoke(GeneralTransactionType, new EconnectDocumentErrorArgs()
                {
                    DocumentID = GeneralTransactionType.taGLTransactionHeaderInsert.JRNENTRY.ToString(),
                    ControlID = GeneralTransactionType.taGLTransactionHeaderInsert.BACHNUMB,
                    Data = GeneralTransactionType,
                    DocumentType = GeneralTransactionType.taGLTransactionHeaderInsert.TRXTYPE,
                    Message = sex.Message
                });
                // Error details come from the header, with BACHNUMB as ControlID; Args is not set
                // on this path.
                Logger.WriteLineException(sex, "EconnectProcessor");
                throw;
            }
            catch (Exception ex)
            {
                //Call back to caller that the transaction errored
                DocumentErrored?.Invoke(GeneralTransactionType, new EconnectDocumentErrorArgs()
                {
                    DocumentID = GeneralTransactionType.taGLTransactionHeaderInsert.JRNENTRY.ToString(),
                    ControlID = GeneralTransactionType.taGLTransactionHeaderInsert.BACHNUMB,
                    Data = GeneralTransactionType,
                    DocumentType = GeneralTransactionType.taGLTransactionHeaderInsert.TRXTYPE,
                    Message = ex.Message
                });
                Logger.WriteLineException(ex, "EconnectProcessor");
                throw;
            }
        }

        /// <summary>
        /// Create the GL Transaction Distribution Lines
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        protected virtual taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert[] CreateGLTransactionDists(TransactionEntry record)
        {
            try
            {
                //Create GL Transaction Distribution Lines
                List<taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert> tlines = new List<taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert>();
                // Sequence numbers step by 16384, so three distributions get 16384, 32768 and
                // 49152.
                int line = 16384;
                foreach (var tline in record.Distributions)
                {
                    // DOCDATE uses the record's date rather than a per-line date. A null
                    // DistributionDescription makes Trim throw, which is logged and rethrown by
                    // the catch below.
                    taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert taLine = new taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert
                    {
                        ACTNUMST = tline.AccountNumber,
                        BACHNUMB = record.BatchNumber,
                        JRNENTRY = journalEntryNumber,
                        CRDTAMNT = tline.CreditAmount,
                        DEBITAMT = tline.DebitAmount,
                        DOCDATE = record.TrxDate.ToString("MM/dd/yyyy"),
                        DSCRIPTN = tline.DistributionDescription.Trim(),
                        SQNCLINE = (decimal)line
                    };
                    line += 16384;
                    tlines.Add(taLine);
                }
                // A record with no distributions yields an empty array.
                return tlines.ToArray();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateGLTransactionDists");
                throw;
            }
        }

        /// <summary>
        /// Create GL Transaction Header Record
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        protected virtual taGLTransactionHeaderInsert CreateGLTransaction(TransactionEntry record)
        {
            try
            {
                // The enum values are cast through int to short, so TrxType and Series must fit in
                // a short. The '/' in the custom date format is replaced by the current culture's
                // date separator.
                return new taGLTransactionHeaderInsert()
                {
                    BACHNUMB = record.BatchNumber,
                    JRNENTRY = journalEntryNumber,
                    TRXDATE = record.TrxDate.ToString("MM/dd/yyyy"),
                    TRXTYPE = (short)(int)record.TrxType,
                    SERIES = (short)(int)record.Series,
                    REFRENCE = record.Reference,
                    NOTETEXT = record.Note,
                    USERID = record.UserID
                };
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateGLTransaction");
                throw;
            }
        }

        /// <summary>
        /// Create GL Transaction Type
        /// </summary>
        /// <param name="GeneralTransactionType"></param>
        /// <returns></returns>
        protected virtual GLTransactionType CreateGLTransactionType(GLTransactionType GeneralTransactionType)
         {
            // Only references are copied, so the updates below change the caller's line and
            // analytics objects as well.
            GLTransactionType RecordSent = new GLTransactionType()
            {
                taGLTransactionHeaderInsert = GeneralTransactionType.taGLTransactionHeaderInsert,
                taAnalyticsDistribution_Items = GeneralTransactionType.taAnalyticsDistribution_Items,
                taGLTransactionLineInsert_Items = GeneralTransactionType.taGLTransactionLineInsert_Items,
                taMdaUpdate_Items = GeneralTransactionType.taMdaUpdate_Items
            };

            if (RecordSent.taGLTransactionLineInsert_Items != null)
            {
                // Fallback sequence numbers step by BATCH_SIZE: 500, 1000, 1500 for the first
                // three lines, applied only where SQNCLINE is still zero.
                int line = 0;
                foreach (var tline in RecordSent.taGLTransactionLineInsert_Items)
                {
                    line += BATCH_SIZE;
                    // Each line's number, batch and date are overwritten from the header, whatever
                    // the caller put there.
                    tline.JRNENTRY = GeneralTransactionType.taGLTransactionHeaderInsert.JRNENTRY;
                    tline.BACHNUMB = GeneralTransactionType.taGLTransactionHeaderInsert.BACHNUMB;
                    tline.DOCDATE = GeneralTransactionType.taGLTransactionHeaderInsert.TRXDATE;
                    if (tline.SQNCLINE == 0)
                        tline.SQNCLINE = line;
                }
            }
            if (RecordSent.taAnalyticsDistribution_Items != null)
            {
                foreach (var tline in RecordSent.taAnalyticsDistribution_Items)
                {
                    // Analytics items are tied to the entry by the journal number as text, with
                    // DOCTYPE set to 0.
                    tline.DOCNMBR = RecordSent.taGLTransactionHeaderInsert.JRNENTRY.ToString();
                    tline.DOCTYPE = 0;
                }
            }
            return RecordSent;
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed because Dispose(true) has already released what this
            // class holds.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call returns here without disposing the number generator again.
            if (disposed)
                return;

            if (disposing)
            {
                if (this.nextDocumentNumber != null)
                {
                    nextDocumentNumber.Dispose();
                }
                // The serializer is static, so disposing any instance clears it for all instances;
                // the list overload rebuilds it on next use.
                serializer = null;
                // Dropping the handlers keeps this instance from holding subscriber references
                // after disposal.
                DocumentCreated = null;
                DocumentErrored = null;
            }
            disposed = true;
        }
        #endregion
    }
}
