/*
 * Keeps one rule at a time, held as a RuleCommand in _currentRule, in step with an editor form and
 * with the rule tables: the rules master, the current-rule snapshots, the applied rules and the
 * filter cache. A rule is first loaded or started by DisplayExisting, StartNewRule, InitRule or
 * SetCurrentRule. These fill _currentRule and the form's string, account and dropdown controls.
 * ValidateRule then checks the form, and Apply copies the form back into the rule, writes the
 * master row, updates the form's grids and writes the snapshot row. DeleteCurrentRule removes the
 * rule's rows from the applied, snapshot and master tables and unmarks the bank and preview grid
 * rows that used it. Most members read _currentRule without a null check, so one of the loading
 * methods has to run first.
 */
using EzBankRec.Common.Extensions;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Logging;
using EzDescriptor = EzBankRec.Common.Descriptor;
using Common = EvtaNex.Common;
using Data = EvtaNex.Data;
using Sql = EvtaNex.Sql;
using Abstracts = EvtaNex.Abstracts;
using Exceptions = EvtaNex.Exceptions;
using EzBankRec.Extensions;
using Shared = EvtaNex.Shared;
using EvtaNex.Shared;
using EvtaNex.Validations;
using EvtaNex.CustomControls;
using DataModel = EzBankRec.DataModel;
using EvtaNex.Models;
using System.Transactions;
using System.Threading.Tasks;

namespace EzBankRec.BAL
{
    internal class RulesManager : IDisposable
    {
        /// <summary>
        /// Connection settings handed to every data-access call and used to build each
        /// SqlConnection and TransactionScope; the constructor initializes it if the caller has
        /// not.
        /// </summary>
        private EvtaNex.IConnection _connClass;
        /// <summary>
        /// Checkbook that scopes every lookup, write and delete in this class; the constructor
        /// rejects a null or empty value.
        /// </summary>
        private string _checkbookID;
        /// <summary>
        /// True after DisplayExitingRecord found a stored master row and copied it to the form, and
        /// false after it set up a new rule instead. ValidateRule uses it to skip duplicate checks
        /// when the dropdowns still match the loaded rule. UpdateOtherFields uses it to choose
        /// where the swap flag comes from.
        /// </summary>
        private bool _displayExistingRecord;
        protected EzBankRec.PAL.DataEditorForm _Frm;
        /// <summary>
        /// Receives a property-by-property copy of each master record that DisplayExitingRecord
        /// shows, through CopyToTableBuffer.
        /// </summary>
        private SelreRioRulesMaster _recordBuffer = new SelreRioRulesMaster();
        /// <summary>
        /// Holds the master record most recently written by SaveRuleMaster.
        /// </summary>
        private SelreRioRulesMaster _lastRecordBuffer = new SelreRioRulesMaster();
        /// <summary>
        /// Rule being edited. It stays null until InitRule, StartNewRule, SetCurrentRule or
        /// CopyToForm assigns it, and ID, IsHistorical, Apply and DeleteCurrentRule all dereference
        /// it directly.
        /// </summary>
        private RuleCommand _currentRule;
        /// <summary>
        /// Set once by Dispose(bool) so that a repeated call returns at once.
        /// </summary>
        private bool disposed;

        #region -- PROPERTIES --

        public EzBankRec.PAL.DataEditorForm Frm
        {
            get { return _Frm; }
            set { _Frm = value; }
        }
        /// <summary>
        /// Only ever set to false in this class, by ClearChanges.
        /// </summary>
        public bool Changed { get; private set; }

        /// <summary>
        /// Opens a fresh connection on every read, so reading it inside another connection's
        /// transaction scope brings a second connection into that work.
        /// </summary>
        public bool IsHistorical
        {
            get
            {
                return IsHistoricalRule(_currentRule.ID);
            }
        }

        public Guid ID
        {
            get { return _currentRule.ID; }
        }
        #endregion

        #region -- CONSTRUCTORS --

        /// <summary>
        /// Rejects a null connection or form and a null or empty checkbook ID with
        /// ArgumentNullException. The empty-string case therefore also surfaces as a null-argument
        /// error.
        /// </summary>
        internal RulesManager(EvtaNex.IConnection connClass, string checkBookID, EzBankRec.PAL.DataEditorForm frm)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            if (connClass == null)
            {
                throw new ArgumentNullException("connClass");
            }

            if (frm == null)
            {
                throw new ArgumentNullException("frm");
            }

            if (string.IsNullOrEmpty(checkBookID))
            {
                throw new ArgumentNullException("checkBookID");
            }

            // Init(false, false) runs only when the connection reports it is not yet initialized,
            // so an already initialized connection passed in is used as is.
            if (!connClass.IsInitialized)
            {
                connClass.Init(false, false);
            }

            this.Frm = frm;
            this._connClass = connClass;
            this._checkbookID = checkBookID;
        }
        #endregion

        #region -- METHODS -- (INTERNAL)

        /// <summary>
        /// Persists the form's rule in a fixed order: CopyFromForm, then SaveRuleMaster in its own
        /// scope, then the grid-line update in a second scope, then UpdateDataWithRule on the form,
        /// then SaveCurrentRule. Each step reads _currentRule as the earlier steps left it. Any
        /// failure is logged and rethrown with a bare throw, which keeps the original stack trace;
        /// most members here follow that pattern.
        /// </summary>
        internal void Apply(Guid processID)
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                CopyFromForm();
                SaveRuleMaster();

                // IsHistorical queries the database on every read through its own connection; it is
                // read before the scope, whose work stays on one connection (Mono's pool does not
                // hand a closed connection's transaction on to the next one).
                bool isHistorical = IsHistorical;
                using (SqlConnection sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    using (TransactionScope scope = Sql.SqlHelper.BuildTransactionScope(_connClass))
                    {
                        // A rule that has a snapshot row, or has never been applied, updates its
                        // line in the current-rules grid. A historical rule, one with applied rows
                        // but no snapshot, updates its line in the applied-rules grid instead.
                        if (!isHistorical)
                        {
                            Frm.UpdateCurrentRulesLine(sqlConn, _currentRule);
                        }
                        else
                        {
                            Frm.UpdateAppliedRulesLine(sqlConn, _currentRule);
                        }
                        // If Complete is not reached, disposing the scope rolls the grid-line
                        // database work back. The master row saved earlier in its own scope stays
                        // written.
                        scope.Complete();
                    }
                }

