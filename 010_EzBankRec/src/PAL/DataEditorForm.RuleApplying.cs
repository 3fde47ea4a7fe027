/*
 * Handles progress display for long-running rule work and records which rules apply to which bank
 * transactions. The event handlers create a progress window when none is usable, then show and
 * feed it, while Progress, ProgressQuit and ProgressStart send updates for this form's own bar and
 * text box to the UI thread. UpdateDataWithRule opens one connection and transaction scope, runs
 * an AttemptToApply overload for each bank transaction tied to a rule, and then refreshes the
 * bank, rule and preview grid lines. The AttemptToApply overloads share one gate and one write
 * pattern: they skip a row that already has an applied record for the current process but none for
 * this rule; otherwise they reuse or build a SelreRioRulesApplied record and write it. A Results
 * value with RowID -1 means nothing was applied, and callers filter on that.
 */
using EzBankRec.BAL;
using EzBankRec.Common;
using EzBankRec.DataModel;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Transactions;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;
using RulesTrxTypes = EzBankRec.Common.Descriptor.RulesTrxTypes;
using SourceStringTypes = EzBankRec.Common.Descriptor.SourceStringTypes;

namespace EzBankRec.PAL
{
    using Common = EvtaNex.Shared.Common;

    public partial class DataEditorForm : Form, ICallingForm
    {
        /// <summary>
        /// Event handler that receives progress events. It creates the progress window on first use
        /// or after it has been disposed, shows it, and passes on the event's message and
        /// percentage. Errors are logged and shown to the user but not rethrown, so a failing
        /// progress display doesn't abort the work that raised the event.
        /// </summary>
        private void OnProgressChangeNewDialogue_ProgressEvent(object sender, ProgressEventArgs e)
        {
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // A disposed form can't be shown again, so the check covers both the never-created
                // and the closed-and-disposed cases by building a fresh indeterminate window.
                if (_progressForm == null || _progressForm.IsDisposed)
                {
                    _progressForm = new ProgressForm(Assembly.GetExecutingAssembly());
                    _progressForm.SetIndeterminate(true);
                    _progressForm.ApplicationTitle = "ezBank Reconciliation";
                }

                _progressForm.Show();
                _progressForm?.Focus();
                _progressForm?.PercentCompleted(e.Message, e.PercentComplete);
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                Common.StandardErrorMessage(exception);
            }
        }

