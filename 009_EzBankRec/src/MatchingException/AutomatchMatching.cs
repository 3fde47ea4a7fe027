/*
 * Automatically matches unreconciled application-side transactions against unreconciled imported
 * bank transactions for one checkbook, and streams each result string from MatchingCore.Match to
 * the caller. Automatch opens one SQL connection and one transaction scope, runs a type-specific
 * pass over every transaction type, and optionally runs a generic pass afterwards. AutomatchType
 * resolves the tolerance import ID, the type definition and the reconciliation, then takes each
 * logic row in sequence order to LogicMatchOnType or LogicMatchOnDebitsAndCredits, which build the
 * candidate lists. Because the public entry point is an iterator, its work, the commit, the event
 * and the message happen only as the caller enumerates it to the end.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Transactions;

using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

using CMTrxTypes = EzBankRec.Common.Descriptor.CMTrxTypes;

namespace EzBankRec.MatchingException
{
    /// <summary>
    /// Holds its state in static members, so every caller shares the event subscribers and the
    /// stored sender.
    /// </summary>
    public static class AutomatchMatching
    {
        public static event EventHandler<AutomatchEventArgs> MatchCompleted;
        
        /// <summary>
        /// Keeps the last non-null caller passed to Automatch, so a later call without a caller
        /// still raises the event with the earlier sender.
        /// </summary>
        private static object _caller = null;

        /// <summary>
        /// Being an iterator, it runs even the argument checks only on the first MoveNext, not when
        /// called. If the consumer stops early, the using blocks dispose the scope without
        /// Complete, and no event or message follows.
        /// </summary>
        public static IEnumerable<string> Automatch(IConnection connClass, string checkBookID, AutomatchSettings autoMatchSettings, bool announceMessages = true, object caller = null)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            if (connClass == null || !connClass.IsInitialized)
            {
                throw new ArgumentException("connClass");
            }
            if (string.IsNullOrEmpty(checkBookID))
            {
                throw new ArgumentNullException("checkBookID");
            }
            // A null caller leaves the stored sender unchanged rather than clearing it.
            if (caller != null) _caller = caller;

            // Read once before any database work, so the choice of a second pass is fixed for the
            // whole run.
            bool useGenericAutomatch = autoMatchSettings.UseGenericAutomatch;
            // Counts yielded strings across both passes; only the event reports it.
            int count = 0;

            // The same connection and scope serve every pass and every type, so all matching in
            // one run shares one transaction boundary.
            using (SqlConnection sqlcon = SqlHelper.CreateSqlConnection(connClass, true))
            {
                using (TransactionScope tran = SqlHelper.BuildTransactionScope(connClass))
                {
                    CM20500 reconRecord;
                    // Requires an active reconciliation for the checkbook before any matching
                    // starts; the true flag and the no-active-reconciliation message are passed to
                    // IsEmpty for the empty case.
                    EvtaNex.Shared.Common.IsEmpty(CMReconciliationMaster.Get(connClass, sqlcon, checkBookID, false),
                        true, EzBankRec.Common.Descriptor.Messages.ExceptionNoActiveRecon).ForEach(r => reconRecord = r);

                    // First pass: type-specific matching for every transaction type, in the order
                    // the type master returns them.
                    foreach (var trxType in BankRecTrxTypesMaster.Get(connClass, sqlcon))
                    {
                        foreach (var item in AutomatchType(connClass, sqlcon, trxType.TRXTYPESTRING, checkBookID, true))
                        {
                            count++;
                            yield return item;
                        }
                    }

                    // Second pass re-reads the type master and keeps only types whose CMTrxType is
                    // 3 or 1, running the debit/credit matching for them after the type-specific
                    // pass.
                    if (useGenericAutomatch)
                    {
                        foreach (var trxType in from r in BankRecTrxTypesMaster.Get(connClass, sqlcon) 
                                                where r.CMTrxType == 3 || r.CMTrxType == 1
                                                select r)
                        {
                            foreach (var item in AutomatchType(connClass, sqlcon, trxType.TRXTYPESTRING, checkBookID, false))
                            {
                                count++;
                                yield return item;
                            }
                        }
                    }

                    // Reached only after both passes have yielded everything, so the scope is
                    // completed only for a fully enumerated run.
                    tran.Complete();
                }
            }

            // Success is always true here; an exception earlier skips this line, so the event
            // never reports a failure.
            OnMatchCompleted(_caller, new AutomatchEventArgs(count, true, useGenericAutomatch));
            if (announceMessages)
            {
                // Shows a modal WinForms message box, which blocks the enumerating thread until it
                // is dismissed.
                SystemSounds.Asterisk.Play();
                System.Windows.Forms.MessageBox.Show("Automatch Completed");
            }
            
        }

        /// <summary>
        /// typeSpecific picks exact-type matching when true and debit/credit-direction matching
        /// when false; both read the same logic rows.
        /// </summary>
        internal static IEnumerable<string> AutomatchType(IConnection connClass, SqlConnection sqlcon, string trxTypeString, string checkBookID, bool typeSpecific)
        {
            Logger.WriteLine(String.Format("Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            // Uses the legacy tolerance import ID when a matching import header exists for it, and
            // otherwise falls back to the generic import ID.
            string importID = EzBankRec.Common.Descriptor.Messages.ToleranceImportIDLegacy;
            if (!TMLImportHeaderMaster.Exists(connClass, sqlcon, 22200, importID))
            {
                importID = EzBankRec.Common.Descriptor.Messages.ToleranceImportIDGeneric;
            }

            CMTrxTypeDef typeDef = null;
            // Compares type strings trimmed and case-insensitively. If several rows match, ForEach
            // leaves the last one in typeDef. CMTrxTypeStr keeps the trimmed argument, not the
            // row's own string.
            EvtaNex.Shared.Common.IsEmpty((from r in BankRecTrxTypesMaster.Get(connClass, sqlcon) 
                                    where r.TRXTYPESTRING.ToUpper().Trim() == trxTypeString.ToUpper().Trim()
                                    select new CMTrxTypeDef
                                    {
                                        CMTrxType = (int)r.CMTrxType,
                                        CMTrxTypeStr = trxTypeString.Trim()
                                    }), true).ForEach(r => typeDef = r);

            Reconciliation reconInfo = null;
            // Builds the reconciliation context from the last row returned; the checkbook ID is
            // trimmed here, so later queries compare against the trimmed value.
            EvtaNex.Shared.Common.IsEmpty(CMReconciliationMaster.Get(connClass, sqlcon, checkBookID, false), 
                true).ForEach(r => reconInfo = new Reconciliation()
                {                                            
                    ReconNumber = (int)r.RECONUM,
                    StatementDate = r.StmntDate,
                    CutOffDate = r.CUTOFDAT,
                    CheckBookID = checkBookID.Trim()
                });

            if (typeSpecific)
            {
                // Logic rows for this import ID and type are ordered by SEQNUMBR, so a rule with
                // sequence 1 runs before one with sequence 2.
                var seqLogic = (from r in BankToleranceFields.Get(connClass, sqlcon, importID, trxTypeString, 1).IsEmpty(false).OrderBy(r => r.SEQNUMBR)
                                select new ExtendedLogic
                                {
                                    Sequence = r.SEQNUMBR,
                                    RankingValue = (short)r.RANKINGVALUE,
                                    Logic = r.TXTFIELD.Trim()
                                });
                // The called method re-reads both candidate lists for each logic row instead of
                // reusing one list across rules.
                foreach (var item in seqLogic)
                {
                    foreach (var match in LogicMatchOnType(connClass, sqlcon, importID, item, reconInfo, typeDef))
                    {
                        yield return match;
                    }
                }
            }
            else
            {
                // Same logic query as the type-specific branch; only the matching method called
                // per row differs.
                var seqLogic = (from r in BankToleranceFields.Get(connClass, sqlcon, importID, trxTypeString, 1).IsEmpty(false).OrderBy(r => r.SEQNUMBR)
                                select new ExtendedLogic
                                {
                                    Sequence = r.SEQNUMBR,
                                    RankingValue = (short)r.RANKINGVALUE,
                                    Logic = r.TXTFIELD.Trim()
                                });
                foreach (var item in seqLogic)
                {
                    foreach (var match in LogicMatchOnDebitsAndCredits(connClass, sqlcon, importID, item, reconInfo, typeDef))
                    {
                        yield return match;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses candidates by direction of money instead of exact type, then passes one logic
        /// rule and both lists to MatchingCore.Match.
        /// </summary>
        internal static IEnumerable<string> LogicMatchOnDebitsAndCredits(IConnection connClass, SqlConnection sqlConn, string importID, ExtendedLogic seqLogic, Reconciliation reconInfo, CMTrxTypeDef typeDef)
        {
            Logger.WriteLine(String.Format("Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            // Decides which amount column filters the candidates: types in this list filter on
            // TRXAMNT, all others on DepAmt.
            var incomingTypes = new List<CMTrxTypes>() 
                { 
                    CMTrxTypes.Receivables,
                    CMTrxTypes.Adjustment,                          
                    CMTrxTypes.SaleDeposit,
                    CMTrxTypes.Reversal,
                    CMTrxTypes.ReverseSaleDeposit
                };

            var outgoingTypes = new List<CMTrxTypes>()    
                { 
                    CMTrxTypes.Payables, 
                    CMTrxTypes.Settlement, 
                    CMTrxTypes.Void, 
                    CMTrxTypes.ReverseSettlement, 
                    CMTrxTypes.ReverseVoid       
                };
            
            List<AutomatchItem> appList = new List<AutomatchItem>();
            List<AutomatchItem> bankList = new List<AutomatchItem>();

            // A type that maps to Receivables selects rows with a nonzero TRXAMNT; a type that
            // maps to Payables is not in this list, so it falls to the else branch and selects
            // rows with a nonzero DepAmt.
            if (incomingTypes.Contains(typeDef.CMTrxType.ToEnumValue<CMTrxTypes, int>()))
            {
                // Application rows qualify only when uncleared (ClrdAmt zero), unlinked (LinkID 0)
                // and dated on or before the cut-off date.
                appList =
                    (from r in
                         BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                            .Where(r =>
                                r.ClrdAmt == decimal.Zero && r.LinkID == 0 && r.TRXDATE <= reconInfo.CutOffDate &&
                                r.TRXAMNT != decimal.Zero).IsEmpty(false)
                     select new AutomatchItem()
                     {
                         CheckbookID = r.CHEKBKID.Trim(),
                         Reconum = (short)r.RECONUM,
                         SequenceNumber = r.SEQNUMBR
                     }).ToList();

                // Bank rows qualify only when ReconStat is 0, they are unlinked, and they are
                // dated on or before the statement date; Reconum is set to 0 for every import row.
                bankList =
                    (from r in
                         BankRecTrxImportsWork.Get(connClass, sqlConn, reconInfo.CheckBookID)
                            .Where(r=> r.ReconStat == 0 &&  r.LinkID == 0 && r.TRXDATE <= reconInfo.StatementDate && r.TRXAMNT != decimal.Zero)
                            .IsEmpty(false)
                     select new AutomatchItem()
                     {
                         SequenceNumber = r.SEQNUMBR,
                         Reconum = 0,
                         CheckbookID = r.CHEKBKID.Trim()
                     }).ToList();
            }
            else
            {
                // Same filters as the incoming branch, but rows must have a nonzero DepAmt rather
                // than a nonzero TRXAMNT.
                appList =
                    (from r in
                         BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                            .Where(r => r.ClrdAmt == decimal.Zero && r.LinkID == 0 && r.TRXDATE <= reconInfo.CutOffDate && r.DepAmt != decimal.Zero)
                            .IsEmpty(false)
                     select new AutomatchItem()
                     {
                         CheckbookID = r.CHEKBKID.Trim(),
                         Reconum = (short)r.RECONUM,
                         SequenceNumber = r.SEQNUMBR
                     }).ToList();

                bankList =
                    (from r in
                         BankRecTrxImportsWork.Get(connClass, sqlConn, reconInfo.CheckBookID)
                            .Where(r => r.ReconStat == 0  && r.LinkID == 0 && r.TRXDATE <= reconInfo.StatementDate && r.DepAmt != decimal.Zero)
                            .IsEmpty(false)
                     select new AutomatchItem()
                     {
                         SequenceNumber = r.SEQNUMBR,
                         Reconum = 0,
                         CheckbookID = r.CHEKBKID.Trim()
                     }).ToList();

            }

            // Unlike LogicMatchOnType, these lists are passed unsorted, in the order the queries
            // return them.
            foreach (var item in MatchingCore.Match(connClass, sqlConn, importID, typeDef, reconInfo, seqLogic, appList, bankList))
            {
                yield return item;
            }

        }

        /// <summary>
        /// Matches within one exact type: application rows by numeric TRXTYPE and bank rows by type
        /// string, both sorted by sequence number before matching.
        /// </summary>
        internal static IEnumerable<string> LogicMatchOnType(IConnection connClass, SqlConnection sqlConn, string importID, ExtendedLogic seqLogic, Reconciliation reconInfo, CMTrxTypeDef typeDef)
        {
            Logger.WriteLine(String.Format("Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            var appList =
                (from r in
                     BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                        .Where(r =>
                            r.ClrdAmt == decimal.Zero && r.LinkID == 0 && r.TRXDATE <= reconInfo.CutOffDate && r.TRXTYPE == typeDef.CMTrxType)
                        .IsEmpty(false)
                 select (new AutomatchItem() { SequenceNumber = r.SEQNUMBR, Reconum = (short)r.RECONUM, CheckbookID = r.CHEKBKID.Trim() }))
                    .OrderBy(r => r.SequenceNumber)
                    .ToList();

            // Bank imports carry no numeric type here, so they are filtered by comparing trimmed,
            // upper-cased type strings with the resolved type definition.
            var bankList =
                (from r in
                     BankRecTrxImportsWork.Get(connClass, sqlConn, reconInfo.CheckBookID)
                        .Where(r => r.ReconStat == 0  && r.LinkID == 0 && r.TRXDATE <= reconInfo.StatementDate && r.TRXTYPESTRING.ToUpper().Trim() == typeDef.CMTrxTypeStr.ToUpper().Trim())
                        .IsEmpty(false)
                        .Select(r => new AutomatchItem
                            {
                                SequenceNumber = r.SEQNUMBR,
                                Reconum = 0,
                                CheckbookID = r.CHEKBKID.Trim()
                            })
                        .OrderBy(r => r.SequenceNumber)
                 select r
                ).ToList();
                
            foreach (var item in MatchingCore.Match(connClass, sqlConn, importID, typeDef, reconInfo, seqLogic, appList, bankList))
            {
                yield return item;
            }

        }



        /// <summary>
        /// Copies the event to a local first, so a subscriber removed after the null check cannot
        /// cause a null call. Handlers run one by one, and an exception in one stops the rest.
        /// </summary>
        public static void OnMatchCompleted(object sender, AutomatchEventArgs e)
        {
            EventHandler<AutomatchEventArgs> handler = MatchCompleted;
            if (handler != null)
            {
                foreach (Delegate _d in handler.GetInvocationList())
                {
                    ((EventHandler<AutomatchEventArgs>)_d)(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// Carries the yielded-result count, a success flag and whether the generic pass was enabled.
    /// </summary>
    public class AutomatchEventArgs : EventArgs
    {
        public AutomatchEventArgs(int count, bool success, bool useGeneric)
        {
            Count = count;
            Success = success;
            UseGeneric = useGeneric;
        }
        public int Count { get; set; }
        public bool Success { get; set; }
        public bool UseGeneric { get; set; }
    }
}
