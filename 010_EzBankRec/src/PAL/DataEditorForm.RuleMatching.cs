/*
 * Finds which rewrite rules apply to the distinct bank transaction descriptions of the current
 * checkbook and turns the outcome into the applied-rules grid of the data editor form.
 * RefreshAppliedRulesGridView awaits PopulateAppliedRulesDataSource, which inside one transaction
 * scope clears the applied rules for the current process and collects distinct transaction type
 * and description pairs. It then rewrites those descriptions through the filter cache in
 * UpdateListWithPreProcessedStrings, pairs them with rules in UpdateListWithRules and hands the
 * pairs to AttemptToApply. UpdateListWithRules walks the bank entries through MatchBankItemToRule
 * when they are at least as many as the rules, and otherwise walks the rules through
 * MatchRuleToBankItems. Progress handlers are attached before population starts and detached in a
 * finally block. The remaining methods set grid column properties, reset the preview grid's
 * bindings and copy a preview grid row into a record.
 */
using RbCommon = EzBankRec.Common.Descriptor;
using RbModels = EzBankRec.DataModel.Models;
using DmControllers = EzBankRec.DataModel.Controllers;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Dexterity.Shell;

using TwoLogger = EvtaNex.Logging.Logger;
using TwoShared = EvtaNex.Shared.Common;
using TwoSqlHelper = EvtaNex.Sql.SqlHelper;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : EvtaNex.ICallingForm
    {
        #region Methods

        /// <summary>
        /// Matches the bank item to rule.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="connClass">The conn class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="checkbookID">The checkbook identifier.</param>
        /// <returns></returns>
        private RbModels.RuleApplied MatchBankItemToRule(RbModels.ResultsStringString item, EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            // Writes a start-of-method log line prefixed with the current time as MM/dd/yyyy
            // HH:mm:ss and a tab, then the method and declaring type names; the same pattern opens
            // the other lookup methods.
            TwoLogger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                RbModels.SourceString sourceString = null;

                // Looks up Description-type source strings matching the item's description under
                // Criteria.CheckbookID; because the lambda overwrites sourceString on every
                // element, the last one enumerated is the one used.
                TwoShared.ForEach(TwoShared.IsEmpty(DmControllers.EbrSourceStringsMaster.Get(connClass, sqlConn, RbCommon.SourceStringTypes.Description, Criteria.CheckbookID, item.Description)), r => sourceString = r);

                // No source string for this description means nothing to match on, so null tells
                // UpdateListWithRules to record an empty RuleApplied for the item.
                if (sourceString == null) return null;

                // MainProcessor receives the source string together with the item's transaction
                // type code; its results are materialised into a list before being walked.
                List<RbModels.RuleApplied> rules = MainProcessor(sqlConn, sourceString, item.Code).ToList();

                RbModels.RuleApplied result = null;

                // As above, the last rule in the list wins; an empty list leaves result null.
                TwoShared.ForEach(TwoShared.IsEmpty(rules), r => result = r);

                return result;
            }
            catch (Exception e)
            {
                // Logs under the method name and rethrows with a bare throw, so the caller sees
                // the original exception and stack trace.
                TwoLogger.WriteLineException(e, "MatchBankItemToRule");
                throw;
            }
        }

        /// <summary>
        /// Matches the rule to bank items.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="bankDistinctList">The bank distinct list.</param>
        /// <param name="connClass">The conn class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="checkbookID">The checkbook identifier.</param>
        /// <returns></returns>
        private IEnumerable<RbModels.ResultBankStringAppliedRule> MatchRuleToBankItems(DmControllers.SelreRioRulesMaster item, IEnumerable<RbModels.ResultsStringString> bankDistinctList, EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            TwoLogger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // A rule whose NewStringID is the empty Guid has no replacement text, so it yields
                // no matches rather than a lookup by an empty ID.
                if (item.NewStringID == Guid.Empty) return new List<RbModels.ResultBankStringAppliedRule>();

                DmControllers.SelreRioDataEditorSourceString stringsMaster = null;

                // Loads the rule's original Description string by ID; it is the text bank
                // descriptions are compared against below.
                TwoShared.ForEach(TwoShared.IsEmpty(DmControllers.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, item.OriginalStringID, RbCommon.SourceStringTypes.Description), true), r => stringsMaster = r);

                DmControllers.SelreRioDataEditorSourceString newStringsMaster = null;

                // Loads the replacement string; the extra text passed to IsEmpty alongside true
                // names the type and the ID being looked up.
                TwoShared.ForEach(TwoShared.IsEmpty(DmControllers.EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, item.NewStringID, RbCommon.SourceStringTypes.Description), true, typeof(DmControllers.SelreRioDataEditorSourceString).Name + " - " + item.NewStringID.ToString()), r => newStringsMaster = r);

                List<RbModels.ResultBankStringAppliedRule> stringAppliedRules = new List<RbModels.ResultBankStringAppliedRule>();

                // Each bank entry whose description passes an EndWith comparison with the original
                // string yields one entry carrying the rule's ID and the replacement text, both as
                // Result and as a SourceString with its ID; entries that don't pass are left out
                // entirely, unlike the bank-driven path.
                TwoShared.ForEach(bankDistinctList.Where(r => TwoShared.CompareStrings(r.Description, stringsMaster.SourceString, EvtaNex.Common.Descriptor.CompareMethodTypes.EndWith)), r => { stringAppliedRules.Add(new RbModels.ResultBankStringAppliedRule(r.Description, r.Code, new RbModels.RuleApplied { RuleID = item.ID, Result = newStringsMaster.SourceString, ResultString = new RbModels.SourceString { ID = newStringsMaster.SourceStringID, Value = newStringsMaster.SourceString } })); });

                return stringAppliedRules;
            }
            catch (Exception e)
            {
                TwoLogger.WriteLineException(e, "MatchRuleToBankItems");
                throw;
            }
        }

        /// <summary>
        /// Populates the applied rules data source.
        /// </summary>
        /// <param name="connClass">The conn class.</param>
        /// <returns></returns>
        private async Task<EvtaNex.Common.SortableBindingList<RbModels.AppliedRulesGridViewRecord>> PopulateAppliedRulesDataSource(EvtaNex.IConnection connClass)
        {
            TwoLogger.WriteLine(RbCommon.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            // The method contains no await, so all of its database work runs on the calling thread
            // before the returned task completes.
            EvtaNex.Common.SortableBindingList<RbModels.AppliedRulesGridViewRecord> appliedRulesDataSource = new EvtaNex.Common.SortableBindingList<RbModels.AppliedRulesGridViewRecord>();
            appliedRulesDataSource.Clear();

            // Handlers are attached before Start is raised so the progress dialogue reacts to this
            // run; the finally block detaches the same methods, which works because delegate
            // removal matches by target and method, not by instance.
            NewProgressUpdate += new EventHandler<RbModels.ProgressEventArgs>(OnProgressChangeNewDialogue_ProgressEvent);
            NewProgressQuit += new EventHandler(OnProgressNewDialogue_Quit);
            NewProgressStart += new EventHandler(OnProgressNewDialogue_Start);
            NewProgressStart?.Invoke(this, new EventArgs());

            try
            {
                // One connection spans both the transactional rebuild and the reads that fill the
                // grid.
                using (var sqlConn = TwoSqlHelper.CreateSqlConnection(connClass, true))
                {
                    List<RbModels.Results> newRuleList = new List<RbModels.Results>();

                    // Everything up to trans.Complete() commits or rolls back together: if any
                    // step throws, the scope is disposed without Complete and the delete of the
                    // previous applied rules is undone as well.
                    using (var trans = TwoSqlHelper.BuildTransactionScope(connClass))
                    {
                        // Clears the applied-rule rows recorded for _currentProcessID so this run
                        // starts from none.
                        DmControllers.EbrRulesApplieds.Delete(connClass, sqlConn, _currentProcessID);

                        // Each distinct pair of transaction type and description becomes one
                        // entry; the type is what the rule lookup matches the rule's type against.
                        List<RbModels.ResultsStringString> results = DmControllers.EbrBankTransactionsWork.Get(connClass, sqlConn, Criteria.CheckbookID)
                            .Select(r => new { Code = r.TransType, Description = r.Descripton }).Distinct().OrderBy(r => r.Description).Select(r => new RbModels.ResultsStringString(r.Description, r.Code))
                            .ToList();

                        // Descriptions are rewritten through the filter cache before rule
                        // matching, so rules see the pre-processed text rather than the raw bank
                        // text.
                        results = UpdateListWithPreProcessedStrings(results, connClass, sqlConn, Criteria.CheckbookID).ToList();

                        // Pairs each description with a rule, or each rule with the descriptions
                        // it matches, depending on the counts; see UpdateListWithRules.
                        List<RbModels.ResultBankStringAppliedRule> preRuleResults = UpdateListWithRules(results, connClass, sqlConn, Criteria.CheckbookID).ToList();

                        // AttemptToApply runs while the transaction is still open, so any database
                        // work it does commits or rolls back with the delete above.
                        newRuleList.AddRange(AttemptToApply(connClass, sqlConn, preRuleResults));

                        // Marks the scope complete; the commit happens when the using block
                        // disposes it.
                        trans.Complete();
                    }

                    // Closed so it is opened afresh outside the finished transaction (Mono keeps an
                    // open connection bound to it and refuses the next command).
                    sqlConn.Close();

                    // Rules that ended up in the applied-rules table for the checkbook and are not
                    // current rules are listed first, left unselected.
                    foreach (var id in DmControllers.EbrRulesApplieds.Get(connClass, sqlConn, Criteria.CheckbookID).Select(r => r.RuleID).Distinct())
                        if (!DmControllers.EbrCurrentRules.Exists(connClass, sqlConn, id, Criteria.CheckbookID))
                            appliedRulesDataSource.Add(CreateAppliedRulesGridViewRecord(sqlConn, id));

                    // Then every remaining master rule that is neither current nor already listed
                    // is added; ToList runs all current-rule checks up front, while the Any filter
                    // is evaluated per element during the loop, so it also sees records added
                    // earlier in the loop, e.g. a rule ID returned twice is added once.
                    foreach (var id in TwoShared.IsEmpty(DmControllers.EbrRulesMaster.Get(connClass, sqlConn, Criteria.CheckbookID)).Where(r => !DmControllers.EbrCurrentRules.Exists(connClass, sqlConn, r.ID, Criteria.CheckbookID)).ToList().Where(r => !appliedRulesDataSource.Any(a => a.RuleID == r.ID)).Select(r => r.ID))
                    {
                        DmControllers.SelreRioRulesMaster rule = null;

                        // Reloads the rule by ID, keeping the last record returned; an ID that now
                        // returns nothing is skipped.
                        TwoShared.ForEach(DmControllers.EbrRulesMaster.Get(connClass, sqlConn, id, Criteria.CheckbookID), r => rule = r);

                        if (rule != null)
                        {
                            var agvr = CreateAppliedRulesGridViewRecord(sqlConn, id);
                            // These rules come pre-selected in the grid, unlike the ones taken
                            // from the applied-rules table.
                            agvr.Selected = true;
                            appliedRulesDataSource.Add(agvr);
                        }
                    }
                }

                NewProgressQuit?.Invoke(this, new EventArgs());

                return appliedRulesDataSource;
            }
            catch (Exception e)
            {
                // Logged and rethrown; the finally block below still runs before the exception
                // leaves the method.
                TwoLogger.WriteLineException(e, "PopulateAppliedRulesDataSource");
                throw;
            }
            finally
            {
                // Runs whether population succeeded or threw, so the progress dialogue is told to
                // quit and the handlers are detached either way.
                NewProgressQuit?.Invoke(this, new EventArgs());
                NewProgressUpdate -= new EventHandler<RbModels.ProgressEventArgs>(OnProgressChangeNewDialogue_ProgressEvent);
                NewProgressQuit -= new EventHandler(OnProgressNewDialogue_Quit);
                NewProgressStart -= new EventHandler(OnProgressNewDialogue_Start);
            }
        }

        /// <summary>
        /// Refreshes the rules to apply.
        /// </summary>
        private async Task RefreshAppliedRulesGridView()
        {
            TwoLogger.WriteLine(RbCommon.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Layout is suspended while visibility and data source change and resumed after
                // the grid is shown.
                dgvAppliedRules.SuspendLayout();

                // Restores each column's visibility from the DataGridCellProperties stored in its
                // Tag; every column must carry such a Tag or the cast throws.
                TwoShared.ForEach(dgvAppliedRules.Columns.Cast<DataGridViewColumn>(), r => r.Visible = ((RbModels.DataGridCellProperties)r.Tag).Visible);

                dgvAppliedRules.DataBindings.Clear();
                // The new list replaces _appliedRulesDataSource before it is bound, so the field
                // and the grid share the same instance.
                _appliedRulesDataSource = await PopulateAppliedRulesDataSource(Criteria.ConnClass);
                // Setting DataSource to null first makes the grid drop the old list's binding
                // before binding the new one.
                dgvAppliedRules.DataSource = null;
                dgvAppliedRules.DataSource = _appliedRulesDataSource;

                dgvAppliedRules.Refresh();
                dgvAppliedRules.Show();
                dgvAppliedRules.ResumeLayout();
            }
            catch (Exception e)
            {
                TwoLogger.WriteLineException(e, "RefreshAppliedRulesGridView");
                throw;
            }
        }

        /// <summary>
        /// Sets the rules to apply grid view columns.
        /// </summary>
        /// <param name="dgv">The DGV.</param>
        private void SetAppliedRulesColumnProperties(DataGridView dgv)
        {
            TwoLogger.WriteLine(RbCommon.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Each configured cell names its column through the Column value's ToString, which
                // must match a column's Name in the grid.
                foreach (var column in Criteria.AppliedRulesGridViewCells)
                {
                    dgv.Columns[column.Column.ToString()].Resizable = DataGridViewTriState.True;
                    dgv.Columns[column.Column.ToString()].AutoSizeMode = column.AutoSizeMode;
                    dgv.Columns[column.Column.ToString()].Visible = column.Visible;
                    dgv.Columns[column.Column.ToString()].ReadOnly = !column.Enabled;
                    dgv.Columns[column.Column.ToString()].DefaultCellStyle.Format = column.FieldFormat;
                    // An override of -1 means keep the grid's current width; e.g. an override of
                    // 120 sets 120, while -1 leaves the width as it was.
                    dgv.Columns[column.Column.ToString()].Width = column.ColumnWidthOverride != -1 ? column.ColumnWidthOverride : dgv.Columns[column.Column.ToString()].Width;
                    dgv.Columns[column.Column.ToString()].DefaultCellStyle.Alignment = column.Alignment;
                }

                // The last visible column fills the remaining width so the grid has no empty strip
                // on the right.
                // The last visible column in display order, read off the columns (Mono's GetLastColumn finds none).
                var lastColumn = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();
                // Assumes at least one column is visible; ordering by DisplayIndex means a column
                // dragged to the end is chosen even if its Index is lower.
                dgv.Columns[lastColumn.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception e)
            {
                TwoLogger.WriteLineException(e, "SetAppliedRulesColumnProperties");
                throw;
            }
        }

        /// <summary>
        /// Updates the with renames.
        /// </summary>
        /// <param name="bankDistinctList">The bank distinct list.</param>
        /// <param name="connClass">The conn class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="checkbookID">The checkbook identifier.</param>
        /// <returns></returns>
        private IEnumerable<RbModels.ResultsStringString> UpdateListWithPreProcessedStrings(IEnumerable<RbModels.ResultsStringString> bankDistinctList, EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            TwoLogger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // This sort orders the lookups and progress messages; the result is sorted again
                // after descriptions change.
                List<RbModels.ResultsStringString> results = bankDistinctList.OrderBy(r => r.Description).ToList();

                foreach (var item in results)
                {
                    // The item itself is passed as the event sender.
                    NewProgressUpdate?.Invoke(item, new RbModels.ProgressEventArgs { Message = "Looking for Filter for: " + item.Description });

                    RbModels.SourceString stringMaster = null;

                    // The Original-type source string for the raw description in this checkbook is
                    // the key into the filter cache.
                    TwoShared.ForEach(TwoShared.IsEmpty(DmControllers.EbrSourceStringsMaster.Get(connClass, sqlConn, RbCommon.SourceStringTypes.Original, checkbookID, item.Description), false), r => stringMaster = r);

                    if (stringMaster != null)
                    {
                        DmControllers.SelreRioFilterCache cache = null;

                        // A cache row for that string points through ResultStringID at the already
                        // computed result string.
                        TwoShared.ForEach(TwoShared.IsEmpty(DmControllers.EbrFilterCacheMaster.Get(connClass, sqlConn, stringMaster.ID), false), r => cache = r);

                        if (cache != null)
                        {
                            RbModels.SourceString resultString = null;

                            TwoShared.ForEach(TwoShared.IsEmpty(DmControllers.EbrSourceStringsMaster.Get(connClass, sqlConn, RbCommon.SourceStringTypes.Description, cache.ResultStringID), true), r => resultString = r);

                            // A cache hit that resolves to a null or empty string is treated as
                            // bad data and aborts the whole run, naming the cache row's
                            // DEX_ROW_ID.
                            if (string.IsNullOrEmpty(resultString.Value))
                            {
                                throw new InvalidDataException(string.Format("Bad Cache entry for DEX_ROW_ID = {0}.  Results of commander yielded a blank string.", cache.DEX_ROW_ID));
                            }

                            // Rewrites the description in place on the item object, so it replaces
                            // the raw text for everything downstream while the type code is kept;
                            // e.g. a cached result of " ABC " becomes "ABC".
                            item.Description = resultString.Value.Trim();
                        }
                    }
                }

                // Re-sorted because rewriting can change the order; Distinct uses the item type's
                // own equality, so two entries whose descriptions now coincide merge only if that
                // equality compares their values.
                return results.OrderBy(r => r.Description).Distinct();
            }
            catch (Exception e)
            {
                TwoLogger.WriteLineException(e, "UpdateListWithPreProcessedStrings");
                throw;
            }
        }

        /// <summary>
        /// Updates the with rules.
        /// </summary>
        /// <param name="bankDistinctList">The bank distinct list.</param>
        /// <param name="connClass">The conn class.</param>
        /// <param name="sqlConn">The Connection.</param>
        /// <param name="checkbookID">The checkbook identifier.</param>
        /// <returns></returns>
        private IEnumerable<RbModels.ResultBankStringAppliedRule> UpdateListWithRules(IEnumerable<RbModels.ResultsStringString> bankDistinctList, EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            TwoLogger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                List<RbModels.ResultBankStringAppliedRule> results = new List<RbModels.ResultBankStringAppliedRule>();

                // bankDistinctList is counted here and enumerated again below, once per rule on
                // the rule-driven path; the caller passes a materialised list.
                int bankCount = bankDistinctList.Count();
                int ruleCount = DmControllers.EbrRulesMaster.Count(connClass, sqlConn, checkbookID);

                // Chooses which side to iterate: with 40 bank entries and 10 rules, each entry is
                // matched to a rule; with 5 entries and 30 rules, each rule is matched against all
                // entries.
                if (bankCount >= ruleCount)
                {
                    foreach (var item in bankDistinctList)
                    {
                        NewProgressUpdate?.Invoke(item, new RbModels.ProgressEventArgs { Message = "Getting rules for: " + item.Description });
                        RbModels.RuleApplied rule = MatchBankItemToRule(item, connClass, sqlConn, checkbookID);

                        if (rule != null)
                        {
                            results.Add(new RbModels.ResultBankStringAppliedRule(item.Description, item.Code, rule));
                        }
                        else
                        {
                            // An unmatched entry still appears with an empty RuleApplied, so on
                            // this path every bank entry yields exactly one result.
                            results.Add(new RbModels.ResultBankStringAppliedRule(item.Description, item.Code, new RbModels.RuleApplied()));
                        }
                    }

                    return results;
                }

                // On this path only matched entries appear, and an entry matched by several rules
                // appears once per rule.
                foreach (var item in DmControllers.EbrRulesMaster.Get(connClass, sqlConn, checkbookID))
                {
                    NewProgressUpdate?.Invoke(item, new RbModels.ProgressEventArgs { Message = string.Format("Getting Descriptions for ruleID: {0}", item.ID) });
                    results.AddRange(MatchRuleToBankItems(item, bankDistinctList, connClass, sqlConn, checkbookID));
                }

                return results;
            }
            catch (Exception e)
            {
                TwoLogger.WriteLineException(e, "UpdateListWithRules");
                throw;
            }
        }

        internal void ResetBindingsPreviewData(bool disableListChange = true)
        {
            try
            {
                // With the default true, list change events are switched off for the reset; either
                // way they are switched on afterwards, so a caller that had turned them off gets
                // them back on.
                if (disableListChange) _previewDataSource.RaiseListChangedEvents = false;

                _previewDataSource.ResetBindings();

                _previewDataSource.RaiseListChangedEvents = true;
            }
            catch (Exception e)
            {
                TwoLogger.WriteLineException(e, "ResetBindingsPreviewData");
                throw;
            }
            finally
            {
                // Resumes the preview grid's layout whether or not the reset succeeded.
                dgvPreviewData.ResumeLayout();
            }
        }

        /// <summary>
        /// Copies to preview data record.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        private RbModels.PreviewDataGridViewRecord CopyToPreviewDataRecord(DataGridViewRow row)
        {
            // Every listed cell must hold a non-null value, since each is read through
            // Value.ToString(); amounts, sequence number, date and row ID are parsed from that
            // text by the shared converters, and the RowID column feeds DEX_ROW_ID.
            return new RbModels.PreviewDataGridViewRecord
            {
                CheckNumber = row.Cells[RbCommon.DgvPreviewDataColumnNames.CheckNumber.ToString()].Value.ToString(),
                CheckBookID = row.Cells[RbCommon.DgvPreviewDataColumnNames.CheckBookID.ToString()].Value.ToString(),
                CreditAmount = TwoShared.ToDecimal(row.Cells[RbCommon.DgvPreviewDataColumnNames.CreditAmount.ToString()].Value.ToString()),
                DebitAmount = TwoShared.ToDecimal(row.Cells[RbCommon.DgvPreviewDataColumnNames.DebitAmount.ToString()].Value.ToString()),
                Description = row.Cells[RbCommon.DgvPreviewDataColumnNames.Description.ToString()].Value.ToString(),
                SEQNUMBR = TwoShared.ToInt(row.Cells[RbCommon.DgvPreviewDataColumnNames.SEQNUMBR.ToString()].Value.ToString()),
                TransactionDate = TwoShared.ToDate(row.Cells[RbCommon.DgvPreviewDataColumnNames.TransactionDate.ToString()].Value.ToString()),
                TransType = row.Cells[RbCommon.DgvPreviewDataColumnNames.TransType.ToString()].Value.ToString(),
                DEX_ROW_ID = TwoShared.ToInt(row.Cells[RbCommon.DgvPreviewDataColumnNames.RowID.ToString()].Value.ToString()),
            };
        }

        #endregion Methods
    }
}