        /// <summary>
        /// Closes the progress window if one exists; with no window the null-conditional call makes
        /// this a no-op.
        /// </summary>
        private void OnProgressNewDialogue_Quit(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                _progressForm?.Quit();
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                Common.StandardErrorMessage(exception);
            }
        }

        /// <summary>
        /// Same lazy creation as the progress-change handler, but only shows and focuses the window
        /// without setting a message or percentage.
        /// </summary>
        private void OnProgressNewDialogue_Start(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (_progressForm == null || _progressForm.IsDisposed)
                {
                    _progressForm = new ProgressForm(Assembly.GetExecutingAssembly());
                    _progressForm.SetIndeterminate(true);
                    _progressForm.ApplicationTitle = "ezBank Reconciliation";
                }

                _progressForm.Show();
                _progressForm?.Focus();
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                Common.StandardErrorMessage(exception);
            }
        }

        /// <summary>
        ///  The Progress Bar
        /// </summary>
        private void Progress(string message, int percentComplete, bool forceUpdate = false)
        {
            Logger.WriteLine(string.Format(@"Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Returns quietly once the form is closed or disposed, so background work can keep
                // reporting after the editor has gone away without touching dead controls.
                if (!IsOpen) return;
                if (this.IsDisposed) return;

                // Arguments for re-calling this method on the UI thread; the third slot passes
                // false for forceUpdate.
                var parameters = new object[] {message, percentComplete, false};
                if (this.InvokeRequired)
                {
                    // Invoke blocks the worker thread until the UI thread has run this method with
                    // the same message and percentage; that call then takes the else branch.
                    this.Invoke(new MessageDelegate(Progress), parameters);
                }
                else
                {
                    // Null or empty messages leave the current text as it is; any other text is
                    // trimmed before display.
                    if (!string.IsNullOrEmpty(message))
                        txtProgress.BeginInvoke((MethodInvoker) delegate { txtProgress.Text = message.Trim(); });

                    // Values above 100 are ignored rather than assigned, since ProgressStart sets
                    // Maximum to 100 and ProgressBar.Value rejects anything past Maximum. For
                    // example, 150 leaves the bar unchanged, and 100 fills it.
                    if (percentComplete <= 100)
                        progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Value = percentComplete; });

                    // When forceUpdate is true, repaint requests are queued and DoEvents pumps the
                    // message queue so the queued text, value and repaint calls run before control
                    // returns to the caller.
                    if (forceUpdate)
                    {
                        txtProgress.BeginInvoke((MethodInvoker) delegate { txtProgress.Update(); });
                        progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Update(); });

                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
            catch (Exception re)
            {
                // Errors are logged and rethrown, unlike the event handlers above, so the caller
                // decides how to handle them.
                Logger.WriteLineException(re);
                throw;
            }
        }

        /// <summary>
        /// This will facilitate the last display.
        /// </summary>
        private void ProgressQuit(string message)
        {
            Logger.WriteLine(string.Format(@"Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Uses the same closed-or-disposed guard as Progress before marshalling to the UI
                // thread.
                if (!IsOpen || this.IsDisposed) return;
                if (this.IsDisposed) return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new QuitDelegate(ProgressQuit), new object[] {message});
                }
                else
                {
                    // Queues the final message when there is one, then ProgressStart queues the
                    // bar reset after it on the UI thread.
                    if (!string.IsNullOrEmpty(message))
                        txtProgress.BeginInvoke((MethodInvoker) delegate { txtProgress.Text = message.Trim(); });

                    ProgressStart();
                }
            }
            catch (Exception reException)
            {
                Logger.WriteLineException(reException);
                throw;
            }
        }

        /// <summary>
        /// This is the initializer
        /// </summary>
        private void ProgressStart()
        {
            // Bails out when the form is closed or disposed, or when its window handle can't be
            // obtained, because BeginInvoke needs a created handle.
            if (!IsOpen) return;
            if (this.IsDisposed) return;

            try
            {
                // Reading Handle creates the window handle if it doesn't exist yet; any exception
                // there ends the method quietly instead of failing the caller.
                if (this.Handle == IntPtr.Zero) return;
            }
            catch (Exception)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new ProgressDelegate(ProgressStart));
            }

            // Resets the bar to an empty continuous 0–100 bar with step 1 and clears the text.
            // Each setting is queued to the UI thread separately and runs in the order queued.
            progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Maximum = 100; });
            progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Step = 1; });
            progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Value = 0; });
            progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.ForeColor = Color.ForestGreen; });
            progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Show(); });
            progressBarImport.BeginInvoke((MethodInvoker) delegate { progressBarImport.Style = ProgressBarStyle.Continuous; });

            txtProgress.BeginInvoke((MethodInvoker) delegate { txtProgress.Text = string.Empty; });
        }

        /// <summary>
        /// Marks the editor as unchanged and removes the error indicators from the controls in
        /// panelRules.
        /// </summary>
        internal void ClearChanges()
        {
            Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                Changed = false;

                clearErrorProviderObjects(panelRules);
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// Applies one rule to every bank transaction linked to it for the current checkbook and
        /// refreshes the affected grid lines, all inside one transaction.
        /// </summary>
        internal void UpdateDataWithRule(RuleCommand currentRule)
        {
            Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The connection and transaction scope share one lifetime. If anything throws
                // before Complete, disposing the scope rolls back every applied-rule write made
                // here.
                using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true))
                using (TransactionScope ts = SqlHelper.BuildTransactionScope(Criteria.ConnClass))
                {
                    var results = new List<Results>();
                    // Each linked transaction goes through the Guid overload with the
                    // transaction's own stored RuleID, not currentRule.ID, and every result is
                    // collected, skipped rows included.
                    foreach (selreRioViewBankTransaction bankTransactions in EbrViewBankTransactions.GetByRule(Criteria.ConnClass, sqlConn, Criteria.CheckbookID,
                        currentRule.ID).ToList())
                    {
                        results.Add(AttemptToApply(sqlConn, bankTransactions, bankTransactions.RuleID));
                    }

                    // Rows with RowID -1 were not applied, and Distinct makes the bank,
                    // current-rules and applied-rules lines refresh once per rule ID. For example,
                    // three rows applied under the same rule produce one pass. The master record
                    // is fetched by the result's ID, while the three update calls receive
                    // currentRule.
                    foreach (Guid guid in results.Where(r => r.RowID != -1).Select( r => r.ID).Distinct())
                    {
                        RulesManager.GetMasterRecord(sqlConn, guid);
                        UpdateBankDataLine(sqlConn, currentRule);
                        UpdateCurrentRulesLine(sqlConn, currentRule);
                        UpdateAppliedRulesLine(sqlConn, currentRule);
                    }

                    // Unlike the loop above, this runs once per applied row, so every affected row
                    // gets its preview line refreshed with its own result.
                    foreach (var result in results.Where(r => r.RowID != -1))
                    {
                        RulesManager.GetMasterRecord(sqlConn, result.ID);

                        UpdatePreviewDataLine(sqlConn, currentRule, result);
                    }

                    // Marks the scope as complete so the writes are committed when the using block
                    // disposes it.
                    ts.Complete();
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// Re-applies a list of applied-rule results. Entries whose RuleID is Guid.Empty are
        /// skipped. For each remaining entry it loads the rule command and the rule's
        /// original-string record, then tries the rule against every bank transaction linked to it
        /// and returns all results, RowID -1 ones included.
        /// </summary>
        private IEnumerable<Results> AttemptToApply(IConnection connClass, SqlConnection sqlConn, IList<ResultBankStringAppliedRule> rules)
        {
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var results = new List<Results>();

                foreach (var rule in rules.Where(r => r.RuleApplied.RuleID != Guid.Empty))
                {
                    RuleCommand rulesMaster = null;
                    // ForEach assigns every returned row in turn, so rulesMaster ends up holding
                    // the command built from the last one.
                    EbrViewRulesManager.Get(connClass, sqlConn, rule.RuleApplied.RuleID).IsEmpty(true).ForEach(r => rulesMaster = RulesManager.PopulateRuleCommand(sqlConn, r));

                    selreRioViewStringsMaster stringsMaster = null;
                    // Looks up the rule's original string in the strings master for the current
                    // checkbook, keeping the last match.
                    EbrViewStringsMaster.Get(connClass, sqlConn, Criteria.CheckbookID, rulesMaster.OriginalStringID, SourceStringTypes.Original).IsEmpty(true).ForEach(r => stringsMaster = r);

                    // Each linked transaction is tried with the full RuleCommand, so the
                    // transaction-type check in that overload applies here.
                    EbrViewBankTransactions.GetByRule(connClass, sqlConn, Criteria.CheckbookID, rulesMaster.ID).IsEmpty(false).ForEach(r => results.Add(AttemptToApply(sqlConn, r, rulesMaster)));
                }

                return results;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// Tries one rule against one bank transaction from the view and writes the applied-rule
        /// record when the rule's transaction type fits.
        /// </summary>
        private Results AttemptToApply(SqlConnection sqlConn, selreRioViewBankTransaction bankTransaction, RuleCommand rule)
        {
            Logger.Indent();
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Gate shared by all overloads. It skips the row when it already has an applied
                // record for the current process but none for this rule and checkbook. For
                // example, if row 42 was applied under rule A in this process, trying rule B
                // returns -1, while trying A again passes and rewrites A's record.
                if (EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, _currentProcessID, bankTransaction.BankRowID) && !EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, rule.ID, bankTransaction.BankRowID))
                    return new Results { RowID = -1 };

                // The transaction's type string is converted to a RulesTrxTypes value for
                // comparison; a rule typed AllTransactions matches any transaction.
                if (rule.TransactionType == ((string) bankTransaction.TransTypeString).ToEnumValue<RulesTrxTypes, string>() ||
                    rule.TransactionType == RulesTrxTypes.AllTransactions)
                {
                    SelreRioRulesApplied ruleApplied = null;
                    // Reuses the existing applied record for this checkbook, rule and row, keeping
                    // the last one if several come back. If there is none, it builds a new record
                    // stamped with the current process ID.
                    EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, rule.ID, bankTransaction.BankRowID).ForEach(r => ruleApplied = r);
                    if (ruleApplied == null)
                    {
                        ruleApplied = new SelreRioRulesApplied
                        {
                            BankRowID = bankTransaction.BankRowID,
                            CheckBookID = Criteria.CheckbookID,
                            ProcessID = _currentProcessID,
                            RuleID = rule.ID
                        };
                    }

                    EbrRulesApplieds.Write(ruleApplied, Criteria.ConnClass, sqlConn);

                    // The result carries the bank row and the rule ID; UpdateDataWithRule groups
                    // results by this ID.
                    return new Results {RowID = bankTransaction.BankRowID, ID = ruleApplied.RuleID};
                }

                return new Results {RowID = -1};
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
            finally
            {
                // The finally block undoes the indent and logs the finish on every exit path,
                // including the early -1 returns and rethrown errors.
                Logger.UnIndent();
                Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogFinishedMethod,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            }
        }

        /// <summary>
        /// Same gate and write as the RuleCommand overload, but with no transaction-type check, so
        /// any row that passes the gate is recorded under ruleID.
        /// </summary>
        private Results AttemptToApply(SqlConnection sqlConn, selreRioViewBankTransaction bankTransaction, Guid ruleID)
        {
            Logger.Indent();
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, _currentProcessID, bankTransaction.BankRowID) && !EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, ruleID, bankTransaction.BankRowID))
                    return new Results { RowID = -1 };

                SelreRioRulesApplied ruleApplied = null;
                EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, ruleID, bankTransaction.BankRowID).ForEach(r => ruleApplied = r);

                if (ruleApplied == null)
                {
                    ruleApplied = new SelreRioRulesApplied
                    {
                        BankRowID = bankTransaction.BankRowID,
                        CheckBookID = Criteria.CheckbookID,
                        ProcessID = _currentProcessID,
                        RuleID = ruleID
                    };
                }

                EbrRulesApplieds.Write(ruleApplied, Criteria.ConnClass, sqlConn);

                return new Results { RowID = bankTransaction.BankRowID, ID = ruleApplied.RuleID };
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
            finally
            {
                Logger.UnIndent();
                Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogFinishedMethod,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            }
        }

        /// <summary>
        /// Iterator over a raw bank record: it preprocesses the record's description, then, for
        /// each applied rule that MorphData yields, raises NewProgressUpdate and tries that rule.
        /// Because of yield return, none of this runs until the caller enumerates the result.
        /// </summary>
        private IEnumerable<Results> AttemptToApply(SqlConnection sqlConn, SelreRioBankTransaction bankRecord)
        {
            Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,

                MethodBase.GetCurrentMethod().DeclaringType);
            var sourceString = new SourceString();
            var rule = new SelreRioRulesMaster();

            sourceString = StringProcessor.GetPreProcessorResults(bankRecord.Descripton, sqlConn, Criteria.ConnClass,
                Criteria.CheckbookID);

            foreach (var ruleApplied in MorphData(sqlConn, sourceString))
            {
                NewProgressUpdate?.Invoke(bankRecord, new ProgressEventArgs
                {
                    Message = $@"Attempting to apply:{ruleApplied.RuleID} to {bankRecord.Descripton}"
                });

                // The command carries only the rule ID; its other properties keep their defaults,
                // and the overload below compares TransactionType against the record's type.
                var rulesMaster = new RuleCommand { ID = ruleApplied.RuleID };

                yield return AttemptToApply(sqlConn, bankRecord, rulesMaster);
            }

            // The sequence always ends with one RowID -1 result, even when rules were applied, so
            // callers have to filter on RowID.
            yield return new Results
            {
                RowID = -1
            };
        }

        /// <summary>
        /// Same gate, type check and write as the view-transaction overload, but keyed on the
        /// record's SEQNUMBR and TransType.
        /// </summary>
        private Results AttemptToApply(SqlConnection sqlConn, SelreRioBankTransaction bankRecord, RuleCommand rule, bool newMethod = true)
        {
            Logger.Indent();
            Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Uses the shared gate: a row already claimed by another rule in this process
                // returns -1 without any write.
                if (EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, _currentProcessID, bankRecord.SEQNUMBR) && !EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, rule.ID, bankRecord.SEQNUMBR))
                    return new Results { RowID = -1 };

                if (rule.TransactionType == ((string) bankRecord.TransType).ToEnumValue<RulesTrxTypes, string>() ||
                    rule.TransactionType == RulesTrxTypes.AllTransactions)
                {
                    SelreRioRulesApplied ruleApplied = null;
                    EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, rule.ID, bankRecord.SEQNUMBR).ForEach(r => ruleApplied = r);
                    if (ruleApplied == null)
                    {
                        ruleApplied = new SelreRioRulesApplied
                        {
                            BankRowID = bankRecord.SEQNUMBR,
                            CheckBookID = Criteria.CheckbookID,
                            ProcessID = _currentProcessID,
                            RuleID = rule.ID
                        };
                    }

                    EbrRulesApplieds.Write(ruleApplied, Criteria.ConnClass, sqlConn);

                    return new Results {RowID = bankRecord.SEQNUMBR, ID = ruleApplied.RuleID};
                }
                // A rule whose transaction type fits neither the record's type nor AllTransactions
                // leaves no applied record.
                return new Results {RowID = -1};
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
            finally
            {
                Logger.UnIndent();
                Logger.WriteLine(string.Format(@"{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogFinishedMethod,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            }
        }

        /// <summary>
        /// Builds a RuleCommand from a current-rules grid row. CheckBookID and DescrTypeCode are
        /// trimmed, a null AccountNumber becomes an empty one, DEX_ROW_ID becomes the Sequence, and
        /// HistoricalRule is false.
        /// </summary>
        private RuleCommand GetRuleFromGridViewRecord(CurrentRulesGridViewRecord row)
        {
            Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                var rulesMaster = new RuleCommand
                {
                    ID = row.RuleID,
                    OriginalStringID = row.OriginalString.ID,
                    NewStringID = row.NewString.ID,
                    AccountNumber = row.AccountNumber ?? new AccountNumber(),
                    Sequence = row.DEX_ROW_ID,
                    CheckbookID = row.CheckBookID.Trim(),

                    DescriptionTypeCode = row.DescrTypeCode.Trim(),
                    HistoricalRule = false,
                    SwapValues = row.SwapValues,
                    TransactionType = row.TransactionType
                };
                return rulesMaster;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// Mirrors the current-rules version field for field; the only difference is
        /// HistoricalRule, which is true for rows from the applied-rules grid.
        /// </summary>
        private RuleCommand GetRuleFromGridViewRecord(AppliedRulesGridViewRecord row)
        {
            Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                var rulesMaster = new RuleCommand
                {
                    ID = row.RuleID,
                    OriginalStringID = row.OriginalString.ID,
                    NewStringID = row.NewString.ID,
                    AccountNumber = row.AccountNumber ?? new AccountNumber(),
                    Sequence = row.DEX_ROW_ID,
                    CheckbookID = row.CheckBookID.Trim(),

                    DescriptionTypeCode = row.DescrTypeCode.Trim(),
                    HistoricalRule = true,
                    SwapValues = row.SwapValues,
                    TransactionType = row.TransactionType
                };
                return rulesMaster;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }
    }
}
