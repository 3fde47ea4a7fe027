/*
 * Builds and maintains the preview grid of bank lines for the rules editor, and resets the
 * rule-entry panel and its drop-downs. RefreshPreviewDataGridView calls
 * PopulatePreviewDataDataSource, which first adds rows built from bank data with rules applied,
 * then adds one row per bank transaction whose BankRowID matches no SEQNUMBR already in the list.
 * The result becomes the grid's DataSource and is kept in _previewDataSource. The remove and
 * update methods change that shared list in place, matching rows by DEX_ROW_ID or SEQNUMBR, and
 * read or delete the database rows behind it through the SqlConnection the caller passes.
 * SetDefaults resets the rules panel controls and date pickers before loading bank transaction
 * metrics.
 */
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.CustomControls;
using EvtaNex.Logging;
using EvtaNex.Sql;
using CommonMessages = EvtaNex.Common.Descriptor.Messages;
using Messages = EzBankRec.Common.Descriptor.Messages;
using SharedCommon = EvtaNex.Shared.Common;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        /// <summary>
        /// Opens its own connection from connClass and returns a new list. Both queries filter on
        /// Criteria.CheckbookID, and currentProcessID is used only as the sender of the Start
        /// event.
        /// </summary>
        private async Task<SortableBindingList<PreviewDataGridViewRecord>> PopulatePreviewDataDataSource(IConnection connClass, string checkBookID, Guid currentProcessID)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            var previewDataSource = new SortableBindingList<PreviewDataGridViewRecord>();
            previewDataSource.Clear();

            // The three progress handlers are attached on each call and detached in finally, so
            // repeated refreshes do not stack duplicate subscriptions.
            NewProgressUpdate += OnProgressChangeNewDialogue_ProgressEvent;
            NewProgressQuit += OnProgressNewDialogue_Quit;
            NewProgressStart += OnProgressNewDialogue_Start;
            NewProgressStart?.Invoke(currentProcessID, new EventArgs());

            try
            {
                using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(connClass, true, false))
                {
                    foreach (selreRioViewAppliedRulesAndBankData appliedRecord in EbrViewAppliedRulesToBankData.Get(connClass, sqlConn, Criteria.CheckbookID).ToList())
                    {
                        // Every update reports PercentComplete as 100 together with the record's
                        // description; no running fraction is computed.
                        NewProgressUpdate?.Invoke(appliedRecord, new ProgressEventArgs { Message = "Populating Preview Data: " + appliedRecord.Descripton, PercentComplete = 100 });

                        // Every record that CreatePreviewGridViewRecord builds for this applied
                        // row is added, so one applied row may produce any number of preview rows.
                        SharedCommon.ForEach<PreviewDataGridViewRecord>(
                            SharedCommon.IsEmpty<PreviewDataGridViewRecord>(CreatePreviewGridViewRecord(sqlConn, appliedRecord), false, null),
                            record => previewDataSource.Add(record));
                    }

                    // This runs after all applied rows are in, so a transaction is skipped when
                    // its BankRowID equals the SEQNUMBR of any preview row. For example, applied
                    // rows with SEQNUMBR 3 and 7 leave only transactions with other BankRowIDs.
                    // The SEQNUMBR projection is evaluated again for each transaction.
                    var unappliedTransactions = EbrViewBankTransactions.Get(connClass, sqlConn, Criteria.CheckbookID)
                        .Where(r => !previewDataSource.Select(p => p.SEQNUMBR).Contains(r.BankRowID))
                        .ToList();

                    // Unapplied transactions use the single-transaction overload of
                    // CreatePreviewGridViewRecord and add exactly one row each.
                    SharedCommon.ForEach<selreRioViewBankTransaction>(
                        SharedCommon.IsEmpty<selreRioViewBankTransaction>(unappliedTransactions, false, null),
                        transaction => previewDataSource.Add(CreatePreviewGridViewRecord(transaction)));
                }

                // Quit is raised on success here, and on failure in the catch block, before the
                // handlers are removed, so the progress dialog is told to close either way.
                NewProgressQuit?.Invoke(this, new EventArgs());
                return previewDataSource;
            }
            catch (Exception ex)
            {
                // Logs the failure and tells the progress dialog to quit, then rethrows the
                // original exception. The finally block still detaches the handlers.
                Logger.WriteLineException(ex, "PopulatePreviewDataDataSource");
                NewProgressQuit?.Invoke(this, new EventArgs());
                throw;
            }
            finally
            {
                // Detaching happens on both success and failure, after Quit has been raised.
                NewProgressUpdate -= OnProgressChangeNewDialogue_ProgressEvent;
                NewProgressQuit -= OnProgressNewDialogue_Quit;
                NewProgressStart -= OnProgressNewDialogue_Start;
            }
        }

        /// <summary>
        /// Only logs entry; the list change itself is not acted on here.
        /// </summary>
        private void PreviewData_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// Rebuilds the grid from the database. Each column's visibility comes from the
        /// DataGridCellProperties stored in its Tag, a fresh list is loaded into
        /// _previewDataSource, and the grid is rebound to that list. Every column's Tag must be a
        /// DataGridCellProperties, or the cast throws.
        /// </summary>
        private async Task RefreshPreviewDataGridView()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // SuspendLayout pairs with the ResumeLayout call at the end of the try block.
                dgvPreviewData.SuspendLayout();

                SharedCommon.ForEach<DataGridViewColumn>(
                    dgvPreviewData.Columns.Cast<DataGridViewColumn>(),
                    column => column.Visible = ((DataGridCellProperties)column.Tag).Visible);

                dgvPreviewData.DataBindings.Clear();

                _previewDataSource = await PopulatePreviewDataDataSource(Criteria.ConnClass, Criteria.CheckbookID, _currentProcessID);

                // Clearing DataSource first makes the next assignment a full rebind to the new
                // list.
                dgvPreviewData.DataSource = null;
                dgvPreviewData.DataSource = _previewDataSource;
                dgvPreviewData.Refresh();
                dgvPreviewData.Show();
                dgvPreviewData.ResumeLayout();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RefreshPreviewDataGridView");
                throw;
            }
        }

        /// <summary>
        /// Undoes every rule application recorded for the current process and this row's SEQNUMBR.
        /// For each applied rule, it finds that reconciliation's temporary matching links by the
        /// rule's BankRowID. For each link, it deletes the rule's applied adjustments whose GPRowID
        /// equals the link's GPSequenceNumber, then reverses the link. Each query is materialised
        /// with ToList before any deletes run against the same tables.
        /// </summary>
        private void RemoveAppliedRecords(SqlConnection sqlConn, PreviewDataGridViewRecord dbr)
        {
            Logger.WriteLine($"{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                foreach (SelreRioRulesApplied appliedRule in EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, _currentProcessID, dbr.SEQNUMBR).ToList())
                {
                    foreach (TWO_BankTrxMatching_TEMP link in BankRecTrxMatchingTemp.Get(Criteria.ConnClass, sqlConn, Criteria.ReconClass.ReconNumber, (decimal)appliedRule.BankRowID).ToList())
                    {
                        // Filtering happens in memory after all adjustments for the checkbook and
                        // rule are fetched. For example, a link with GPSequenceNumber 12 keeps
                        // only adjustments with GPRowID 12.
                        var adjustments = EbrAdjustmentsApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, appliedRule.RuleID)
                            .Where(r => r.GPRowID == link.GPSequenceNumber)
                            .ToList();

                        foreach (SelreRioAdjustmentsApplied adjustment in adjustments)
                        {
                            EbrAdjustmentsApplieds.Delete(Criteria.ConnClass, sqlConn, adjustment);
                        }

                        ReverseLinks(sqlConn, link);
                    }

                    // Only the in-memory preview rows that share dbr's DEX_ROW_ID change here;
                    // this step issues no database call.
                    foreach (PreviewDataGridViewRecord previewRecord in _previewDataSource.Where(r => r.DEX_ROW_ID == dbr.DEX_ROW_ID))
                    {
                        previewRecord.RuleID = Guid.Empty;
                    }

                    // The virtual-rule handling runs only after all of this rule's links and
                    // adjustments are gone, and it checks the database through the same
                    // connection.
                    if (IsVirtualRule(sqlConn, appliedRule.RuleID))
                    {
                        MoveCurrentRuleToVirtualRule(sqlConn, appliedRule.RuleID);
                        MarkRulesVirutal(appliedRule.RuleID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RemoveAppliedRecords");
                throw;
            }
        }

        /// <summary>
        /// Returns false when the work table holds no bank transaction for the current process and
        /// SEQNUMBR. Otherwise it deletes one and returns true. If Get yields several rows, the
        /// ForEach leaves the last one in bankTransaction, and only that row is deleted.
        /// </summary>
        private bool RemoveBankTrxRecord(SqlConnection sqlConn, PreviewDataGridViewRecord dbr)
        {
            Logger.WriteLine($"{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SelreRioBankTransaction bankTransaction = null;
                SharedCommon.ForEach<SelreRioBankTransaction>(
                    EbrBankTransactionsWork.Get(Criteria.ConnClass, sqlConn, _currentProcessID, dbr.SEQNUMBR),
                    transaction => bankTransaction = transaction);

                if (bankTransaction == null)
                {
                    return false;
                }

                EbrBankTransactionsWork.Delete(Criteria.ConnClass, sqlConn, bankTransaction);
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RemoveBankTrxRecord");
                throw;
            }
        }

        /// <summary>
        /// Reverses every temporary matching link for the reconciliation number, keyed directly by
        /// dbr.SEQNUMBR. RemoveAppliedRecords differs: it keys links by each applied rule's
        /// BankRowID and also deletes adjustments.
        /// </summary>
        private void RemoveLinksToAppliedRecord(SqlConnection sqlConn, PreviewDataGridViewRecord dbr)
        {
            Logger.WriteLine($"{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SharedCommon.ForEach<TWO_BankTrxMatching_TEMP>(
                    BankRecTrxMatchingTemp.Get(Criteria.ConnClass, sqlConn, Criteria.ReconClass.ReconNumber, dbr.SEQNUMBR),
                    link => ReverseLinks(sqlConn, link));
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RemoveLinksToAppliedRecord");
                throw;
            }
        }

        private void RemovePreviewDataSourceRecord(PreviewDataGridViewRecord dbr)
        {
            Logger.WriteLine($"{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // SingleOrDefault throws InvalidOperationException if two preview rows share a
                // DEX_ROW_ID, and the catch logs and rethrows it. When no row matches, nothing
                // happens.
                PreviewDataGridViewRecord previewRecord = _previewDataSource.Where(x => x.DEX_ROW_ID == dbr.DEX_ROW_ID).SingleOrDefault();
                if (previewRecord != null)
                {
                    _previewDataSource.Remove(previewRecord);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RemovePreviewDataSourceRecord");
                throw;
            }
        }

        /// <summary>
        /// Applies each configured DataGridCellProperties to the grid column named by cell.Column.
        /// If the grid has no column with that name, column is null and the next line throws.
        /// </summary>
        private void SetPreviewDataColumnProperties(DataGridView dgv)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                foreach (DataGridCellProperties cell in Criteria.PreviewDataGridViewCells)
                {
                    DataGridViewColumn column = dgv.Columns[cell.Column.ToString()];

                    column.Resizable = DataGridViewTriState.True;
                    column.AutoSizeMode = cell.AutoSizeMode;
                    column.Visible = cell.Visible;
                    column.ReadOnly = !cell.Enabled;
                    column.DefaultCellStyle.Format = cell.FieldFormat;
                    // A value of -1 keeps the current width. For example, an override of 120 sets
                    // the width to 120, while -1 leaves it unchanged.
                    column.Width = cell.ColumnWidthOverride != -1 ? cell.ColumnWidthOverride : column.Width;
                    // Any cell type other than string is right-aligned whatever cell.Alignment
                    // says; only string columns use the configured alignment.
                    column.DefaultCellStyle.Alignment = cell.CellType != typeof(string)
                        ? DataGridViewContentAlignment.MiddleRight
                        : cell.Alignment;
                }

                // The last visible column fills the spare width. If no column is visible,
                // GetLastColumn returns null and the next line throws.
                // The last visible column in display order, read off the columns (Mono's GetLastColumn finds none).
                DataGridViewColumn lastVisibleColumn = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();
                dgv.Columns[lastVisibleColumn.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetPreviewDataColumnProperties");
                throw;
            }
        }

        /// <summary>
        /// Rewrites every preview row whose SEQNUMBR equals results.RowID with the rule's values,
        /// then resets bindings once. A RowID of -1 returns without changes. Source strings are
        /// looked up by the rule's OriginalStringID and NewStringID, and the work bank transaction
        /// by process ID and RowID. For each lookup, the last record returned wins.
        /// </summary>
        private void UpdatePreviewDataLine(SqlConnection sqlConn, RuleCommand rule, Results results)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (rule == null)
                {
                    throw new ArgumentNullException(nameof(rule));
                }

                int rowID = results.RowID;
                if (rowID == -1)
                {
                    return;
                }

                SourceString origString = null;
                SharedCommon.ForEach<SourceString>(
                    EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Rules, rule.OriginalStringID),
                    r => origString = r);

                SourceString newString = null;
                SharedCommon.ForEach<SourceString>(
                    EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Rules, rule.NewStringID),
                    r => newString = r);

                SelreRioBankTransaction bankrecord = null;
                SharedCommon.ForEach<SelreRioBankTransaction>(
                    EbrBankTransactionsWork.Get(Criteria.ConnClass, sqlConn, _currentProcessID, results.RowID),
                    r => bankrecord = r);

                foreach (PreviewDataGridViewRecord previewRecord in _previewDataSource.Where(r => r.SEQNUMBR == rowID))
                {
                    previewRecord.CheckBookID = rule.CheckbookID;
                    // With SwapValues set, CheckNumber takes the new string cut to 20 characters
                    // and Description takes the original string cut to 30. Without it, CheckNumber
                    // keeps the bank record's trimmed value and Description takes the new string
                    // cut to 30. For example, a 45-character new string with SwapValues false
                    // gives its first 30 characters.
                    previewRecord.CheckNumber = rule.SwapValues
                        ? newString.Value.Substring(0, Math.Min(20, newString.Value.Length))
                        : bankrecord.CheckNumber.Trim();
                    previewRecord.Description = rule.SwapValues
                        ? origString.Value.Substring(0, Math.Min(30, origString.Value.Length))
                        : newString.Value.Substring(0, Math.Min(30, newString.Value.Length));
                    previewRecord.TransType = rule.TransactionType.ToString();
                    previewRecord.RuleID = rule.ID;
                    // AccountNumber becomes null when the rule has no account number object.
                    previewRecord.AccountNumber = rule.AccountNumber?.AccountNumberString;
                    previewRecord.Selected = true;
                }

                ResetBindingsPreviewData(false);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "UpdatePreviewDataLine");
                throw;
            }
        }

        /// <summary>
        /// Only direct children of parent are visited, and types must match exactly, because
        /// GetType is compared for equality. A subclass of TextBox or ComboBox is therefore not
        /// enabled.
        /// </summary>
        private void EnableFields(Control parent)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                foreach (Control control in parent.Controls)
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GPAccountNumber) || controlType == typeof(TextBox) || controlType == typeof(Button) || controlType == typeof(ComboBox))
                    {
                        control.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "EnableFields");
                throw;
            }
        }

        /// <summary>
        /// Leaves the combo with one placeholder item whose Key is displayMember's text and whose
        /// Value is valueMember's text. A null argument throws in ToString.
        /// </summary>
        private void InitComboBoxDDL(ComboBox ddl, object displayMember, object valueMember)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                ddl.Items.Clear();
                ddl.Items.Add(new DescriptionType { Key = displayMember.ToString(), Value = valueMember.ToString() });
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "InitComboBoxDDL");
                throw;
            }
        }

        private void SetDefaults()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // The order is fixed: error providers are cleared and lookups set, text is
                // emptied, and fields are enabled before the swap checkbox is forced into its
                // hidden, checked state.
                SetLookups(panelRules);
                SetTextBoxes(panelRules);
                EnableFields(panelRules);

                cbSwapValues.Visible = false;
                cbSwapValues.Enabled = false;
                cbSwapValues.Checked = true;
                // The handler is called directly because setting Checked raises CheckedChanged
                // only when the value changes. This way its effect runs even if the box was
                // already checked.
                cbSwapValues_CheckedChanged(cbSwapValues, new EventArgs());

                // Every '#' in the account format becomes a space, so the blank text keeps the
                // mask's separators. For example, "###-##" gives "   -  ".
                _blankAccount = _accountFormat.Replace('#', ' ');
                gpAccountNumber1.Format = _accountFormat;
                gpAccountNumber1.Text = _blankAccount;

                dtLowDate.Value = DateTime.Now.Date;
                dtHighDate.Value = DateTime.Now.Date;

                GetBankTrxMetrics();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetDefaults");
                throw;
            }
        }

        /// <summary>
        /// Reloads description types from the rules type setup table while keeping the user's
        /// choice. The selected item is saved, the list is reset to a single None placeholder,
        /// refilled and sorted, and the saved item is then reselected.
        /// </summary>
        private void SetDescriptionTypeDDL()
        {
            var previousSelection = new DescriptionType();
            if (ddlDescriptionTypes.Items.Count != 0 && ddlDescriptionTypes.SelectedIndex != -1)
            {
                previousSelection = (DescriptionType)ddlDescriptionTypes.SelectedItem;
            }

            InitComboBoxDDL(ddlDescriptionTypes, Messages.None, Messages.None);

            using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
            {
                foreach (SelreRioRulesTypeSetup ruleType in EbrRulesTypeSetup.Get(Criteria.ConnClass, sqlConn))
                {
                    ddlDescriptionTypes.Items.Add(new DescriptionType
                    {
                        Key = ruleType.DescrTypeCode,
                        Value = ruleType.Description,
                        UpdateType = SharedCommon.ToEnumValue<UpdateTypes, int>(ruleType.UpdateType),
                        AccountNumberMask = ruleType.AccountNumberMask,
                        SwapValues = ruleType.SwapValues,
                        TransactionType = SharedCommon.ToEnumValue<RulesTrxTypes, byte>(ruleType.TransactionType)
                    });
                }

                // DisplayMember reads DisplayValue from each DescriptionType item.
                ddlDescriptionTypes.DisplayMember = "DisplayValue";
                ddlDescriptionTypes.ValueMember = Messages.Value;
            }

            SortDescriptionTypeDDL();

            // An empty or null Key means nothing was selected before, so the first item is chosen
            // when any items exist.
            if (string.IsNullOrEmpty(previousSelection.Key))
            {
                ddlDescriptionTypes.SelectedIndex = ddlDescriptionTypes.Items.Count == 0 ? -1 : 0;
                return;
            }

            foreach (DescriptionType item in ddlDescriptionTypes.Items)
            {
                // Matching uses DescriptionType.Equals. If no item matches, the loop ends without
                // setting a selection.
                if (item.Equals(previousSelection))
                {
                    ddlDescriptionTypes.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Description types are reloaded on every call. Transaction types are filled only once,
        /// because SetTransactionTypeDDL returns early when its list already has items.
        /// </summary>
        private void SetDropBoxDataSet()
        {
            SetDescriptionTypeDDL();
            SetTransactionTypeDDL();
        }

        private void SetLookups(Control parent)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                clearErrorProviderObjects(parent);

                foreach (Control control in parent.Controls)
                {
                    // Buttons are matched by exact Button type and a name containing "Lookup", and
                    // are taken out of the tab order.
                    if (control.GetType() == typeof(Button) && control.Name.Contains("Lookup"))
                    {
                        control.TabStop = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetLookups");
                throw;
            }
        }

        /// <summary>
        /// Empties the text of direct TextBox and GPAccountNumber children, then enables the same
        /// set of control types that EnableFields enables.
        /// </summary>
        private void SetTextBoxes(Control parent)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                foreach (Control control in parent.Controls)
                {
                    if (control.GetType() == typeof(TextBox) || control.GetType() == typeof(GPAccountNumber))
                    {
                        control.Text = string.Empty;
                    }
                }

                foreach (Control control in parent.Controls)
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GPAccountNumber) || controlType == typeof(TextBox) || controlType == typeof(Button) || controlType == typeof(ComboBox))
                    {
                        control.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetTextBoxes");
                throw;
            }
        }

        private void SetTransactionTypeDDL()
        {
            try
            {
                ComboBox ddl = ddlTrxType;
                // A non-empty list returns early, so the items and the selection are set only on
                // the first call.
                if (ddl.Items.Count != 0)
                {
                    return;
                }

                ddl.Items.Clear();

                foreach (int trxType in Enum.GetValues(typeof(RulesTrxTypes)).Cast<int>().Distinct().OrderBy(r => r)) // one item per value: ALL has other names too
                {
                    // ID holds the enum name that DisplayMember shows, and Value holds the number.
                    var item = new DataContainer
                    {
                        ID = SharedCommon.ToEnumValue<RulesTrxTypes, int>(trxType).ToString(),
                        Value = trxType
                    };
                    ddl.Items.Add(item);
                }

                ddl.DisplayMember = Messages.ID;
                ddl.ValueMember = Messages.Value;
                // Selects the lowest enum value, because the items were added in ascending order.
                ddl.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetTransactionTypeDDL");
                throw;
            }
        }
    }
}
