/*
 * Event handlers for the rule editor's controls: they keep the description-type and
 * transaction-type combo boxes, the account number field and its lookup window, the new-string box
 * and the debug grids in step with the current rule and the database. The combo handlers share
 * OldValue: Click and Leave record the current item so the Validating handlers can put it back and
 * cancel focus changes when a choice is rejected. Account entry runs KeyDown (Ctrl+L lookup, paste
 * filtering), then Validating (rule and existence checks), then Validated (load the account and
 * its description). Most handlers log, then catch, log and show their own errors, while a few
 * rethrow to whoever raised the event.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EzBankRec.BAL;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Extensions;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.DAL;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.GPAddIns;
using Data = EvtaNex.Data;
using Exceptions = EvtaNex.Exceptions;
using Logging = EvtaNex.Logging;
using Shared = EvtaNex.Shared;
using Sql = EvtaNex.Sql;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        #region events

        /// <summary>
        /// Runs when the description-type combo loses focus. With no rule loaded, the selection
        /// reverts to OldValue and validation passes. Index 0 resets the rule through
        /// RulesManager.InitRule; any other index is checked with RulesManager.ValidateTrxType,
        /// where true means the choice is rejected.
        /// </summary>
        private void ddlDescriptionTypes_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Without a rule nothing is validated; restoring OldValue undoes the change the
                // user just made.
                if (CurrentRule == null)
                {
                    ddlDescriptionTypes.SelectedIndex = ddlDescriptionTypes.Items.IndexOf(OldValue);
                    return;
                }

                if (ddlDescriptionTypes.SelectedIndex == 0)
                {
                    RulesManager.InitRule();
                }
                else
                {
                    if (RulesManager.ValidateTrxType())
                    {
                        // The rejected item's text is read before the selection is reset, because
                        // after the reset SelectedItem is OldValue and the message would name the
                        // wrong value.
                        var value = ((DescriptionType) ddlDescriptionTypes.SelectedItem).Value;
                        ddlDescriptionTypes.SelectedIndex = ddlDescriptionTypes.Items.IndexOf(OldValue);
                        // Cancel is set before the throw, and the throw is caught by this method's
                        // own catch, so focus stays on the combo and the user sees the formatted
                        // violation message.
                        e.Cancel = true;
                        throw new Exception(string.Format(Messages.ExceptionTrxTypeViolationParmt, value));
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Runs whenever the transaction-type selection changes; it returns early when nothing is
        /// selected or no source string is current, and otherwise reads the key of the selected
        /// description type.
        /// </summary>
        private void ddlTransactionTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // SelectedIndex is -1 when the list holds no selection, for example after the
                // items are cleared.
                if ((sender as ComboBox).SelectedIndex == -1)
                {
                    return;
                }

                if (CurrentSourceString == null)
                {
                    return;
                }

                var guid = ((DescriptionType) ddlDescriptionTypes.SelectedItem).Key;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Any transaction type that passes validation marks the form as changed, so later logic
        /// can tell there are edits to keep.
        /// </summary>
        private void ddlTransactionTypes_Validated(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                Changed = true;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Clicking a transaction-type combo records its current item in OldValue, which the
        /// Validating handlers use as the value to revert to.
        /// </summary>
        private void ddlTrxType_Click(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                if ((sender as ComboBox).SelectedIndex == -1)
                {
                    return;
                }

                var ctrl = sender as ComboBox;
                OldValue = ctrl.SelectedItem;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Leaving the combo refreshes OldValue as well, so the stored snapshot follows the last
        /// accepted item even when the user moves in by keyboard and never clicks.
        /// </summary>
        private void ddlTrxType_Leave(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                if ((sender as ComboBox).SelectedIndex == -1)
                {
                    return;
                }

                var ctrl = sender as ComboBox;
                OldValue = ctrl.SelectedItem;

            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Validates the transaction-type combo against the current rule. Unlike the
        /// description-type handler, a missing rule raises ExceptionSourceStringNotSelected instead
        /// of passing silently, and no cancel is set on that path.
        /// </summary>
        private void ddlTrxType_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (CurrentRule == null)
                {
                    // The description-type combo, not the sender, is the one put back to OldValue
                    // here.
                    ddlDescriptionTypes.SelectedIndex = ddlDescriptionTypes.Items.IndexOf(OldValue);
                    throw new Exception(Messages.ExceptionSourceStringNotSelected);
                }
                else
                {
                    // On a violation the message takes its value from the description-type combo,
                    // while the sender is the combo reverted and held by e.Cancel.
                    if (RulesManager.ValidateTrxType())
                    {
                        var value = ((DescriptionType) ddlDescriptionTypes.SelectedItem).Value;
                        var ctrl = sender as ComboBox;
                        ctrl.SelectedIndex = ctrl.Items.IndexOf(OldValue);
                        e.Cancel = true;
                        throw new Exception(string.Format(Messages.ExceptionTrxTypeViolationParmt, value));
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Because the Obsolete attribute passes true, any direct reference to this handler from
        /// code is a compile error. It loads the account named in the sender's text, or throws
        /// AccountFormatException when that text is empty or not a known account index.
        /// </summary>
        [Obsolete("Looks like an old entry", true)]
        private void txtAccountNumber_Validated(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                var ctrl = sender as TextBox;
                if (string.IsNullOrEmpty(gpAccountNumber1.Value))
                {
                    CurrentAccountNumber = new AccountNumber();
                }
                else
                {
                    // The connection is scoped to the lookup and released by the using block
                    // whether the lookup succeeds or throws.
                    using (var conn = Data.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                    {
                        CurrentAccountNumber = new AccountNumber();
                        if (!string.IsNullOrEmpty(ctrl.Text) && AccountIndexMaster.Exists(Criteria.ConnClass, conn, ctrl.Text))
                        {
                            CurrentAccountNumber =
                                AccountNumberMaster.Get(Criteria.ConnClass, conn,
                                        AccountIndexMaster.Get(Criteria.ConnClass, conn, ctrl.Text).SingleOrDefault())
                                    .SingleOrDefault();
                        }
                        else
                        {
                            throw new Exceptions.AccountFormatException(gpAccountNumber1.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Refreshes the preview grid only when the second tab (index 1) is opened and grid data
        /// has changed since the last refresh.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                if ((sender as TabControl).SelectedIndex == 1 &&
                    _gridDataChanged)
                {
                    RefreshPreviewDataGridView();
                }

                // The flag is cleared on every tab change, not just after a refresh, so moving to
                // any other tab also discards a pending refresh request.
                _gridDataChanged = false;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Key handling for the account number control: Ctrl+L opens the account lookup through
        /// HandleCtrlL, then paste and select-all are handled by the shared helpers. Errors go to a
        /// plain message box instead of StandardErrorMessage.
        /// </summary>
        private void gpAccountNumber1_KeyDown(object sender, KeyEventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                // The lookup criteria is the control's trimmed text, passed with the lookup button
                // so HandleCtrlL can click it.
                HandleCtrlL(sender,
                    new LookupButtonEventArgs
                        {KeyEventArgs = e, LookupButton = pbLookupAccount, LookupCriteria = ((EvtaNex.CustomControls.GPAccountNumber) sender).Text.Trim()});

                // Pasted text is checked against letters, digits, space and the listed punctuation,
                // with a length of at most 30.
                Shared.Common.HandleCopyPaste(sender, e, new Regex(@"^[a-zA-Z0-9._!@#$&()*,<> \-]+$"), true, 30);
                Shared.Common.HandleSelectAll(sender, e);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                MessageBox.Show(ex.Message,
                    $@"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// After the account passes validation, an empty value clears the account and description;
        /// a value of full length is looked up by index and then by account number, and the control
        /// text and description are filled from the stored record.
        /// </summary>
        private void gpAccountNumber1_Validated(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

            try
            {
                if (string.IsNullOrEmpty(gpAccountNumber1.Value))
                {
                    CurrentAccountNumber = new AccountNumber();
                    txtAccountDescription.Text = string.Empty;
                }
                else
                {
                    using (var conn = Data.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                    {
                        // A value shorter or longer than the account format once RemoveAll is
                        // applied with the control's separator is taken as incomplete. For
                        // example, if that result is 7 characters long, a trimmed value of 5
                        // characters clears the description and leaves CurrentAccountNumber
                        // unchanged.
                        if (gpAccountNumber1.Value.Trim().Length !=
                            Shared.Common.RemoveAll(_accountFormat, gpAccountNumber1.Separator).Length)
                        {
                            txtAccountDescription.Text = string.Empty;
                            return;
                        }

                        // Resolves the typed account text to its index first, then fetches the
                        // account record for that index.
                        var acctIndex = AccountIndexMaster.Get(Criteria.ConnClass, conn, gpAccountNumber1.Text);
                        CurrentAccountNumber = AccountNumberMaster.Get(Criteria.ConnClass, conn, acctIndex.SingleOrDefault()).SingleOrDefault();
                        // The control text is overwritten with the stored account string, so the
                        // display matches the database form of the number.
                        gpAccountNumber1.Text = CurrentAccountNumber.AccountNumberString.Trim();
                        txtAccountDescription.Text = CurrentAccountNumber.AccountDescription.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Runs before the account field loses focus. An empty value is always allowed; otherwise a
        /// rule and an original string must both exist, and a full-length account must exist in the
        /// account index. Both failures set e.Cancel so focus stays in the field.
        /// </summary>
        private void gpAccountNumber1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

            try
            {
                if (gpAccountNumber1.Value == string.Empty)
                {
                    return;
                }

                if (CurrentRule == null || string.IsNullOrEmpty(txtOriginalString.Text))
                {
                    e.Cancel = true;
                    throw new Exception(Messages.ExceptionRuleInvalid);
                }

                // Only reached with a non-empty value, since the empty case returned above.
                if (string.IsNullOrEmpty(gpAccountNumber1.Value))
                {
                    CurrentAccountNumber = new AccountNumber();
                }
                else
                {
                    using (var conn = Data.Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false))
                    {
                        // Incomplete numbers, by the same length test as in the Validated handler,
                        // only clear the description here and are not rejected, so the user can
                        // leave a partial entry.
                        if (gpAccountNumber1.Value.Trim().Length !=
                            Shared.Common.RemoveAll(_accountFormat, gpAccountNumber1.Separator).Length)
                        {
                            txtAccountDescription.Text = string.Empty;
                        }
                        else
                        {
                            if (!AccountIndexMaster.Exists(Criteria.ConnClass, conn, gpAccountNumber1.Text))
                            {
                                e.Cancel = true;
                                throw new Exceptions
                                    .AccountFormatException(gpAccountNumber1.Text);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Opens the account lookup window, or brings the one already open to the front. Requires a
        /// rule and an original string first, so lookups cannot start for an empty rule.
        /// </summary>
        private void pbLookupAccount_Click(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

            try
            {
                if (CurrentRule == null || string.IsNullOrEmpty(txtOriginalString.Text))
                {
                    throw new Exception(Messages.ExceptionRuleInvalid);
                }

                // A zero handle in the AccountLookup slot of ChildFormWindowHandle means no lookup
                // window is open for this form.
                if ((int) ChildFormWindowHandle[(int) DataEditorWindowHandleTypes.AccountLookup] == 0)
                {
                    var form = new AccountLookupForm(Criteria.ConnClass, this, _accountFormat,
                        DataEditorWindowHandleTypes.AccountLookup);
                    // Subscribing before Show ensures a selection made in the lookup reaches
                    // frmAccountSelectedRecord.
                    form.AccountSelected += frmAccountSelectedRecord;
                    form.Show();
                    form.AccountNumberString = gpAccountNumber1.Value.Trim();
                    // Storing the handle makes a later click or Ctrl+L reuse this window instead
                    // of opening a second one.
                    ChildFormWindowHandle[(int) DataEditorWindowHandleTypes.AccountLookup] = form.Handle;
                }
                else
                {
                    Shared.Common.SetForegroundWindow(
                        ChildFormWindowHandle[(int) DataEditorWindowHandleTypes.AccountLookup]);
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                MessageBox.Show(ex.Message,
                    $@"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Saves the new-string text as a source string when it differs, after trimming both sides,
        /// from CurrentNewString. For example, "ABC " against a current value of "ABC" saves
        /// nothing, while "ABD" saves and replaces CurrentNewString with the result.
        /// </summary>
        private void txtNewString_Validated(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

            try
            {
                var ctrl = sender as TextBox;
                if (string.IsNullOrEmpty(ctrl.Text))
                {
                    return;
                }

                if (CurrentNewString == null || CurrentNewString.Value == null ||
                    ctrl.Text.Trim() != CurrentNewString.Value.Trim())
                {
                    CurrentNewString = SaveSourceString(ctrl.Text);
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Switches the import progress bar between marquee and continuous style from any thread.
        /// It does nothing once the form is closed or disposed.
        /// </summary>
        public void ProgressSetIndeterminate(bool isIndeterminate)
        {
            if (!IsOpen)
            {
                return;
            }

            if (IsDisposed)
            {
                return;
            }

            // From a worker thread the call is re-sent to the UI thread with Invoke, which waits
            // for it, and arrives back here where InvokeRequired is false.
            if (InvokeRequired)
            {
                Invoke(new SetIndeterminantDelegate(ProgressSetIndeterminate), isIndeterminate);
            }
            else
            {
                if (isIndeterminate)
                {
                    // The style change itself is posted with BeginInvoke on the progress bar, so
                    // the method returns without waiting for the bar to repaint.
                    progressBarImport.BeginInvoke(new MethodInvoker(
                        delegate { progressBarImport.Style = ProgressBarStyle.Marquee; }));
                }
                else
                {
                    progressBarImport.BeginInvoke(new MethodInvoker(
                        delegate { progressBarImport.Style = ProgressBarStyle.Continuous; }));
                }
            }
        }

        /// <summary>
        /// Handles AccountSelected from the lookup window: copies the chosen account's properties
        /// into CurrentAccountNumber, then shows its number and description. Errors are logged and
        /// rethrown to the lookup form that raised the event.
        /// </summary>
        private void frmAccountSelectedRecord(object sender, AccountNumberSelectedEventArgs e)

        {
            Logging.Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var selected = e.AccountNumber;

                // CopyTo returns property names; a non-empty result is treated as a failure and
                // raised as CopyToObjectException carrying those names, before any control is
                // updated.
                var propertyNames = Data.Common.CopyTo(selected, CurrentAccountNumber);
                if (propertyNames.Count() != 0) throw new Exceptions.CopyToObjectException(selected.GetType(), CurrentAccountNumber.GetType(), propertyNames);

                gpAccountNumber1.SetAccountNumber(selected);
                gpAccountNumber1.Text = selected.AccountNumberString.Trim();
                txtAccountDescription.Text = selected.AccountDescription.Trim();
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Clicks the given lookup button when the key pressed is exactly Ctrl+L. KeyData includes
        /// every modifier, so Ctrl+Shift+L does not match.
        /// </summary>
        private void HandleCtrlL(object sender, LookupButtonEventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                if (e.KeyEventArgs.KeyData == (Keys.L | Keys.Control))
                {
                    e.LookupButton.PerformClick();
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Shared change handler for the rule controls; any change clears the error provider marks
        /// on panelRules so stale validation errors disappear once the user edits.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            Logging.Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodInfo.GetCurrentMethod().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            try
            {
                clearErrorProviderObjects(panelRules);

            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                MessageBox.Show(ex.Message,
                    $@"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Right-clicking a data row of the bank grid shows a diagnostic message with the row's
        /// original and new strings, its rule ID, the parent string and up to five source strings
        /// found for the row's description type. Unlike the other grid handlers it does not require
        /// the debug check box.
        /// </summary>
        private void OnGridView_CtrlClick_Bank(object sender, DataGridViewCellMouseEventArgs e)
        {
            Logging.Logger.WriteLine(
                $"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Row index -1 is the column header row, which has no data to show.
                    if (e.RowIndex == -1)
                    {
                        return;
                    }

                    var dgv = sender as DataGridView;

                    var dgvRow = dgv.Rows[e.RowIndex];

                    var ruleId = (Guid) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.RuleGuid.ToString()].Value;

                    var newValue =
                        (SourceString) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.SourceStringNew.ToString()]
                            .Value;

                    var oldValue = (SourceString) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.OriginalString.ToString()]
                        .Value;

                    List<string> orig = new List<string>();
                    string parent = string.Empty;
                    // The connection is opened and switched to the configured database before
                    // DataManager uses it.
                    using (var cn = Sql.SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                    {
                        cn.Open();
                        cn.ChangeDatabase(Criteria.ConnClass.Database);
                        SourceString trxType = dgvRow.Cells[DgvBankDataColumnNames.DescriptionType.ToString()].Value.ToSourceString();
                        using (DataManager dm = new DataManager(Criteria.ConnClass, cn, true, false))
                        {
                            List<Guid> sources = new List<Guid>();

                            // Collects the distinct source string IDs of all results for this
                            // checkbook and transaction type, then expands each ID into its master
                            // strings.
                            sources.AddRange(dm.GetCommanderAllResults(Criteria.CheckbookID, trxType.Value)
                                .Select(r => r.SourceStringID).Distinct().ToList());

                            sources.ForEach(r => { orig.AddRange(dm.GetStringMaster(Criteria.CheckbookID, r).Select(s => s.SourceString).ToList()); });

                            if (orig.Count() > 0)
                            {
                                // The parent is looked up for the first collected string only; its
                                // ID is resolved to text through StringsManager, an unresolved ID
                                // gives an empty string, and no parent at all gives "[None]". When
                                // no strings were found the parent stays empty.
                                parent =
                                    dm.GetCommanderParent(Criteria.CheckbookID, orig.FirstOrDefault()).Select(r => r.SourceStringID.ToString()).FirstOrDefault();
                                parent = parent != null
                                    ? StringsManager.Get(Guid.Parse(parent))?.Value ?? string.Empty
                                    : "[None]";
                            }
                        }
                    }

                    // Caps the list shown in the message: 12 strings found gives 5, 3 found gives
                    // 3, none gives 0 and an empty list.
                    int MaxRows = Math.Min(5, orig.Count());

                    MessageBox.Show(
                        $@"==>Row index = {e.RowIndex}" +
                        $"\r\n\r\n==>Orig Str:\r\n{oldValue}" +
                        $"\r\n\r\n==>New Str:\r\n{newValue}" +
                        $"\r\n\r\n==>Rule ID:\r\n{ruleId}" +
                        $"\r\n\r\n==>Parent:\r\n{parent}" +
                        $"\r\n\r\n==>Top {MaxRows} filtered strings:\r\n\r\n{string.Join("\t\r\n", orig.Take(MaxRows))}");
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Debug view for the current-rules grid: with the debug box checked, right-clicking a data
        /// row shows its index, original and new strings and rule ID.
        /// </summary>
        private void OnGridView_CtrlClick_CurrentRules(object sender, DataGridViewCellMouseEventArgs e)
        {
            Logging.Logger.WriteLine(
                $"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (e.Button == MouseButtons.Right && cbDebug.Checked)
                {
                    if (e.RowIndex == -1)
                    {
                        return;
                    }

                    var dgv = sender as DataGridView;

                    var dgvRow = dgv.Rows[e.RowIndex];

                    var ruleId = (Guid) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.RuleGuid.ToString()].Value;

                    var newValue =
                        (SourceString) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.SourceStringNew.ToString()]
                            .Value;

                    var origValue =
                        (SourceString) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.OriginalString.ToString()]
                            .Value;

                    MessageBox.Show($@"==>row index {e.RowIndex}" +
                                    $"\r\n\r\n==>Orig Str {origValue}" +
                                    $"\r\n\r\n==>New Str {newValue}" +
                                    $"\r\n\r\n==>rule {ruleId}. ");
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Same debug view as the current-rules grid, bound to the old-rules grid.
        /// </summary>
        private void OnGridView_CtrlClick_OldRules(object sender, DataGridViewCellMouseEventArgs e)
        {
            Logging.Logger.WriteLine(
                $"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (e.Button == MouseButtons.Right && cbDebug.Checked)
                {
                    if (e.RowIndex == -1)
                    {
                        return;
                    }

                    var dgv = sender as DataGridView;

                    var dgvRow = dgv.Rows[e.RowIndex];

                    var ruleId = (Guid) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.RuleGuid.ToString()].Value;

                    var newValue =
                        (SourceString) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.SourceStringNew.ToString()]
                            .Value;

                    var origValue =
                        (SourceString) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.OriginalString.ToString()]
                            .Value;

                    MessageBox.Show($@"==>row index {e.RowIndex}" +
                                    $"\r\n\r\n==>Orig Str {origValue}" +
                                    $"\r\n\r\n==>New Str {newValue}" +
                                    $"\r\n\r\n==>rule {ruleId}. ");
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Preview grid debug view: a left click, not a right click, on a data row with debug
        /// checked shows the row index and rule ID. This handler has no logging or exception
        /// handling of its own.
        /// </summary>
        private void OnGridView_CtrlClick_Preview(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && cbDebug.Checked)
            {
                if (e.RowIndex == -1)
                {
                    return;
                }

                var dgv = sender as DataGridView;

                var dgvRow = dgv.Rows[e.RowIndex];

                var ruleId = (Guid) dgv.Rows[e.RowIndex].Cells[DgvBankDataColumnNames.RuleGuid.ToString()].Value;

                MessageBox.Show($@"==>row index {e.RowIndex}" +
                                $"\r\n\r\n==>rule {ruleId}. ");
            }
        }

        /// <summary>
        /// Forwards progress reports to Progress with the event's message and percentage; null
        /// arguments are ignored and errors are rethrown to the sender.
        /// </summary>
        private void OnProgressChange_ProgressEvent(
            object sender,
            ProgressEventArgs e)
        {
            Logging.Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (e != null)
                {
                    Progress(e.Message, e.PercentComplete, false);
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion // events
    }
}