                Frm.UpdateDataWithRule(this._currentRule);
                // SaveCurrentRule creates the snapshot row when it is missing, after which
                // IsHistoricalRule would report false for this rule. The flag captured above
                // therefore still reflects the state before this write.
                SaveCurrentRule(processID);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Determines whether the master rule record exists.
        /// </summary>
        internal bool ExistsMaster(SqlConnection sqlConn, Guid ruleID)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return EbrRulesMaster.Exists(_connClass, sqlConn, ruleID, _checkbookID);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns the current rule's ID, and gives the rule a fresh Guid when no master rule yet
        /// exists for the form's current source string, selected description type and selected
        /// transaction type. Callers can therefore tell from a changed ID that the form now
        /// describes a different rule. With no current rule, it puts the description dropdown back
        /// on the form's OldValue and throws.
        /// </summary>
        internal Guid CheckForRuleChange()
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (_currentRule == null)
                {
                    Frm.DDLDescriptionTypesField.SelectedIndex = Frm.DDLDescriptionTypesField.Items.IndexOf(Frm.OldValue);
                    throw new Exception(EzDescriptor.Messages.ExceptionSourceStringNotSelected);
                }
                // With no transaction type selected, or no current source string, there is nothing
                // to look up, so the ID is returned unchanged; the next check does the same for
                // the description dropdown.
                if (Frm.DDLTransactionTypesField.SelectedIndex == -1 || Frm.CurrentSourceString == null)
                {
                    return _currentRule.ID;
                }
                if (Frm.DDLDescriptionTypesField.SelectedIndex == -1 || Frm.CurrentSourceString == null)
                {
                    return _currentRule.ID;
                }

