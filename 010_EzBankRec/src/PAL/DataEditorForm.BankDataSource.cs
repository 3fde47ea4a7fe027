/*
 * Builds the bank-data grid on the editor form. PopulateBankDataSource reads the bank view rows at
 * the PROC4 status and, for each one, resolves an original source string and a processed string.
 * The processed string comes from stored clean strings, from a matching rule or from the
 * preprocessors. Each row becomes a grid record, and a record is added only when no record with
 * the same new-string ID and transaction type is already present. RefreshBankDataGridView binds
 * dgvBankData to that list and sorts it, while SetColumnProperties applies per-column settings
 * from Criteria.BankDataGridViewCells. Form fields carry state across these calls:
 * _currentProcessID per row, _bankDataDataSouce for the bound list and _gridDataChanged after a
 * refresh.
 */
#region NameSpace
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using EzBankRec.BAL;
using EzBankRec.DataModel.Controllers;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Extensions;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Logging;
using EvtaNex.Shared;
using static EvtaNex.Shared.Common;
using static System.Reflection.MethodBase;
using static EvtaNex.Sql.SqlHelper;
using static EzBankRec.Common.Descriptor.DgvBankDataColumnNames;
using static EzBankRec.Common.Descriptor.SourceStringActionTypes;
using static EzBankRec.Common.Descriptor.RulesTrxTypes;
using SelreRioViewBankDataSource = EzBankRec.DataModel.Controllers.selreRioViewBankDataSource;
using Descriptor = EzBankRec.Common.Descriptor;

#endregion NameSpace


namespace EzBankRec.PAL
{
    #region Class
    /// <summary>
    /// The main data aggregation screen.  Supports multiple feature changes and updates.
    /// </summary>
    public partial class DataEditorForm : Form, ICallingForm
    {
        #region Methods

