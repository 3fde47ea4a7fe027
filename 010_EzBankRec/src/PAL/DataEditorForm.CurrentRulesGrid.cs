/*
 * Keeps the form's in-memory bank data and current rules lists in step with rule records from the
 * database, and builds and drives the current rules grid. UpdateBankDataLine and
 * UpdateCurrentRulesLine look up a rule's strings through the controllers on the caller's open
 * SqlConnection. They then either rewrite the matching list entries or add new ones, and reset the
 * list bindings so the bound grids redraw. WriteBankData is the shared insert-or-copy path for
 * bank data rows and gives each new row its own sequence number. CreateCurrentRulesGridView must
 * build the columns before it binds _currentRulesDataSource. The event handlers format cells,
 * track edits and open the chosen rule on double-click.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Logging;
using EzBankRec.Common.Extensions;
using Controllers = EzBankRec.DataModel.Controllers;
using Messages = EzBankRec.Common.Descriptor.Messages;
using Shared = EvtaNex.Shared;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, EvtaNex.ICallingForm
    {
        #region StandardCode
        #endregion

        #region UDFs
        /// <summary>
        /// Applies a saved rule to the bank data list. It first updates rows already tied to the
        /// rule ID. Failing that, it updates rows with the same transaction type and trimmed source
        /// string. If neither matches, it adds a new row through WriteBankData.
        /// </summary>
        private void UpdateBankDataLine(SqlConnection sqlConn, DataModel.Models.RuleCommand rule)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (rule == null)
                {
                    throw new ArgumentNullException("rule");
                }

                Controllers.selreRioViewBankTransaction viewBankTransaction = null;
                // The lambda overwrites the variable for each record it is given, so if the lookup
                // yields several transactions, the last one visited is the one kept.
                Shared.Common.ForEach(Shared.Common.IsEmpty<Controllers.selreRioViewBankTransaction>(Controllers.EbrViewBankTransactions.GetByRule(this.Criteria.ConnClass, sqlConn, this.Criteria.CheckbookID, rule.ID), true, null), r => { viewBankTransaction = r; });
                // A transaction with a non-empty cached result string counts as suspended.
                // Example: CacheResultStringID equal to Guid.Empty gives false, so the touched
                // rows end up unselected.
                var isSuspended = (viewBankTransaction.CacheResultStringID != Guid.Empty);

                Controllers.selreRioViewStringsMaster origStringMaster = null;
                Shared.Common.ForEach(Shared.Common.IsEmpty<Controllers.selreRioViewStringsMaster>(Controllers.EbrViewStringsMaster.GetByRule(this.Criteria.ConnClass, sqlConn, this.Criteria.CheckbookID, rule.ID), true, null), r => { origStringMaster = r; });
                // The cloned original string is assigned as the same instance to every row touched
                // below. NewString, by contrast, gets a fresh clone for each row.
                var origString = (DataModel.Models.SourceString)origStringMaster.ToSourceString().Clone();

                Controllers.selreRioViewStringsMaster newString = null;
                // Unlike the two lookups above, this one fetches the new string by
                // rule.NewStringID and the Bankrec string type, not by rule ID.
                Shared.Common.ForEach(Controllers.EbrViewStringsMaster.Get(this.Criteria.ConnClass,sqlConn, this.Criteria.CheckbookID, rule.NewStringID, Common.Descriptor.SourceStringTypes.Bankrec), r => { newString = r; });

                // The first path matches rows already linked to this rule, so re-saving an edited
                // rule rewrites those rows in place.
                if (_bankDataDataSouce.Where(r => r.RuleID == rule.ID).Count() > 0)
                {
                    foreach (var item in _bankDataDataSouce.Where(r => r.RuleID == rule.ID))
                    {
                        // Selected follows the suspended state instead of being left as the user
                        // set it.
                        item.Selected = isSuspended;
                        item.OriginalString = origString;
                        item.NewString = (DataModel.Models.SourceString)newString.ToSourceString().Clone();
                        item.AccountNumber = rule.AccountNumber;
                        item.DescrTypeCode = rule.DescriptionTypeCode;
                        item.FlagType = Common.Descriptor.GridViewFlagTypes.Rule;
                        item.RuleID = rule.ID;
                        item.SwapValues = rule.SwapValues;
                        item.TransactionType = rule.TransactionType;
                    }
                }
                else
                {
                    // No match by rule found, search by source string and transaction type
                    var found = false;
                    // Both sides of the comparison are trimmed, so trailing spaces in stored
                    // strings do not stop a match.
                    var searchString = origString.Value.Trim();
                    if (isSuspended)
                    {
                        // For a suspended transaction, the master record's SourceString is used as
                        // the search key instead of the cloned string's Value. If that value is
                        // null, no row can match.
                        searchString = origStringMaster?.SourceString?.Trim();
                    }
                    // Every row with the same transaction type and text is taken over by the rule,
                    // and each gets its RuleID set. A later call for the same rule then takes the
                    // first path.
                    foreach (var item in _bankDataDataSouce.Where(r => r.TransactionType == rule.TransactionType && r.OriginalString.Value.Trim() == searchString))
                    {
                        item.Selected = isSuspended;
                        item.OriginalString = origString;
                        item.NewString = (DataModel.Models.SourceString)newString.ToSourceString().Clone();
                        item.AccountNumber = rule.AccountNumber;
                        item.DescrTypeCode = rule.DescriptionTypeCode;
                        item.FlagType = Common.Descriptor.GridViewFlagTypes.Rule;
                        item.RuleID = rule.ID;
                        item.SwapValues = rule.SwapValues;
                        item.TransactionType = rule.TransactionType;
                        found = true;
                    }

                    // Only when nothing matched by rule ID or by string is a new row built.
                    if (!found)
                    {
                        var add = new DataModel.Models.BankDataGridViewRecord()
                        {
                            Selected = isSuspended,
                            CheckBookID = this.Criteria.CheckbookID.Trim(),
                            AccountNumber = rule.AccountNumber,
                            FlagType = Common.Descriptor.GridViewFlagTypes.Rule,
                            NewString = (DataModel.Models.SourceString)newString.ToSourceString().Clone(),
                            DescrTypeCode = rule.DescriptionTypeCode.Trim(),
                            OriginalString = origString,
                            RuleID = rule.ID,
                            TransactionType = rule.TransactionType,
                            SwapValues = rule.SwapValues

                        };

                        // WriteBankData resets the bank data bindings itself, so the method
                        // returns here and skips the reset at the end.
                        WriteBankData(add);
                        return;
                    }
                }

                // Change notifications stay on during this reset, because the rows above were
                // edited in place.
                ResetBindingsBankData(disableListChange: false);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "UpdateBankDataLine");
                throw;
            }
        }
        /// <summary>
        /// Copies a record into the bank data list. It returns the row ID the record ends up with:
        /// the incoming DEX_ROW_ID when existing rows were updated, or the newly issued sequence
        /// number when a row was added.
        /// </summary>
        private int WriteBankData(DataModel.Models.BankDataGridViewRecord record)
        {
            int newSeq = record.DEX_ROW_ID;
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            // The existence test matches on DEX_ROW_ID alone. The copy loop below also requires
            // the form's checkbook ID, so rows with the same ID under another checkbook count as a
            // match but are not changed.
            if (_bankDataDataSouce.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0)
            {
                foreach (var item in _bankDataDataSouce.Where(r => r.CheckBookID == this.Criteria.CheckbookID && r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    // Overwrites the existing row's values with the incoming record's values.
                    EvtaNex.Data.Common.CopyTo(record, item);
                }
            }
            else
            {
                var add = new DataModel.Models.BankDataGridViewRecord();
                // A new object is filled instead of adding the caller's record, so the caller's
                // instance is never placed in the list.
                EvtaNex.Data.Common.CopyTo(record, add);
                //// Sequnce Number logic is because we can have multiple rows in the datagridview with the DEX_ROW_ID = 0
                add.DEX_ROW_ID = GetNexSequenceNumberBankData();
                // BankRowID mirrors the issued sequence number, so the two stay equal for rows
                // added here.
                add.BankRowID = add.DEX_ROW_ID;
                _bankDataDataSouce.Add(add);
                newSeq = add.DEX_ROW_ID;
            }

            ResetBindingsBankData();

            return newSeq;
        }
        /// <summary>
        /// Brings the current rules list into line with a saved rule. Both strings are read by ID
        /// from the source strings master; either stays null when the lookup returns nothing. Rows
        /// already carrying the rule ID are rewritten, and otherwise one new row is appended.
        /// </summary>
        public void UpdateCurrentRulesLine(SqlConnection sqlConn, DataModel.Models.RuleCommand rule)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (rule == null)
                {
                    throw new ArgumentNullException("rule");
                }

                DataModel.Models.SourceString origString = null;
                Shared.Common.ForEach(Controllers.EbrSourceStringsMaster.Get(this.Criteria.ConnClass,sqlConn, Common.Descriptor.SourceStringTypes.Bankrec, rule.OriginalStringID), r => { origString = r; });

                DataModel.Models.SourceString newString = null;
                Shared.Common.ForEach(Controllers.EbrSourceStringsMaster.Get(this.Criteria.ConnClass, sqlConn, Common.Descriptor.SourceStringTypes.Bankrec, rule.NewStringID), r => { newString = r; });

                if (_currentRulesDataSource.Where(r => r.RuleID== rule.ID).Count() > 0)
                {
                    foreach (var item in _currentRulesDataSource.Where(r => r.RuleID == rule.ID))
                    {
                        item.AccountNumber = rule.AccountNumber;
                        item.CheckBookID = rule.CheckbookID;
                        item.DescrTypeCode = rule.DescriptionTypeCode;
                        item.NewString = newString;
                        item.OriginalString = origString;
                        // Stamping _currentProcessID ties the row to the form's current process,
                        // whether the row is updated or new.
                        item.ProcessID = _currentProcessID;
                        item.SwapValues = rule.SwapValues;
                        item.TransactionType = rule.TransactionType;
                    }
                }
                else
                {
                    _currentRulesDataSource.Add(new DataModel.Models.CurrentRulesGridViewRecord()
                    {
                        AccountNumber = rule.AccountNumber,
                        CheckBookID = rule.CheckbookID,
                        DescrTypeCode = rule.DescriptionTypeCode,
                        NewString = newString,
                        OriginalString = origString,
                        ProcessID = _currentProcessID,
                        RuleID = rule.ID,
                        SwapValues = rule.SwapValues,
                        TransactionType = rule.TransactionType
                    });
                }

                // Notifications stay on, so the bound grid hears about the reset.
                ResetBindingsCurrentRulesData(disableListChange: false);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "UpdateCurrentRulesLine");
                throw;
            }
        }
        /// <summary>
        /// Forces bound controls to re-read the whole current rules list. When disableListChange is
        /// true, change notifications are suppressed during the reset. In either case they are
        /// switched back on afterwards, so later edits notify the grid again.
        /// </summary>
        internal void ResetBindingsCurrentRulesData(bool disableListChange = true)
        {
            try
            {
                if (disableListChange)
                {
                    _currentRulesDataSource.RaiseListChangedEvents = false;
                }
                _currentRulesDataSource.ResetBindings();
                _currentRulesDataSource.RaiseListChangedEvents = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ResetBindingsCurrentRulesData");
                throw;
            }
        }
        /// <summary>
        /// Builds a partial record from a grid row, holding only its key fields: rule, checkbook,
        /// process and row IDs. Each of the four cells must hold a value, since Value.ToString() is
        /// called on each one.
        /// </summary>
        private DataModel.Models.CurrentRulesGridViewRecord CopyToCurrentRulesRecord(DataGridViewRow row)
        {
            return new DataModel.Models.CurrentRulesGridViewRecord()
            {
                RuleID = Shared.Common.ToGuid(row.Cells[Common.Descriptor.DgvCurrentRulesColumnNames.RuleID.ToString()].Value.ToString()),
                CheckBookID = row.Cells[Common.Descriptor.DgvCurrentRulesColumnNames.CheckBookID.ToString()].Value.ToString(),
                ProcessID = Shared.Common.ToGuid(row.Cells[Common.Descriptor.DgvCurrentRulesColumnNames.ProcessID.ToString()].Value.ToString()),
                DEX_ROW_ID = Shared.Common.ToInt(row.Cells[Common.Descriptor.DgvCurrentRulesColumnNames.DEX_ROW_ID.ToString()].Value.ToString())
            };
        }
        private void CreateCurrentRulesColumns(DataGridView dgv)
        {
            // The selection checkbox is always the first column, with a fixed width of 50 that
            // cannot be resized. Its DataPropertyName binds it to a SELECTED property.
            dgv.Columns.Add(new DataGridViewCheckBoxColumn
            {
                CellTemplate = new DataGridViewCheckBoxCell(),
                Name = "SELECTED",
                HeaderText = "",
                DataPropertyName = "SELECTED",
                Resizable = DataGridViewTriState.False,
                Width = 50,
                Tag = new DataModel.Models.DataGridCellProperties()
                {
                    Visible = true
                }
            });
            // The remaining text columns come from the criteria and are added in ColumnPosition
            // order. Each column's Name and DataPropertyName both take the column enum's text.
            foreach (var item in Criteria.CurrentRulesGridViewCells.OrderBy(r => r.ColumnPosition))
            {
                // Tag keeps the cell definition object on the column, so later code can read the
                // column's settings from it.
                dgv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    CellTemplate = new DataGridViewTextBoxCell(),
                    DefaultCellStyle = new DataGridViewCellStyle(),
                    Name = item.Column.ToString(),
                    HeaderText = item.HeaderText,
                    DataPropertyName = item.Column.ToString(),
                    ValueType = item.CellType,
                    Tag = item
                });
            }

        }
        /// <summary>
        /// Rebuilds the current rules grid from scratch: clear the columns, apply the grid
        /// settings, add the columns, apply the column properties, then bind the data source.
        /// Binding comes last so the grid finds its columns already defined.
        /// </summary>
        private void CreateCurrentRulesGridView(DataGridView dgv)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Layout is suspended while the columns change and resumed only after binding,
                // which avoids repeated relayouts.
                dgv.SuspendLayout();
                // Clear Columns
                dgv.Columns.Clear();

                // Basic settings
                dgv.ScrollBars = ScrollBars.Both;
                dgv.MultiSelect = false;
                // Cells cannot be edited by the user; the SELECTED checkbox is changed only in
                // code, as the double-click handler does.
                dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Without this, binding would add a column for every public property of the record
                // type, next to the ones defined here.
                dgv.AutoGenerateColumns = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToOrderColumns = true;
                dgv.AllowUserToResizeColumns = true;

                // Create...
                this.CreateCurrentRulesColumns(dgv: dgv);

                // Apply settings
                this.SetCurrentRulesColumnProperties(dgv: dgv);

                // Load the datasource and refresh
                dgv.DataBindings.Clear();
                // Clearing DataSource first makes the grid drop any earlier binding before it
                // binds the list again.
                dgv.DataSource = null;
                dgv.DataSource = _currentRulesDataSource;
                dgv.Refresh();
                dgv.ResumeLayout();

                dgv.Show();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateCurrentRulesGridView");
                throw;
            }
        }
        #endregion

        #region Event Handlers
        private void CurrentRules_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    var item = e.NewIndex;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CurrentRules_ListChanged");
                // Event handlers show the error through StandardErrorMessage instead of
                // rethrowing, since there is no caller to catch it.
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }
        /// <summary>
        /// Changes only the displayed value, never the bound data: source strings show as their
        /// text, and flag types show as an icon with blank text.
        /// </summary>
        private void dgvCurrentRules_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var dgv = sender as DataGridView;

                if (e.Value is Common.Interfaces.ISourceString)
                {
                    // The check is against the ISourceString interface, but the value is then cast
                    // to SourceString, so any other implementation would throw here.
                    e.Value = ((DataModel.Models.SourceString)e.Value).Value;
                    e.FormattingApplied = true;
                }
                else if (e.Value != null && e.Value is Common.Descriptor.GridViewFlagTypes)
                {
                    // Picks the icon by flag value: Rule uses the ready image, Suspend uses the
                    // mismatch image, and any other value uses the default image. The cell must be
                    // a DataGridViewTextAndImageCell for the cast to work.
                    if (Shared.Common.ToEnumValue<Common.Descriptor.GridViewFlagTypes, object>(e.Value) == Common.Descriptor.GridViewFlagTypes.Rule)
                    {
                        ((DataModel.Models.DataGridViewTextAndImageCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image = _appliedRulesReadyImage;
                    }
                    else if (Shared.Common.ToEnumValue<Common.Descriptor.GridViewFlagTypes, object>(e.Value) == Common.Descriptor.GridViewFlagTypes.Suspend)
                    {
                        ((DataModel.Models.DataGridViewTextAndImageCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image = _appliedRulesMismatchImage;
                    }
                    else
                    {
                        ((DataModel.Models.DataGridViewTextAndImageCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image = _appliedRulesDefaultImage;
                    }
                    // Blanking the text leaves only the icon in the cell. Setting
                    // FormattingApplied stops the grid from applying its own formatting.
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvCurrentRules_CellFormatting");
                throw;
            }
        }
        /// <summary>
        /// Marks the form's data as changed only when one of five named columns changes. Edits to
        /// other columns, including the SELECTED checkbox, leave _gridDataChanged alone.
        /// </summary>
        private void dgvCurrentRules_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;

                if (dgv.Columns[e.ColumnIndex].Name == Common.Descriptor.DgvBankDataColumnNames.TransactionType.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Common.Descriptor.DgvBankDataColumnNames.OriginalString.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Common.Descriptor.DgvBankDataColumnNames.NewString.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Common.Descriptor.DgvBankDataColumnNames.AccountNumber.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Common.Descriptor.DgvBankDataColumnNames.DescrTypeCode.ToString() )
                {
                    _gridDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvCurrentRules_CellValueChanged");
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }
        /// <summary>
        /// Shows grid binding or formatting errors in a message box. In test mode the box is not
        /// shown, and it reports OK instead.
        /// </summary>
        private void dgvCurrentRules_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                Shared.Common.MessageBoxShowTestRunSafe(string.Format("Unhandeled dgv error: {0}", e.Exception.Message),
                    EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1, testMode: _testMode, testResult: System.Windows.Forms.DialogResult.OK);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvCurrentRules_DataError");
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }
        /// <summary>
        /// Double-clicking a row flips its SELECTED checkbox, finds the rule behind the row and
        /// opens it in the rules manager.
        /// </summary>
        private void dgvCurrentRules_DoubleClick(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                var dgv = this.dgvCurrentRules;
                // Index -1 and a null CurrentRow are skipped, since then no data row is under the
                // cursor.
                if (dgv.CurrentRow != null && dgv.CurrentRow.Index != -1)
                {
                    // Convert.ToBoolean treats a null cell value as false, so an unset checkbox
                    // becomes checked.
                    if (Convert.ToBoolean(dgv.CurrentRow.Cells["SELECTED"].Value))
                    {
                        ((DataGridViewCheckBoxCell)dgv.CurrentRow.Cells["SELECTED"]).Value = false;
                    }
                    else
                    {
                        ((DataGridViewCheckBoxCell)dgv.CurrentRow.Cells["SELECTED"]).Value = true;
                    }
                    var ruleID = Shared.Common.ToGuid(dgv.CurrentRow.Cells[Common.Descriptor.DgvCurrentRulesColumnNames.RuleID.ToString()].Value.ToString()); ;
                    // SingleOrDefault throws if two list entries share the rule ID, and it passes
                    // null when none does.
                    var rule = this.GetRuleFromGridViewRecord(_currentRulesDataSource.Where(r => r.RuleID == ruleID).SingleOrDefault());
                    if (rule != null)
                    {
                        // CurrentRule is set before DisplayExisting is called, so the rules
                        // manager shows the rule that was just picked.
                        CurrentRule = rule;
                        this.RulesManager.DisplayExisting();
                    }
                    else
                    {
                        // A rule that cannot be rebuilt from the list raises this exception. The
                        // catch below reports it to the user.
                        throw new EvtaNex.Exceptions.DataSetEmptyException(($"{_currentRulesDataSource.GetType().Name.Trim()}"), ruleID.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvCurrentRules_DoubleClick");
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }
        #endregion
    }
}
