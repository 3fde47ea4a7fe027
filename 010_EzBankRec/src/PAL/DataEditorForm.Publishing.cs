/*
 * Publishes a reconciliation's bank transactions into the import work table within one
 * transaction. PublishData opens a connection and a TransactionScope, then calls
 * DeleteEzBankBankRecords to undo and clear earlier published rows. It then calls
 * MoveBankTrxsToEzBankImportsTableNew to write one fresh import row per bank transaction. Undoing
 * relies on ReverseGPAdjustment and ReverseLinks, which reset link and cleared fields on GP and
 * bank work rows and remove matching temp rows. When a bank row's rule has a nonzero account
 * index, an adjustment is created and a matching row ties the bank row to its GP sequence number.
 * The data methods draw the checkbook ID, recon number and connection class from Criteria, log
 * their start, and rethrow any exception after logging it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using EzBankRec.Common;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.BAL;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Logging;
using EvtaNex.Shared;
using System.Data.SqlClient;
using EvtaNex.Sql;
using System.Transactions;
using System.Linq;
using RequiredProperties = EvtaNex.Common.RequiredProperties;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        #region Delete Methods

        /// <summary>
        /// Runs inside PublishData's transaction. It first reverses what the previous publish
        /// created, then bulk-deletes the bookkeeping rows. The reversals read the
        /// applied-adjustment and matching rows before they are deleted, so the order of the first
        /// two steps and the last three cannot be swapped.
        /// </summary>
        private void DeleteEzBankBankRecords(SqlConnection sqlConn)
        {
            // Logs the method name and declaring type at entry. The catch block below logs the
            // exception and rethrows with "throw;" so callers still see the original stack trace.
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // Each applied adjustment for the checkbook is reversed: its links are undone and
                // its GP transaction work rows are deleted.
                EbrAdjustmentsApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID).ForEach(r => ReverseGPAdjustment(sqlConn, r));
                // Any links left in the matching temp table for this recon number are then
                // reversed, resetting both the GP and bank sides to unlinked.
                BankRecTrxMatchingTemp.Get(Criteria.ConnClass, sqlConn, Criteria.ReconClass.ReconNumber)
                                      .ForEach(r => ReverseLinks(sqlConn, r));
                // The applied-adjustment rows are removed by the current process ID, the matching
                // rows by recon number, and the import work rows by checkbook. The later import
                // therefore starts from an empty table for this checkbook.
                EbrAdjustmentsApplieds.Delete(Criteria.ConnClass, sqlConn, _currentProcessID);
                BankRecTrxMatchingTemp.Delete(Criteria.ConnClass, sqlConn, Criteria.ReconClass.ReconNumber);
                BankRecTrxImportsWork.Delete(Criteria.ConnClass, sqlConn, Criteria.CheckbookID);
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion Delete Methods

        #region Get Methods

        private AccountNumber GetAccountFromMask(SqlConnection sqlConn, string accountNumberMask)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // Starts at -1 and is overwritten with CMPANYID by each row the company lookup
                // yields, so the last row visited wins.
                int companyid = -1;
                SYCompanyMaster.Get(Criteria.ConnClass, sqlConn, Criteria.ConnClass.Database).IsEmpty(true).ForEach(r => companyid = r.CMPANYID);
                // Single quotes in the trimmed checkbook ID are doubled so the value stays inside
                // the quoted SQL literal.
                string sSql = string.Format("SELECT AccountIndex FROM SelreRioAccountMaskResolution WHERE CompanyID = {0} AND CheckBookID = '{1}'", companyid, Criteria.CheckbookID.Trim().Replace("'", "''"));
                var accountIndex = SqlHelper.SqlExecuteQuery<int>(sqlConn, sqlConn.State, Criteria.ConnClass.Database, sSql).SingleOrDefault();
                return null;
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        private int GetNexLinkNumber(SqlConnection sqlConn)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // Returns whatever the temp matching table's Max yields for the current recon
                // number. No increment is applied here.
                return BankRecTrxMatchingTemp.Max(Criteria.ConnClass, sqlConn, Criteria.ReconClass.ReconNumber);
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds a 20-character document number from the transaction type's abbreviation and the
        /// next number in the setup row, then advances that counter. Because the counter is written
        /// back on the caller's connection, it is rolled back together with the rest of the publish
        /// if the transaction does not complete.
        /// </summary>
        private string GetNextAdjustmentDocNumber(SqlConnection sqlConn, CMTrxTypes cmTrxType)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                using (EzBankRec.DataModel.Controllers.CompanyDataClassesDataContext dc = new CompanyDataClassesDataContext(sqlConn))
                {
                    // Both lookups expect one row. If either is missing, SingleOrDefault yields
                    // null and the dereference below throws, which the catch logs and rethrows.
                    var cmDocAbbreviation = CMTransactionSetup.Get(Criteria.ConnClass, sqlConn, cmTrxType).SingleOrDefault();
                    var cmAdjustableEntries = CMSetup.Get(Criteria.ConnClass, sqlConn).SingleOrDefault();
                    var sResult = cmDocAbbreviation.DOCABREV.Trim();
                    var iNextNumber = cmAdjustableEntries.NXTNUM.ToString().Trim();
                    // Pads with zeros between abbreviation and number to reach 20 characters.
                    // Example: "ADJ" and NXTNUM 42 give 20 - 3 - 2 = 15 zeros, so
                    // "ADJ00000000000000042". If the two parts together exceed 20 characters, the
                    // count is negative and the string constructor throws
                    // ArgumentOutOfRangeException.
                    sResult = sResult + new string('0', 20 - sResult.Length - iNextNumber.Length) + iNextNumber;
                    // The counter is bumped and saved only after the number has been composed, so
                    // the returned value is the one read, not the incremented one.
                    cmAdjustableEntries.NXTNUM = cmAdjustableEntries.NXTNUM + 1;
                    CMSetup.Write(Criteria.ConnClass, sqlConn, cmAdjustableEntries);
                    return sResult;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Picks a sequence number above both the CM reconcile adjustments for this checkbook and
        /// recon and the GP transaction work rows.
        /// </summary>
        private int GetNextGPSequenceNumber(SqlConnection sqlConn, CMTrxTypes cmTrxType)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                int maxCMTransactionSequenceNumber = 0;
                decimal maxGPTransactionSequenceNumber = 0;
                using (EzBankRec.DataModel.Controllers.CompanyDataClassesDataContext dc = new CompanyDataClassesDataContext(sqlConn))
                {
                    maxCMTransactionSequenceNumber = CMReconcileAdustments.Max(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, Criteria.ReconClass.ReconNumber);
                    maxGPTransactionSequenceNumber = BankRecTrxsWork.Max(Criteria.ConnClass, sqlConn);
                    // The decimal maximum is truncated to int before comparing. Example: CM max
                    // 100 and GP max 250.0 give Math.Max(100, 250) + 16384 = 16634.
                    return Math.Max(maxCMTransactionSequenceNumber, (int)maxGPTransactionSequenceNumber) + 16384;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion Get Methods
        #region Move Methods
        /// <summary>
        /// The true argument turns any call to this method into a compile error. The live path is
        /// MoveBankTrxsToEzBankImportsTableNew.
        /// </summary>
        [Obsolete("Use the New Method", true)]
        private void MoveBankTrxsToEzBankImportsTable(SqlConnection sqlConn)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // The same timestamp is stamped on every row written in this run, so all rows from
                // one call share one Import_ID.
                var importID = DateTime.Now.ToString("yyyyMMddhhmmss");
                foreach (var item in EbrBankTransactionsWork.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID))
                {
                    TWO_BankTrxImports_WORK record = null;
                    SelreRioRulesApplied appliedRule = null;
                    SelreRioRulesMaster ruleMaster = null;
                    SourceString origString = null;
                    SourceString newString = null;
                    // The applied rule is matched by process ID and the bank row's sequence
                    // number. If none is found, the row takes the unmatched branch.
                    EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, _currentProcessID, item.SEQNUMBR).ForEach(r => appliedRule = r);
                    if (appliedRule!=null)
                    {//This is a matched rule
                        EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, appliedRule.RuleID, Criteria.CheckbookID).ForEach(r => ruleMaster = r);
                        EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Description, ruleMaster.OriginalStringID).ForEach(r => origString = r);
                        EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Description, ruleMaster.NewStringID).ForEach(r => newString = r);
                        // A first element of -1 means no adjustment; it stays that way when the
                        // rule has no account index.
                        var adjustmentData = new int[2] { -1, 0 };
                        if (ruleMaster.AccountIndex!=0)
                        {//Create adjustment record entries

                            adjustmentData = CreateAdjustmentRecord(sqlConn, ruleMaster, appliedRule);
                        }
                        int linkID = 0;
                        int gp_sequenceNumber = 0;
                        if (adjustmentData!=null && adjustmentData[0]!=-1)
                        {
                            linkID = adjustmentData[0];
                            gp_sequenceNumber = adjustmentData[1];
                        }
                        record = new TWO_BankTrxImports_WORK()
                        {
                            CHEKBKID = Criteria.CheckbookID.Trim(),
                            DepAmt = item.DebitAmount,
                            DOCNUMBR = ruleMaster.SwapValues
                                        ? newString.Value.Trim().Substring(0, Math.Min(20, newString.Value.Trim().Length))
                                        : item.CheckNumber.Trim().Substring( 0, Math.Min(20, item.CheckNumber.Trim().Length)),
                            DSCRIPTN = ruleMaster.SwapValues
                                       ? origString.Value.Substring(0, Math.Min(30, origString.Value.Trim().Length))
                                       : newString.Value.Trim().Substring(0, Math.Min(30, newString.Value.Trim().Length)),
                            Import_ID = importID,
                            LinkID = linkID,
                            RANKINGVALUE = 0,
                            ReconStat = linkID == 0 ? (short)0 : (short)1,
                            SEQNUMBR = item.SEQNUMBR,
                            TRXAMNT = item.CreditAmount,
                            TRXDATE = item.TransactionDate,
                            TRXTYPESTRING = item.TransType.Trim()
                        };
                        if (record.LinkID != 0)
                        {
                            TWO_BankTrxMatching_TEMP matchingRecord = new TWO_BankTrxMatching_TEMP()
                                                                        {
                                                                            RECONUM = Criteria.ReconClass.ReconNumber,
                                                                            LinkID = record.LinkID,
                                                                            BankSequenceNumber = record.SEQNUMBR,
                                                                            GPSequenceNumber = adjustmentData[1],
                                                                            RCRDTYPE = 1
                                                                        };
                            BankRecTrxMatchingTemp.Write(Criteria.ConnClass, sqlConn, matchingRecord);
                        }
                    }
                    else
                    {//The rule didn't match. no post processing required
                        // Unmatched rows run the description through the string preprocessor so
                        // their description text still gets the preprocessor's cleanup.
                        newString = StringProcessor.GetPreProcessorResults(
                                new SourceString() { Value = item.Descripton },
                                sqlConn,
                                Criteria.ConnClass,
                                Criteria.CheckbookID);
                        string docNumber = item.CheckNumber.Trim().Substring(0, Math.Min(20, item.CheckNumber.Trim().Length));
                        record = new TWO_BankTrxImports_WORK()
                        {
                            CHEKBKID = Criteria.CheckbookID.Trim(),
                            DepAmt = item.DebitAmount,
                            DOCNUMBR = string.IsNullOrEmpty(docNumber)
                                        ? newString.Value.Trim().Substring(0, Math.Min(20, newString.Value.Trim().Length))
                                        : docNumber,
                            DSCRIPTN = newString.Value.Trim().Substring(0, Math.Min(30, newString.Value.Trim().Length)),
                            Import_ID = importID,
                            LinkID = 0,
                            RANKINGVALUE = 0,
                            ReconStat = 0,
                            SEQNUMBR = item.SEQNUMBR,
                            TRXAMNT = item.CreditAmount,
                            TRXDATE = item.TransactionDate,
                            TRXTYPESTRING = item.TransType.Trim()
                        };
                    }//End of rule matched or not matched
                    BankRecTrxImportsWork.Write(Criteria.ConnClass, sqlConn, record);
                }//End of transactions loop.
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, "MoveBankTrxsToEzBankImportsTable");
                throw;
            }
        }

        /// <summary>
        /// Reads bank rows from a view that already carries the rule ID and the filtered and
        /// post-processed strings. For each row it writes one import work row and, when an
        /// adjustment links the row, a matching temp row. All writes go through the caller's
        /// connection.
        /// </summary>
        private void MoveBankTrxsToEzBankImportsTableNew(SqlConnection sqlConn)
        {
            // Uses the Messages class from EvtaNex.Common.Descriptor, pre-formatted with
            // string.Format, rather than the format-argument overload the other methods use.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
            try
            {
                var importID = DateTime.Now.ToString("yyyyMMddhhmmss");
                foreach (var item in EbrViewBankTransactions.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID))
                {
                    TWO_BankTrxImports_WORK record = new TWO_BankTrxImports_WORK();
                    SelreRioRulesApplied appliedRule = null;
                    SelreRioRulesMaster ruleMaster = null;
                    // An empty Guid marks a bank row with no rule; any other value sends it
                    // through the rule branch.
                    if (item.RuleID != Guid.Empty)
                    {
                        // Loads the rule master for this rule and checkbook, passing the rule ID
                        // text to IsEmpty. If no row comes back, ruleMaster stays null and the
                        // AccountIndex read below throws.
                        EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, item.RuleID, Criteria.CheckbookID)
                                      .IsEmpty(String.Format("RuleID: {0}", item.RuleID))
                                      .ForEach(r => ruleMaster = r);

                        // The applied-rule row is looked up by process ID and bank row ID. It may
                        // stay null and is passed to CreateAdjustmentRecord as is.
                        EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, _currentProcessID, item.BankRowID).
                            ForEach(r => appliedRule = r);

                        var adjustmentData = new int[2] { -1, 0 };
                        // Only rules that name a GL account create an adjustment. Element 0 of the
                        // result is the link ID and element 1 the GP sequence number.
                        if (ruleMaster.AccountIndex != 0)
                        {//Create adjustment record entries
                            adjustmentData = CreateAdjustmentRecord(sqlConn, ruleMaster, appliedRule);
                        }
                        int linkID = 0;
                        int gp_sequenceNumber = 0;
                        // A null result or a -1 link ID both leave linkID at 0. This makes the row
                        // unlinked, with ReconStat 0 below.
                        if (adjustmentData != null && adjustmentData[0] != -1)
                        {
                            linkID = adjustmentData[0];
                            gp_sequenceNumber = adjustmentData[1];
                        }
                        // Under SwapValues the post-processed text becomes the document number and
                        // the filtered text the description. Otherwise the check number is the
                        // document number and the post-processed text the description. Example: a
                        // 25-character check number keeps its first 20 characters.
                        record = new TWO_BankTrxImports_WORK()
                        {
                            CHEKBKID = Criteria.CheckbookID.Trim(),
                            DepAmt = item.DebitAmount,
                            DOCNUMBR = ruleMaster.SwapValues
                                        ? item.PostProcessorString.Trim().Substring(0, Math.Min(20, item.PostProcessorString.Trim().Length))
                                        : item.CheckNumber.Trim().Substring(0, Math.Min(20, item.CheckNumber.Trim().Length)),
                            DSCRIPTN = ruleMaster.SwapValues
                                       ? item.FilteredString.Substring(0, Math.Min(30, item.FilteredString.Trim().Length))
                                       : item.PostProcessorString.Trim().Substring(0, Math.Min(30, item.PostProcessorString.Trim().Length)),
                            Import_ID = importID,
                            LinkID = linkID,
                            RANKINGVALUE = 0,
                            ReconStat = linkID == 0 ? (short)0 : (short)1,
                            SEQNUMBR = item.BankRowID,
                            TRXAMNT = item.CreditAmount,
                            TRXDATE = item.TransactionDate,
                            TRXTYPESTRING = item.TransTypeString
                        };
                        // A linked row also gets a matching temp row pairing its bank sequence
                        // (the BankRowID) with the adjustment's GP sequence number under the
                        // current recon number. ReverseLinks later uses this row to undo the link.
                        if (record.LinkID != 0)
                        {
                            TWO_BankTrxMatching_TEMP matchingRecord = new TWO_BankTrxMatching_TEMP()
                            {
                                RECONUM = Criteria.ReconClass.ReconNumber,
                                LinkID = record.LinkID,
                                BankSequenceNumber = record.SEQNUMBR,
                                GPSequenceNumber = adjustmentData[1],
                                RCRDTYPE = 1
                            };
                            BankRecTrxMatchingTemp.Write(Criteria.ConnClass, sqlConn, matchingRecord);
                        }
                    }
                    else
                    {//The rule didn't match. no post processing required
                        // When the trimmed check number is empty, the document number falls back
                        // to the first 20 characters of the post-processed text.
                        string docNumber = item.CheckNumber.Trim().Substring(0, Math.Min(20, item.CheckNumber.Trim().Length));
                        record = new TWO_BankTrxImports_WORK()
                        {
                            CHEKBKID = Criteria.CheckbookID.Trim(),
                            DepAmt = item.DebitAmount,
                            DOCNUMBR = string.IsNullOrEmpty(docNumber)
                                        ? item.PostProcessorString.Trim().Substring(0, Math.Min(20, item.PostProcessorString.Trim().Length))
                                        : docNumber,
                            DSCRIPTN = item.PostProcessorString.Trim().Substring(0, Math.Min(30, item.PostProcessorString.Trim().Length)),
                            Import_ID = importID,
                            LinkID = 0,
                            RANKINGVALUE = 0,
                            ReconStat = 0,
                            SEQNUMBR = item.BankRowID,
                            TRXAMNT = item.CreditAmount,
                            TRXDATE = item.TransactionDate,
                            TRXTYPESTRING = item.TransTypeString
                        };
                    }//End of rule matched or not matched
                    // Written once per bank row, in either branch.
                    BankRecTrxImportsWork.Write(Criteria.ConnClass, sqlConn, record);
                }//End of transactions loop.
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, "MoveBankTrxsToEzBankImportsTableNew");
                throw;
            }
        }
        #endregion Move Methods

        private void PublishData()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // The connection and the TransactionScope are disposed in reverse order. If either
                // step throws, Complete is never reached and disposing the scope rolls back the
                // deletes, reversals, counter updates and inserts together.
                using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                using (TransactionScope trx = SqlHelper.BuildTransactionScope(Criteria.ConnClass))
                {
                    // Reversal and clearing must run before the import, or rows and links from the
                    // earlier publish would remain beside the new ones.
                    DeleteEzBankBankRecords(sqlConn);
                    MoveBankTrxsToEzBankImportsTableNew(sqlConn);
                    trx.Complete();
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #region Reverse Methods

        //Reverse GP Adjustment
        private bool ReverseGPAdjustment(SqlConnection sqlConn, SelreRioAdjustmentsApplied appliedRecord)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                #region Remove Stranded Links
                //start by getting all the links associated with this GPRowID (Should Be only one)
                BankRecTrxMatchingTemp.Get(Criteria.ConnClass, sqlConn, Criteria.ReconClass.ReconNumber, appliedRecord.GPRowID)
                    .ForEach(r => ReverseLinks(sqlConn, r));
                #endregion Remove Stranded Links

                #region Remove the Bank Transaction Record
                // Deletion runs after the unlinking so ReverseLinks can still find the GP row
                // through the matching record.
                BankRecTrxsWork.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, appliedRecord.GPRowID)
                    .ForEach(r => BankRecTrxsWork.Delete(Criteria.ConnClass, sqlConn, r));
                #endregion Remove the Bank Transaction Record

                return true;
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        //Reverse Links
        private void ReverseLinks(SqlConnection sqlConn, TWO_BankTrxMatching_TEMP trxMatchingRecord)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                #region This Cannot be done in Dexterity here. Just data prep
                //Fix GP Transaction File
                foreach (var item in BankRecTrxsWork.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, (int)trxMatchingRecord.GPSequenceNumber))
                {
                    // Link ID 0, a clear date of 1900-01-01 and a cleared amount of 0 return the
                    // GP row to its uncleared state.
                    item.LinkID = 0;
                    item.clearedate = new DateTime(1900, 1, 1);
                    item.ClrdAmt = 0.0000M;
                    BankRecTrxsWork.Write(Criteria.ConnClass, sqlConn, item);
                }
                //Fix Bank Work File
                foreach (var item in BankRecTrxImportsWork.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, (int)trxMatchingRecord.BankSequenceNumber))
                {
                    // LinkID 0 and ReconStat 0 match the values
                    // MoveBankTrxsToEzBankImportsTableNew gives unlinked rows.
                    item.LinkID = 0;
                    item.ReconStat = 0;
                    BankRecTrxImportsWork.Write(Criteria.ConnClass, sqlConn, item);
                }
                #endregion This Cannot be done in Dexterity here. Just data prep

                //Remove records in Temp Table
                BankRecTrxMatchingTemp.Get(Criteria.ConnClass, sqlConn, trxMatchingRecord).ForEach(r => BankRecTrxMatchingTemp.Delete(Criteria.ConnClass, sqlConn, r));
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion Reverse Methods

        #region Setup Form

        /// <summary>
        /// Attaches validation metadata to the editor controls through their Tag properties. Errors
        /// for the account number and description type are shown next to pbLookupAccount.
        /// </summary>
        public void SetFormFields()
        {
            try
            {
                // The new string text box is always required, and its error is shown on the text
                // box itself.
                txtNewString.Tag = new Tags() { RequiredObj = new RequiredProperties() { Required = true, ErrorProviderControl = txtNewString, ErrorMessage = Messages.RequiredFields } };
                // The account number is marked required with ddlDescriptionTypes as a dependent
                // control whose required data is UpdateTypes.ADJUSTMENT. This ties the requirement
                // to the adjustment description type.
                gpAccountNumber1.Tag = new Tags()
                {
                    RequiredObj = new RequiredProperties()
                    {
                        Required = true,
                        DependentControls = new DependentControl[]
                        { 
                            new DependentControl()
                            { Control = ddlDescriptionTypes, RequiredData= new object[]{ UpdateTypes.ADJUSTMENT }}}
                            ,
                        ErrorProviderControl = pbLookupAccount,
                        ErrorMessage = Messages.RequiredFields
                    }
                };
                // The description type list is not required itself but shares pbLookupAccount as
                // its error target.
                ddlDescriptionTypes.Tag = new Tags() { RequiredObj = new RequiredProperties() { Required = false, ErrorProviderControl = pbLookupAccount, ErrorMessage = Messages.RequiredFields } };
                // Applies the stored account format to the account control after its tag is set.
                gpAccountNumber1.Format = _accountFormat;
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, "SetFormFields");
                throw;
            }
        }

        #endregion Setup Form
        #region Window Handles

        public void SetupChildrenWindowHandles()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // Sizes the handle array to one slot per declared DataEditorWindowHandleTypes
                // value, so each value can serve as an index. Example: three declared values give
                // three slots.
                ChildFormWindowHandle = new IntPtr[Enum.GetValues(typeof(DataEditorWindowHandleTypes)).Cast<Enum>().Count()];
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion Window Handles

        #region Async Methods
        
            /// <summary>
            /// Shows progress in determinate mode, awaits the full refresh, then ends progress with
            /// an empty message. If RefreshAll throws, ProgressQuit is not reached.
            /// </summary>
            internal async System.Threading.Tasks.Task RefreshAllAsync()
            {
                ProgressStart();
                ProgressSetIndeterminate(false);
                await RefreshAll();
                ProgressQuit(string.Empty);
            }


        #endregion Async Methods

    }
}