        /// <summary>
        /// Uses one SQL connection for the whole loop and returns a fresh list. Any exception is
        /// logged under this method's name and rethrown to the caller.
        /// </summary>
        private async Task<SortableBindingList<BankDataGridViewRecord>> PopulateBankDataSource (IConnection connClass, string  checkBookID)
        {
            Logger.WriteLine(
                Descriptor.Messages.LogStartMethod, 
                GetCurrentMethod().Name,
                GetCurrentMethod().DeclaringType
            );
            var bankDataSource = new SortableBindingList<BankDataGridViewRecord>();
            bankDataSource.Clear();
            try
            {
                // The using block disposes the connection once the loop ends, including when an
                // exception escapes it.
                using (var sqlConn = connClass.CreateSqlConnection(true, false))
                {
                    var rowID = 0;
                    // The status is set before the read, and the same PROC4 value filters which
                    // view rows are returned.
                    SetStatus(ProcessStatusTypes.DATAPROCESSED_PROC4);
                    // Rows are ordered by PostProcessorString text. Because the duplicate check
                    // near the end keeps the first matching row, this order decides which of two
                    // equivalent rows survives.
                    var data =
                        EbrViewBankDataSource.Get(connClass, sqlConn, checkBookID, ProcessStatusTypes.DATAPROCESSED_PROC4).OrderBy(r=>r.PostProcessorString).ToList();
                    foreach (var item in data)
                    {
                        Progress($"Updating Bank List - {item.PostProcessorString}");

                        Logger.Indent($"Checking for apply on string {item.PostProcessorString} with type {item.TransTypeString}");
                        // Holds the process ID of the row being handled. After the loop it keeps
                        // the last row's ID.
                        _currentProcessID = item.ProcessID;

                        // Row IDs start at 1 and advance for every view row, including rows later
                        // dropped as duplicates. If the second of three rows is dropped, the list
                        // holds IDs 1 and 3.
                        rowID++;
                        Logger.NoLogOverride = true;

                        // This is the original this entry in the bank transaction
                        SourceString originalSourceString = null;
                        // The original string is resolved in three steps: by PreProcessorStringID,
                        // then by the PostProcessorString text, and finally by creating and saving
                        // a new ORIGINAL_SOURCE_STRING with a fresh Guid whose value is that text.
                        // Later steps dereference it without a null check.
                        originalSourceString = (SourceString)StringsManager.Get(
                            item.PreProcessorStringID,
                            SourceStringTypes.ORIGINAL_SOURCE_STRING);
                        
                        if (originalSourceString == null)
                        {
                            originalSourceString = (SourceString) StringsManager.Get(
                                item.PostProcessorString,
                            SourceStringTypes.ORIGINAL_SOURCE_STRING);
                            if (originalSourceString == null)
                            {
                                originalSourceString = new SourceString
                                {
                                    ID = Guid.NewGuid(),
                                    Value = item.PostProcessorString
                                };
                                StringsManager.Save(originalSourceString, SourceStringTypes.ORIGINAL_SOURCE_STRING);
                            }
                        }

                        // A null SourceStringID is replaced by new Guid(), which is Guid.Empty.
                        // The result is only used for the row's NativeString.
                        var nativeSourceString =
                            (SourceString)StringsManager.Get(
                                item.SourceStringID??new Guid(),
                                SourceStringTypes.ORIGINAL_SOURCE_STRING);

                        Logger.NoLogOverride = false;
                        Logger.WriteLine($"originalSourcestring = {originalSourceString}");

                        // Set when a rule or the preprocessors produce a commander result. It
                        // later makes the row selected.
                        var hasCommanderResult = false;

                        // The stored-string path needs three things: a non-empty
                        // PostProcessorStringID, FilteredString equal to true, and an ID that
                        // differs from the original string's ID. Any other row goes through the
                        // preprocessors instead.
                        var postProcessorString = new SourceString ();
                        //Is this pre-processor output?  If so then use that and skip.
                        if (item.PostProcessorStringID != Guid.Empty && item.FilteredString != null && item.FilteredString.Value &&
                            item.PostProcessorStringID != originalSourceString.ID)
                        {
                            // The code already created a clean string and it is on the BankTransaction line
                            //Then just use this string as a given.  no need to reprocess.
                            try
                            {
                                // Without a rule, the stored string is fetched by
                                // PostProcessorStringID. FilteredString is true inside this
                                // branch, so the ternary selects CLEAN_REDACTED.
                                if (item.RuleID == Guid.Empty)
                                {
                                    var temp = 
                                        StringsManager.Get(
                                            item.PostProcessorStringID,
                                            (item.FilteredString == true)
                                                ? SourceStringTypes.CLEAN_REDACTED
                                                : SourceStringTypes.ORIGINAL_SOURCE_STRING
                                        );

                                    // A found string is flagged as preprocessed. When nothing is
                                    // found, a clone of the original is used so
                                    // postProcessorString is never null in this path.
                                    if (temp != null)
                                    {
                                        postProcessorString = temp as SourceString;
                                        postProcessorString.Preprocessed = true;
                                    }
                                    else
                                    {
                                        // Clone returns object, hence the cast. The clone keeps
                                        // later edits from touching the original string instance.
                                        postProcessorString = (SourceString) originalSourceString.Clone();
                                    }
                                }
                                else
                                {
                                    // With a rule, the string is looked up by rule ID first and
                                    // then by its CLEAN_REDACTED text, because the text lookup
                                    // still works if the string has changed since the rule was
                                    // stored.
                                    postProcessorString = StringsManager.GetByRuleID(item.RuleID);
                                    if (postProcessorString == null)
                                    {
                                        //load the definitions from the database using the PostProcessorString 
                                        // and without specifying the RuleID in a case that the string has had some change
                                        postProcessorString = StringsManager.Get(item.PostProcessorString, SourceStringTypes.CLEAN_REDACTED);
                                    }

                                    // A string resolved through the rule counts as a commander
                                    // result, both on the string and in the local flag.
                                    if (postProcessorString != null)
                                    {
                                        postProcessorString.Preprocessed = true;
                                        postProcessorString.HasCommanderResult = true;
                                        hasCommanderResult = true;
                                    }
                                    else
                                    {
                                        postProcessorString = (SourceString) originalSourceString.Clone();
                                    }
                                }
                            }catch(Exception genericException)
                            {
                                // Logs and rethrows. The outer catch then logs the same exception
                                // again under this method's name.
                                Logger.WriteLineException(genericException, nameof(PopulateBankDataSource));
                                throw;
                            }
                        }
                        else // unclean string so run the preprocessors at hand.
                        {
                            // Runs the preprocessors on the original string with the cache
                            // enabled. Only the first result is considered.
                            var temp = 
                                StringProcessor.GetPreProcessorResults(
                                    originalSourceString,
                                    connClass,
                                    sqlConn,
                                    checkBookID: checkBookID,
                                    useCache: true);
                            // FirstOrDefault can return null when the preprocessors yield nothing,
                            // in which case the original string is cloned below.
                            postProcessorString = temp.FirstOrDefault();

                            //Set the commander flag for use later.
                            if (postProcessorString == null || !postProcessorString.HasCommanderResult)
                            {
                                postProcessorString = (SourceString)originalSourceString.Clone();
                            }
                            else
                            {
                                hasCommanderResult = true;
                            }
                        }

                        Logger.WriteLine($"postProcessorString = {postProcessorString}");

                        // Is this a new row?
                        var numberOfExistingRows = bankDataSource.Count();

                        //NEW DGVBankDataRow
                        var nativeNewString = new SourceString();
                        // When the row is filtered, the string passed to the record builder is the
                        // CLEAN_REDACTED string keyed by PreProcessorStringID. Otherwise it is the
                        // original string itself.
                        if(item.FilteredString != null && (bool)item.FilteredString)
                        {
                            nativeNewString = (SourceString)StringsManager.Get(item.PreProcessorStringID, SourceStringTypes.CLEAN_REDACTED);
                        }
                        else
                        {
                            nativeNewString = originalSourceString;
                        }

                        //If a rule has run then the string master record cannot be trusted for the results we want to use.
                        BankDataGridViewRecord bankDataRow = null;
                        // A rule on the row selects the overload that takes the rules master
                        // record instead of a transaction type.
                        if (item.RuleID != Guid.Empty)
                        {
                            Logger.WriteLine($"postProcessorString redefined by rule = {postProcessorString}");
                            SelreRioRulesMaster rulesMaster = null;
                            // The ForEach assigns each returned record in turn. rulesMaster ends
                            // up as the last one visited, or stays null when none is visited.
                            IsEmpty(
                                EbrRulesMaster.Get(connClass, sqlConn, item.RuleID, checkBookID),
                                true
                                ).ForEach(r=> { rulesMaster = r;});
                            bankDataRow = CreateDataGridViewRecord(
                                sqlConn,
                                nativeNewString,
                                postProcessorString,
                                rulesMaster,
                                rowID
                                );
                        }
                        else
                        {
                            Logger.WriteLine("No change in bank datasource rows.  Checking to see if the ALL type exists");
                            // Without a rule, the transaction type is parsed from TransTypeString
                            // into RulesTrxTypes and passed to the record builder.
                            bankDataRow = CreateDataGridViewRecord(
                                sqlConn, 
                                nativeNewString, 
                                postProcessorString, 
                                rowID, 
                                item.TransTypeString.ToEnumValue<RulesTrxTypes, string>());
                        }

                        // Filtered rows and commander results start selected. For example, a row
                        // with FilteredString null and no commander result starts unselected.
                        if ((item.FilteredString != null && (bool)item.FilteredString) || 
                            hasCommanderResult)
                        {
                            bankDataRow.Selected = true;
                        }
                        else
                        {
                            bankDataRow.Selected = false;
                        }

                        // NativeString comes from the SourceStringID lookup. It is independent of
                        // the string used to build the record.
                        bankDataRow.NativeString = nativeSourceString;

                        // A row is added only if no existing row has both the same NewString.ID
                        // and a TransactionType whose text equals TransTypeString. Two view rows
                        // that resolve to the same string ID and type therefore yield one grid
                        // row. The same string with a different type yields two rows.
                        if (bankDataSource.Count(r =>
                                r.NewString.ID == postProcessorString.ID &&
                                r.TransactionType.ToString() == item.TransTypeString) == 0)
                        {
                            bankDataSource.Add(bankDataRow);
                        }

                        // Closes the log indentation opened at the start of this iteration.
                        Logger.UnIndent();
                    }
                }

                return bankDataSource;
            }
            catch (Exception genericException)
            {
                Logger.WriteLineException(genericException, nameof(PopulateBankDataSource));
                throw;
            }
        }

