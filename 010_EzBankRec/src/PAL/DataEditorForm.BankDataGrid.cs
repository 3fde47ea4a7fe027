/*
 * Builds and runs the bank-data grid of the data editor form, where each row is a
 * BankDataGridViewRecord pairing a bank source string with an optional rule.
 * CreateBankDataGridView configures the grid, adds a checkbox column plus the columns listed in
 * Criteria.BankDataGridViewCells, binds it to _bankDataDataSouce and attaches the formatting,
 * error, sort and double-click handlers. The two CreateDataGridViewRecord overloads build rows:
 * one for strings without a rule, and one that looks up the account, flag and new string for an
 * existing rule. A double-click passes the row's strings and rule ID to DoubleClickBankDataAction,
 * which loads them into StringsManager and RulesManager for editing. The remaining helpers query
 * _bankDataDataSouce by checkbook, original string and transaction type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;       // For MethodInfo
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Logging;
using EzBankRec.BAL;
using EzBankRec.Common;
using EzBankRec.Common.Extensions;
using EzBankRec.Common.Interfaces;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using Descriptor = EzBankRec.Common.Descriptor;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        /// <summary>
        /// Adds the grid's columns in display order. Each column's Name and DataPropertyName come
        /// from the same enum text, so the bound record must expose a property with exactly that
        /// name or the column shows nothing.
        /// </summary>
        private void CreateBankDataColumns(DataGridView dgv)
        {
            // The selection checkbox always comes first and binds to the record's Selected
            // property; it has no header text and a fixed width of 50 that the user cannot resize.
            dgv.Columns.Add(new DataGridViewCheckBoxColumn
            {
                CellTemplate = new DataGridViewCheckBoxCell(),
                Name = Descriptor.DgvBankDataColumnNames.SELECTED.ToString(),
                HeaderText = string.Empty,
                DataPropertyName = "Selected",
                Resizable = DataGridViewTriState.False,
                Width = 50,
                Tag = new DataGridCellProperties
                {
                    Visible = true
                }
            });

            // The rest follow the criteria's ColumnPosition order. Only the flag-type column gets
            // a text-and-image cell, so the formatting handler can draw an icon in it; every other
            // column is a plain text box. The Tag keeps the criteria entry with the column.
            foreach (var column in Criteria.BankDataGridViewCells.OrderBy(r => r.ColumnPosition))
                if (column.Column.Equals(Descriptor.DgvBankDataColumnNames.GridViewFlagType))
                    dgv.Columns.Add(new DataGridViewTextAndImageColumn
                    {
                        CellTemplate = new DataGridViewTextAndImageCell(),
                        DefaultCellStyle = new DataGridViewCellStyle(),
                        Name = column.Column.ToString(),
                        HeaderText = column.HeaderText,
                        DataPropertyName = column.Column.ToString(),
                        ValueType = column.CellType,
                        Resizable = DataGridViewTriState.False,
                        Tag = column
                    });
                else
                    dgv.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        CellTemplate = new DataGridViewTextBoxCell(),
                        DefaultCellStyle = new DataGridViewCellStyle(),
                        Name = column.Column.ToString(),
                        HeaderText = column.HeaderText,
                        DataPropertyName = column.Column.ToString(),
                        ValueType = column.CellType,
                        Tag = column
                    });
        }

        /// <summary>
        /// Sets up dgvBankData from scratch: clears old columns, fixes the grid's behaviour, builds
        /// the columns, binds the data source, sorts by ID and hooks the event handlers. Any
        /// failure is logged and rethrown to the caller.
        /// </summary>
        private void CreateBankDataGridView(DataGridView dgv)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Layout is suspended while columns and settings change, and resumed at the end,
                // so the grid is not redrawn after each step.
                dgv.SuspendLayout();
                // Clearing first means a rebuild never leaves columns from an earlier call
                // alongside the new ones.
                dgv.Columns.Clear();

                dgv.ScrollBars = ScrollBars.Both;
                // Cells enter edit mode only from code, so clicks and typing do not change bound
                // values; double-clicking opens the rule editor instead.
                dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
                dgv.MultiSelect = false;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
                // With automatic column generation off, only the columns added below appear, even
                // though the bound record has more properties than that.
                dgv.AutoGenerateColumns = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToOrderColumns = true;
                dgv.AllowUserToResizeColumns = true;
                dgv.VirtualMode = false;

                // Columns must exist before SetColumnProperties runs and before the data source is
                // bound, so bound values land in the intended columns.
                CreateBankDataColumns(dgv);
                SetColumnProperties(dgv);

                dgv.DataBindings.Clear();
                // Setting the source to null before assigning it makes the grid rebind even when
                // the same list object is passed again.
                dgv.DataSource = null;
                dgv.DataSource = _bankDataDataSouce;

                // The initial order is by ID. It looks up dgvBankData, not dgv, so it expects the
                // grid passed in to be dgvBankData. The columns come from Criteria.BankDataGridViewCells,
                // which may hold no ID column; the rows are already in ID order then.
                var idColumn = dgvBankData.Columns[Descriptor.DgvBankDataColumnNames.ID.ToString()];
                if (idColumn != null)
                    dgv.Sort(idColumn, ListSortDirection.Ascending);
                // These handlers are attached to dgvBankData rather than dgv, for the same reason
                // as the ID lookup above.
                dgvBankData.CellFormatting += dgvBankData_CellFormatting;
                dgvBankData.DataError += dgvData_DataError;
                dgvBankData.SortCompare += dgvBankData_SortCompare;

                dgvBankData.DoubleClick += dgvBankData_DoubleClick;

                dgv.Refresh();
                dgv.ResumeLayout();
                dgv.Show();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateBankDataGridView");
                throw;
            }
        }

        /// <summary>
        /// Builds a row for a bank string that has no rule: the account number is empty, the flag
        /// is HasCommanderResult, and RuleID is left at its default Guid, which the double-click
        /// handler reads as "no rule". sqlConn is not used here.
        /// </summary>
        private BankDataGridViewRecord CreateDataGridViewRecord(SqlConnection sqlConn,
            SourceString originalSourceString, SourceString postProcessorString, int rowID,
            Descriptor.RulesTrxTypes rulesTrxType)
        {
            Logger.Indent();
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                BankDataGridViewRecord row;

                // The two branches differ only in which string decides the Selected checkbox: the
                // post-processed string when preprocessing ran, otherwise the original string.
                if (postProcessorString.Preprocessed)
                    row = new BankDataGridViewRecord
                    {
                        Selected = postProcessorString.HasCommanderResult, // #714
                        AccountNumber = new DataModel.Models.AccountNumber(),
                        CheckBookID = Criteria.CheckbookID,
                        DescrTypeCode = string.Empty,
                        FlagType = Descriptor.GridViewFlagTypes.HasCommanderResult,
                        NewString = postProcessorString,
                        // #714 In case of fail Context Menu should display original plus error info for query creation.
                        OriginalString = postProcessorString.HasCommanderResult
                            ? postProcessorString
                            : originalSourceString,
                        BankRowID = rowID,
                        TransactionType = rulesTrxType,
                        DEX_ROW_ID = rowID
                    };
                else
                    row = new BankDataGridViewRecord
                    {
                        Selected = originalSourceString.HasCommanderResult, // #714
                        AccountNumber = new DataModel.Models.AccountNumber(),
                        CheckBookID = Criteria.CheckbookID,
                        DescrTypeCode = string.Empty,
                        FlagType = Descriptor.GridViewFlagTypes.HasCommanderResult,
                        NewString = postProcessorString,
                        // #714 In case of fail Context Menu should display original plus error info for query creation.
                        OriginalString = postProcessorString.HasCommanderResult
                            ? postProcessorString
                            : originalSourceString,
                        BankRowID = rowID,
                        TransactionType = rulesTrxType,
                        DEX_ROW_ID = rowID
                    };

                return row;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateDataGridViewRecord");
                throw;
            }
            finally
            {
                Logger.UnIndent();
            }
        }

        /// <summary>
        /// Builds a row for a string that an existing rule matches, reading the rule's account,
        /// current-rule status and new string from the database over sqlConn.
        /// </summary>
        private BankDataGridViewRecord CreateDataGridViewRecord(SqlConnection sqlConn,
            SourceString originalSourceString, SourceString postProcessorString, SelreRioRulesMaster rule, int rowID)
        {
            Logger.Indent();
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Starts as an empty account number and is replaced only when the rule's account
                // index is found in the account index table.
                var accountNumber = new AccountNumber();

                // The account is projected from its string form, index and five segment numbers.
                // SingleOrDefault throws if the lookup returns more than one account for the
                // index.
                if (AccountIndexMaster.Exists(Criteria.ConnClass, sqlConn, rule.AccountIndex))
                    accountNumber =
                        AccountIndexMaster.Get(
                                Criteria.ConnClass,
                                sqlConn,
                                rule.AccountIndex)
                            .Select(r =>
                            {
                                var a = new AccountNumber
                                {
                                    AccountNumberString = r.ACTNUMST,
                                    AccountIndex = r.ACTINDX,
                                    AccountSegment = new[]
                                    {
                                        r.ACTNUMBR_1, r.ACTNUMBR_2, r.ACTNUMBR_3, r.ACTNUMBR_4, r.ACTNUMBR_5
                                    }
                                };

                                return a;
                            })
                        .SingleOrDefault();

                Descriptor.GridViewFlagTypes flagType;

                // The flag shows Current when the rule is recorded as current for this checkbook,
                // otherwise Updated; the formatting handler turns either value into an icon.
                if (EbrCurrentRules.Exists(Criteria.ConnClass, sqlConn, rule.ID, Criteria.CheckbookID))
                    flagType = Descriptor.GridViewFlagTypes.Current;
                else
                    flagType = Descriptor.GridViewFlagTypes.Updated;

                // stringMaster keeps the last item passed to the callback and stays null if none
                // is passed, so the row's NewString may be null.
                SourceString stringMaster = null;
                EvtaNex.Shared.Common.ForEach(
                    EvtaNex.Shared.Common.IsEmpty(
                        EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn,
                            Descriptor.SourceStringTypes.New, rule.NewStringID),
                        true), r => { stringMaster = r; });

                // Unlike the rule-less overload, this row takes its checkbook and description code
                // from the rule itself and converts the rule's byte transaction type into the
                // enum.
                var row = new BankDataGridViewRecord
                {
                    Selected = originalSourceString.HasCommanderResult, // #714
                    AccountNumber = accountNumber,
                    CheckBookID = rule.CheckBookID,
                    DescrTypeCode = rule.DescrTypeCode,
                    FlagType = flagType,
                    NewString = stringMaster,
                    OriginalString = originalSourceString,
                    RuleID = rule.ID,
                    BankRowID = rowID,
                    DEX_ROW_ID = rowID,
                    TransactionType =
                        EvtaNex.Shared.Common.ToEnumValue<Descriptor.RulesTrxTypes, byte>(rule.TransactionType),
                    SwapValues = rule.SwapValues
                };

                return row;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateDataGridViewRecord");
                throw;
            }
            finally
            {
                Logger.UnIndent();
            }
        }

        /// <summary>
        /// A single static icon shared by every grid on every form instance, used for rows flagged
        /// Current.
        /// </summary>
        private static readonly Bitmap _bankDataCurrentImage = new Bitmap(Properties.Resources.Toolbar_New);

        /// <summary>
        /// Runs for each cell as it is painted. Source strings are shown as their Value text, and
        /// flag values become an icon with blank text. Other values keep the grid's default
        /// formatting.
        /// </summary>
        private void dgvBankData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                var dgv = sender as DataGridView;
                // Looked up on each call, so the grid must have a flag-type column or the index
                // lookup fails and the error is reported through the catch block.
                var indx = dgv.Columns[Descriptor.DgvBankDataColumnNames.GridViewFlagType.ToString()].Index;

                // A source string in the flag column keeps its object value, so the cell holds
                // something to sort on; everywhere else only its text is displayed.
                if (e.Value is ISourceString)
                {
                    if (e.ColumnIndex != indx) // We need to sort on the Image colum.
                    {
                        // The cast is to the concrete SourceString type, so an ISourceString of
                        // another class would throw here.
                        e.Value = ((SourceString) e.Value).Value;
                        e.FormattingApplied = true;
                    }
                }
                else if (e.Value != null && e.Value is Descriptor.GridViewFlagTypes)
                {
                    // The enum value picks the icon: Current, HasCommanderResult and Updated each
                    // have their own image, and any other value gets the default image.
                    if (EvtaNex.Shared.Common.ToEnumValue<Descriptor.GridViewFlagTypes, Object>(e.Value) ==
                        Descriptor.GridViewFlagTypes.Current)
                        ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                            _bankDataCurrentImage;
                    else if (EvtaNex.Shared.Common.ToEnumValue<Descriptor.GridViewFlagTypes, Object>(e.Value) ==
                             Descriptor.GridViewFlagTypes.HasCommanderResult)
                        ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                            _appliedRulesMismatchImage;
                    else if (EvtaNex.Shared.Common.ToEnumValue<Descriptor.GridViewFlagTypes, Object>(e.Value) ==
                             Descriptor.GridViewFlagTypes.Updated)
                        ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                            _appliedRulesReadyImage;
                    else
                        ((DataGridViewTextAndImageCell) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image =
                            _appliedRulesDefaultImage;

                    // The icon replaces the text, so the enum name is never displayed in the cell.
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvBankData_CellFormatting");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        [Obsolete("Abandoned Effort per Dana 7/17/2020 #1108", true)]
        private void DgvBankData_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var mousePosition = dgvBankData.PointToClient(Cursor.Position);
                var hitInfo = dgvBankData.HitTest(mousePosition.X, mousePosition.Y);

                // Exit: Mouse is in unused portion of the gridview.
                if (hitInfo.RowIndex == -1 || hitInfo.ColumnIndex == -1)
                    return;
                if (e.ColumnIndex == dgvBankData.Rows[hitInfo.RowIndex].Cells[Descriptor.DgvBankDataColumnNames
                        .ORIGINALSTRING.ToString()].ColumnIndex)
                    dgvBankData.ShowCellToolTips = false;
                else
                    dgvBankData.ShowCellToolTips = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DgvBankData_CellMouseEnter");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        [Obsolete("Abandoned Effort per Dana 7/17/2020 #1108", true)]
        private void DgvBankData_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
        }

        /// <summary>
        /// Opens the selected bank row in the rule editor. The row is stored in
        /// _currentSourceGridRow before the call because DoubleClickBankDataAction may start a new
        /// rule from that row.
        /// </summary>
        private void dgvBankData_DoubleClick(object sender, EventArgs e)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var dgv = dgvBankData;

                // An index of -1 means no data row is current, so nothing is opened.
                if (dgv.CurrentRow.Index != -1)
                {
                    _currentSourceGridRow = dgv.CurrentRow;

                    // The strings and rule are read from the row's bound record: the grid's columns
                    // (Criteria.BankDataGridViewCells) show them under other names.
                    var record = (BankDataGridViewRecord)dgv.CurrentRow.DataBoundItem;
                    var originalString = record.OriginalString;
                    var newString = record.NewString;
                    // A row without a rule holds the default Guid.
                    var ruleID = record.RuleID;

                    DoubleClickBankDataAction(originalString, newString, ruleID);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvBankData_DoubleClick");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        [Obsolete("Abandoned Effort per Dana 7/17/2020 #1108", true)]
        private void DgvBankData_MouseHover(object sender, EventArgs e)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var mousePosition = dgvBankData.PointToClient(Cursor.Position);
                var hitInfo = dgvBankData.HitTest(mousePosition.X, mousePosition.Y);

                // Exit: Mouse is in unused portion of the gridview.
                if (hitInfo.RowIndex == -1 || hitInfo.ColumnIndex == -1)
                    return;
                if (hitInfo.ColumnIndex == dgvBankData.Rows[hitInfo.RowIndex].Cells[Descriptor.DgvBankDataColumnNames
                    .ORIGINALSTRING.ToString()].ColumnIndex)
                {
                    _ = dgvBankData.Rows[hitInfo.RowIndex].Cells[Descriptor.DgvBankDataColumnNames
                        .ORIGINALSTRING.ToString()].Value.ToSourceString().Value;

                    dgvBankData.ShowCellToolTips = true;
                }
                else
                {
                    dgvBankData.ShowCellToolTips = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DgvBankData_MouseHover");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Orders rows by the text form of the two cell values and, when they tie outside the ID
        /// column, by the text of their IDs. Because the comparison is on text, an ID of 10 sorts
        /// before an ID of 9.
        /// </summary>
        private void dgvBankData_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var dgv = sender as DataGridView;

                e.SortResult = string.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                // The ID tie-breaker keeps rows with equal values in a repeatable order; on the ID
                // column itself a tie is left as equal.
                if (e.SortResult == 0 && e.Column.Name != Descriptor.DgvBankDataColumnNames.ID.ToString())
                    e.SortResult = string.Compare(dgv.Rows[e.RowIndex1].Cells[Descriptor.DgvBankDataColumnNames.ID.ToString()].Value.ToString(),
                        dgv.Rows[e.RowIndex2].Cells[Descriptor.DgvBankDataColumnNames.ID.ToString()].Value.ToString());
                // Marking the event handled makes the grid use this result instead of its own
                // comparison.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvBankData_SortCompare");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Sets _gridDataChanged only when one of five columns changes: selection, original string,
        /// transaction type, description type code or new string. Changes to any other column leave
        /// the flag as it was.
        /// </summary>
        private void dgvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var dgv = sender as DataGridView;
                if (dgv.Columns[e.ColumnIndex].Name == Descriptor.DgvBankDataColumnNames.SELECTED.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Descriptor.DgvBankDataColumnNames.ORIGINALSTRING.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Descriptor.DgvBankDataColumnNames.TRANSACTIONTYPE.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Descriptor.DgvBankDataColumnNames.DESCRTYPECODE.ToString() ||
                    dgv.Columns[e.ColumnIndex].Name == Descriptor.DgvBankDataColumnNames.NEWSTRING.ToString())
                    _gridDataChanged = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvData_CellValueChanged");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Re-sorts by the clicked column in the direction its header glyph currently shows; a
        /// column with no glyph is sorted ascending. Ascending stays ascending and descending stays
        /// descending.
        /// </summary>
        private void dgvData_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var dgv = sender as DataGridView;
                var col = dgv.Columns[e.ColumnIndex];
                var newSortDirection = ListSortDirection.Ascending;

                switch (col.HeaderCell.SortGlyphDirection)
                {
                    case System.Windows.Forms.SortOrder.Ascending:
                        newSortDirection = ListSortDirection.Ascending;
                        break;
                    case System.Windows.Forms.SortOrder.Descending:
                        newSortDirection = ListSortDirection.Descending;
                        break;
                    case System.Windows.Forms.SortOrder.None:
                        break;
                }

                dgv.Sort(col, newSortDirection);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvData_ColumnHeaderMouseClick");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }


        /// <summary>
        /// Replaces the grid's default data-error dialog with a message box showing the exception
        /// text. The _testMode flag is passed through so the message box call can behave
        /// differently during test runs.
        /// </summary>
        private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                EvtaNex.Shared.Common.MessageBoxShowTestRunSafe($"Unhandeled dgv error: {e.Exception.Message}", EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, _testMode);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dgvData_DataError");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Loads a bank row into the editor. It resets the rule manager, puts the row's string into
        /// StringsManager and the original-string text box, then shows the existing rule or starts
        /// a new one.
        /// </summary>
        private void DoubleClickBankDataAction(SourceString originalSourceString, SourceString newSourceString,
            Guid ruleID)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                #region Load and Display Raw source on the Originalsting Textbox

                // The reset comes first so no part of a previously edited rule is mixed into this
                // one.
                RulesManager.InitRule();

                // When the original string has a commander result, the new string is loaded
                // instead; otherwise the original string is used.
                if (originalSourceString.HasCommanderResult)
                    StringsManager.Set(newSourceString, true, Descriptor.SourceStringTypes.New);
                else
                    StringsManager.Set(originalSourceString, true, Descriptor.SourceStringTypes.New);

                txtOriginalString.Text = StringsManager.Get(true).Value;
                #endregion

                // The default Guid marks a row with no rule, which always leads to a new rule
                // being started from the loaded string.
                if (ruleID != default(Guid))
                {
                    // A rule ID that is not found leads to a new rule built from the stored grid
                    // row, so _currentSourceGridRow must already be set before this method is
                    // called.
                    var rule = RulesManager.GetRuleCommand(ruleID);

                    if (rule != null)
                    {
                        // The rule's own original string is fetched by its ID, description type
                        // and transaction type, and is the string shown with the existing rule.
                        var originalString = StringsManager.Get(rule.OriginalStringID, Descriptor.SourceStringTypes.New,
                            rule.DescriptionTypeCode, rule.TransactionType, true);
                        RulesManager.DisplayExisting(rule, originalString, false);
                    }
                    else
                        RulesManager.StartNewRule(_currentSourceGridRow);
                }
                else
                {
                    RulesManager.StartNewRule(StringsManager.Get(true));
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DoubleClickBankDataAction");
                throw;
            }
        }

        /// <summary>
        /// Reports whether any row in the current checkbook has the rule's original string ID and
        /// transaction type. origString is not used in the match.
        /// </summary>
        private bool ExistsBankData(SourceString origString, EzBankRec.DataModel.Models.RuleCommand rule)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Count walks the whole list even when the first row already matches; an empty
                // list gives 0 and so returns false.
                return _bankDataDataSouce
                           .Where(r =>
                               r.CheckBookID == Criteria.CheckbookID &&
                               r.OriginalString.ID == rule.OriginalStringID &&
                               r.TransactionType == rule.TransactionType)
                           .Count() > 0;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ExistsBankData");
                throw;
            }
        }

        /// <summary>
        /// Yields the rows that match the same three conditions as ExistsBankData. As an iterator,
        /// it does not run, not even the log line, until the caller starts enumerating, and it
        /// reads _bankDataDataSouce as it is at that moment.
        /// </summary>
        private IEnumerable<BankDataGridViewRecord> GetBankData(SourceString origString, EzBankRec.DataModel.Models.RuleCommand rule)
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);

            foreach (var record in _bankDataDataSouce.Where(r =>
                r.CheckBookID == Criteria.CheckbookID &&
                r.OriginalString.ID == rule.OriginalStringID &&
                r.TransactionType == rule.TransactionType))
                yield return record;
        }

        /// <summary>
        /// Returns one more than the largest DEX_ROW_ID among the current checkbook's rows. For
        /// example, rows 3 and 7 give 8.
        /// </summary>
        private int GetNexSequenceNumberBankData()
        {
            Logger.WriteLine(Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Casting to int? makes Max return null instead of throwing when the checkbook has
                // no rows; GetValueOrDefault turns that into 0, so the first number is 1.
                return _bankDataDataSouce.Where(r => r.CheckBookID == Criteria.CheckbookID)
                           .Max(r => (int?) r.DEX_ROW_ID).GetValueOrDefault() +
                       1;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetNexSequenceNumberBankData");
                throw;
            }
        }
    }
}
