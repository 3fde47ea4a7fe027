/*
 * Runs the data editor form's life cycle and user actions: loading four grid data sources at
 * startup, importing a dropped or chosen bank file, publishing, deleting the whole process run,
 * and applying, clearing or deleting rules. Load builds the rules, source-string and
 * account-number managers from Criteria's connection and checkbook ID, then waits on
 * LoadDataSources, which fills the bank data, current rules, applied rules and preview lists in
 * that order and hooks a ListChanged handler to each. Both import paths go through ImportFile,
 * which reads the file-formatter configuration, picks a reader by the detected file type, resets
 * the rule and refreshes all grids. Most handlers log their entry and report failures through the
 * shared error message helper, while Shown, ImportFile and LoadDataSources log and rethrow to
 * their caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvtaNex.Logging;
using EzBankRec.Common.Descriptor;
using EzBankRec.Extensions;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, EvtaNex.ICallingForm
    {
        #region ~~~~~~~~~~~~ Private Procedures ~~~~~~~~~~~~~

        /// <summary>
        /// Rebuilds the description type drop-down in sorted order and restores the user's
        /// selection. It saves the selected item, copies every item except the None entry, sorts
        /// the copy, resets the box through InitComboBoxDDL, re-adds the sorted items, then selects
        /// the item that equals the saved one.
        /// </summary>
        private void SortDescriptionTypeDDL()
        {
            // A new instance is used when nothing is selected, so the key check further down works
            // without a separate null test.
            var selectedDescriptionType = new DataModel.Models.DescriptionType();
            if (ddlDescriptionTypes.Items.Count > 0 && ddlDescriptionTypes.SelectedIndex != -1)
            {
                selectedDescriptionType = (DataModel.Models.DescriptionType)ddlDescriptionTypes.SelectedItem;
            }

            // The None entry is filtered out so it is not sorted in among the real types. ToList
            // copies the items, so the box can be cleared below without losing them.
            var source = ddlDescriptionTypes.Items.Cast<DataModel.Models.DescriptionType>().Where(r => r.Key != Messages.None).ToList();

            // Sort uses DescriptionType's default comparer, so the type must be comparable or
            // List.Sort throws InvalidOperationException.
            source.Sort();

            // The box is cleared and reset with the None entry before the sorted items are added
            // back after it.
            InitComboBoxDDL(ddlDescriptionTypes, Messages.None, Messages.None);

            source.ForEach(r => ddlDescriptionTypes.Items.Add(r));

            // Reselection is attempted only when a real type with a key was selected before the
            // rebuild.
            if (!string.IsNullOrEmpty(selectedDescriptionType.Key))
            {
                foreach (var item in ddlDescriptionTypes.Items)
                {
                    // The match uses DescriptionType.Equals, and the loop stops at the first item
                    // found, so duplicates after it are never selected.
                    if (((DataModel.Models.DescriptionType)item).Equals(selectedDescriptionType))
                    {
                        ddlDescriptionTypes.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        #endregion ~~~~~~~~~~~~ Private Procedures ~~~~~~~~~~~~~

        #region ~~~~~~~~~~~~~~~ Control Events ~~~~~~~~~~~~~~~~~

        /// <summary>
        /// Runs HandleClose once the window has closed. A failure is logged and shown instead of
        /// being thrown out of the closed event.
        /// </summary>
        private void DataEditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                HandleClose();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Only logs. It never sets e.Cancel, so this handler never stops a close.
        /// </summary>
        private void DataEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// Mono's close (its only caller) validates every child, so all the rules panel's
        /// Validating/Validated handlers would run at once. A close on Windows validates only the
        /// focused control, which Mono's Validate does not do, so a close validates nothing beyond
        /// what leaving each field did.
        /// </summary>
        public override bool ValidateChildren() => true;

        /// <summary>
        /// Prepares the grids, builds the three managers and loads all data before the form is
        /// shown. On any failure the error is shown and the form closes.
        /// </summary>
        private void DataEditorForm_Load(object sender, EventArgs e)
        {
            try
            {
                IsOpen = true;

                // Initilaize all gridviews
                Criteria.InitDescriptionTypeGridViewCells();
                // Grid cell setup runs before LoadDataSources, so the columns exist before the
                // lists are filled.
                Criteria.InitAccountNumberGridViewCells();
                Criteria.InitBankDataGridViewCells();
                Criteria.InitCurrentRulesGridViewCells();
                Criteria.InitAppliedRulesGridViewCells();
                Criteria.InitPreviewDataGridViewCells();

                // Each manager gets the same connection, checkbook ID and this form, so all three
                // work on the same checkbook.
                _rulesManager = new BAL.RulesManager(Criteria.ConnClass, Criteria.CheckbookID, this);

                _stringsManager = new BAL.SourceStringManager(Criteria.ConnClass, Criteria.CheckbookID, this);

                _accountManager = new BAL.AccountNumberManager(Criteria.ConnClass, Criteria.CheckbookID, this);

                // Result blocks until all four lists are loaded. A failure inside the task comes
                // out wrapped in an AggregateException and is handled by the catch below.
                var result = LoadDataSources().Result;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
                if (this != null)
                {
                    // The form closes after the error message, so a form whose data failed to load
                    // is not left open.
                    Close();
                }
            }
            finally
            {
                // The progress indicator is cleared whether or not loading succeeded.
                ProgressQuit(string.Empty);
                IsOpen = true;
            }
        }

        /// <summary>
        /// Runs InitComponent once the form is first displayed, which is after Load has finished. A
        /// failure is logged and rethrown instead of being shown here.
        /// </summary>
        private void DataEditorForm_Shown(object sender, EventArgs e)
        {
            // The entry line starts with a month/day/year 24-hour timestamp followed by a tab.
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}" +
                $", {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                InitComponent();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion ~~~~~~~~~~~~~~~ Control Events ~~~~~~~~~~~~~~~~~

        #region ~~~~~~~~~~~ Buttons Click Events ~~~~~~~~~~~~~~~~~

        /// <summary>
        /// Fills the four grid lists one after another and advances the progress bar to 10, 25, 50
        /// and 75 percent before each step. The ListChanged handler is attached to the list each
        /// populate call returns, so edits in each grid reach its own handler.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> LoadDataSources()
        {
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}" +
                $", {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ProgressStart();
                // Indeterminate mode is turned off so the stepped percentages show on the bar.
                ProgressSetIndeterminate(false);
                Progress("Creating Bank Data... Please Wait.", 10, true);

                _bankDataDataSouce = new EvtaNex.Common.SortableBindingList<DataModel.Models.BankDataGridViewRecord>();
                _bankDataDataSouce = await PopulateBankDataSource(Criteria.ConnClass, Criteria.CheckbookID);
                _bankDataDataSouce.ListChanged += new System.ComponentModel.ListChangedEventHandler(BankData_ListChanged);

                Progress("Creating Current Rules... Please Wait.", 25, true);

                _currentRulesDataSource = new EvtaNex.Common.SortableBindingList<DataModel.Models.CurrentRulesGridViewRecord>();
                _currentRulesDataSource = await PopulateCurrentRulesDataSource(Criteria.ConnClass, Criteria.CheckbookID);
                _currentRulesDataSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(CurrentRules_ListChanged);

                Progress("Creating Applied Rules... Please Wait.", 50, true);
                _appliedRulesDataSource = new EvtaNex.Common.SortableBindingList<DataModel.Models.AppliedRulesGridViewRecord>();
                // Applied rules are loaded by connection alone. No checkbook ID is passed here,
                // unlike the other three lists.
                _appliedRulesDataSource = await PopulateAppliedRulesDataSource(Criteria.ConnClass);
                _appliedRulesDataSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(AppliedRules_ListChanged);

                Progress("Creating Preview Data... Please Wait.", 75, true);
                _previewDataSource = new EvtaNex.Common.SortableBindingList<DataModel.Models.PreviewDataGridViewRecord>();
                // The preview list is limited to the current process ID as well as the checkbook.
                _previewDataSource = await PopulatePreviewDataDataSource(Criteria.ConnClass, Criteria.CheckbookID, _currentProcessID);
                _previewDataSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(PreviewData_ListChanged);

            }
            catch (AggregateException agex)
            {
                Logger.WriteLineException(agex);
                // Flatten merges nested AggregateExceptions so every inner exception sits at one
                // level for the caller.
                throw agex.Flatten();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
            // Reached only when all four lists loaded. Any failure throws instead, so callers
            // never get false.
            return true;
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Close raises FormClosing and then FormClosed, where HandleClose runs.
                Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Deletes the whole current process run only after the user answers Yes to two
        /// confirmations in a row. A No at either prompt shows an abort notice and deletes nothing.
        /// </summary>
        private void pbDeleteProcess_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (EvtaNex.Shared.Common.MessageBoxShowTestRunSafe(string.Format(Messages.AreYouSureDeleteAll), Messages.CaptionWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, _testMode, DialogResult.Yes) == DialogResult.No)
                {
                    EvtaNex.Shared.Common.MessageBoxShowTestRunSafe(Messages.DeleteAbortedByUser, Messages.CaptionInformation, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, _testMode, DialogResult.OK);
                    return;
                }
                if (EvtaNex.Shared.Common.MessageBoxShowTestRunSafe(Messages.AreYouDoubleSureDelete, Messages.CaptionWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, _testMode, DialogResult.Yes) == DialogResult.No)
                {
                    EvtaNex.Shared.Common.MessageBoxShowTestRunSafe(Messages.DeleteAbortedByUser, Messages.CaptionInformation, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, _testMode, DialogResult.OK);
                    return;
                }

                // Runs only when both prompts were answered Yes.
                RemoveProcessRun(_currentProcessID);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Publishes the records after an OK/Cancel prompt. Cancel returns before anything changes.
        /// </summary>
        private void pbProcess_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (MessageBox.Show(string.Format(Messages.DialogAreYouSureParm1, Messages.PublishTheseRecords),
                    Messages.CaptionResponseRequired, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }

                // The order is: publish the data, reset the rule editor, notify listeners, then
                // tell the user it finished.
                PublishData();

                RulesManager.InitRule();

                // The null-conditional call raises PublishedData only when something has
                // subscribed to it.
                PublishedData?.Invoke(this, new EventArgs());
                MessageBox.Show(Messages.PublishComplete, Messages.CaptionInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// An async void handler has no caller that awaits it, so every exception from
        /// RefreshAllAsync has to be caught here.
        /// </summary>
        private async void pbRefreshAll_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                await RefreshAllAsync();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                // Shows the raw exception message in a plain message box instead of the shared
                // error helper.
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the logger's debug switch and the form's _debug flag set to the same checkbox
        /// state.
        /// </summary>
        private void cbDebug_CheckedChanged(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // If the sender is not a CheckBox, the as cast gives null and the next line
                // throws. The catch below then reports it.
                var objCB = sender as CheckBox;
                Logger.Debug = objCB.Checked;
                _debug = objCB.Checked;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Imports a bank file dropped on the label. Only one file is accepted per drop.
        /// </summary>
        private async void dragAndDropFilesHereLabel_DragDrop(object sender, DragEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // The logger's debug switch is synced to the checkbox before the import, so the
                // import logs at the level the user chose.
                Logger.Debug = cbDebug.Checked;

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    // Dropping several files throws before any import starts. For example, three
                    // files gives an out-of-range error that reports the count 3.
                    if (files.Count() > 1)
                    {
                        throw new EvtaNex.Exceptions.OutOfRangeException(string.Format(Messages.ExceptionFileDropOutOfRangeParm1, files.Count()));
                    }

                    // Since more than one file throws above, this loop runs at most once.
                    foreach (string filename in files)
                    {
                        await ImportFile(filename);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
            finally
            {
                // Clears the progress indicator whether the import succeeded or failed.
                ProgressQuit(Messages.ImportComplete);
            }
        }

        /// <summary>
        /// Reads the file-formatter configuration, works out the bank file's format, and writes its
        /// records to the checkbook with the OFX or text reader. It then resets the rule and
        /// refreshes every grid. Errors are logged and rethrown so each caller reports them and
        /// runs its own finally block.
        /// </summary>
        private async System.Threading.Tasks.Task ImportFile(string filename)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ProgressStart();
                // Indeterminate mode is used because this path reports no step percentages.
                ProgressSetIndeterminate(true);

                DataModel.Models.FileFormat fileFormat;

                // When no configuration folder is set, an empty path is passed to Load.
                var xmlFile = !string.IsNullOrEmpty(Criteria.ConfigFilesLocations) ? Path.Combine(Criteria.ConfigFilesLocations, Messages.ConfigEzBankFileFormatterFileName) : string.Empty;

                DataModel.Models.FileFormatterConfigData data;

                // The using block disposes the configuration reader as soon as its data has been
                // read.
                using (var cpReader = new FileReader.Configuration.ConfigProcessorFileFormatter(Messages.ConfigEzBankFileFormatterFileName,
                        Messages.ConfigEzBankFileFormatterClient, Messages.ConfigEzBankFileFormatterVersion, true))
                {
                    cpReader.Load(xmlFile);

                    // The as cast gives null if Read returns any other type.
                    data = cpReader.Read() as DataModel.Models.FileFormatterConfigData;
                }

                // The format is chosen from the configuration data together with the file itself.
                // Its FileType picks the branch below.
                fileFormat = FileReader.FormatHelper.FormatHandler(data, filename);

                switch (fileFormat.FileType)
                {
                    case Common.Descriptor.ImportFileTypes.OFX:
                        Logger.WriteLine($"The format is {fileFormat.Name} for file {filename}");

                        // OFX progress reports are routed to this form's progress handler while
                        // the file is read.
                        FileReader.BAL.OfxController.ProgressEvent += OnProgressChange_ProgressEvent;
                        var xmlDepositRecord = FileReader.BAL.OfxController.OfxReader(fileFormat, filename);
                        // The deposit records read from the file are written for the current
                        // checkbook.
                        FileReader.BAL.OfxController.OFXDepWriter(Criteria.ConnClass, fileFormat, filename, Criteria.CheckbookID, xmlDepositRecord);

                        break;

                    // CSV and plain text share the TextFormatter path. The format found above
                    // tells it how to parse the file.
                    case Common.Descriptor.ImportFileTypes.CSV:
                    case Common.Descriptor.ImportFileTypes.Text:
                        Logger.WriteLine($"The format is {fileFormat.Name} for file {filename}");

                        using (var transactionWriter = new FileReader.BAL.TextFormatter(Criteria.ConnClass, Criteria.CheckbookID))
                        {
                            transactionWriter.FileFormat = fileFormat;
                            // The caller type tells the formatter it was started from a form.
                            transactionWriter.Process(filename, Common.Descriptor.CalledByWindowTypes.ICalledByForm);
                        }

                        break;

                    default:
                        // Any other file type throws NotSupportedException, naming the format. The
                        // catch below logs it and rethrows it.
                        throw new NotSupportedException(string.Format(Messages.ExceptionNotSupportedParm1, string.Format(Messages.BankFormatParm1, fileFormat.Name)));
                }

                // The rule is reset and all grids are refreshed, so the newly imported
                // transactions show.
                RulesManager.InitRule();

                await RefreshAll();

                MessageBox.Show(Messages.ImportComplete, Messages.CaptionInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Double-clicking the drop label opens a single-file picker and imports the chosen file
        /// through ImportFile.
        /// </summary>
        private async void lblBankDataDrop_DoubleClick(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // The five filter strings are joined with '|' below to form the dialog's filter
                // list.
                string[] dlgFileFilters = { "Bank Files (*.ofx;*.qfx;*.qbo;*.csv;*.txt)|*.ofx;*.qfx;*.qbo;*.csv;*.txt", "CSV Files (*.csv)|*.csv", "Ofx Files (*.ofx;*.qfx; *.qbo)|*.ofx;*.qfx;*.qbo", "Text Files (*.txt)|*.txt", "All Files (*.*|*.*" };

                using (var dlg = new OpenFileDialog())
                {
                    dlg.CheckFileExists = true;
                    dlg.CheckPathExists = true;
                    dlg.DefaultExt = "ofx";
                    dlg.Filter = string.Format("{0}|{1}|{2}|{3}|{4}", dlgFileFilters[0], dlgFileFilters[1], dlgFileFilters[2], dlgFileFilters[3], dlgFileFilters[4]);
                    // FilterIndex is 1-based, so 1 selects the first entry, which lists every bank
                    // file type.
                    dlg.FilterIndex = 1;
                    dlg.Multiselect = false;
                    dlg.RestoreDirectory = false;
                    dlg.SupportMultiDottedExtensions = true;
                    dlg.Title = "Select a bank file to import";

                    // Cancel returns at once. The finally block below still runs and clears the
                    // progress indicator.
                    if (dlg.ShowDialog() == DialogResult.Cancel) return;

                    await ImportFile(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
            finally
            {
                ProgressQuit(Messages.ImportComplete);
            }
        }

        /// <summary>
        /// Shows the copy cursor when the dragged data holds files. Other data keeps the default
        /// effect.
        /// </summary>
        private void lblBankDataDrop_Drop(object sender, DragEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Applies the rule in the editor to the current process. It checks that a rule exists and
        /// is valid, makes sure both source strings are saved, applies the rule, resets the editor
        /// and marks the grids as changed.
        /// </summary>
        private void pbApplyRule_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // A missing rule and an invalid rule throw different messages. Both are reported
                // by the catch below.
                if (RulesManager.Get() == null)
                {
                    throw new Exception(Messages.ExceptionRuleInvalid);
                }
                if (!RulesManager.ValidateRule())
                {
                    throw new ApplicationException(Messages.ExceptionApplyEmpty);
                }
                // The original text is saved and stored as a transaction filter only if the stored
                // original string is not already saved under that type.
                if (!ExistsSourceString(StringsManager.Get(true).ID, Common.Descriptor.SourceStringTypes.TransactionFilter))
                {
                    StringsManager.Set(SaveSourceString(txtOriginalString.Text), true, Common.Descriptor.SourceStringTypes.TransactionFilter);
                }
                // The replacement text is saved only when no value is stored for it yet, so an
                // existing value is kept.
                if (StringsManager.Get(false).Value == null)
                {
                    StringsManager.Set(SaveSourceString(txtNewString.Text), false, Common.Descriptor.SourceStringTypes.TransactionFilter);
                }

                RulesManager.Apply(_currentProcessID);

                RulesManager.InitRule();

                // Marks the grid data as changed after a successful apply.
                _gridDataChanged = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Resets the rule editor and clears every error marker in the rules panel, so no
        /// validation messages are left from the rule that was cleared.
        /// </summary>
        private void pbClearRule_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                RulesManager.InitRule();
                clearErrorProviderObjects(this.panelRules);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Deletes the current rule. When the rule is historical and the configuration requires a
        /// password, the user must enter it first.
        /// </summary>
        private void pbDeleteRule_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (RulesManager.IsHistorical)
                {
                    DataModel.Models.BankReconciliationConfigData data;

                    using (var cpReader = new BankReconciliation.Configuration.ConfigProcessorEzBankRecon(Messages.ConfigEzBankRecFileName, Messages.ConfigEzBankRecClient, Messages.ConfigEzBankRecVersion, true))
                    {
                        var xmlFile = Path.Combine(Criteria.ConfigFilesLocations, Messages.ConfigEzBankRecFileName);
                        cpReader.Load(xmlFile);

                        data = ((BankReconciliation.Configuration.ConfigProcessorEzBankRecon)cpReader).Read() as DataModel.Models.BankReconciliationConfigData;

                        // The password prompt appears only when the configuration sets
                        // HistoricalPasswordRequired. Otherwise a historical rule is deleted
                        // without one.
                        if (data.ProcessSettings.SecuritySettings.HistoricalPasswordRequired)
                        {
                            using (var security = new SecurityManager.SecurityManager(data))
                            {
                                PasswordVerificationForm dlg = new PasswordVerificationForm(security.HistRuleDeletePassword, Messages.CaptionEnterHistRulePassword);
                                dlg.ShowDialog();
                                // A failed check throws SecurityException, so the delete and reset
                                // below never run.
                                if (!dlg.PasswordVerified) throw new System.Security.SecurityException(string.Format(Messages.ExceptionDeleteDeniedParm1, Messages.DenialReasonHistory));
                            }
                        }
                    }
                }

                // The rule is deleted for the current process ID, and the editor is reset
                // afterwards.
                RulesManager.DeleteCurrentRule(_currentProcessID);

                RulesManager.InitRule();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        #endregion ~~~~~~~~~~~ Buttons Click Events ~~~~~~~~~~~~~~~~~

        #region ~~~~~~~~~~~~~~~ Controls Events ~~~~~~~~~~~~~~~~~

        /// <summary>
        /// Records the selected item as OldValue when the box is clicked. Nothing is recorded while
        /// no item is selected.
        /// </summary>
        private void ddlDescriptionTypes_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if ((sender as ComboBox).SelectedIndex == -1) return;

                ComboBox objCbo = sender as ComboBox;
                OldValue = objCbo.SelectedItem;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Records the selected item as OldValue when focus leaves the box, using the same rule as
        /// the click handler.
        /// </summary>
        private void ddlDescriptionTypes_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if ((sender as ComboBox).SelectedIndex == -1) return;

                ComboBox objCbo = sender as ComboBox;
                OldValue = objCbo.SelectedItem;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Shows the existing rule for the chosen description type and transaction type, then
        /// reruns the account-number validation.
        /// </summary>
        private void ddlDescriptionTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // denyDDLDescriptionUpdate is a one-shot flag: it skips exactly one selection
                // change and clears itself, so the next change is handled normally.
                if (denyDDLDescriptionUpdate)
                {
                    denyDDLDescriptionUpdate = false;
                    return;
                }

                ComboBox objCbo = sender as ComboBox;
                if (objCbo.SelectedIndex == -1) return;

                var descriptionType = (DataModel.Models.DescriptionType)objCbo.SelectedItem;

                // Choosing the None entry does nothing, so no rule lookup runs for it.
                if (descriptionType.Key == Messages.None) return;

                var ruleType = ddlTrxType.GetRulesType();

                // The lookup uses the replacement source string from StringsManager.Get(false),
                // along with the type key and the rule type from the transaction type box.
                RulesManager.DisplayExisting(descriptionType.Key, ruleType, StringsManager.Get(false), true);
                // The account-number Validated handler is called directly, so its checks run again
                // against the rule that was just displayed.
                gpAccountNumber1_Validated(gpAccountNumber1, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        private void ddlDescriptionTypes_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var xx = ddlDescriptionTypes.SelectedIndex;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        #endregion ~~~~~~~~~~~~~~~ Controls Events ~~~~~~~~~~~~~~~~~
    }
}