        /// <summary>
        /// Builds the list from the transactions work table rather than the bank view, and applies
        /// rules through AnalyseRuleForStringAdd.
        /// </summary>
        [Obsolete("Not used anymore?", true)]
        private async Task<SortableBindingList<BankDataGridViewRecord>> PopulateBankDataSourceOld(IConnection connClass, string checkBookID)
        {
            Logger.WriteLine(
                Descriptor.Messages.LogStartMethod, 
                GetCurrentMethod().Name,
                GetCurrentMethod().DeclaringType
            );
            var bankDataSource = new SortableBindingList<BankDataGridViewRecord>();
            bankDataSource.Clear();
            try
            {
                // The connection is disposed in the finally block below rather than by a using
                // statement.
                var sqlConn = connClass.CreateSqlConnection(true, false);
                try
                {
                    var rowID = 0;
                    SetStatus(ProcessStatusTypes.DATAPROCESSED_PROC4);
                    // Distinct compares the anonymous objects by value, so rows with equal
                    // ProcessID, trimmed description and TransType collapse into one. The second
                    // Select runs lazily during the foreach, so each SourceString Guid is created
                    // while the connection is open.
                    var data =
                        EbrBankTransactionsWork.Get(connClass, sqlConn, checkBookID, ProcessStatusTypes.DATAPROCESSED_PROC4)
                            .Select(r => new
                        {
                            r.ProcessID,
                            Description = r.Descripton.Trim(),
                            r.TransType
                        })
                            .Distinct()
                            .Select(r => new
                            {
                                r.ProcessID,
                                SourceString = new SourceString
                                {
                                    ID = Guid.NewGuid(),
                                    Value = r.Description
                                },
                                r.TransType
                            });
                    foreach (var item in data)
                    {
                        Progress($"Updating Bank List - {item.SourceString.Value}");

                        Logger.Indent($"Checking for apply on string {item.SourceString.Value} with type {item.TransType}");
                        _currentProcessID = item.ProcessID;

                        rowID++;
                        Logger.NoLogOverride = true;
                        // Looks up an existing stored string with the same text. Its ID is reused
                        // below when the preprocessors give no commander result.
                        SourceString preProcessorString = StringsManager.Get(item.SourceString.Value);
                        var originalSourceString = StringProcessor.GetPreProcessorResults(
                            item.SourceString.Value,
                            sqlConn,
                            connClass,
                            checkBookID: checkBookID
                            );

                        // Adopting the stored ID lets the rule query below find rules keyed on the
                        // existing string. A commander result keeps its own ID.
                        if (originalSourceString.HasCommanderResult == false)
                        {
                            originalSourceString.ID = 
                                preProcessorString != null ? 
                                    preProcessorString.ID : 
                                    originalSourceString.ID;
                        }

                        Logger.NoLogOverride = false;
                        Logger.WriteLine($"originalSourcestring = {originalSourceString}");
                        // Works on a clone of the original, then overlays fields from every
                        // matching CLEAN_REDACTED master record. When several records match, the
                        // last one's values remain, and Type becomes CLEAN.
                        var postProcessorString = (SourceString)originalSourceString.Clone();
                        EbrSourceStringsMaster.Get(connClass, sqlConn,
                                checkBookID, postProcessorString.Value, SourceStringTypes.CLEAN_REDACTED)
                            .ForEach(r =>
                            {
                                postProcessorString.Affinity = r.AffinityRank;
                                postProcessorString.CompanyName = r.CompanyName;
                                postProcessorString.Country = r.Country;
                                postProcessorString.DescTypeCode = r.DescrTypeCode;
                                postProcessorString.IsCommander = r.IsCommander.BoolValueHandler();
                                postProcessorString.NumericID = r.NumericID;
                                postProcessorString.State = r.State;
                                postProcessorString.Type = DescriptionStringTypes.CLEAN;
                            });

                        Logger.WriteLine($"postProcessorString = {postProcessorString}");

                        // Is this a new row?
                        var numberOfExistingRows = bankDataSource.Count();

                        // Only rules whose transaction type, converted from its stored byte,
                        // equals the row's type converted from text are applied. Each matching
                        // rule replaces postProcessorString with the rule's new string before the
                        // row is analysed.
                        foreach (var rule in EbrRulesMaster.Get(connClass, sqlConn, 
                            checkBookID, originalSourceString.ID)
                            .Where(r => r.TransactionType.ToEnumValue<RulesTrxTypes, byte>() == item.TransType.ToEnumValue<RulesTrxTypes, string>()))
                        {
                            postProcessorString = StringsManager.Get(
                                rule.NewStringID,
                                SourceStringTypes.CLEAN_REDACTED,
                                descTypeCode: rule.DescrTypeCode,
                                rulesTrxType: rule.TransactionType.ToEnumValue<RulesTrxTypes, byte>());

                            Logger.WriteLine($"postProcessorString redefined by rule = {postProcessorString}");

                            // AnalyseRuleForStringAdd may add rows to bankDataSource. The
                            // row-count snapshot taken before the loop shows whether any were
                            // added.
                            AnalyseRuleForStringAdd(rule, bankDataSource, sqlConn, rowID,
                                originalSourceString, postProcessorString);
                        }
                        // If even after all that there are still no changes made, add a default allow save code.
                        if (numberOfExistingRows == bankDataSource.Count())
                        {
                            // This block runs only when the rules added no rows, as shown by a
                            // count still equal to the snapshot.
                            Logger.WriteLine("No change in bank datasource rows.  Checking to see if the ALL type exists");
                            EbrRulesMaster.Get(connClass, sqlConn, 
                                checkBookID, postProcessorString.ID)
                                .Where(r => r.TransactionType.ToEnumValue<RulesTrxTypes,byte>() == Calculated)
                                .IsEmpty(false).ForEach(r =>
                                {
                                });
                        }

                        // If even after all that there are still no changes made, add a new row to replace the original.
                        if (numberOfExistingRows == bankDataSource.Count())
                        {
                            // When nothing was added, a default row is created unless a row with
                            // the same original string ID already exists.
                            Logger.WriteLine("Handle no match.");
                            if (bankDataSource.Count(r => r.OriginalString.ID == originalSourceString.ID) == 0)
                            {
                                //NEW DGVBankDataRow
                                var dataGridViewRecord = CreateDataGridViewRecord(
                                    sqlConn,
                                    originalSourceString,
                                    postProcessorString,
                                    rowID,
                                    item.TransType.ToEnumValue<RulesTrxTypes, string>()
                                    );
                                bankDataSource.Add(dataGridViewRecord);
                            }
                        }

                        Logger.UnIndent();
                    }
                }
                finally
                {
                    // Disposes the connection whether the loop finished or threw.
                    if (sqlConn != null) ((IDisposable)sqlConn).Dispose();
                }

                return bankDataSource;
            }
            catch (Exception genericException)
            {
                Logger.WriteLineException(genericException, nameof(PopulateBankDataSourceOld));
                throw;
            }
        }

