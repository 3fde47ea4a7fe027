/*
 * Turns bank-row source strings into rule results and records the resulting adjustments for a
 * reconciliation run, using the Controller data classes against either a caller-supplied SQL
 * connection or one opened locally. MorphData passes a string through the business-layer
 * pre-processor and hands it to the adjustment MainProcessor, which resolves the string's stored
 * ID and yields one result per matching master rule. The second MainProcessor does the same for
 * transaction strings, but filters rules by the row's CR/DR type. The Exists, Get and Save helpers
 * each open and dispose their own connection to look up or insert source strings.
 * CreateAdjustmentRecord turns one applied rule into a work-table row plus an applied-adjustment
 * row, and every method reads the form's shared Criteria and _currentProcessID state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using EvtaNex.Shared;
using Logger = EvtaNex.Logging.Logger;

using TwoData = EvtaNex.Data;
using TwoExcpt = EvtaNex.Exceptions;
using TwoLogSys = EvtaNex.Logging;
using TwoShared = EvtaNex.Shared;
using TwoSql = EvtaNex.Sql;

using EzBankRec.DataModel;
using EzBankRec.DataModel.Models;

using DataMod = EzBankRec.DataModel.Models;

using Controller = EzBankRec.DataModel.Controllers;

using BAL = EzBankRec.BAL;

using DataModels = EzBankRec.DataModel.Models;



namespace EzBankRec.PAL
{
    using Common = EzBankRec.Common.Descriptor;

    public partial class DataEditorForm : System.Windows.Forms.Form, EvtaNex.ICallingForm
    {
        #region Process Code
        /// <summary>
        /// Applies the master rules to a pre-processed Adjustment Source String
        /// </summary>
        /// <returns>IEnumerable with FirstOrder Process Results</returns>
        private IEnumerable<RuleApplied> MainProcessor(SourceString postSourceString, SqlConnection sqlConn)
        {
            // Because this overload uses yield return, nothing here runs until the caller
            // enumerates the result, including this log line and every database call. So sqlConn
            // must still be open at that point, and enumerating twice repeats all the queries.
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            // Work on a clone so that replacing clonedPostString with the stored row below never
            // touches the caller's object.
            SourceString clonedPostString = (SourceString)postSourceString.Clone();
            RuleApplied resultApplied = new RuleApplied();
            Controller.SelreRioRulesMaster rule = new Controller.SelreRioRulesMaster();

            resultApplied.Result = clonedPostString.Value;
            resultApplied.ResultString = clonedPostString;

            try
            {
                // Resolve the stored ID of this checkbook's Adjustment string. If several rows
                // come back the last one wins; if none do, clonedPostString keeps the cloned ID
                // and value, and those are used for the rule lookup below.
                Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, clonedPostString.Value, Common.SourceStringTypes.Adjustment)
                    .ForEach(r =>
                    {
                        clonedPostString = new SourceString { ID = r.SourceStringID, Value = r.SourceString };
                    });
            }
            catch (Exception ex)
            {
                // Only this lookup is wrapped; failures in the rule queries below reach the
                // enumerating caller without being logged here.
                TwoLogSys.Logger.WriteLineException(ex, "MainProcessor");
                throw;
            }

            // When rules exist, one result is yielded per rule row, carrying the rule ID and that
            // rule's replacement string; for example, two rules for the ID produce two results.
            if (Controller.EbrRulesMaster.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, clonedPostString.ID))
            {
                foreach (Controller.SelreRioRulesMaster r in Controller.EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, clonedPostString.ID))
                {
                    SourceString newString = new SourceString();

                    // The replacement string is read by ID as an Adjustment string. If no row
                    // matches, newString stays a default SourceString and its Value and ID go into
                    // the result as they are.
                    Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, r.NewStringID, Common.SourceStringTypes.Adjustment)
                        .ForEach(s =>
                        {
                            newString = new SourceString { ID = s.SourceStringID, Value = s.SourceString };
                        });

                    yield return new DataMod.RuleApplied { RuleID = r.ID, Result = newString.Value, ResultString = newString  };
                }
            }
            else
            {
                // With no rule, a single pass-through result is yielded with Guid.Empty as the
                // rule ID, carrying the caller's original postSourceString rather than the clone
                // or the looked-up row.
                yield return new DataMod.RuleApplied { RuleID = Guid.Empty, Result = postSourceString.Value, ResultString = postSourceString  };
            }
        }

        /// <summary>
        /// Processes "Transaction" Source Strings by "TrxType"
        /// </summary>
        /// <param name="postSourceString">SourceString with ID (if present in SourceStrings Master Table) and Value properties</param>
        /// <param name="trxType">Transaction Type (CR/DR) of BankRow </param>
        /// <returns>IEnumerable with FirstOrder Process Results</returns>
        private IEnumerable<RuleApplied> MainProcessor(SqlConnection sqlConn, SourceString postSourceString, string trxType)
        {
            // Unlike the adjustment overload, this one runs eagerly and returns a filled list, so
            // all queries happen during the call and sqlConn may be closed afterwards.
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            SourceString clonedPostString = (SourceString)postSourceString.Clone();
            RuleApplied resultApplied = new RuleApplied();
            resultApplied.Result = clonedPostString.Value;
            resultApplied.ResultString = clonedPostString;

            // The bank row's CR/DR text is converted to a RulesTrxTypes value through the
            // ToEnumValue extension, and that value narrows the rule lookup to the one type.
            Common.RulesTrxTypes ruleTypes = trxType.ToEnumValue<Common.RulesTrxTypes, string>();

            List<RuleApplied> theResults = new List<RuleApplied>();

            // The string's ID is used as the caller gave it, with no stored-ID lookup first. With
            // no matching rules the returned list is empty, not a pass-through result.
            foreach (Controller.SelreRioRulesMaster r in Controller.EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, clonedPostString.ID, ruleTypes))
            {
                SourceString newString = new SourceString();

                // Same last-row-wins lookup as the adjustment overload: the rule's new string is
                // read by ID as an Adjustment string.
                Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, r.NewStringID, Common.SourceStringTypes.Adjustment)
                    .ForEach(s =>
                    {
                        newString = new SourceString { ID = s.SourceStringID, Value = s.SourceString };
                    });

                // Each result gets its own SourceString object, and results keep the order in
                // which the rule lookup returned them.
                theResults.Add(new DataMod.RuleApplied { RuleID = r.ID, Result = newString.Value, ResultString = newString});
            }

            return theResults;
        }

        [Obsolete("Not being Used", true)]
        private IEnumerable<RuleApplied> MainProcessor(string originalString, SqlConnection sqlConn, int bankRowID, Common.RulesTrxTypes trxType)
        {
            // Builds results from rules already applied to one bank row in the current process,
            // rather than from the master rules for the string.
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            // An original string not stored as an Adjustment string for this checkbook yields a
            // single pass-through result with Guid.Empty.
            if (Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, originalString, Common.SourceStringTypes.Adjustment))
            {
                var StringID = Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, originalString, Common.SourceStringTypes.Adjustment)
                    .Select(r => new SourceString { ID = r.SourceStringID, Value = r.SourceString })
                    .SingleOrDefault();

                // Yields one result per rule applied to bankRowID under _currentProcessID. An
                // applied rule with no matching master row for the checkbook yields the original
                // string instead.
                foreach (Controller.SelreRioRulesApplied ar in Controller.EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, _currentProcessID, bankRowID))
                {
                    if (Controller.EbrRulesMaster.Exists(Criteria.ConnClass, sqlConn, ar.RuleID, Criteria.CheckbookID))
                    {
                        Guid ruleID = new Guid();

                        string newString = string.Empty;
                        // The new-string values of every matching rule row are concatenated into
                        // one result, and ruleID ends as the ID of the last row visited. With no
                        // rows, ruleID stays the empty Guid and the result is an empty string.
                        foreach (Controller.SelreRioRulesMaster r in Controller.EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, ar.RuleID, Criteria.CheckbookID))
                        {
                            if (Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, r.NewStringID, Common.SourceStringTypes.Adjustment))
                            {
                                // SingleOrDefault throws if the ID matches more than one string
                                // row.
                                var NewStringID = Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, r.NewStringID, Common.SourceStringTypes.Adjustment)
                                    .Select(rs => new SourceString { ID = rs.SourceStringID, Value = rs.SourceString })
                                    .SingleOrDefault();

                                // Values are joined with no separator; for example, "AB" followed
                                // by "CD" gives "ABCD".
                                newString = newString + NewStringID.Value;
                            }

                            ruleID = r.ID;
                        }

                        yield return new DataMod.RuleApplied { RuleID = ruleID, Result = newString };
                    }
                    else
                    {
                        yield return new DataMod.RuleApplied { RuleID = Guid.Empty, Result = originalString };
                    }
                }
            }
            else
            {
                yield return new DataMod.RuleApplied { RuleID = Guid.Empty, Result = originalString };
            }
        }

        /// <returns>IEnumerable with FirstOrder Process Results</returns>
        private IEnumerable<RuleApplied> MorphData(SqlConnection sqlConn, SourceString sourceString)
        {
            // Exceptions from pre-processing are logged and rethrown here. Exceptions raised while
            // the returned sequence is enumerated happen later, outside this try block.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The business layer pre-processes the string for this checkbook before any master
                // rule is consulted.
                SourceString preProcessor = BAL::StringProcessor.GetPreProcessorResults(sourceString, sqlConn, Criteria.ConnClass, Criteria.CheckbookID);

                // Returns the deferred adjustment-rule sequence, which the caller must enumerate
                // while sqlConn is still open.
                return MainProcessor(preProcessor, sqlConn);
            }
            catch (Exception e)
            {
                TwoLogSys.Logger.WriteLineException(e, "MorphData");
                throw;
            }
        }

        private bool ExistsSourceString(string value, Common.SourceStringTypes stringType)
        {
            // Checks by text within the current checkbook, opening and disposing its own
            // connection on each call.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (SqlConnection sqlConn = TwoData.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                {
                    // The result is read before the using block disposes the connection.
                    return Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, value, stringType);
                }
            }
            catch (Exception ex)
            {
                TwoLogSys.Logger.WriteLineException(ex, "ExistsSourceString");
                throw;
            }
        }

        private bool ExistsSourceString(Guid stringID, Common.SourceStringTypes stringType)
        {
            // Checks by primary key only; unlike the text overload, no checkbook ID is passed.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (SqlConnection sqlConn = TwoData.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                {
                    return Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, stringID, stringType);
                }
            }
            catch (Exception ex)
            {
                TwoLogSys.Logger.WriteLineException(ex, "ExistsSourceString");
                throw;
            }
        }

        /// <summary>
        /// Get SourceString object by passing the ID and StringType
        /// </summary>
        /// <param name="stringID">Primary Key</param>
        /// <param name="stringType">1 = Adjustment, 2 = Transaction</param>
        /// <returns>SourceString</returns>
        private SourceString GetSourceString(Guid stringID, Common.SourceStringTypes stringType)
        {
            // Returns null when the ID is not stored for that type, so callers must check for
            // null. The Exists call and the Get call are two separate queries on the same
            // connection.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (SqlConnection sqlConn = TwoData.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                {
                    if (Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, stringID, stringType))
                    {
                        // SingleOrDefault throws InvalidOperationException if more than one row
                        // matches.
                        return Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, stringID, stringType)
                            .Select(r => new SourceString { ID = r.SourceStringID, Value = r.SourceString })
                            .SingleOrDefault();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                TwoLogSys.Logger.WriteLineException(ex, "GetSourceString");
                throw;
            }
        }

        /// <summary>
        /// Get SourceString object by passing the value and StringType
        /// </summary>
        /// <param name="value">Source String</param>
        /// <param name="stringType">1 = Adjustment, 2 = Transaction</param>
        /// <returns>SourceString</returns>
        private SourceString GetSourceString(string value, Common.SourceStringTypes stringType)
        {
            // Looks up by text within the current checkbook and returns null when the text is not
            // found.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (SqlConnection sqlConn = TwoData.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                {
                    if (Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, value, stringType))
                    {
                        // This Get overload already yields SourceString objects, so no projection
                        // is needed; more than one match makes SingleOrDefault throw.
                        return Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, stringType, Criteria.CheckbookID, value)
                            .SingleOrDefault();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                TwoLogSys.Logger.WriteLineException(ex, "GetSourceString");
                throw;
            }
        }

        /// <summary>
        /// Saves a SourceString of type (Adjustment = 1)
        /// </summary>
        /// <param name="text">SourceString Value</param>
        private SourceString SaveSourceString(string text)
        {
            // Saving by text is repeatable: the first call for a string inserts it, and later
            // calls return the stored row with its original ID.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The connection here is built through SqlHelper rather than Connectivity, with
                // the same two flags as the other helpers.
                using (SqlConnection sqlConn = TwoSql.SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                {
                    // A fresh GUID is generated on every call but used only when the string is
                    // new; saving "FEE" twice returns the same stored ID both times.
                    Guid id = System.Guid.NewGuid();
                    if (!(Controller.EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, text, Common.SourceStringTypes.Adjustment)))
                    {
                        // The new row is stored under the current checkbook, with the Adjustment
                        // type cast to a byte.
                        Controller.EbrSourceStringsMaster.Write(Criteria.ConnClass, sqlConn, new Controller.SelreRioDataEditorSourceString
                        {
                            CheckBookID = Criteria.CheckbookID,
                            SourceString = text,
                            SourceStringID = id,
                            StringType = (byte)Common.SourceStringTypes.Adjustment
                        });

                        return new DataMod.SourceString { ID = id, Value = text };
                    }
                    else
                    {
                        // When the text is already stored, the existing row is returned, so no
                        // second row is written for the same checkbook and text.
                        return Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, text, Common.SourceStringTypes.Adjustment)
                            .Select(r => new DataMod.SourceString { ID = r.SourceStringID, Value = r.SourceString })
                            .SingleOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, "SaveSourceString");
                throw;
            }
        }

        /// <summary>
        /// Creates a GP Bank Reconcile Work Record for an applied rule
        /// </summary>
        /// <param name="appliedRule">EbrRulesApplied Record holding the bank row</param>
        /// <returns>integer array of [0] - LinkID and [1] GP Sequence Number</returns>
        private int[] CreateAdjustmentRecord(SqlConnection sqlConn, Controller.SelreRioRulesMaster ruleMaster, Controller.SelreRioRulesApplied appliedRule)
        {
            // Requires the bank row to exist in the work data for _currentProcessID. With a zero
            // net amount it returns { -1, 0 } and writes nothing, so callers can test element 0
            // for -1.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                int nextGPSequenceNumber = 0;
                string nextAdjustmentNumber = String.Empty;
                int nextLinkIDNumber = 0;

                Controller.SelreRioBankTransaction bankTrx;
                if (Controller.EbrBankTransactionsWork.Exists(Criteria.ConnClass, sqlConn, _currentProcessID, appliedRule.BankRowID))
                {
                    // SingleOrDefault throws if the process and bank row match more than one work
                    // row.
                    bankTrx = Controller.EbrBankTransactionsWork.Get(Criteria.ConnClass, sqlConn, _currentProcessID, appliedRule.BankRowID).SingleOrDefault();
                }
                else
                {
                    throw new TwoExcpt::DataSetEmptyException(typeof(Controller.SelreRioBankTransaction).Name);
                }

                // A net of zero means there is nothing to adjust; for example, credit 50 and debit
                // 50.
                if ((bankTrx.CreditAmount - bankTrx.DebitAmount) == 0)
                {
                    return new int[] { -1, 0 };
                }

                EzBankRec.DataModel.Models.SourceString newString = null;

                // The rule's new string becomes the GP description and is expected to exist.
                // Without a row, newString stays null and building DSCRIPTN then throws.
                Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, Common.SourceStringTypes.Adjustment, ruleMaster.NewStringID)
                    .ForEach(r => { newString = r; });

                // The type stays SALES unless debit exceeds credit: debit 100 and credit 0 gives
                // MISCDEPOSIT, while credit 25 and debit 0 stays SALES. Equal amounts have already
                // returned above.
                Common.CMTrxTypes gpTrxType = Common.CMTrxTypes.SALES;
                if ((bankTrx.DebitAmount - bankTrx.CreditAmount) > 0)
                {
                    gpTrxType = Common.CMTrxTypes.MISCDEPOSIT;
                }

                // All three numbers are fetched before either check below, and the link number
                // itself is never checked.
                nextAdjustmentNumber = GetNextAdjustmentDocNumber(sqlConn, gpTrxType);
                nextGPSequenceNumber = GetNextGPSequenceNumber(sqlConn, gpTrxType);
                nextLinkIDNumber = GetNexLinkNumber(sqlConn);

                // An empty document number or a zero sequence number stops the method before
                // anything is written.
                if (String.IsNullOrEmpty(nextAdjustmentNumber))
                {
                    throw new TwoExcpt::OutOfRangeException("nextAdjustmentNumber");
                }

                if (nextGPSequenceNumber == 0)
                {
                    throw new TwoExcpt::OutOfRangeException("nextGPSequencNumber");
                }

                // The sequence number fills both CMRECNUM and SEQNUMBR. Debit 100 with credit 0
                // gives ClrdAmt 100, DepAmt 100 and TRXAMNT 0; credit 25 with debit 0 gives
                // ClrdAmt 25, DepAmt 0 and TRXAMNT 25. DSCRIPTN is the trimmed string cut to at
                // most 30 characters, so a 42-character value keeps its first 30 and a
                // 12-character value is kept whole.
                Controller.TWO_BankTrxRec_WORK workRec = new Controller.TWO_BankTrxRec_WORK
                {
                    ACTINDX = ruleMaster.AccountIndex,
                    CHEKBKID = Criteria.CheckbookID,
                    CMRECNUM = nextGPSequenceNumber,
                    ClrdAmt = Math.Abs(bankTrx.DebitAmount - bankTrx.CreditAmount),
                    DepAmt = Math.Abs(bankTrx.DebitAmount),
                    TRXAMNT = Math.Abs(bankTrx.CreditAmount),
                    TRXTYPE = (short)gpTrxType,
                    clearedate = bankTrx.TransactionDate,
                    DOCNUMBR = nextAdjustmentNumber,
                    DSCRIPTN = newString.Value.Trim().Substring(0, 30 <= newString.Value.Trim().Length ? 30 : newString.Value.Trim().Length),
                    Import_ID = string.Empty,
                    LinkID = nextLinkIDNumber,
                    RANKINGVALUE = new decimal(5),
                    RECONUM = Criteria.ReconClass.ReconNumber,
                    SEQNUMBR = nextGPSequenceNumber,
                    TRXDATE = bankTrx.TransactionDate,
                };

                // The work row is written first. The applied-adjustment row below records which
                // rule produced it by storing the same sequence number as GPRowID.
                Controller.BankRecTrxsWork.Write(Criteria.ConnClass, sqlConn, workRec);

                Controller.SelreRioAdjustmentsApplied appliedAdj = new Controller.SelreRioAdjustmentsApplied
                {
                    CheckBookID = Criteria.CheckbookID,
                    ProcessID = _currentProcessID,
                    RuleID = ruleMaster.ID,
                    GPRowID = nextGPSequenceNumber
                };

                Controller.EbrAdjustmentsApplieds.Write(Criteria.ConnClass, sqlConn, appliedAdj);

                // Element 0 is the link ID and element 1 the GP sequence number, the same shape as
                // the zero-net return.
                return new int[] { nextLinkIDNumber, nextGPSequenceNumber };
            }
            catch (Exception ex)
            {
                // Any failure, including the empty-data and out-of-range exceptions above, is
                // logged under this method's name and rethrown unchanged.
                EvtaNex.Logging.Logger.WriteLineException(ex, "CreateAdjustmentRecord");
                throw;
            }
        }

        /// <summary>
        /// Creates the Adjustment Records in the Bank Reconcile Work Table for persisting
        /// </summary>
        [Obsolete("Not creating in mass, needs to be tied to a bank record ", true)]
        private void CreateAdjustmentRecords(SqlConnection sqlConn)
        {
            // This is the bulk form of CreateAdjustmentRecord: it walks every applied rule for the
            // checkbook rather than a single bank row.
            Logger.WriteLine(Common.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                int nextGPSequenceNumber = 0;
                string nextAdjustmentNumber = String.Empty;
                int nextLinkIDNumber = 0;



                // Applied rules are joined to master rules on RuleID = ID, and only rules with a
                // nonzero AccountIndex go on to produce work rows.
                foreach (var r in Controller.EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID)
                    .Join(Controller.EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID),
                        A => A.RuleID,
                        R => R.ID,
                        (A, R) => new { Applieds = A, Rules = R })
                    .Where(r => r.Rules.AccountIndex != 0))
                {
                    Controller.SelreRioBankTransaction bankTrx;
                    if (Controller.EbrBankTransactionsWork.Exists(Criteria.ConnClass, sqlConn, _currentProcessID, r.Applieds.BankRowID))
                    {
                        bankTrx = Controller.EbrBankTransactionsWork.Get(Criteria.ConnClass, sqlConn, _currentProcessID, r.Applieds.BankRowID).SingleOrDefault();
                    }
                    else
                    {
                        // A missing bank row stops the whole loop with an exception, while a zero
                        // net amount only skips that row.
                        throw new TwoExcpt::DataSetEmptyException(typeof(Controller.SelreRioBankTransaction).Name);
                    }

                    if ((bankTrx.CreditAmount - bankTrx.DebitAmount) == 0)
                    {
                        continue;
                    }

                    EzBankRec.DataModel.Models.SourceString newString = null;

                    Controller.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, Common.SourceStringTypes.Adjustment, r.Rules.NewStringID)
                        .ForEach(s => { newString = s; });

                    // The type follows the same rule as the single-row method: MISCDEPOSIT only
                    // when debit exceeds credit.
                    Common.CMTrxTypes gpTrxType = Common.CMTrxTypes.SALES;
                    if ((bankTrx.DebitAmount - bankTrx.CreditAmount) > 0)
                    {
                        gpTrxType = Common.CMTrxTypes.MISCDEPOSIT;
                    }

                    nextAdjustmentNumber = GetNextAdjustmentDocNumber(sqlConn, gpTrxType);
                    nextGPSequenceNumber = GetNextGPSequenceNumber(sqlConn, gpTrxType);
                    nextLinkIDNumber = GetNexLinkNumber(sqlConn);

                    if (String.IsNullOrEmpty(nextAdjustmentNumber))
                    {
                        throw new TwoExcpt::OutOfRangeException("nextAdjustmentNumber");
                    }

                    if (nextGPSequenceNumber == 0)
                    {
                        throw new TwoExcpt::OutOfRangeException("nextGPSequencNumber");
                    }

                    // The record is built as in CreateAdjustmentRecord, except that RANKINGVALUE
                    // is 0 here.
                    Controller.TWO_BankTrxRec_WORK workRec = new Controller.TWO_BankTrxRec_WORK
                    {
                        ACTINDX = r.Rules.AccountIndex,
                        CHEKBKID = Criteria.CheckbookID,
                        CMRECNUM = nextGPSequenceNumber,
                        ClrdAmt = Math.Abs(bankTrx.DebitAmount - bankTrx.CreditAmount),
                        DepAmt = Math.Abs(bankTrx.DebitAmount),
                        TRXAMNT = Math.Abs(bankTrx.CreditAmount),
                        TRXTYPE = (short)gpTrxType,
                        clearedate = bankTrx.TransactionDate,
                        DOCNUMBR = nextAdjustmentNumber,
                        DSCRIPTN = newString.Value.Trim().Substring(0, 30 <= newString.Value.Trim().Length ? 30 : newString.Value.Trim().Length),
                        Import_ID = string.Empty,
                        LinkID = nextLinkIDNumber,
                        RANKINGVALUE = new decimal(0),
                        RECONUM = Criteria.ReconClass.ReconNumber,
                        SEQNUMBR = nextGPSequenceNumber,
                        TRXDATE = bankTrx.TransactionDate,
                    };

                    Controller.BankRecTrxsWork.Write(Criteria.ConnClass, sqlConn, workRec);

                    // The rule ID comes from the applied row; the sequence number links this
                    // record to the work row just written.
                    Controller.SelreRioAdjustmentsApplied appliedAdj = new Controller.SelreRioAdjustmentsApplied
                    {
                        CheckBookID = Criteria.CheckbookID,
                        ProcessID = _currentProcessID,
                        RuleID = r.Applieds.RuleID,
                        GPRowID = nextGPSequenceNumber
                    };

                    Controller.EbrAdjustmentsApplieds.Write(Criteria.ConnClass, sqlConn, appliedAdj);
                }
            }
            catch (Exception e)
            {
                // Any failure in the loop is logged under this method's name and rethrown.
                TwoLogSys.Logger.WriteLineException(e, "CreateAdjustmentRecords");
                throw;
            }
        }
        #endregion
    }
}
