/*
 * Wraps one SqlConnection and the IConnection settings it was built from. Bank-reconciliation
 * reads, writes and deletes go through it by passing both objects to static table helpers such as
 * BankRecTrxsWork, CMReconciliationMaster and EbrViewStringsMaster. Most data methods first call
 * CheckConnection, which opens the shared connection and points it at ConnClass.Database, so
 * successive calls reuse that one connection. Most methods log on entry; on failure they log the
 * exception and rethrow it unchanged. It also holds amount logic for imported rows:
 * HandleNegativeTrxAmounts picks a sign rule, and UpdateRecordForTypicalBalance puts the result in
 * the payment or deposit column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Transactions;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.Extensions;

using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EzBankRec.DataModel.DAL
{
    /// <summary>
    /// Disposable because it owns _sqlConnection, so create it in a using block to release the
    /// connection when the work is done.
    /// </summary>
    public class DataManager : IDisposable
    {
        #region Private Variables
        /// <summary>
        /// The one connection every helper call uses. The constructors create it, and
        /// CheckConnection reopens it or switches its database. It stays null after the
        /// parameterless constructor, and then CheckConnection throws.
        /// </summary>
        private SqlConnection _sqlConnection = null;
        #endregion

        #region Properties
        /// <summary>
        /// Settings passed to every table helper. CheckConnection compares its Database with the
        /// live connection, and ReserveRecon takes the modifying user from it.
        /// </summary>
        public IConnection ConnClass { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves ConnClass and the connection null. ConnClass can be set later but the private
        /// connection cannot, so any data method that calls CheckConnection throws
        /// NullReferenceException on such an instance.
        /// </summary>
        public DataManager() { }

        /// <summary>
        /// Validates connClass, then builds the connection from it through SqlHelper. Errors are
        /// logged and rethrown with throw;, which keeps the original stack trace.
        /// </summary>
        public DataManager(IConnection connClass) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (connClass == null) { throw new ArgumentNullException(nameof(connClass)); }

                ConnClass = connClass;

                if (_sqlConnection == null) {
                    _sqlConnection = SqlHelper.CreateSqlConnection(connClass);
                }
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Runs the single-argument constructor first, so connClass is checked and a connection
        /// already exists. It then requires sqlConn to be non-null and replaces the field with a
        /// new connection built from ConnClass and the two flags. The sqlConn object is only
        /// null-checked; it is never stored.
        /// </summary>
        public DataManager(IConnection connClass, SqlConnection sqlConn, bool useMultiResultSet = true, bool useSecureConnectionStr = false)
            : this(connClass) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (sqlConn == null) { throw new ArgumentNullException(nameof(sqlConn)); }

                _sqlConnection = SqlHelper.CreateSqlConnection(this.ConnClass, useMultiResultSet, useSecureConnectionStr);
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        #endregion

        /// <summary>
        /// Removes working data for one reconciliation inside a TransactionScope; the window type
        /// decides which tables are cleared. Any other enum value clears nothing but still
        /// completes the scope. checkbookID must be non-empty. Only the CommanderWindow path uses
        /// processID, and only the MatchingWindow path uses reconNum.
        /// </summary>
        public virtual void DeleteBankData(string checkbookID, decimal reconNum, System.Guid processID, CalledByWindowTypes calledByWindowTypes = CalledByWindowTypes.CommanderWindow) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try {
                if (String.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
                CheckConnection();

                // Complete below is reached only if every step succeeds. An exception leaves the
                // scope uncompleted when the using block disposes it.
                using (TransactionScope trxScope = SqlHelper.BuildTransactionScope(this.ConnClass)) {
                    List<int> links;
                    switch (calledByWindowTypes) {
                        case CalledByWindowTypes.MatchingWindow:
                            // Link IDs are copied out before BankRecTrxImportsWork.Delete runs,
                            // because that delete removes the import rows they are read from.
                            links = new List<int>();
                            BankRecTrxImportsWork.GetLinkIDs(this.ConnClass, _sqlConnection, checkbookID)
                                .ToList()
                                .ForEach(r => {
                                    links.Add(r);
                                });

                            BankRecTrxImportsWork.Delete(this.ConnClass, _sqlConnection, checkbookID);
                            // For each link, every matching-temp row of this recon goes to
                            // SetGPLinkInfo with a 1900-01-01 date and zero amount and ranking.
                            // This resets the GP working row found by checkbook and that row's
                            // GPSequenceNumber.
                            links.ForEach(l => {
                                BankRecTrxMatchingTemp.Get(this.ConnClass, _sqlConnection, reconNum, (decimal)l).ToList().ForEach(r => {
                                    SetGPLinkInfo(checkbookID, r.GPSequenceNumber, r.LinkID, new DateTime(1900, 1, 1), 0, 0);
                                });
                            });
                            // reconNum is cast to int, which drops any fraction (12.7 becomes 12).
                            // The delete is keyed only on the recon number, so it runs once per
                            // link with the same argument.
                            links.ForEach(l => { BankRecTrxMatchingTemp.Delete(this.ConnClass, _sqlConnection, (int)reconNum); });
                            break;
                        case CalledByWindowTypes.CommanderWindow:
                            // The Commander path clears the five process-scoped tables for
                            // processID. None of these calls use reconNum or checkbookID.
                            EbrBankTransactionsWork.Delete(ConnClass, _sqlConnection, processID);
                            EbrBankTransactionsSnapShot.Delete(ConnClass, _sqlConnection, processID);
                            EbrCurrentRules.Delete(ConnClass, _sqlConnection, processID);
                            EbrRulesApplieds.Delete(ConnClass, _sqlConnection, processID);
                            EbrAdjustmentsApplieds.Delete(ConnClass, _sqlConnection, processID);
                            break;
                    }

                    trxScope.Complete();
                }
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #region TWO_BankTrxImports_WORK
        /// <summary>
        /// Iterator: CheckConnection and the query run only when enumeration starts, not when the
        /// method is called. The same holds for every yield-based method in this class.
        /// </summary>
        public IEnumerable<TWO_BankTrxImports_WORK> GetBankImportsWork(string checkbookID, int sequenceID) {
            this.CheckConnection();
            foreach (var record in BankRecTrxImportsWork.Get(this.ConnClass, _sqlConnection, checkbookID, sequenceID)) {
                yield return record;
            }
        }
        /// <summary>
        /// Same checkbook lookup; the decimal linkID selects the link-based helper overload.
        /// </summary>
        public IEnumerable<TWO_BankTrxImports_WORK> GetBankImportsWorkByLink(string checkbookID, decimal linkID) {
            this.CheckConnection();
            foreach (var record in BankRecTrxImportsWork.Get(this.ConnClass, _sqlConnection, checkbookID, linkID)) {
                yield return record;
            }
        }
        /// <summary>
        /// Narrows the lookup by both sequence number and link ID.
        /// </summary>
        public IEnumerable<TWO_BankTrxImports_WORK> GetBankImportsWorkByLink(string checkbookID, decimal sequenceNumber, int linkID) {
            this.CheckConnection();
            foreach (var record in BankRecTrxImportsWork.Get(this.ConnClass, _sqlConnection, checkbookID, sequenceNumber, linkID)) {
                yield return record;
            }
        }
        /// <summary>
        /// Returns the import rows the helper reports as links for the checkbook. There are no
        /// argument checks, so an empty checkbookID reaches the helper.
        /// </summary>
        public IEnumerable<TWO_BankTrxImports_WORK> GetBankImportsWorkLinks(string checkbookID) {
            this.CheckConnection();
            foreach (var record in BankRecTrxImportsWork.GetLinks(this.ConnClass, _sqlConnection, checkbookID)) {
                yield return record;
            }
        }
        /// <summary>
        /// Writes one import work row and returns the helper's int result unchanged.
        /// </summary>
        public int WriteBankImportsWork(TWO_BankTrxImports_WORK record) {
            this.CheckConnection();
            return BankRecTrxImportsWork.Write(this.ConnClass, _sqlConnection, record);
        }
        #endregion

        #region CM20500 - CM Reconciliation Master

        /// <summary>
        /// Asks CMTransactionsWork.ActiveRecon whether the checkbook and recon pair is active. An
        /// empty checkbook throws ArgumentNullException before any database access.
        /// </summary>
        public virtual bool ReconIsInProgress(string checkbook, decimal reconNum) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (String.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }

                this.CheckConnection();

                return CMTransactionsWork.ActiveRecon(this.ConnClass, _sqlConnection, checkbook, reconNum);
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }


        /// <summary>
        /// Returns the recon number of the checkbook's CM20500 row: the open one by default, or the
        /// reconciled one when asked.
        /// </summary>
        public virtual decimal GetCheckBookRecon(string checkbook, bool reconciled = false) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (String.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                EzBankRec.DataModel.Controllers.CM20500 reconMaster = null;
                // ForEach overwrites reconMaster on each row, so with several rows the last one
                // returned wins. If no row reaches the loop, reconMaster stays null and reading
                // RECONUM throws; the exception is logged and rethrown.
                CMReconciliationMaster.Get(this.ConnClass, _sqlConnection, checkbook, reconciled).IsEmpty($"CheckbookID: {checkbook}").ForEach(r => { reconMaster = r; });

                return (decimal)reconMaster.RECONUM;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Collects every CM20500 row for the checkbook and recon number into a List, so the query
        /// has finished before the caller iterates.
        /// </summary>
        public virtual IEnumerable<EzBankRec.DataModel.Controllers.CM20500> GetCheckBookRecon(string checkbook, decimal reconNumber) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try {
                if (String.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                List<CM20500> reconMasters = new List<CM20500>();
                int recCount = 0;
                CMReconciliationMaster.Get(this.ConnClass, _sqlConnection, checkbook, reconNumber).IsEmpty($"CheckbookID: {checkbook}").ToList().ForEach(r => {
                    reconMasters.Add(r);
                    recCount++;
                });

                return reconMasters;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Same lookup keyed only by recon number, across all checkbooks, with no checkbook
        /// argument to check.
        /// </summary>
        public virtual IEnumerable<CM20500> GetCheckBookRecon(decimal reconNumber) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try {
                CheckConnection();

                List<CM20500> reconMasters = new List<CM20500>();
                int recCount = 0;
                CMReconciliationMaster.Get(this.ConnClass, _sqlConnection, reconNumber).ForEach(r => {
                    reconMasters.Add(r);
                    recCount++;
                });

                return reconMasters;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a Reconciliation view from the checkbook master row (CM00100) and, if one exists,
        /// the open or reconciled CM20500 row.
        /// </summary>
        public virtual Reconciliation GetReconInfo(string checkbook, bool reconciled = false) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (string.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                EzBankRec.DataModel.Controllers.CM00100 cm00100 = null;
                CMCheckbookMaster.Get(this.ConnClass, _sqlConnection, checkbook).IsEmpty($"CheckbookID: {checkbook}").ForEach(r => { cm00100 = r; });

                EzBankRec.DataModel.Controllers.CM20500 reconMaster = null;
                // Unlike the checkbook lookup, this result is not passed through IsEmpty, so a
                // checkbook with no matching recon row is a normal case.
                CMReconciliationMaster.Get(this.ConnClass, _sqlConnection, checkbook, reconciled).ForEach(r => { reconMaster = r; });

                // These defaults mean "no recon": ReconNumber -1, zero balances, and 1900-01-01
                // for the cutoff and statement dates. Account number, description and ID are
                // trimmed of surrounding spaces, and Trim throws if any of them is null.
                var recon = new Reconciliation {
                    AccountNumber = cm00100.BNKACTNM.Trim(),
                    CheckBookDescription = cm00100.DSCRIPTN.Trim(),
                    CheckBookID = cm00100.CHEKBKID.Trim(),
                    LastReconDate = cm00100.Last_Reconciled_Date,
                    BankBalance = 0,
                    CheckBookBalance = 0,
                    CutOffDate = new DateTime(1900, 1, 1),
                    ReconNumber = -1,
                    StatementDate = new DateTime(1900, 1, 1)
                };

                // When a recon row exists its values replace the defaults. RECONUM is cast to int,
                // which drops any fraction.
                if (reconMaster != null) {
                    recon.ReconNumber = (int)reconMaster.RECONUM;
                    recon.CutOffDate = (DateTime)reconMaster.CUTOFDAT;
                    recon.CheckBookBalance = (decimal)reconMaster.CUTOFFBAL;
                    recon.BankBalance = (decimal)reconMaster.StmntBal;
                    recon.StatementDate = (DateTime)reconMaster.StmntDate;
                    return recon;
                }

                return recon;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual Reconciliation ReserveRecon(string checkbook, DateTime cutoffDate) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                CheckConnection();

                EzBankRec.DataModel.Controllers.CM00100 cm00100 = null;
                CMCheckbookMaster.Get(this.ConnClass, _sqlConnection, checkbook).IsEmpty($"checkbook: {checkbook}").ForEach(r => { cm00100 = r; });


                EzBankRec.DataModel.Controllers.CM20500 cm20500 = null;
                // Reads the open recon (reconciled false). The last returned row wins, and if
                // there is none a new row is built below.
                CMReconciliationMaster.Get(this.ConnClass, _sqlConnection, checkbook, false).ForEach(r => { cm20500 = r; });

                if (cm20500 != null) {
                    // The cutoff balance is recomputed from the checkbook's last reconciled
                    // balance on every call, so reserving again with a later date carries the
                    // balance forward to that date.
                    cm20500.CUTOFFBAL = CalculateCutoffBalance(checkbook, cutoffDate, cm00100.Last_Reconciled_Balance);
                    cm20500.CUTOFDAT = cutoffDate.Date;
                }
                else {
                    byte[] b = new byte[0];
                    cm20500 = new EzBankRec.DataModel.Controllers.CM20500();
                    cm20500.CHEKBKID = checkbook.Trim();
                    // New rows take the next recon number and the next note index from their
                    // helpers. Both reads happen before the single Write below.
                    cm20500.RECONUM = CMReconciliationMaster.GetNextReconNumber(this.ConnClass, _sqlConnection);
                    cm20500.NOTEINDX = SYCompanyMaster.GetNextNoteIndex(this.ConnClass, _sqlConnection, this.ConnClass.Database);
                    cm20500.RCRDSTTS = 40;
                    cm20500.MDFUSRID = this.ConnClass.User.Trim();
                    cm20500.MODIFDT = DateTime.Now.Date;
                    cm20500.CUTOFFBAL = CalculateCutoffBalance(checkbook, cutoffDate, cm00100.Last_Reconciled_Balance);
                    cm20500.CUTOFDAT = cutoffDate.Date;
                    // Cutoff, GL posting and statement dates all start as the date part of
                    // cutoffDate; .Date drops the time of day.
                    cm20500.GLPOSTDT = cutoffDate.Date;
                    cm20500.CURNCYID = cm00100.CURNCYID;
                    // Reconcile_Messages is set to an empty binary and AUDITTRAIL to an empty
                    // string rather than left null.
                    cm20500.Reconcile_Messages = new System.Data.Linq.Binary(b);
                    cm20500.AUDITTRAIL = string.Empty;
                    cm20500.StmntDate = cutoffDate.Date;
                }

                CMReconciliationMaster.Write(this.ConnClass, _sqlConnection, cm20500);

                // Rereads through GetReconInfo with reconciled false, so the returned object shows
                // what was written for the open recon.
                return GetReconInfo(checkbook);
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns startingBalance minus payments plus deposits over the checkbook's transactions
        /// dated from 1900-01-01 through cutoffDate. Transfer is in both type lists, and its
        /// direction comes from the payee text.
        /// </summary>
        private decimal CalculateCutoffBalance(string checkbook, DateTime cutoffDate, decimal startingBalance = 0.0000m) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                decimal deposits = 0.0000m;
                decimal payments = 0.0000m;
                List<CMTrxTypes> _pmtTypes = new List<CMTrxTypes>();
                List<CMTrxTypes> _recTypes = new List<CMTrxTypes>();

                _pmtTypes.Add(CMTrxTypes.Check);
                _pmtTypes.Add(CMTrxTypes.PurchaseCreditCard);
                _pmtTypes.Add(CMTrxTypes.DepositCorrection);
                _pmtTypes.Add(CMTrxTypes.Returns);
                _pmtTypes.Add(CMTrxTypes.EFT);
                _pmtTypes.Add(CMTrxTypes.Transfer);

                _recTypes.Add(CMTrxTypes.SlipDeposit);
                _recTypes.Add(CMTrxTypes.MiscDeposit);
                _recTypes.Add(CMTrxTypes.CheckReversal);
                _recTypes.Add(CMTrxTypes.PaymentCorrection);
                _recTypes.Add(CMTrxTypes.PaymentCreditCard);
                _recTypes.Add(CMTrxTypes.Transfer);

                // ReceiptCorrection, which other methods here treat as deposit-like, is in neither
                // list, so such rows change neither total.
                CMTransactionsWork.Get(this.ConnClass, _sqlConnection, checkbook, new DateTime(1900, 1, 1), cutoffDate, 0).ForEach(r => {
                    if (_recTypes.Contains(r.CMTrxType.ToEnumValue<CMTrxTypes, Int16>())) {
                        if (r.CMTrxType == (Int16)CMTrxTypes.Transfer) {
                            // A transfer counts as a deposit only when its payee text starts with
                            // "Transfer From".
                            if (r.paidtorcvdfrom.StartsWith("Transfer From")) {
                                deposits += r.TRXAMNT;
                            }
                        }
                        else {
                            deposits += r.TRXAMNT;
                        }
                    }
                    if (_pmtTypes.Contains(r.CMTrxType.ToEnumValue<CMTrxTypes, Int16>())) {
                        if (r.CMTrxType == (Int16)CMTrxTypes.Transfer) {
                            // The payment side of a transfer needs the "Transfer To" prefix, so a
                            // transfer whose text starts with neither prefix changes no total.
                            if (r.paidtorcvdfrom.StartsWith("Transfer To")) {
                                payments += r.TRXAMNT;
                            }
                        }
                        else {
                            payments += r.TRXAMNT;
                        }
                    }
                });

                // Example: a starting balance of 1000.00, a slip deposit of 200.00, a check of
                // 150.00 and a "Transfer To" of 50.00 give 1000.00 - 200.00 + 200.00 = 1000.00.
                return startingBalance - payments + deposits;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        #region EbrCommandProcessorMain
        /// <summary>
        /// Runs the commander query for inString and drops rows whose NewStringID text equals
        /// Messages.FailedGuidID. Each remaining row that has a string but no ID gets a new GUID,
        /// saved as a Generated string before the row is yielded. Because this is an iterator, the
        /// argument checks throw only when enumeration starts.
        /// </summary>
        public virtual IEnumerable<SqlResultsCommanderMain> GetCommanderParent(string checkbookID, string inString) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
            if (string.IsNullOrEmpty(inString)) { throw new ArgumentNullException(nameof(inString)); }

            this.CheckConnection();

            // ToList finishes reading the query before the loop issues WriteStringMaster calls on
            // the same connection.
            List<SqlResultsCommanderMain> results = EbrCommandProcessorMain.Get(this.ConnClass, _sqlConnection, inString, checkbookID, true, false, false).Where(r => r.NewStringID.ToString() != EzBankRec.Common.Descriptor.Messages.FailedGuidID).ToList();
            foreach (var record in results) {
                // The new ID is set on the record before it is yielded, so callers see it.
                // WriteStringMaster writes back an already-stored row for the same text and type
                // when one exists, so the stored ID may be that row's own.
                if (record.NewStringID == Guid.Empty && !string.IsNullOrEmpty(record.NewString)) {
                    record.NewStringID = Guid.NewGuid();
                    WriteStringMaster(checkbookID, record.NewString, record.NewStringID, SourceStringTypes.Generated);
                }

                yield return record;
            }
        }

        /// <summary>
        /// Same query and filter as GetCommanderParent, with a different second flag passed through
        /// as is. No IDs are assigned and nothing is written.
        /// </summary>
        public virtual IEnumerable<SqlResultsCommanderMain> GetCommanderAllResults(string checkbookID, string inString) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
            if (string.IsNullOrEmpty(inString)) { throw new ArgumentNullException(nameof(inString)); }

            this.CheckConnection();

            foreach (SqlResultsCommanderMain record in EbrCommandProcessorMain.Get(this.ConnClass, _sqlConnection, inString, checkbookID, true, true, false).Where(r => r.NewStringID.ToString() != EzBankRec.Common.Descriptor.Messages.FailedGuidID)) {
                yield return record;
            }

        }

        #endregion

        #region SelreRioDataEditorCommandsMaster
        /// <summary>
        /// Returns the pre-commands of one pre-process that belong to sourceStringID, as (Sequence,
        /// StartPosition, EndPosition, DestinationPosition, DataEntryChar) tuples in the helper's
        /// order. If the pre-process does not exist, the list is empty.
        /// </summary>
        public virtual IEnumerable<Tuple<int, int, int, int, string>> GetCommanderModule(System.Guid preProcessID, Guid sourceStringID) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            var commands = new List<Tuple<int, int, int, int, string>>();

            try {
                // Exists guards the call, so Get and IsEmpty run only for a preProcessID that is
                // present.
                if (EbrPreCommandsMaster.Exists(this.ConnClass, _sqlConnection, preProcessID)) {
                    EbrPreCommandsMaster.Get(this.ConnClass, _sqlConnection, preProcessID)
                            .Where(r => r.SourceStringID == sourceStringID)
                            .IsEmpty($"{preProcessID}")
                            .ForEach(r => {
                                commands.Add(new Tuple<int, int, int, int, string>(r.Sequence, r.StartPosition, r.EndPosition, r.DestinationPosition, r.DataEntryChar));
                            });
                }

                return commands;
            }
            catch (Exception ex) {

                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        #region TWO_BankTrxRec_WORK
        /// <summary>
        /// Deletes the checkbook's GP working rows for one recon number, with one Delete call per
        /// row read.
        /// </summary>
        public virtual void DeleteGPTrxsWork(string checkbookID, decimal cmrecnum) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (string.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
                CheckConnection();

                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbookID, cmrecnum).ForEach(r => {
                    BankRecTrxsWork.Delete(this.ConnClass, _sqlConnection, r);
                });
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Deletes all GP working rows for the recon number, whatever their checkbook. ToList
        /// completes the read before the per-row deletes run.
        /// </summary>
        public virtual void DeleteGPTrxsWork(decimal reconNumber) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                this.CheckConnection();

                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, reconNumber).ToList().IsEmpty().ForEach(r => {
                    BankRecTrxsWork.Delete(this.ConnClass, _sqlConnection, r);
                });
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Returns every GP working row of the checkbook as a list, so the read has ended before
        /// the caller iterates.
        /// </summary>
        public virtual IEnumerable<TWO_BankTrxRec_WORK> GetGPBankTrxsWork(string checkbook) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (string.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                List<TWO_BankTrxRec_WORK> GPBankTrxs = new List<TWO_BankTrxRec_WORK>();
                int recCount = 0;

                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbook).IsEmpty($"CheckbookID: {checkbook}").ForEach(r => {
                    GPBankTrxs.Add(r);
                    recCount++;
                });

                return GPBankTrxs;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        public virtual IEnumerable<TWO_BankTrxRec_WORK> GetGPBankTrxsWork(string checkbook, int linkID) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (string.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                List<TWO_BankTrxRec_WORK> GPBankTrxs = new List<TWO_BankTrxRec_WORK>();
                int recCount = 0;

                // The link filter runs in memory after every row of the checkbook has been read. A
                // linkID with no rows returns an empty list.
                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbook).Where(r => r.LinkID == linkID).ForEach(r => {
                    GPBankTrxs.Add(r);
                    recCount++;
                });

                return GPBankTrxs;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Lazy version keyed by checkbook and recon number, with no argument checks or logging.
        /// </summary>
        public virtual IEnumerable<TWO_BankTrxRec_WORK> GetGPBankTrxsRecWork(string checkbookID, decimal cmrecnum) {
            this.CheckConnection();

            foreach (var record in BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbookID, cmrecnum)) {
                yield return record;
            }
        }

        public virtual IEnumerable<TWO_BankTrxRec_WORK> GetGPBankTrxsWork(string checkbook, decimal cmrecnum, int linkID) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (string.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                List<TWO_BankTrxRec_WORK> GPBankTrxs = new List<TWO_BankTrxRec_WORK>();
                int recCount = 0;

                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbook, cmrecnum, linkID).ForEach(r => {
                    GPBankTrxs.Add(r);
                    recCount++;
                });

                return GPBankTrxs;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// reconNum is cast to int, dropping any fraction, and the helper takes the recon number
        /// before the checkbook.
        /// </summary>
        public virtual IEnumerable<TWO_BankTrxRec_WORK> GetGPTrxsRecWorkLinks(string checkbookID, decimal reconNum) {
            this.CheckConnection();

            foreach (var record in BankRecTrxsWork.GetLinks(this.ConnClass, _sqlConnection, (int)reconNum, checkbookID)) {
                yield return record;
            }
        }

        public virtual IEnumerable<decimal> GetGPBankTrxsReconNumbers(string checkbook) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (string.IsNullOrEmpty(checkbook)) { throw new ArgumentNullException(nameof(checkbook)); }
                CheckConnection();

                List<decimal> GPBankTrxs = new List<decimal>();
                int recCount = 0;

                // Distinct keeps each recon number once, however many working rows share it.
                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbook).Select(r => r.RECONUM).Distinct().ForEach(r => {
                    GPBankTrxs.Add(r);
                    recCount++;
                });

                return GPBankTrxs;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Writes one GP working row and returns the helper's int result.
        /// </summary>
        public virtual int WriteGPTrxsRecWork(TWO_BankTrxRec_WORK record) {
            this.CheckConnection();
            return BankRecTrxsWork.Write(this.ConnClass, _sqlConnection, record);
        }

        #endregion

        #region EbrFilterCacheMaster
        /// <summary>
        /// An entry exists when the helper returns at least one row for the record's PreProcessID,
        /// ResultStringID and IncommingStringID; other fields are ignored. A null record throws
        /// NullReferenceException, which is logged and rethrown.
        /// </summary>
        public virtual bool ExistsFilterCacheEntry(SelreRioFilterCache record) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                this.CheckConnection();
                return EbrFilterCacheMaster.Get(this.ConnClass, _sqlConnection, record.PreProcessID, record.ResultStringID, record.IncommingStringID).Count() != 0;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Calls the helper with only the connection objects: no key, logging or CheckConnection
        /// call.
        /// </summary>
        public virtual void DeleteFilterCacheEntries() {
            EbrFilterCacheMaster.Delete(this.ConnClass, _sqlConnection);
        }

        /// <summary>
        /// Check-then-write: the record is written only when no entry with the same three IDs
        /// exists, so repeating the call does not add a second entry.
        /// </summary>
        public virtual void WriteFilterCacheEntry(SelreRioFilterCache record) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                this.CheckConnection();

                if (!this.ExistsFilterCacheEntry(record)) {
                    EbrFilterCacheMaster.Write(this.ConnClass, _sqlConnection, record);
                }
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Adds payment and deposit into one amount. When the type is deposit-like (MiscDeposit,
        /// SlipDeposit, ReceiptCorrection, CheckReversal, PaymentCreditCard) and the deposits model
        /// is active, the deposits model decides. Otherwise the payments model decides, including
        /// for deposit types when the deposits model is inactive. A Negative or Positive operator
        /// matches amounts below or above zero; those get that model's amount action and are retyped
        /// to ModifyTransaction.Type. Under any other operator, only negative amounts get it, and
        /// the type stays unchanged. Zero never matches.
        /// </summary>
        public virtual FormatDestinationRecord HandleNegativeTrxAmounts(ImportMappings imp, FormatDestinationRecord dr) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try {
                // The imported type is translated through imp.Translations to a bank-rec type,
                // then matched to CMTrxTypes by its description. Both the choice of model and the
                // later choice of column depend on this value.
                var trxType = dr.TrxType.ToBankRecType(imp.Translations).ToString().GetEnumFromDescription<CMTrxTypes>();
                // The payment and deposit strings are summed into one signed amount. Example:
                // PaymentAmount "-50" and DepositAmount "0" give -50.
                decimal tranAmount = dr.PaymentAmount.ToNumeric() + dr.DepositAmount.ToNumeric();

                if ((trxType == CMTrxTypes.MiscDeposit || trxType == CMTrxTypes.SlipDeposit || trxType == CMTrxTypes.ReceiptCorrection || trxType == CMTrxTypes.CheckReversal || trxType == CMTrxTypes.PaymentCreditCard) && imp.TypicalBalanceDepositsModel.Active) {
                    switch (imp.TypicalBalanceDepositsModel.ExpectedOperator) {
                        case ExpectedOperatorTypes.Negative:
                            if (tranAmount < decimal.Zero) {
                                // HandleBalance applies the deposits model's amount action:
                                // Positive negates the amount, Negative keeps its sign.
                                tranAmount = HandleBalance(imp, tranAmount);
                                dr.TrxType = imp.TypicalBalanceDepositsModel.ModifyTransaction.Type.ToString();
                            }

                            break;
                        case ExpectedOperatorTypes.Positive:
                            if (tranAmount > decimal.Zero) {
                                tranAmount = HandleBalance(imp, tranAmount);
                                dr.TrxType = imp.TypicalBalanceDepositsModel.ModifyTransaction.Type.ToString();
                            }

                            break;
                        default:
                            // With any other operator on the deposit side, negative amounts get
                            // the action and the type stays as imported.
                            if (tranAmount < decimal.Zero) {
                                tranAmount = HandleBalance(imp, tranAmount);
                            }

                            break;
                    }
                }
                else {
                    switch (imp.TypicalBalancePaymentsModel.ExpectedOperator) {
                        case ExpectedOperatorTypes.Negative:
                            if (tranAmount < 0) {
                                // Example: a Check of -50 under the Negative operator with a
                                // Positive amount action becomes 50 and is retyped to the payments
                                // model's type.
                                tranAmount = ApplyAmountAction(imp.TypicalBalancePaymentsModel.ModifyTransaction.Amount, tranAmount);
                                dr.TrxType = imp.TypicalBalancePaymentsModel.ModifyTransaction.Type.ToString();
                            }

                            break;
                        case ExpectedOperatorTypes.Positive:
                            if (tranAmount > 0) {
                                tranAmount = ApplyAmountAction(imp.TypicalBalancePaymentsModel.ModifyTransaction.Amount, tranAmount);
                                dr.TrxType = imp.TypicalBalancePaymentsModel.ModifyTransaction.Type.ToString();
                            }

                            break;
                        default:
                            if (tranAmount < 0) {
                                tranAmount = ApplyAmountAction(imp.TypicalBalancePaymentsModel.ModifyTransaction.Amount, tranAmount);
                            }

                            break;
                    }
                }

                // UpdateRecordForTypicalBalance translates dr.TrxType again, and it may just have
                // been retyped, so the amount goes to the column of the new type rather than the
                // imported one.
                dr = UpdateRecordForTypicalBalance(imp, dr, tranAmount);

                return dr;
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Reads the action from the deposits model only, whoever calls it. Positive multiplies by
        /// minus one, so 30 becomes -30 and -30 becomes 30; Negative or any other value returns the
        /// amount unchanged.
        /// </summary>
        public virtual decimal HandleBalance(ImportMappings imp, decimal trxAmount) {
            switch (imp.TypicalBalanceDepositsModel.ModifyTransaction.Amount) {
                case TypicalBalanceAmountActionTypes.Negative:
                    break;
                case TypicalBalanceAmountActionTypes.Positive:
                    trxAmount = trxAmount * decimal.MinusOne;
                    break;
            }

            return trxAmount;
        }

        /// <summary>
        /// Same sign rule as HandleBalance, but the action is passed in, so the payments side can
        /// use its own model.
        /// </summary>
        private decimal ApplyAmountAction(TypicalBalanceAmountActionTypes action, decimal trxAmount) {
            switch (action) {
                case TypicalBalanceAmountActionTypes.Negative:
                    break;
                case TypicalBalanceAmountActionTypes.Positive:
                    trxAmount = trxAmount * decimal.MinusOne;
                    break;
            }

            return trxAmount;
        }

        /// <summary>
        /// Puts the amount in DepositAmount for the five deposit-like types tested in
        /// HandleNegativeTrxAmounts, and in PaymentAmount for all others, then sets the other
        /// column to "0". The two type lists must stay the same. decimal.ToString uses the current
        /// culture, so the decimal separator follows it.
        /// </summary>
        public virtual FormatDestinationRecord UpdateRecordForTypicalBalance(ImportMappings imp, FormatDestinationRecord dr, decimal trxAmount) {
            var trxType = dr.TrxType.ToBankRecType(imp.Translations).ToString().GetEnumFromDescription<CMTrxTypes>();

            if (trxType == CMTrxTypes.MiscDeposit || trxType == CMTrxTypes.SlipDeposit || trxType == CMTrxTypes.ReceiptCorrection || trxType == CMTrxTypes.CheckReversal || trxType == CMTrxTypes.PaymentCreditCard) {
                dr.DepositAmount = trxAmount.ToString();
                dr.PaymentAmount = "0";
            }
            else {
                dr.PaymentAmount = trxAmount.ToString();
                dr.DepositAmount = "0";
            }

            return dr;
        }

        /// <summary>
        /// Finds the GP working row by checkbook and cmrecnum, keeping the last one returned. It
        /// sets the row's link ID, cleared date, ranking value and cleared amount, then writes it
        /// back. If no row is found, nothing is written.
        /// </summary>
        public virtual void SetGPLinkInfo(string checkbookID, decimal cmrecnum, int linkID, System.DateTime clearedDate, decimal clearedAmount, int rankingValue) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                this.CheckConnection();

                TWO_BankTrxRec_WORK gpTrxRecRecord = null;
                BankRecTrxsWork.Get(this.ConnClass, _sqlConnection, checkbookID, cmrecnum).IsEmpty().ForEach(r => { gpTrxRecRecord = r; });

                if (gpTrxRecRecord != null) {
                    gpTrxRecRecord.LinkID = linkID;
                    if ((gpTrxRecRecord.TRXTYPE < 100) && (linkID == 0)) {
                        gpTrxRecRecord.clearedate = clearedDate;
                        gpTrxRecRecord.RANKINGVALUE = rankingValue;
                        gpTrxRecRecord.ClrdAmt = clearedAmount;
                    }
                    else {
                        gpTrxRecRecord.clearedate = clearedDate;
                        gpTrxRecRecord.RANKINGVALUE = rankingValue;
                        gpTrxRecRecord.ClrdAmt = clearedAmount;
                    }

                    BankRecTrxsWork.Write(this.ConnClass, _sqlConnection, gpTrxRecRecord);

                }
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Deletes one matching-temp row, passed whole to the helper.
        /// </summary>
        public void DeleteTrxMatchingTemp(TWO_BankTrxMatching_TEMP record) {
            CheckConnection();
            BankRecTrxMatchingTemp.Delete(ConnClass, _sqlConnection, record);
        }

        /// <summary>
        /// Yields the decimal values the parameterless helper returns for the matching-temp table.
        /// </summary>
        public IEnumerable<decimal> GetTrxMatchingTemp() {
            CheckConnection();
            foreach (decimal record in BankRecTrxMatchingTemp.Get(ConnClass, _sqlConnection)) {
                yield return record;
            }
        }

        /// <summary>
        /// reconNumber is cast to int, dropping fractions and throwing OverflowException outside
        /// the int range. Since this is an iterator, the exception surfaces when enumeration
        /// starts.
        /// </summary>
        public IEnumerable<TWO_BankTrxMatching_TEMP> GetTrxMatchingTemp(decimal reconNumber) {
            CheckConnection();
            foreach (TWO_BankTrxMatching_TEMP record in BankRecTrxMatchingTemp.Get(ConnClass, _sqlConnection, (int)reconNumber)) {
                yield return record;
            }
        }

        /// <summary>
        /// Narrows the lookup to one link within the recon; the same int cast applies.
        /// </summary>
        public IEnumerable<TWO_BankTrxMatching_TEMP> GetTrxMatchingTemp(decimal reconNumber, int linkID) {
            CheckConnection();
            foreach (TWO_BankTrxMatching_TEMP record in BankRecTrxMatchingTemp.Get(ConnClass, _sqlConnection, (int)reconNumber, linkID)) {
                yield return record;
            }
        }
        #region SelreRioViewStringsMaster
        /// <summary>
        /// Returns the SourceStringTypes code under which the checkbook's string is stored, or -1
        /// if none. Columnized is checked first and wins when both types exist; Generated is
        /// checked second.
        /// </summary>
        public virtual int ExistsStringMaster(string checkbookID, string value) {
            CheckConnection();

            if (EbrViewStringsMaster.Exists(ConnClass, _sqlConnection, checkbookID, value, (SourceStringTypes)SourceStringTypes.Columnized)) {
                return (int)SourceStringTypes.Columnized;
            }
            else if (EbrViewStringsMaster.Exists(ConnClass, _sqlConnection, checkbookID, value, (SourceStringTypes)SourceStringTypes.Generated)) {
                return (int)SourceStringTypes.Generated;
            }

            return -1;
        }

        /// <summary>
        /// Same precedence keyed by ID; this overload does not call CheckConnection itself.
        /// </summary>
        public virtual int ExistsStringMaster(string checkbookID, Guid id) {
            if (EbrViewStringsMaster.Exists(ConnClass, _sqlConnection, checkbookID, id, (SourceStringTypes)SourceStringTypes.Columnized)) {
                return (int)SourceStringTypes.Columnized;
            }
            else if (EbrViewStringsMaster.Exists(ConnClass, _sqlConnection, checkbookID, id, (SourceStringTypes)SourceStringTypes.Generated)) {
                return (int)SourceStringTypes.Generated;
            }

            return -1;
        }

        /// <summary>
        /// Picks the stored type with ExistsStringMaster and yields only rows of that type; -1
        /// yields nothing. Example: a string stored under both types returns only its Columnized
        /// rows.
        /// </summary>
        public virtual IEnumerable<selreRioViewStringsMaster> GetStringMaster(string checkbookID, string value) {
            int type = ExistsStringMaster(checkbookID, value);

            if (type != -1) {
                foreach (var record in GetStringMaster(checkbookID, value, (SourceStringTypes)type)) {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Rows of the checkbook's string for a given type. An empty checkbookID or value throws
        /// ArgumentNullException at the first enumeration, not at the call.
        /// </summary>
        public virtual IEnumerable<selreRioViewStringsMaster> GetStringMaster(string checkbookID, string value, SourceStringTypes type) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
            if (string.IsNullOrEmpty(value)) { throw new ArgumentNullException(nameof(value)); }

            CheckConnection();

            foreach (var record in EbrViewStringsMaster.Get(ConnClass, _sqlConnection, checkbookID, value, type)) {
                yield return record;
            }

        }

        /// <summary>
        /// ID-based version of the type-picking lookup, with the same Columnized-first order.
        /// </summary>
        public virtual IEnumerable<selreRioViewStringsMaster> GetStringMaster(string checkbookID, Guid id) {
            int type = ExistsStringMaster(checkbookID, id);

            if (type != -1) {
                foreach (var record in GetStringMaster(checkbookID, id, (SourceStringTypes)type)) {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Lookup by ID for a given type. id is not validated, so Guid.Empty reaches the helper as
        /// is.
        /// </summary>
        public virtual IEnumerable<selreRioViewStringsMaster> GetStringMaster(string checkbookID, Guid id, SourceStringTypes type) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
            CheckConnection();

            foreach (var record in EbrViewStringsMaster.Get(ConnClass, _sqlConnection, checkbookID, id, type)) {
                yield return record;
            }

        }

        /// <summary>
        /// Saves a source string for the checkbook. If one with the same checkbook, text and type
        /// already exists, the stored row replaces the new record, so that row's values, ID
        /// included, are written instead of id.
        /// </summary>
        public virtual void WriteStringMaster(string checkbookID, string value, Guid id, SourceStringTypes type) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                CheckConnection();

                SelreRioDataEditorSourceString record = new SelreRioDataEditorSourceString() {
                    CheckBookID = checkbookID,
                    SourceString = value,
                    SourceStringID = id,
                    StringType = (byte)type
                };

                // Logs the raw value in brackets so leading or trailing spaces show in the log.
                Logger.WriteLine($"value: [{value}]");

                if (EbrSourceStringsMaster.Exists(this.ConnClass, _sqlConnection, checkbookID, value, type)) {
                    // This Get takes only the connection, the value and the type, and the last row
                    // it returns is the one written.
                    EbrSourceStringsMaster.Get(_sqlConnection, value, type).IsEmpty($"ID: {id}").ForEach(r => {
                        record = r;
                    });
                }


                EbrSourceStringsMaster.Write(this.ConnClass, _sqlConnection, record);
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        #region selreRioViewBankTransaction
        /// <summary>
        /// Reads every view row of the checkbook and keeps those whose PostProcessorString equals
        /// resultString exactly; string == is ordinal and case-sensitive.
        /// </summary>
        public virtual IEnumerable<selreRioViewBankTransaction> GetViewBankTransactionsByResult(string checkbookID, string resultString) {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(checkbookID)) { throw new ArgumentNullException(nameof(checkbookID)); }
            if (string.IsNullOrEmpty(resultString)) { throw new ArgumentNullException(nameof(resultString)); }

            CheckConnection();

            foreach (var record in EbrViewBankTransactions.Get(ConnClass, _sqlConnection, checkbookID).Where(r => r.PostProcessorString == resultString)) {
                yield return record;
            }
        }
        #endregion

        /// <summary>
        /// Delegates formatting to the PropertiesToString extension.
        /// </summary>
        public override string ToString() {
            return this.PropertiesToString();
        }

        #region Helpers
        /// <summary>
        /// Precondition for data calls. It throws NullReferenceException if the connection or
        /// ConnClass is missing and opens the connection if it is not Open. If the connection's
        /// current database differs from ConnClass.Database, it closes, reopens and switches it.
        /// Errors are logged and rethrown.
        /// </summary>
        private void CheckConnection() {
            try {
                if (_sqlConnection == null) { throw new NullReferenceException(nameof(_sqlConnection)); }
                if (ConnClass == null) { throw new NullReferenceException(nameof(ConnClass)); }

                if (_sqlConnection.State != System.Data.ConnectionState.Open) { _sqlConnection.Open(); }

                // The database names are compared as exact strings, so a difference in case alone
                // also triggers the reconnect.
                if (_sqlConnection.Database != ConnClass.Database) {
                    // Close and Open return the connection to the database named in its connection
                    // string before ChangeDatabase selects the target.
                    _sqlConnection.Close();
                    _sqlConnection.Open();
                    _sqlConnection.ChangeDatabase(ConnClass.Database);
                };
            }
            catch (Exception ex) {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Set once Dispose has run, so a second call, or the finalizer, does nothing.
        /// </summary>
        private bool disposed;

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose (disposing true) disposes the connection. The finalizer path
        /// leaves managed objects alone, because they may already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposed)
                return;
            if (disposing) {
                _sqlConnection?.Dispose();
            }
            disposed = true;
        }

        /// <summary>
        /// Fallback for when Dispose was never called; Dispose() suppresses this finalizer.
        /// </summary>
        ~DataManager() {
            Dispose(false);
        }
        #endregion
    }
}