        /// <summary>
        /// Reloads the data and rebinds the grid. SuspendLayout and ResumeLayout group the column
        /// and binding changes into one layout pass.
        /// </summary>
        private async Task RefreshBankDataGridView()
        {
            Logger.WriteLine(
                Descriptor.Messages.LogStartMethod, 
                GetCurrentMethod().Name,
                GetCurrentMethod().DeclaringType
            );
            try
            {
                dgvBankData.SuspendLayout();

                // Every column's Tag must hold a DataGridCellProperties, or the cast or the
                // Visible read throws and the exception is rethrown below.
                dgvBankData.Columns.Cast<DataGridViewColumn>().ForEach(r => r.Visible = ((DataGridCellProperties)r.Tag).Visible);

                dgvBankData.DataBindings.Clear();

                // The database work happens in PopulateBankDataSource. The new list is stored in
                // _bankDataDataSouce before it is bound.
                _bankDataDataSouce = await PopulateBankDataSource(Criteria.ConnClass, Criteria.CheckbookID);
                // Clearing DataSource first detaches the grid from the previous list before the
                // new one is bound.
                dgvBankData.DataSource = null;
                dgvBankData.DataSource = _bankDataDataSouce;
                // Sorted by the NewString column when the grid has one (its columns come from
                // Criteria.BankDataGridViewCells).
                var newStringColumn = dgvBankData.Columns[NewString.ToString()];
                // The string indexer returns null for an unknown column name, so sorting is
                // skipped when the grid has no NewString column.
                if (newStringColumn != null)
                    dgvBankData.Sort(newStringColumn, ListSortDirection.Ascending);

                dgvBankData.Refresh();
                dgvBankData.Show();
                dgvBankData.ResumeLayout();
                // The grid now shows freshly loaded data, so the changed flag is reset.
                _gridDataChanged = false;
            }
            catch (Exception genericException)
            {
                Logger.WriteLineException(genericException, nameof(RefreshBankDataGridView));
                throw;
            }
        }