                // The description type is matched by its Value here, and the transaction type is
                // rebuilt from the selected DataContainer's ID through ToEnumValue.
                string descType = ((DataModel.Models.DescriptionType)Frm.DDLDescriptionTypesField.SelectedItem).Value;

                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    if (GetRuleCommand(sqlConn, Frm.CurrentSourceString, descType, Shared.Common.ToEnumValue<EzDescriptor.RulesTrxTypes, string>(((DataModel.Models.DataContainer)Frm.DDLTransactionTypesField.SelectedItem).ID)) == null)
                    {
                        // The ID changes only when the lookup returns null. An existing rule for
                        // the same criteria keeps the ID already held, even if that rule has a
                        // different ID.
                        _currentRule.ID = Guid.NewGuid();
                    }
                }
                return _currentRule.ID;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Determines whether the snapshot rule record exists.
        /// </summary>
        internal bool ExistsCurrentRule(SqlConnection sqlConn, Guid ruleID)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return EbrCurrentRules.Exists(_connClass, sqlConn, ruleID, _checkbookID);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Deletes the current rule inside one transaction scope. It unmarks the bank and preview
        /// grid rows that use the rule, deletes its applied, snapshot and master rows, drops its
        /// lines from the current and applied grids, and removes bank rows tied to it under another
        /// transaction type. Grid bindings are reset only where something changed. On failure the
        /// scope rolls back the database work, but the in-memory grid edits made so far stay. The
        /// form's RefreshAllAsync is then started on a thread-pool task that is not awaited before
        /// the exception is logged and rethrown.
        /// </summary>
        internal void DeleteCurrentRule(Guid processID)
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    using (var scope = Sql.SqlHelper.BuildTransactionScope(_connClass))
                    {
                        bool rebindBankData = false;

                        // Counts are taken before any change so that, at the end, only grids whose
                        // row count actually changed get their bindings reset.
                        int originalCountCurrentRules = _Frm._currentRulesDataSource.Count();
                        int originalCountAppliedRules = _Frm._appliedRulesDataSource.Count();
                        int originalCountPreviewData = _Frm._previewDataSource.Count();

                        // Bank rows whose rule and transaction type both match the current rule.
                        // These are unmarked and kept in the grid.
                        List<int> perfectMatches = _Frm._bankDataDataSouce.Where(r => r.RuleID == _currentRule.ID && r.TransactionType == _currentRule.TransactionType).Select(r => r.BankRowID).ToList();
                        // Bank rows that carry the rule's ID under a different transaction type.
                        // These are taken out of the bank grid further down rather than unmarked.
                        List<int> imperfectMatches = _Frm._bankDataDataSouce.Where(r => r.RuleID == _currentRule.ID && r.TransactionType != _currentRule.TransactionType).Select(r => r.BankRowID).ToList();

                        // The flag goes in false and comes back true when at least one bank row
                        // was unmarked.
                        rebindBankData = UnwindBankDataSource(processID, sqlConn, rebindBankData, perfectMatches);

                        // Rows that carry the rule ID are removed from the applied and snapshot
                        // tables before the master row itself, all on the same connection and
                        // scope.
                        EbrRulesApplieds.Get(
                            this._connClass,
                            sqlConn,
                            _checkbookID,
                            _currentRule.ID
                        ).ForEach(
                            r =>
                            {
                                EbrRulesApplieds.Delete(_connClass, sqlConn, r);
                            });

                        EbrCurrentRules.Get(
                            this._connClass,
                            sqlConn,
                            this._currentRule.ID,
                            this._checkbookID
                            ).ForEach(
                            r =>
                            {
                                EbrCurrentRules.Delete(
                                    this._connClass,
                                    sqlConn,
                                    r);
                            });

                        EbrRulesMaster.Get(
                            this._connClass,
                            sqlConn,
                            this._currentRule.ID,
                            this._checkbookID
                            ).ForEach(
                            r =>
                            {
                                EbrRulesMaster.Delete(
                                   this._connClass,
                                   sqlConn,
                                   r);
                            });

                        // ToList materializes the matches before Remove runs, because standard
                        // .NET collections throw when modified while a query over them is still
                        // being enumerated.
                        _Frm._currentRulesDataSource.Where(r => r.RuleID == this._currentRule.ID).ToList().ForEach(r => { this._Frm._currentRulesDataSource.Remove(r); });
                        _Frm._appliedRulesDataSource.Where(r => r.RuleID == this._currentRule.ID).ToList().ForEach(r => { this._Frm._appliedRulesDataSource.Remove(r); });

                        foreach (int item in imperfectMatches)
                        {
                            rebindBankData = true;
                            // SingleOrDefault throws if two bank rows share a BankRowID, and that
                            // exception rolls back the whole delete.
                            _Frm._bankDataDataSouce.Remove(_Frm._bankDataDataSouce.Where(r => r.BankRowID == item).SingleOrDefault());
                        }

                        // Both grids are reset together because UnwindBankDataSource edits preview
                        // rows as well as bank rows.
                        if (rebindBankData == true)
                        {
                            _Frm.ResetBindingsBankData();
                            _Frm.ResetBindingsPreviewData();
                        }

                        // The current-rules source is reset directly, while the applied-rules grid
                        // is reset through the form's helper; each happens only when its count
                        // changed.
                        if (_Frm._currentRulesDataSource.Count() != originalCountCurrentRules)
                        {
                            _Frm._currentRulesDataSource.ResetBindings();

                        }

                        if (_Frm._appliedRulesDataSource.Count() != originalCountAppliedRules)
                        {
                            _Frm.ResetBindingsAppliedData();
                        }

                        scope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                Task.Run(async () =>
                {
                    await _Frm.RefreshAllAsync();
                });
                Logger.WriteLineException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Unmarks each bank grid row in perfectMatches. For each row it reloads the row's original
        /// and new strings from the string views, clears its rule, description code and account,
        /// and flags it UnMatched. The preview rows linked to the rule are reset from the matching
        /// bank transactions. It returns true when at least one bank row was processed, and
        /// otherwise returns the value passed in.
        /// </summary>
        private bool UnwindBankDataSource(Guid processID, SqlConnection sqlConn, bool rebindBankData, List<int> perfectMatches)
        {
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Intersect yields the distinct matching IDs still present in the grid. Because
                // the query is deferred, Contains below re-runs it for each grid row tested.
                IEnumerable<int> actualBankItems = _Frm._bankDataDataSouce.Select(r => r.BankRowID).Intersect(perfectMatches);

                foreach (BankDataGridViewRecord item in _Frm._bankDataDataSouce.Where(j => actualBankItems.Contains(j.BankRowID)))
                {
                    rebindBankData = true;

                    DataModel.Controllers.selreRioViewBankDataSource viewBankDataSource = null;

                    // Each lookup keeps the last record its sequence yields; the posting view is
                    // found through the ID of the row's current new string.
                    EbrViewBankDataSource.GetPostID(
                            this._connClass,
                            sqlConn,
                            this._checkbookID,
                            item.NewString.ID).IsEmpty(true).ForEach(
                            r =>
                            {
                                viewBankDataSource = r;
                            });

                    DataModel.Controllers.selreRioViewStringsMaster viewStringsMasterOrig = null;

                    EbrViewStringsMaster.Get(
                        this._connClass,
                        sqlConn,
                        this._checkbookID,
                        viewBankDataSource.PreProcessorStringID).IsEmpty(true).ForEach(
                        r =>
                        {
                            viewStringsMasterOrig = r;
                        });

                    DataModel.Controllers.selreRioViewStringsMaster viewStringsMasterNew = null;

                    // A filtered string takes its new text from the post-processor string, and an
                    // unfiltered one from the pre-processor string, which is also the original.
                    if (viewBankDataSource.FilteredString == true)
                    {
                        EbrViewStringsMaster.Get(
                            this._connClass,
                            sqlConn,
                            this._checkbookID,
                            viewBankDataSource.PostProcessorStringID).IsEmpty(true).ForEach(
                            r =>
                            {
                                viewStringsMasterNew = r;
                            });
                    }
                    else
                    {
                        EbrViewStringsMaster.Get(
                            this._connClass,
                            sqlConn,
                            this._checkbookID,
                            viewBankDataSource.PreProcessorStringID).IsEmpty(true).ForEach(
                            r =>
                            {
                                viewStringsMasterNew = r;
                            });
                    }

                    // Unassign attributes from the BankRecord gridview.
                    item.RuleID = new Guid();
                    item.DescrTypeCode = string.Empty;
                    // Clone gives the grid row its own SourceString object instead of the one
                    // built from the view record.
                    item.OriginalString = (DataModel.Models.SourceString)viewStringsMasterOrig.ToSourceString().Clone();
                    item.NewString = (DataModel.Models.SourceString)viewStringsMasterNew.ToSourceString().Clone();
                    item.FlagType = EzDescriptor.GridViewFlagTypes.UnMatched;
                    // The row is preselected when its original string's HasCommanderResult
                    // converts to true through ToBool.
                    item.Selected = viewStringsMasterOrig.HasCommanderResult.ToBool();
                    item.AccountNumber = new DataModel.Models.AccountNumber();

                    // This loop sits inside the bank-row loop. Once the first pass sets the
                    // preview rows' RuleID to empty, later passes match none of them. So each
                    // preview row's Description comes from the first unmarked bank row's
                    // NewString.
                    foreach (PreviewDataGridViewRecord prev in _Frm._previewDataSource.Where(r => r.RuleID == _currentRule.ID))
                    {
                        DataModel.Controllers.SelreRioBankTransaction bankRecord = null;

                        // The bank transaction is found by process ID and the preview row's
                        // SEQNUMBR, and the last result wins. Its CheckNumber is written back to
                        // the preview row.
                        EbrBankTransactionsWork.Get(
                            _connClass,
                            sqlConn,
                            processID,
                            prev.SEQNUMBR).ForEach(
                            r =>
                            {
                                bankRecord = r;
                            });

                        // UnAssign attributes from the Preview gridview.
                        prev.RuleID = new Guid();
                        prev.FlagType = EzDescriptor.GridViewFlagTypes.UnMatched;
                        prev.Description = item.NewString.Value;
                        prev.CheckNumber = bankRecord.CheckNumber;
                        prev.Selected = false;
                    }

                }

                return rebindBankData;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }

        }


        /// <summary>
        /// Display an existing rule, but if no rule exists, setup for maintenance.
        /// </summary>
        internal void DisplayExisting(string descTypeCode, EzDescriptor.RulesTrxTypes trxType, DataModel.Models.SourceString sourceString, bool original = true)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    // The connection is opened and switched to the configured database here,
                    // before the lookup and the display path that may query further.
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(this._connClass.Database);

                    DataModel.Controllers.SelreRioRulesMaster rec = null;

                    if (original)
                    {
                        EbrRulesMaster.Get(
                            this._connClass,
                            sqlConn,
                            this._checkbookID,
                            sourceString.ID,
                            descTypeCode,
                            trxType
                            ).ForEach(
                            r =>
                            {
                                rec = r;
                            });
                    }
                    else
                    {
                        EbrRulesMaster.Get(
                            this._connClass,
                            sqlConn,
                            this._checkbookID,
                            trxType,
                            sourceString.ID,
                            descTypeCode
                            ).ForEach(
                            r =>
                            {
                                rec = r;
                            });
                    }

                    DisplayExitingRecord(sqlConn, rec);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Takes the description type code and transaction type from rule, so rule must not be
        /// null; sourcestring and original pass straight through.
        /// </summary>
        internal void DisplayExisting(DataModel.Models.RuleCommand rule, DataModel.Models.SourceString sourcestring, bool original = true)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                DisplayExisting(rule.DescriptionTypeCode, rule.TransactionType, sourcestring, original);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Reloads the master row by the current rule's ID. If none is found, the null record sends
        /// DisplayExitingRecord down the new-rule path.
        /// </summary>
        internal void DisplayExisting()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(this._connClass.Database);
                    DataModel.Controllers.SelreRioRulesMaster rec = null;

                    EbrRulesMaster.Get(
                        this._connClass,
                        sqlConn,
                        this._currentRule.ID,
                        this._checkbookID
                    ).ForEach(r =>
                    {
                        rec = r;
                    });
                    DisplayExitingRecord(sqlConn, rec);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns the current RuleCommand.
        /// </summary>
        internal DataModel.Models.RuleCommand Get()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return _currentRule;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Returns the last master record the lookup yields for this rule ID and checkbook, or null
        /// if ForEach never runs.
        /// </summary>
        internal SelreRioRulesMaster GetMasterRecord(SqlConnection sqlConn, Guid ruleID)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SelreRioRulesMaster ruleRecord = null;

                EbrRulesMaster.Get(
                    this._connClass,
                    sqlConn,
                    ruleID,
                    _checkbookID).IsEmpty(false).ForEach(
                    r =>
                    {
                        ruleRecord = r;
                    });
                return ruleRecord;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns the last snapshot record for this rule ID and checkbook, or null when none is
        /// found.
        /// </summary>
        internal SelreRioSnapShotRule GetCurrentRuleRecord(SqlConnection sqlConn, Guid ruleID)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                DataModel.Controllers.SelreRioSnapShotRule record = null;

                EbrCurrentRules.Get(
                    this._connClass,
                    sqlConn,
                    ruleID,
                    _checkbookID).ForEach(
                    r =>
                    {
                        record = r;
                    });
                return record;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Gets a rulecommand to see if a rule for these criteria already exists.
        /// </summary>
        internal RuleCommand GetRuleCommand(SourceString sourceString, string descType, EzDescriptor.RulesTrxTypes trxType)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    return GetRuleCommand(sqlConn, sourceString, descType, trxType);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds a RuleCommand from the master row with this ID. PopulateRuleCommand reads the
        /// record's fields directly, so a rule ID with no master row fails there instead of
        /// returning null.
        /// </summary>
        internal RuleCommand GetRuleCommand(Guid ruleID)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(this._connClass.Database);
                    SelreRioRulesMaster ebrRulesMaster = null;

                    EbrRulesMaster.Get(
                        this._connClass,
                        sqlConn,
                        ruleID,
                        _checkbookID).IsEmpty(true).ForEach(
                        r =>
                        {
                            ebrRulesMaster = r;
                        });
                    return PopulateRuleCommand(sqlConn, ebrRulesMaster);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }


        /// <summary>
        /// Gets a rulecommand to see if a rule for these criteria already exists.
        /// </summary>
        internal RuleCommand GetRuleCommand(SqlConnection sqlConn, SourceString _currentString, string descType, EzDescriptor.RulesTrxTypes transactionType)
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (EbrRulesMaster.Exists(_connClass, sqlConn, this._checkbookID, _currentString.ID, descType, transactionType))
                {
                    SelreRioRulesMaster record = EbrRulesMaster.Get(_connClass, sqlConn, this._checkbookID, _currentString.ID, descType, transactionType).SingleOrDefault();
                    return PopulateRuleCommand(sqlConn, record);
                }
                return null;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Empty rule table buffer and set form to maintain a new rule.
        /// </summary>
        internal void InitRule()
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                this._currentRule = new DataModel.Models.RuleCommand
                {
                    CheckbookID = this._checkbookID
                };

                this.Frm.AccountManager.Set(new DataModel.Models.AccountNumber());

                // The call with true resets the original-string slot; elsewhere Get(true) is what
                // fills OrigStringField, and the plain call works on the new-string slot.
                Frm.StringsManager.Reset();
                Frm.StringsManager.Reset(true);
                Frm.OrigStringField.Text = string.Empty;
                Frm.NewStringField.Text = string.Empty;
                Frm.ResultsField.Text = string.Empty;
                Frm.GPAccountNumberField.Text = Frm.BlankAccount;
                Frm.GPAccountNumberField.SetAccountNumber(new EvtaNex.Models.AccountNumber());
                Frm.txtAccountDescription.Text = string.Empty;
                Frm.SwapValuesField.Checked = false;
                // Selects the description type whose Value equals the None message. With an empty
                // list, or no None entry, IndexOf gives -1, so nothing is selected.
                Frm.DDLDescriptionTypesField.SelectedIndex = Frm.DDLDescriptionTypesField.Items.Count == 0 ? -1 : ((IEnumerable<DataModel.Models.DescriptionType>)Frm.DDLDescriptionTypesField.Items.Cast<DataModel.Models.DescriptionType>()).Select(r => r.Value).ToList().IndexOf(EzDescriptor.Messages.None);
                Frm.DDLTransactionTypesField.Set((EzDescriptor.RulesTrxTypes.None));
                Frm.ClearChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Makes sure a snapshot row exists for the current rule. An existing row is read and
        /// written back as found, so it keeps its original ProcessID. Only a missing row is created
        /// with the processID passed in.
        /// </summary>
        internal void SaveCurrentRule(Guid processID)
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                using (SqlConnection sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {

                    var record = new SelreRioSnapShotRule();

                    if (EbrCurrentRules.Exists(_connClass, sqlConn, _currentRule.ID, _checkbookID))
                    {
                        record = GetCurrentRuleRecord(sqlConn, _currentRule.ID);
                    }
                    else
                    {
                        record = new SelreRioSnapShotRule
                        {
                            CheckBookID = _checkbookID,
                            RuleID = _currentRule.ID,
                            ProcessID = processID
                        };
                    }
                    EbrCurrentRules.Write(_connClass, sqlConn, record);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Stores the given object as the current rule without copying it or checking it for null.
        /// </summary>
        internal void SetCurrentRule(DataModel.Models.RuleCommand ruleCommand)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                _currentRule = ruleCommand;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Persist the current rule.
        /// </summary>
        internal void SaveRuleMasterRecord()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SaveRuleMaster();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Starts a new rule from a bank grid row, reading each value from its named column and
        /// giving the rule a fresh ID. The casts throw when a cell holds another type, and the
        /// ToString calls throw when a cell is null. The form's string slots, swap box and
        /// transaction dropdown are then filled from the same row; the description dropdown is left
        /// as it was.
        /// </summary>
        internal RuleCommand StartNewRule(DataGridViewRow row)
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                _currentRule = new RuleCommand
                {
                    CheckbookID = _checkbookID,
                    AccountNumber = (DataModel.Models.AccountNumber)row.Cells[EzDescriptor.DgvBankDataColumnNames.OriginalAcctIndex.ToString()].Value,
                    DescriptionTypeCode = row.Cells[EzDescriptor.DgvBankDataColumnNames.DescrTypeCode.ToString()].Value.ToString().Trim(),
                    ID = Guid.NewGuid(),
                    NewStringID = row.Cells[EzDescriptor.DgvBankDataColumnNames.NewString.ToString()].Value.ToSourceString().ID,
                    OriginalStringID = row.Cells[EzDescriptor.DgvBankDataColumnNames.OriginalString.ToString()].Value.ToSourceString().ID,
                    TransactionType = (EzDescriptor.RulesTrxTypes)row.Cells[EzDescriptor.DgvBankDataColumnNames.Direction.ToString()].Value,
                    SwapValues = (bool)row.Cells[EzDescriptor.DgvBankDataColumnNames.Swapped.ToString()].Value,
                    Sequence = row.Cells[EzDescriptor.DgvBankDataColumnNames.Sequence.ToString()].Value.ToString().ToInt()
                };

                Frm.AccountManager.Set(_currentRule.AccountNumber);
                // The plain Set fills the new-string slot and Set with true fills the original
                // slot, so NewStringField can be read back from StringsManager.Get().
                Frm.StringsManager.Set(row.Cells[EzDescriptor.DgvBankDataColumnNames.NewString.ToString()].Value.ToSourceString());
                Frm.StringsManager.Set(row.Cells[EzDescriptor.DgvBankDataColumnNames.OriginalString.ToString()].Value.ToSourceString(), true);
                Frm.OrigStringField.Text = row.Cells[EzDescriptor.DgvBankDataColumnNames.OriginalString.ToString()].Value.ToSourceString().Value.Trim();
                Frm.NewStringField.Text = Frm.StringsManager.Get().Value;
                Frm.SwapValuesField.Checked = _currentRule.SwapValues;
                Frm.DDLTransactionTypesField.Set(_currentRule.TransactionType);

                return _currentRule;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Starts a blank rule carrying only the checkbook ID. It empties the new-string slot and
        /// the account, keeps whatever the original slot already holds in OrigStringField, and
        /// selects the first entry of both dropdowns when they have any.
        /// </summary>
        internal RuleCommand StartNewRule(SourceString sourceString)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                this._currentRule = new DataModel.Models.RuleCommand
                {
                    CheckbookID = this._checkbookID
                };

                this.Frm.AccountManager.Set(new DataModel.Models.AccountNumber());

                Frm.StringsManager.Set(new DataModel.Models.SourceString());
                this.Frm.OrigStringField.Text = this.Frm.StringsManager.Get(true).Value;
                this.Frm.NewStringField.Text = string.Empty;
                Frm.DDLDescriptionTypesField.SelectedIndex = Frm.DDLDescriptionTypesField.Items.Count == 0 ? -1 : 0;
                Frm.SwapValuesField.Checked = false;
                Frm.DDLTransactionTypesField.SelectedIndex = Frm.DDLTransactionTypesField.Items.Count == 0 ? -1 : 0;

                return _currentRule;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when no check set an error; every failing check marks its control on
        /// errorProvider1, so several errors can show at once. Tagged panel controls are validated
        /// first, then the None description type, then a required account, then an existing rule
        /// for the same string and transaction type, then ValidateTrxType.
        /// </summary>
        internal bool ValidateRule()
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                bool status = false, hasError = false;

                Frm.errorProvider1.Clear();
                Frm.clearErrorProviderObjects(Frm.panelRules);

                string descTypeCode = Frm.DDLDescriptionTypesField.GetDescType().Key;
                EzDescriptor.RulesTrxTypes rulesType = Frm.DDLTransactionTypesField.GetRulesType();

                // When the record on screen was loaded from the master table and neither dropdown
                // has changed, status becomes true. The duplicate-rule and transaction-type checks
                // below are then skipped, because the only match would be this rule.
                if (_displayExistingRecord && _currentRule.DescriptionTypeCode == descTypeCode && _currentRule.TransactionType == rulesType)
                {
                    status = true;
                }

                EvtaNex.Validations.Validator validator = new DataModel.Models.Validator();

                // The Where already drops untagged controls; the inner test keeps only Tags
                // instances. The account control is left out here and checked separately below.
                foreach (Control ctl in Frm.panelRules.Controls.Cast<Control>().Where(r => r.Tag != null))
                {
                    if (ctl.Tag != null && ctl.Tag is DataModel.Models.Tags)
                    {
                        if (!(ctl is GPAccountNumber))
                        {
                            DataModel.Models.Tags tag = ctl.Tag as DataModel.Models.Tags;
                            // ValidateObject returning true is treated as a failed control.
                            if (validator.ValidateObject(ctl, tag.RequiredObj, Frm.errorProvider1))
                            {
                                hasError = true;
                            }
                        }
                    }
                }

                if (Frm.DDLDescriptionTypesField.GetDescType().ToString() == EzDescriptor.Messages.None)
                {
                    hasError = true;
                    Frm.errorProvider1.SetError(Frm.DDLDescriptionTypesField, String.Format(EzDescriptor.Messages.ExceptionRuleInvalid));
                }

                // Only description types with AlwaysUpdateAccount require an account, and an
                // AccountIndex of zero or less counts as none chosen.
                if (Frm.DDLDescriptionTypesField.GetDescType().UpdateType == EzDescriptor.UpdateTypes.AlwaysUpdateAccount)
                {
                    if (Frm.GPAccountNumberField.AccountNumber == null || Frm.GPAccountNumberField.AccountNumber.AccountIndex <= 0)
                    {
                        hasError = true;
                        Frm.errorProvider1.SetError(Frm.pbLookupAccount, String.Format(EzDescriptor.Messages.ExceptionInvalidAccount));
                    }
                }

                {

                    // The duplicate check uses the original-string slot's ID together with the
                    // selected transaction type, not the description type.
                    Guid resultStringID = Frm.StringsManager.Get(true).ID;

                    using (SqlConnection sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                    {
                        sqlConn.Open();
                        sqlConn.ChangeDatabase(this._connClass.Database);

                        if (!status && EbrRulesMaster.Exists(_connClass, sqlConn, _checkbookID, resultStringID, rulesType))
                        {
                            DataModel.Controllers.SelreRioRulesMaster rulesMaster = null;

                            DataModel.Controllers.EbrRulesMaster.Get(
                                _connClass,
                                sqlConn,
                                _checkbookID,
                                resultStringID,
                                rulesType).IsEmpty(true).ForEach(
                                r =>
                                {
                                    rulesMaster = r;
                                });

                            // Resolves the existing rule's new string so that the error message
                            // can show its replacement text and the conflicting transaction type.
                            DataModel.Models.SourceString sourceString = Frm.StringsManager.Get(
                                rulesMaster.NewStringID,
                                EzDescriptor.SourceStringTypes.Regular,
                                rulesMaster.DescrTypeCode,
                                rulesMaster.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, byte>(),
                                false).ToSourceString();

                            string replacementString = sourceString.Value;

                            hasError = true;
                            Frm.errorProvider1.SetError(Frm.NewStringField, EzDescriptor.Messages.ExceptionRuleApplyToExisting + "  " + replacementString + " for " + rulesType.ToString());
                        }
                    }

                    if (!status && ValidateTrxType())
                    {
                        Frm.errorProvider1.SetError(Frm.DDLDescriptionTypesField, String.Format(EzDescriptor.Messages.ExceptionTrxTypeViolationParmt, Frm.DDLDescriptionTypesField.GetDescType().Value));
                        hasError = true;
                    }

                    return !hasError;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns true when the selected transaction type conflicts with bank rows already in the
        /// grid, and also when either dropdown has nothing selected. It returns false only when
        /// none of its checks finds a conflict.
        /// </summary>
        internal bool ValidateTrxType()
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (Frm.DDLDescriptionTypesField.SelectedIndex == -1 || Frm.DDLTransactionTypesField.SelectedIndex == -1)
                {
                    return true;
                }

                string descType = Frm.DDLDescriptionTypesField.GetDescType().Value;
                EzDescriptor.RulesTrxTypes trxType = Frm.DDLTransactionTypesField.GetRulesType();

                // Choosing None conflicts when bank rows with the same new string and description
                // code already carry a transaction type other than None.
                if (trxType == EzDescriptor.RulesTrxTypes.None)
                {
                    if (_Frm._bankDataDataSouce.Where(r =>
                        r.NewString.ID == Frm.StringsManager.Get(false).ID &&
                        r.DescrTypeCode == descType &&
                        r.TransactionType != EzDescriptor.RulesTrxTypes.None).Count() > 0)
                    {
                        return true;
                    }
                }

                // The reverse case: choosing a specific transaction type conflicts when such rows
                // carry None.
                if (trxType != EzDescriptor.RulesTrxTypes.None)
                {
                    if (_Frm._bankDataDataSouce.Where(r =>
                        r.NewString.ID == Frm.StringsManager.Get(false).ID &&
                        r.DescrTypeCode == descType &&
                        r.TransactionType == EzDescriptor.RulesTrxTypes.None).IsEmpty(false).Count() > 0)
                    {
                        return true;
                    }
                }

                // Any bank row with the same original string, the same new string and the same
                // transaction type also counts as a conflict.
                if (_Frm._bankDataDataSouce.Where(r =>
                    r.OriginalString.ID == Frm.StringsManager.Get(true).ID &&
                    r.NewString.ID == Frm.StringsManager.Get(false).ID &&
                    r.TransactionType == trxType).Count() != 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        #region -- METHODS -- (PRIVATE)
        /// <summary>
        /// Clears this manager's Changed flag together with the form's own change tracking.
        /// </summary>
        private void ClearChanges()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Changed = false;
                Frm.ClearChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Copy the form fields to the current rule.
        /// </summary>
        private void CopyFromForm()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                _currentRule.OriginalStringID = Frm.StringsManager.Get(true).ID;
                _currentRule.NewStringID = Frm.StringsManager.Get(false).ID;                                        // New String

                // With no replacement string chosen, the new-string ID is Guid.Empty, so the rule
                // falls back to mapping the original string onto itself.
                if (_currentRule.NewStringID == Guid.Empty)
                {
                    _currentRule.NewStringID = _currentRule.OriginalStringID;
                }
                _currentRule.AccountNumber = Frm.AccountManager.Get();                                                                                                       // Account Number
                _currentRule.DescriptionTypeCode = Frm.DDLDescriptionTypesField.GetDescType().Key;                                                                                                            // Description Key
                _currentRule.TransactionType = Frm.DDLTransactionTypesField.GetRulesType();                                                                                                            // Transaction Type
                _currentRule.SwapValues = Frm.SwapValuesField.Checked;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Copies a rule table record to the screen.
        /// </summary>
        private void CopyToForm(DataModel.Controllers.SelreRioRulesMaster record)
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {

                EzDescriptor.RulesTrxTypes trxType = record.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, byte>();
                DataModel.Models.SourceString origString = Frm.StringsManager.Get(record.OriginalStringID, EzDescriptor.SourceStringTypes.Regular, record.DescrTypeCode, record.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, byte>());
                DataModel.Models.SourceString replString = Frm.StringsManager.Get(record.OriginalStringID, EzDescriptor.SourceStringTypes.Regular, record.DescrTypeCode, record.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, byte>(), true);

                if (origString != null)
                {
                    Frm.StringsManager.Set(origString, true);
                }

                if (replString != null)
                {
                    Frm.StringsManager.Set(replString);
                }

                Frm.AccountManager.Set(record.AccountIndex);

                Frm.NewStringField.Text = Frm.StringsManager.Get().Value ?? string.Empty;
                Frm.OrigStringField.Text = Frm.StringsManager.Get(true).Value ?? string.Empty;
                Frm.ResultsField.Text = Frm.NewStringField.Text;
                Frm.SwapValuesField.Checked = record.SwapValues;
                // The swap handler is called directly so that controls tied to the checkbox follow
                // the value just set.
                Frm.cbSwapValues_CheckedChanged(Frm.SwapValuesField, new System.EventArgs());
                // The form's denyDDLDescriptionUpdate flag is set before the description dropdown
                // is changed and is not cleared in this method.
                Frm.denyDDLDescriptionUpdate = true;
                // An AccountIndex of zero selects the description type under
                // UpdateAccountOnRuleApply and disables the account controls. Any other value uses
                // AlwaysUpdateAccount and leaves them enabled.
                if (record.AccountIndex == 0)
                {
                    Frm.DDLDescriptionTypesField.Set(record.DescrTypeCode, EzDescriptor.UpdateTypes.UpdateAccountOnRuleApply, trxType);
                }
                else
                {
                    Frm.DDLDescriptionTypesField.Set(record.DescrTypeCode, EzDescriptor.UpdateTypes.AlwaysUpdateAccount, trxType);
                }
                Frm.DDLTransactionTypesField.Set(trxType);
                if (record.AccountIndex == 0)
                {
                    Frm.GPAccountNumberField.Text = string.Empty;
                    Frm.GPAccountNumberField.Enabled = false;
                    Frm.txtAccountDescription.Text = string.Empty;
                    Frm.pbLookupAccount.Enabled = false;
                }
                else
                {
                    Frm.GPAccountNumberField.Enabled = true;
                    Frm.pbLookupAccount.Enabled = true;
                }

                // OriginalStringID is read from origString, so this line needs the original-string
                // lookup above to have found a string. HistoricalRule costs another connection
                // through IsHistoricalRule. Sequence comes from the record's Sequence, whereas
                // PopulateRuleCommand uses DEX_ROW_ID.
                this._currentRule = new DataModel.Models.RuleCommand
                {
                    AccountNumber = Frm.AccountManager.Get(),
                    CheckbookID = this._checkbookID,
                    DescriptionTypeCode = record.DescrTypeCode.Trim(),
                    HistoricalRule = IsHistoricalRule(record.ID),
                    ID = record.ID,
                    NewStringID = record.NewStringID,
                    OriginalStringID = origString.ID,
                    Sequence = record.Sequence,
                    SwapValues = record.SwapValues,
                    TransactionType = record.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, byte>()
                };
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Copies the record's properties into _recordBuffer. When Data.Common.CopyTo returns a
        /// non-empty result, the copy runs a second time to build the CopyToObjectException that is
        /// thrown.
        /// </summary>
        private void CopyToTableBuffer(DataModel.Controllers.SelreRioRulesMaster record)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (Data.Common.CopyTo(record, this._recordBuffer).Count() != 0)
                {
                    throw new Exceptions.CopyToObjectException(record.GetType(), this._recordBuffer.GetType(), Data.Common.CopyTo(record, this._recordBuffer));
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// With a record, shows it, marks the screen as holding an existing rule and buffers the
        /// record. Without one, it sets up a new rule from the selected description type. If a
        /// master row already uses the current rule's ID, the rule gets a fresh Guid first so that
        /// saving does not write under that ID. The steps run in this order because
        /// UpdateOtherFields reads the flag set just before it.
        /// </summary>
        private void DisplayExitingRecord(SqlConnection sqlConn, DataModel.Controllers.SelreRioRulesMaster rec)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (rec != null)
                {
                    CopyToForm(rec);
                    _displayExistingRecord = true;
                    CopyToTableBuffer(rec);
                }
                else
                {
                    //Check for existing rule
                    if (EbrRulesMaster.Exists(
                                this._connClass,
                                sqlConn,
                                this._currentRule.ID,
                                this._checkbookID
                    ))
                    {
                        _currentRule.ID = Guid.NewGuid();
                    }
                    _displayExistingRecord = false;
                    UpdateAccountNumber(this.Frm.DDLDescriptionTypesField.GetDescType());
                    // The description type's Value is passed as the replacement text, so a new
                    // rule starts with that value as its new string.
                    UpdateStringFields(this.Frm.OrigStringField.Text, this.Frm.DDLDescriptionTypesField.GetDescType().Value);
                    UpdateOtherFields(this.Frm.DDLDescriptionTypesField.GetDescType());
                    Frm.DDLTransactionTypesField.Set(this.Frm.DDLDescriptionTypesField.GetDescType().TransactionType);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Converts a master row into a RuleCommand. The account is resolved only when AccountIndex
        /// is non-zero and exists in the index master, and otherwise stays an empty AccountNumber.
        /// SingleOrDefault throws if either account lookup returns more than one row.
        /// </summary>
        internal RuleCommand PopulateRuleCommand(SqlConnection sqlConn, DataModel.Controllers.SelreRioRulesMaster dataRecord)
        {
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            DataModel.Models.AccountNumber account = new DataModel.Models.AccountNumber();

            if (dataRecord.AccountIndex != 0 && AccountIndexMaster.Exists(_connClass, sqlConn, dataRecord.AccountIndex))
            {
                account = AccountNumberMaster.Get(_connClass, sqlConn, AccountIndexMaster.Get(_connClass, sqlConn, dataRecord.AccountIndex).SingleOrDefault()).SingleOrDefault();
            }

            return new RuleCommand
            {
                ID = dataRecord.ID,
                AccountNumber = account,
                CheckbookID = dataRecord.CheckBookID,
                DescriptionTypeCode = dataRecord.DescrTypeCode,
                NewStringID = dataRecord.NewStringID,
                OriginalStringID = dataRecord.OriginalStringID,
                Sequence = dataRecord.DEX_ROW_ID,
                SwapValues = dataRecord.SwapValues,
                TransactionType = dataRecord.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, byte>()
            };
        }

        /// <summary>
        /// Same conversion for a rules-manager view row. The account is found by its number string,
        /// skipped when that string is null or empty, and the transaction type is converted from
        /// int instead of byte.
        /// </summary>
        internal RuleCommand PopulateRuleCommand(SqlConnection sqlConn, DataModel.Controllers.selreRioViewRulesManager dataRecord)
        {
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            DataModel.Models.AccountNumber acct = new DataModel.Models.AccountNumber();

            if (!string.IsNullOrEmpty(dataRecord.AccountNumber) && AccountIndexMaster.Exists(_connClass, sqlConn, dataRecord.AccountNumber))
            {
                acct = AccountNumberMaster.Get(_connClass, sqlConn, AccountIndexMaster.Get(_connClass, sqlConn, dataRecord.AccountNumber).SingleOrDefault()).SingleOrDefault();
            }

            return new RuleCommand
            {
                ID = dataRecord.ID,
                AccountNumber = acct,
                CheckbookID = dataRecord.CheckBookID,
                DescriptionTypeCode = dataRecord.DescrTypeCode,
                NewStringID = dataRecord.NewStringID,
                OriginalStringID = dataRecord.OrigStringID,
                Sequence = dataRecord.DEX_ROW_ID,
                SwapValues = dataRecord.SwapValues,
                TransactionType = dataRecord.TransactionType.ToEnumValue<EzDescriptor.RulesTrxTypes, int>()
            };
        }

        /// <summary>
        /// Applies the appropriate string click properties to both string fields.
        /// </summary>
        private void UpdateStringFields(string origStringValue, string newStringValue)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SourceString sourceStr = null;

                SourceString replacementStr = null;

                sourceStr = Frm.StringsManager.Get(origStringValue, EzDescriptor.SourceStringTypes.Regular);
                replacementStr = Frm.StringsManager.Get(newStringValue, EzDescriptor.SourceStringTypes.Regular);

                if (sourceStr == null)
                {
                    sourceStr = new SourceString
                    {
                        ID = Guid.NewGuid(),
                        Value = origStringValue
                    };
                    Frm.StringsManager.Save(sourceStr);
                }

                if (replacementStr == null)
                {
                    replacementStr = new SourceString
                    {
                        ID = Guid.NewGuid(),
                        Value = newStringValue
                    };
                    Frm.StringsManager.Save(replacementStr);
                }

                Frm.StringsManager.Set(sourceStr, true);
                Frm.OrigStringField.Text = this.Frm.StringsManager.Get(true).Value.Trim();
                Frm.StringsManager.Set(replacementStr);
                Frm.NewStringField.Text = Frm.StringsManager.Get().Value.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// An existing rule keeps its own swap flag; a new rule takes the default from the
        /// description type.
        /// </summary>
        private void UpdateOtherFields(DataModel.Models.DescriptionType descType)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (_displayExistingRecord)
                {
                    Frm.SwapValuesField.Checked = _currentRule.SwapValues;
                }
                else
                {
                    Frm.SwapValuesField.Checked = descType.SwapValues;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Applied the appropriate account properties of the accountnumber field.
        /// </summary>
        private void UpdateAccountNumber(DescriptionType descType)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (descType.UpdateType == EzDescriptor.UpdateTypes.AlwaysUpdateAccount)
                {
                    Frm.pbLookupAccount.Enabled = true;
                    Frm.GPAccountNumberField.Enabled = true;
                }
                else
                {
                    Frm.pbLookupAccount.Enabled = false;
                    Frm.GPAccountNumberField.Enabled = false;
                }

                using (var sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    if (!string.IsNullOrEmpty(descType.AccountNumberMask))
                    {
                        if (AccountIndexMaster.Exists(_connClass, sqlConn, descType.AccountNumberMask))
                        {

                            this.Frm.AccountManager.Set(descType.AccountNumberMask);
                            Frm.GPAccountNumberField.Text = this.Frm.AccountManager.Get().AccountNumberString.Trim();

                            var acct = new EvtaNex.Models.AccountNumber();
                            // A non-empty result from CopyTo is treated as a failed copy and
                            // thrown as CopyToObjectException, rebuilt by a second copy call.
                            if (Data.Common.CopyTo(this.Frm.AccountManager.Get(), acct).Count() != 0)
                            {
                                throw new Exceptions.CopyToObjectException(
                                    this.Frm.AccountManager.Get().GetType(),
                                    acct.GetType(),
                                    Data.Common.CopyTo(this.Frm.AccountManager.Get(), acct)
                                    );
                            }
                            this.Frm.GPAccountNumberField.SetAccountNumber(acct);
                        }
                        else
                        {
                            Frm.GPAccountNumberField.Text = descType.AccountNumberMask.Replace("?", "_");
                        }
                    }
                    else
                    {
                        this.Frm.AccountManager.Set(new DataModel.Models.AccountNumber());
                        Frm.GPAccountNumberField.Text = this.Frm.AccountManager.BlankAccount;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// True only when the rule has no snapshot row and at least one applied row. A rule with a
        /// snapshot is never historical, and a rule with neither row is not historical either.
        /// </summary>
        private bool IsHistoricalRule(Guid id)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (SqlConnection sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(this._connClass.Database);
                    return (!EbrCurrentRules.Exists(_connClass, sqlConn, id, _checkbookID)
                        && EbrRulesApplieds.Exists(_connClass, sqlConn, _checkbookID, id)
                        );
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Saves the current rule to the rules master table.
        /// </summary>
        private void SaveRuleMaster()
        {
            Logger.WriteLine(EzDescriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                using (SqlConnection sqlConn = Sql.SqlHelper.CreateSqlConnection(_connClass))
                {
                    using (TransactionScope scope = Sql.SqlHelper.BuildTransactionScope(_connClass))
                    {
                        Guid resultStringID = _currentRule.OriginalStringID;
                        DataModel.Controllers.SelreRioFilterCache cache = null;

                        EbrFilterCacheMaster.
                            Get(_connClass, sqlConn, _currentRule.ID, EzDescriptor.FilterCacheTypes.Command).
                            Take(1).
                            ForEach(r =>
                            {
                                cache = r;
                            });

                        if (cache != null)
                        {
                            resultStringID = cache.ResultStringID;
                        }

                        SelreRioRulesMaster record = new SelreRioRulesMaster();

                        // The lookup key uses the rule's OriginalStringID, while the column
                        // written receives resultStringID. When a cache entry exists, the stored
                        // value can therefore differ from the key used to find the row next time.
                        if (EbrRulesMaster.Exists(
                                this._connClass,
                                sqlConn,
                                this._checkbookID,
                                this._currentRule.OriginalStringID,
                                this._currentRule.DescriptionTypeCode,
                                this._currentRule.TransactionType
                            )
                            )
                        {
                            record = EbrRulesMaster.Get(
                                this._connClass,
                                sqlConn,
                                this._checkbookID,
                                this._currentRule.OriginalStringID,
                                this._currentRule.DescriptionTypeCode,
                                this._currentRule.TransactionType).SingleOrDefault();
                            record.OriginalStringID = resultStringID;
                            // AccountNumber must be non-null here; InitRule and the StartNewRule
                            // overloads always set one.
                            record.AccountIndex = this._currentRule.AccountNumber.AccountIndex;
                            record.CheckBookID = this._currentRule.CheckbookID;
                            record.DescrTypeCode = this._currentRule.DescriptionTypeCode;
                            record.NewStringID = this._currentRule.NewStringID;
                            record.Sequence = this._currentRule.Sequence;
                            record.SwapValues = this._currentRule.SwapValues;
                            // The transaction type is stored as its byte value, and is read back
                            // through ToEnumValue with byte when displayed or populated.
                            record.TransactionType = (byte)this._currentRule.TransactionType;

                        }
                        else
                        {
                            record.ID = _currentRule.ID;
                            record.OriginalStringID = resultStringID;
                            record.AccountIndex = this._currentRule.AccountNumber.AccountIndex;
                            record.CheckBookID = this._currentRule.CheckbookID;
                            record.DescrTypeCode = this._currentRule.DescriptionTypeCode;
                            record.NewStringID = this._currentRule.NewStringID;
                            record.Sequence = this._currentRule.Sequence;
                            record.SwapValues = this._currentRule.SwapValues;
                            record.TransactionType = (byte)this._currentRule.TransactionType;
                        }

                        EbrRulesMaster.Write(_connClass, sqlConn, record);

                        // The buffer is assigned before Complete, so it also holds the record when
                        // Complete throws.
                        this._lastRecordBuffer = record;
                        scope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Standard dispose pattern: this releases no resources and only marks the instance
        /// disposed. SuppressFinalize keeps the finalizer from running after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
        }
        /// <summary>
        /// Runs only when Dispose was never called and then just sets the disposed flag.
        /// </summary>
        ~RulesManager()
        {
            Dispose(false);
        }
    }
}
