/*
 * Builds and maintains the two rule grids on the data editor form. The current rules grid is
 * filled by reading a checkbook's current rules and joining each one with its rules-master row,
 * account number and source strings. The applied rules grid gets its columns from Criteria and is
 * bound to the in-memory _appliedRulesDataSource. UpdateAppliedRulesLine edits records in that
 * list and resets its bindings so the grid redraws, and a double-click opens the selected rule.
 * Most methods log their start, then log any exception and rethrow it. Grid event handlers instead
 * report errors through StandardErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using EzBankRec.BAL;
using EzBankRec.Common;
using EzBankRec.Common.Descriptor;
using EvtaNex.Exceptions;
using EzBankRec.Common.Extensions;
using EzBankRec.Common.Interfaces;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.Properties;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        #region CurrentRules

        /// <summary>
        /// Builds one grid record per current rule for the checkbook, all over a single SQL
        /// connection. A rule with no rules-master row is still added, carrying only its key
        /// fields. A rule whose account index or either source string has no backing row stops the
        /// whole load with DataSetEmptyException. Progress handlers are attached for the length of
        /// the call and detached in finally.
        /// </summary>
        private async Task<SortableBindingList<CurrentRulesGridViewRecord>> PopulateCurrentRulesDataSource(
            IConnection connClass, string checkBookID)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            // ReSharper disable once InconsistentNaming
            SortableBindingList<CurrentRulesGridViewRecord> dataSource = new SortableBindingList<CurrentRulesGridViewRecord>();
            dataSource.Clear();

            // These subscriptions are removed again in the finally block, so repeated loads do not
            // stack duplicate handlers on the progress events.
            NewProgressUpdate += OnProgressChangeNewDialogue_ProgressEvent;
            NewProgressStart += OnProgressNewDialogue_Start;
            NewProgressQuit += OnProgressNewDialogue_Quit;

            // The start event's sender is the checkbook ID string, not the form.
            NewProgressStart?.Invoke(checkBookID, new EventArgs());

            try
            {
                // The connection is shared by every lookup in the loop and is disposed once the
                // loop ends, before Quit is raised.
                using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(connClass))
                {
                    var currentRules = EbrCurrentRules.Get(connClass, sqlConn, checkBookID);
                    foreach (var rule in currentRules)
                    {
                        // Every update reports PercentComplete as 100 and puts the rule ID in the
                        // message, so the dialog shows which rule is loading rather than real
                        // progress.
                        NewProgressUpdate?.Invoke(rule, new ProgressEventArgs
                        {
                            Message = $"Updating Current Rules: {rule.RuleID}",
                            PercentComplete = 100
                        });
                        // Only the key fields are filled here; the rest stay at their defaults
                        // unless a rules-master row exists.
                        var record = new CurrentRulesGridViewRecord
                        {
                            CheckBookID = rule.CheckBookID,
                            RuleID = rule.RuleID,
                            ProcessID = rule.ProcessID,
                            DEX_ROW_ID = rule.DEX_ROW_ID
                        };

                        // Exists is checked before Get. SingleOrDefault then throws if more than
                        // one master row matches the rule and checkbook.
                        if (EbrRulesMaster.Exists(connClass, sqlConn, rule.RuleID, checkBookID))
                        {
                            var ruleRecord = EbrRulesMaster.Get(connClass, sqlConn, rule.RuleID, checkBookID)
                                .SingleOrDefault();
                            record.DescrTypeCode = ruleRecord.DescrTypeCode.Trim();
                            record.SwapValues = ruleRecord.SwapValues;
                            // The stored byte is converted to its RulesTrxTypes value.
                            record.TransactionType =
                                EvtaNex.Shared.Common.ToEnumValue<RulesTrxTypes, byte>(ruleRecord.TransactionType);

                            // An account index of 0 means the rule has no account, so
                            // AccountNumber is left unset rather than looked up.
                            if (ruleRecord.AccountIndex != 0)
                            {
                                if (AccountIndexMaster.Exists(connClass, sqlConn, ruleRecord.AccountIndex))
                                {
                                    // This is a two-step lookup: the account index row is read
                                    // first, and that row is then used to fetch the account
                                    // number.
                                    record.AccountNumber =
                                        AccountNumberMaster.Get(connClass, sqlConn,
                                            AccountIndexMaster.Get(connClass, sqlConn, ruleRecord.AccountIndex)
                                                .SingleOrDefault()).SingleOrDefault();
                                }
                                else
                                {
                                    // The exception names the GL00100 type and the account index
                                    // that could not be found.
                                    throw new DataSetEmptyException(typeof(GL00100).Name,
                                        ruleRecord.AccountIndex.ToString());
                                }
                            }

                            // Both the original and the new string IDs are checked and read under
                            // SourceStringTypes.Original.
                            if (EbrSourceStringsMaster.Exists(connClass, sqlConn, ruleRecord.OriginalStringID,
                                SourceStringTypes.Original))
                            {
                                record.OriginalString = EbrSourceStringsMaster.Get(connClass, sqlConn,
                                    SourceStringTypes.Original,
                                    ruleRecord.OriginalStringID).SingleOrDefault().ToSourceString();
                            }
                            else
                            {
                                throw new DataSetEmptyException(typeof(SelreRioDataEditorSourceString).Name,
                                    ruleRecord.OriginalStringID.ToString());
                            }

                            if (EbrSourceStringsMaster.Exists(connClass, sqlConn, ruleRecord.NewStringID,
                                SourceStringTypes.Original))
                            {
                                record.NewString = EbrSourceStringsMaster.Get(connClass, sqlConn,
                                    SourceStringTypes.Original,
                                    ruleRecord.NewStringID).SingleOrDefault().ToSourceString();
                            }
                            else
                            {
                                throw new DataSetEmptyException(typeof(SelreRioDataEditorSourceString).Name,
                                    ruleRecord.NewStringID.ToString());
                            }
                        }

                        // The record is added whether or not its master data was found, so the
                        // grid has one row per current rule.
                        dataSource.Add(record);
                    }
                }

                // Quit fires here on success; on an exception it is raised in catch, before the
                // handlers are detached in finally.
                NewProgressQuit?.Invoke(this, new EventArgs());
                return dataSource;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(PopulateCurrentRulesDataSource));
                // Quit is raised before rethrowing so the progress dialog closes even when the
                // load fails.
                NewProgressQuit?.Invoke(this, new EventArgs());
                throw;
            }
            finally
            {
                NewProgressUpdate -= OnProgressChangeNewDialogue_ProgressEvent;
                NewProgressQuit -= OnProgressNewDialogue_Quit;
                NewProgressStart -= OnProgressNewDialogue_Start;
            }
        }

        /// <summary>
        /// Restores each column's visibility from its Tag, reloads the current rules, then rebinds
        /// the grid to the new list. Every column's Tag must hold a DataGridCellProperties object,
        /// or the visibility step throws before any data is loaded.
        /// </summary>
        private async Task RefreshCurrentRulesGridView()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                dgvCurrentRules.SuspendLayout();
                dgvCurrentRules.Columns.Cast<DataGridViewColumn>().ForEach(r =>
                    r.Visible = ((DataGridCellProperties) r.Tag).Visible);

                dgvCurrentRules.DataBindings.Clear();

                // The loaded list is kept in _currentRulesDataSource, so later code works on the
                // same objects the grid shows.
                _currentRulesDataSource = await PopulateCurrentRulesDataSource(Criteria.ConnClass, Criteria.CheckbookID);

                // Clearing DataSource first makes the grid release the previous list before
                // binding the newly built one.
                dgvCurrentRules.DataSource = null;
                dgvCurrentRules.DataSource = _currentRulesDataSource;

                dgvCurrentRules.Refresh();
                dgvCurrentRules.Show();
                dgvCurrentRules.ResumeLayout();
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(RefreshCurrentRulesGridView));
                throw;
            }
        }

        /// <summary>
        /// Applies each Criteria cell setting to the column of the same name. Every listed column
        /// must already exist in the grid, because the name indexer gives no column otherwise. A
        /// ColumnWidthOverride of -1 keeps the current width; for example, 120 sets the width to
        /// 120.
        /// </summary>
        private void SetCurrentRulesColumnProperties(DataGridView dgv)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                foreach (var cell in Criteria.CurrentRulesGridViewCells)
                {
                    dgv.Columns[cell.Column.ToString()].Resizable = DataGridViewTriState.True;
                    dgv.Columns[cell.Column.ToString()].AutoSizeMode = cell.AutoSizeMode;
                    dgv.Columns[cell.Column.ToString()].Visible = cell.Visible;
                    dgv.Columns[cell.Column.ToString()].ReadOnly = !cell.Enabled;
                    dgv.Columns[cell.Column.ToString()].DefaultCellStyle.Format = cell.FieldFormat;
                    dgv.Columns[cell.Column.ToString()].Width = cell.ColumnWidthOverride != -1
                        ? cell.ColumnWidthOverride
                        : dgv.Columns[cell.Column.ToString()].Width;
                    dgv.Columns[cell.Column.ToString()].DefaultCellStyle.Alignment = cell.Alignment;
                }

                //  Set the last visible column to fill the grid view
                // The last visible column in display order, read off the columns (Mono's GetLastColumn finds none).
                var lastColumn = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();
                // At least one column must be visible here. Making the last one in display order
                // Fill stretches it over the remaining grid width.
                dgv.Columns[lastColumn.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(SetCurrentRulesColumnProperties));
                throw;
            }
        }
        #endregion

        #region AppliedRules
        /// <summary>
        /// Refreshes every applied-rules record whose RuleID matches the command. It copies the
        /// command's values, the looked-up source strings and the current process ID into each
        /// match. Bindings are then reset with list-change events left on so the grid repaints.
        /// </summary>
        public void UpdateAppliedRulesLine(SqlConnection sqlConn, RuleCommand rule)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (rule == null)
                {
                    throw new ArgumentNullException(nameof(rule));
                }

                SourceString origString = null;
                // ForEach keeps the last returned row. origString stays null when no row exists,
                // and that null is written into the records.
                EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn,
                    SourceStringTypes.Original, rule.OriginalStringID).ForEach(r => origString = r);

                SourceString newString = null;
                EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn,
                    SourceStringTypes.Original, rule.NewStringID).ForEach(r => newString = r);

                //  Find the corresponding rule in the DataTable
                foreach (var record in
                    _appliedRulesDataSource.Where(r =>
                        r.RuleID == rule.ID))
                {
                    record.AccountNumber = rule.AccountNumber;
                    record.CheckBookID = rule.CheckbookID;
                    record.DescrTypeCode = rule.DescriptionTypeCode;
                    record.NewString = newString;
                    record.OriginalString = origString;
                    // ProcessID comes from the form's current process, not from the rule command.
                    record.ProcessID = _currentProcessID;
                    record.SwapValues = rule.SwapValues;
                    record.TransactionType = rule.TransactionType;
                }

                // Passing false keeps list-change events on, so ResetBindings raises a Reset
                // notification and the bound grid redraws.
                ResetBindingsAppliedData(false);
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(UpdateAppliedRulesLine));
                throw;
            }
        }

        /// <summary>
        /// With the default true, events are switched off before ResetBindings, so no Reset
        /// notification reaches the grid. Either way, events are switched back on afterwards, even
        /// if they were off before the call.
        /// </summary>
        internal void ResetBindingsAppliedData(bool disableListChange = true)
        {
            try
            {
                if (disableListChange)
                {
                    _appliedRulesDataSource.RaiseListChangedEvents = false;
                }

                _appliedRulesDataSource.ResetBindings();
                _appliedRulesDataSource.RaiseListChangedEvents = true;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(ResetBindingsAppliedData));
                throw;
            }
        }

        /// <summary>
        /// On ItemChanged the handler only reads the changed index; it changes no state.
        /// </summary>
        private void AppliedRules_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    var item = e.NewIndex;
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(AppliedRules_ListChanged));
                exception.StandardErrorMessage(_testMode);
            }
        }
        #endregion

        #region AppliedRules DataGridView
        /// <summary>
        /// Builds the applied-rules columns. The first column is always a 50-pixel checkbox bound
        /// to Selected. The rest are text columns in ColumnPosition order, each named after and
        /// bound to its Column value. Every column's Tag gets a DataGridCellProperties object, the
        /// checkbox column included.
        /// </summary>
        private void CreateAppliedRulesColumns(DataGridView dgv)
        {
            //  Create a simple checkbox column to select items or not
            dgv.Columns.Add(new DataGridViewCheckBoxColumn()
            {
                CellTemplate = new DataGridViewCheckBoxCell(),
                Name = DgvAppliedRulesColumnNames.SELECTED.ToString(),
                HeaderText = "",
                DataPropertyName = "Selected",
                Resizable = DataGridViewTriState.False,
                Width = 50,
                Tag = new DataGridCellProperties {Visible = true}
            });

            //  Add any other columns per the criteria
            foreach (var dgvCellProperty in Criteria.AppliedRulesGridViewCells.OrderBy(r => r.ColumnPosition))
            {
                // Tag holds the Criteria cell properties so later column code can read the
                // settings back from the column itself.
                dgv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    CellTemplate = new DataGridViewTextBoxCell(),
                    DefaultCellStyle = new DataGridViewCellStyle(),
                    Name = dgvCellProperty.Column.ToString(),
                    HeaderText = dgvCellProperty.HeaderText,
                    DataPropertyName = dgvCellProperty.Column.ToString(),
                    ValueType = dgvCellProperty.CellType,
                    Tag = dgvCellProperty
                });
            }
        }

        /// <summary>
        /// Configures the applied-rules grid and rebuilds its columns. The grid allows single
        /// full-row selection, edits only from code, fixed user-managed column sizes and no user
        /// add or delete. It is bound to _appliedRulesDataSource, after which the formatting and
        /// double-click handlers are attached.
        /// </summary>
        private void CreateAppliedRulesGridView(DataGridView dgv)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                dgv.SuspendLayout();
                // Clearing first prevents duplicate column names when the grid is rebuilt.
                dgv.Columns.Clear();
                dgv.ScrollBars = ScrollBars.Both;
                dgv.MultiSelect = false;
                dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // With auto-generation off, only the columns created below appear, and extra
                // properties on the record type get no columns.
                dgv.AutoGenerateColumns = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToOrderColumns = true;
                dgv.AllowUserToResizeColumns = true;

                CreateAppliedRulesColumns(dgv);
                SetAppliedRulesColumnProperties(dgv);

                dgv.DataBindings.Clear();
                dgv.DataSource = null;
                dgv.DataSource = _appliedRulesDataSource;

                dgv.Refresh();
                dgv.ResumeLayout();
                dgv.Show();

                // The handlers go onto dgvAppliedRules, not the dgv argument, and every call adds
                // another subscription.
                dgvAppliedRules.CellFormatting += dgvAppliedRules_CellFormatting;
                dgvAppliedRules.DoubleClick += dgvAppliedRules_DoubleClick;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(CreateAppliedRulesGridView));
                throw;
            }
        }

        /// <summary>
        /// Builds one applied-rules record for a rule ID. The rule-master row is read first; the
        /// last row returned wins. If that row has no NewStringID, which includes the case where no
        /// row was found, a blank record is returned. Otherwise the account and both source strings
        /// are resolved as in the current-rules load, and a missing referenced row throws
        /// DataSetEmptyException.
        /// </summary>
        private AppliedRulesGridViewRecord CreateAppliedRulesGridViewRecord(SqlConnection sqlConn, Guid ruleID)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // These defaults remain when no lookup replaces them. For example, an account
                // index of 0 leaves an empty AccountNumber.
                var account = new AccountNumber();
                var newString = new SourceString();
                var origString = new SourceString();
                var ruleRecord = new SelreRioRulesMaster();

                // The starting SelreRioRulesMaster stands in when no rule is found; its NewStringID
                // is then checked below.
                EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, ruleID, Criteria.CheckbookID)
                    .ForEach(r => ruleRecord = r);

                // An empty NewStringID yields a default record instead of an exception.
                if (ruleRecord.NewStringID == Guid.Empty)
                {
                    return new AppliedRulesGridViewRecord();
                }

                if (ruleRecord.AccountIndex != 0)
                {
                    if (AccountIndexMaster.Exists(Criteria.ConnClass, sqlConn, ruleRecord.AccountIndex))
                    {
                        account = AccountNumberMaster.Get(Criteria.ConnClass, sqlConn,
                            AccountIndexMaster.Get(Criteria.ConnClass, sqlConn, ruleRecord.AccountIndex)
                                .SingleOrDefault()).SingleOrDefault();
                    }
                    else
                    {
                        throw new DataSetEmptyException(typeof(GL00100).Name, ruleRecord.AccountIndex.ToString());
                    }
                }

                if (EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, ruleRecord.OriginalStringID,
                    SourceStringTypes.Original))
                {
                    origString = EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Original,
                        ruleRecord.OriginalStringID).SingleOrDefault().ToSourceString();
                }
                else
                {
                    throw new DataSetEmptyException(typeof(SelreRioDataEditorSourceString).Name,
                        ruleRecord.OriginalStringID.ToString());
                }

                if (EbrSourceStringsMaster.Exists(Criteria.ConnClass, sqlConn, ruleRecord.NewStringID,
                    SourceStringTypes.Original))
                {
                    newString = EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Original,
                        ruleRecord.NewStringID).SingleOrDefault().ToSourceString();
                }
                else
                {
                    throw new DataSetEmptyException(typeof(SelreRioDataEditorSourceString).Name,
                        ruleRecord.NewStringID.ToString());
                }

                // The checkbook comes from Criteria, trimmed, rather than from the rule row, and
                // ProcessID is the form's current process.
                return new AppliedRulesGridViewRecord
                {
                    CheckBookID = Criteria.CheckbookID.Trim(),
                    AccountNumber = account,
                    DescrTypeCode = ruleRecord.DescrTypeCode.Trim(),
                    NewString = newString,
                    OriginalString = origString,
                    ProcessID = _currentProcessID,
                    RuleID = ruleRecord.ID,
                    SwapValues = ruleRecord.SwapValues,
                    TransactionType = EvtaNex.Shared.Common.ToEnumValue<RulesTrxTypes, byte>(ruleRecord.TransactionType),
                    DEX_ROW_ID = ruleRecord.DEX_ROW_ID
                };
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(CreateAppliedRulesGridViewRecord));
                throw;
            }
        }

        /// <summary>
        /// The status images are static, so one bitmap of each is created once and shared by every
        /// form instance.
        /// </summary>
        private static readonly Bitmap _appliedRulesReadyImage = new Bitmap(Resources.ok_icon_16x16);
        private static readonly Bitmap _appliedRulesMismatchImage = new Bitmap(Resources.Toolbar_Cancel);
        private static readonly Bitmap _appliedRulesDefaultImage = new Bitmap(Resources.VCR_First);

        /// <summary>
        /// Source-string values are shown as their Value text. GridViewFlagTypes values become an
        /// image (Ready, Mismatch or a default) with empty text. Flag columns must use
        /// DataGridViewTextAndImageCell, since the cell is cast to that type to set the image.
        /// </summary>
        private void dgvAppliedRules_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                //  Format Cell being painted if conditions are met.
                var dgv = sender as DataGridView;
                if (e.Value is ISourceString)
                {
                    // The check is for ISourceString, but the cast is to SourceString, so the
                    // value must be a SourceString instance.
                    e.Value = ((SourceString) e.Value).Value;
                    e.FormattingApplied = true;
                }

                // The as-cast to a nullable enum is non-null only when the boxed value really is a
                // GridViewFlagTypes.
                if (e.Value != null && e.Value as GridViewFlagTypes? != null)
                {
                    switch (EvtaNex.Shared.Common.ToEnumValue<GridViewFlagTypes, object>(e.Value))
                    {
                        case GridViewFlagTypes.Ready:
                            ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                                _appliedRulesReadyImage;
                            break;
                        case GridViewFlagTypes.Mismatch:
                            ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                                _appliedRulesMismatchImage;
                            break;
                        default:
                            ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                                _appliedRulesDefaultImage;
                            break;
                    }

                    // The text is blanked so only the image shows in the flag cell.
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(dgvAppliedRules_CellFormatting));
                throw;
            }
        }

        private void dgvAppliedRules_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var dgv = sender as DataGridView;
                // The column name is compared against the DgvBankDataColumnNames members
                // CHECKBOOKID, DESCRTYPECODE, ORIGINALSTRING, NEWSTRING and ACCOUNTNUMBER; changes
                // in any other column leave _gridDataChanged untouched.
                if (dgv.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.CHECKBOOKID.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.DESCRTYPECODE.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.ORIGINALSTRING.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.NEWSTRING.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.ACCOUNTNUMBER.ToString())
                {
                    _gridDataChanged = true;
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(dgvAppliedRules_CellValueChanged));
                exception.StandardErrorMessage(_testMode);
            }
        }

        private void dgvAppliedRules_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // Shows the grid's data error message in a box through the test-mode-aware helper,
                // so binding errors do not escape the grid.
                EvtaNex.Shared.Common.MessageBoxShowTestRunSafe($"Unhandeled dgv error: {e.Exception.Message}",
                    EvtaNex.Common.Descriptor.Messages.CaptionError,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, _testMode,
                    DialogResult.OK);
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(dgvAppliedRules_DataError));
                exception.StandardErrorMessage(_testMode);
            }
        }

        /// <summary>
        /// Opens the rule under the current row. The RULEID cell text is parsed to a Guid, the
        /// single matching applied record is converted to a RuleCommand, and that command becomes
        /// CurrentRule before RulesManager displays it. A null command throws
        /// DataSetEmptyException; that exception, like any other here, is logged and shown through
        /// StandardErrorMessage rather than rethrown.
        /// </summary>
        private void dgvAppliedRules_DoubleClick(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                var dgv = dgvAppliedRules;
                if (dgv.CurrentRow.Index != -1)
                {
                    var ruleID =
                        dgv.CurrentRow.Cells[DgvAppliedRulesColumnNames.RULEID.ToString()].Value.ToString().ToGuid();

                    var ruleCommand = GetRuleFromGridViewRecord(_appliedRulesDataSource
                        .Where(r => r.RuleID == ruleID).SingleOrDefault());

                    if (ruleCommand != null)
                    {
                        CurrentRule = ruleCommand;
                        RulesManager.DisplayExisting();
                    }
                    else
                    {
                        throw new DataSetEmptyException(_appliedRulesDataSource.GetType().Name.Trim(),
                            ruleID.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, nameof(dgvAppliedRules_DoubleClick));
                exception.StandardErrorMessage(_testMode);
            }
        }
        #endregion
    }
}