        /// <summary>
        /// Applies each configured column's settings, finding the column by the enum name in
        /// cellProperties.Column. A configured column the grid lacks makes the indexer return null,
        /// and the first assignment then throws.
        /// </summary>
        private void SetColumnProperties(DataGridView dgv)
        {
            Logger.WriteLine(
                Descriptor.Messages.LogStartMethod, 
                GetCurrentMethod().Name,
                GetCurrentMethod().DeclaringType
            );
            try
            {
                foreach (DataGridCellProperties cellProperties in Criteria.BankDataGridViewCells)
                {
                    // Resizable is set to True for every configured column. ReadOnly is the
                    // inverse of Enabled.
                    dgv.Columns[cellProperties.Column.ToString()].SortMode = cellProperties.SortMode;
                    dgv.Columns[cellProperties.Column.ToString()].Resizable = DataGridViewTriState.True;
                    dgv.Columns[cellProperties.Column.ToString()].AutoSizeMode = cellProperties.AutoSizeMode;
                    dgv.Columns[cellProperties.Column.ToString()].Visible = cellProperties.Visible;
                    dgv.Columns[cellProperties.Column.ToString()].ReadOnly = !cellProperties.Enabled;

                    dgv.Columns[cellProperties.Column.ToString()].DefaultCellStyle.Format = cellProperties.FieldFormat;
                    // A width override of -1 keeps the current width. Any other value, such as
                    // 120, becomes the column width.
                    dgv.Columns[cellProperties.Column.ToString()].Width =
                        cellProperties.ColumnWidthOverride != -1 ?
                            cellProperties.ColumnWidthOverride :
                            dgv.Columns[cellProperties.Column.ToString()].Width;
                    dgv.
                        Columns[cellProperties.Column.ToString()].DefaultCellStyle.Alignment =
                        cellProperties.Alignment;
                }

                dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            }
            catch (Exception genericException)
            {
                Logger.WriteLineException(genericException, nameof(SetColumnProperties));
                throw;
            }
        }

        [Obsolete(message: "Abandoned Effort per Morgan 7/17/2020 #1108", true)]
        private void TooltipDescriptions_Draw(object sender, DrawToolTipEventArgs e)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
            try
            {
                var font = new Font("Arial", 16);
                e.DrawBackground();
                e.DrawBorder();
                Logger.WriteLine($"ToolTipText: {e.ToolTipText}");
                e.Graphics.DrawString(
                    e.ToolTipText,
                    font,
                    Brushes.Black,
                    new PointF(2, 2));
            }
            catch (Exception genericException)
            {
                Logger.WriteLineException(genericException, nameof(TooltipDescriptions_Draw));
                genericException.StandardErrorMessage();
            }
        }

        [Obsolete(message: "Abandoned Effort per Morgan 7/17/2020 #1108", true)]
        private void TooltipDescriptions_Popup(object sender, PopupEventArgs e)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
            try
            {
                // The cursor position is in screen coordinates, so it is converted to grid client
                // coordinates before the hit test.
                var mouse = dgvBankData.PointToClient(Cursor.Position);
                var hit = dgvBankData.HitTest(mouse.X, mouse.Y);

                //Return if it is a header
                if (hit.RowIndex == -1 || hit.ColumnIndex == -1)
                    return;

                var value =
                    dgvBankData
                        .Rows[hit.RowIndex]
                        .Cells[OriginalString.ToString()]
                        .Value
                        .ToSourceString()
                        .Value;

                // Measures with the same 16-point Arial font the draw handler uses. The measured
                // size is then halved in width and doubled in height, so 400×25 becomes 200×50.
                e.ToolTipSize = TextRenderer.MeasureText(value, new Font("Arial", 16));
                e.ToolTipSize = new Size(e.ToolTipSize.Width / 2, e.ToolTipSize.Height * 2);

                Logger.WriteLine($"ToolTipe Size Popup1: {e.ToolTipSize}");
            }
            catch (Exception genericException)
            {
                Logger.WriteLineException(genericException, nameof(TooltipDescriptions_Popup));
                genericException.StandardErrorMessage();
            }

        }

        #endregion Methods
    }
    #endregion Class
}
