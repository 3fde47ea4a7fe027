/*
 * Shows a lookup dialog of rule description types read from the database, lets the user jump to a
 * row by typed text, and hands the chosen row back through an event. The constructor centres the
 * form and picks the code column as the search field. It then builds grid columns from the
 * criteria's column configuration, loads the records into a sortable list bound to the grid, and
 * sorts by the search field. Clicking a column header changes which field the text box searches,
 * and leaving the text box runs the search. Helper methods log and rethrow, while event handlers
 * log and show the error in a message box.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Dexterity.Shell;
using EvtaNex.Data;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.Common.Descriptor;
using EvtaNex;
using EvtaNex.Common;
using EzBankRec.Properties;
using Themes = EvtaNex.GPAddIns.Themes;

namespace EzBankRec.PAL
{
    public partial class DescriptionTypeLookup : DexUIForm
    {
        #region Global Properties

        /// <summary>
        /// Parent Calling Form
        /// </summary>
        public ICallingForm ParentFormObject { get; set; }

        #endregion

        #region Object Global Storage

        DescriptionTypeFindByTypes _selectionType;
        /// <summary>
        /// Supplies the connection settings for every database read here and the column
        /// configuration the grid is built from; set once by the constructor, which rejects null.
        /// </summary>
        Criteria _criteria;

        private IntPtr _windowHandle;

        /// <summary>
        /// One list instance is kept for the form's lifetime: PopulateGridViewData clears and
        /// refills it, and the grid is rebound to it on each refresh.
        /// </summary>
        private SortableBindingList<DescriptionTypeDataGridViewRecord> _gridviewDataSource;
        bool _gridDataChanged;

        /// <summary>
        /// Field used by both the ascending sort in RefreshGridView and the text search; its
        /// ToString must match a grid column Name, because columns are named from the configured
        /// field enum.
        /// </summary>
        DescriptionTypeSqlFieldTypes _searchOnField;
        /// <summary>
        /// Text the search compares against; it is upper-cased and trimmed only at compare time,
        /// and a null or empty value makes the search do nothing.
        /// </summary>
        string _searchCriteria;
        readonly Point searchFieldPosition;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Raised by pbSelect_Click with the current row's code, description and transaction type
        /// just before the form closes; with no subscriber the form still closes.
        /// </summary>
        public event EventHandler<DescriptionTypeSelectedEventArgs> DescriptionLookupSelected;

        #endregion

        #region Local Method Definitions

        void Lines_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    var iRow = e.NewIndex;
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the grid's shape once, before any data is bound. AutoGenerateColumns is off, so
        /// only configured columns appear. CreateGridViewDataColumns must run before
        /// SetColumnProperties, because the latter looks each column up by name.
        /// </summary>
        void CreateGridView()
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                DataGridView gridView = dataGridView1;
                gridView.SuspendLayout();
                gridView.Columns.Clear();

                gridView.ScrollBars = ScrollBars.Both;

                // Cells change only through code, and full-row single selection keeps CurrentRow
                // as the one record that pbSelect_Click reads.
                gridView.EditMode = DataGridViewEditMode.EditProgrammatically;
                gridView.MultiSelect = false;

                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                gridView.AutoGenerateColumns = false;

                gridView.AllowUserToDeleteRows = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToOrderColumns = true;
                gridView.AllowUserToResizeColumns = true;

                CreateGridViewDataColumns(gridView);
                SetColumnProperties(gridView);

                gridView.ResumeLayout();
                gridView.Show();
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }
        /// <summary>
        /// Reloads the records and rebinds the grid. It needs CreateGridView to have made the
        /// columns and SetSearchCriteria to have set _searchOnField, because the sort looks the
        /// column up by that name.
        /// </summary>
        void RefreshGridView()
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                DataGridView gridView = dataGridView1;
                gridView.DataBindings.Clear();

                // Refills the list first; the grid shows the new records once it is rebound below.
                PopulateGridViewData();

                // Setting DataSource to null first makes the grid rebind, since the same list
                // instance is assigned again after being refilled.
                gridView.DataSource = null;
                gridView.DataSource = _gridviewDataSource;

                // Ascending order on the search field is what pbSearch_Click relies on when it
                // takes the first row at or after the typed text; DataGridView.Sort throws if no
                // column has that name.
                gridView.Sort(gridView.Columns[_searchOnField.ToString()], ListSortDirection.Ascending);

                gridView.Refresh();
                gridView.Show();

                _gridDataChanged = false;
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }
        /// <summary>
        /// Adds one text column per configured cell, in ColumnPosition order, so display order
        /// follows the configuration. Name and DataPropertyName both use the field enum's text.
        /// This ties each column to the record property of the same name and lets other methods
        /// index columns by that text.
        /// </summary>
        void CreateGridViewDataColumns(DataGridView dgv)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                foreach (DataGridCellProperties setColumnsFromCfg in _criteria.DescriptionTypeSetupGridViewCells.OrderBy(r => r.ColumnPosition))
                {
                    dgv.Columns.Add
                    (
                        new DataGridViewTextBoxColumn
                        {
                            CellTemplate = new DataGridViewTextBoxCell(),
                            Name = setColumnsFromCfg.Column.ToString(),
                            HeaderText = setColumnsFromCfg.HeaderText,
                            DataPropertyName = setColumnsFromCfg.Column.ToString(),
                            ValueType = setColumnsFromCfg.CellType,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet
                        }
                    );
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }
        /// <summary>
        /// Applies per-column settings from the same configuration. Each configured column must
        /// already exist under its field name, so this runs only after CreateGridViewDataColumns.
        /// </summary>
        void SetColumnProperties(DataGridView dgv)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                foreach (DataGridCellProperties property in _criteria.DescriptionTypeSetupGridViewCells)
                {
                    dgv.Columns[property.Column.ToString()].Resizable = DataGridViewTriState.True;
                    dgv.Columns[property.Column.ToString()].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgv.Columns[property.Column.ToString()].Visible = property.Visible;
                    // A column counts as editable only when configured as enabled; the grid's
                    // programmatic edit mode still keeps users from typing into cells.
                    dgv.Columns[property.Column.ToString()].ReadOnly = !property.Enabled;
                    dgv.Columns[property.Column.ToString()].DefaultCellStyle.Format = property.FieldFormat;
                    // Any non-string type, such as a number or the transaction type enum, is
                    // right-aligned whatever alignment is configured; only string columns use the
                    // configured alignment.
                    if (property.CellType != typeof(string))
                        dgv.Columns[property.Column.ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dgv.Columns[property.Column.ToString()].DefaultCellStyle.Alignment = property.Alignment;
                }

                // Makes the last visible column take up the remaining width. This requires at
                // least one configured column to be visible.
                // The last visible column in display order, read off the columns (Mono's GetLastColumn finds none).
                var lastVisibleColumn = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();
                dgv.Columns[lastVisibleColumn.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        /// <summary>
        /// Clears the list before opening the connection, so a failed read leaves the bound list
        /// empty and the exception goes to the caller. Each rule record becomes one grid record:
        /// its text fields are trimmed and its stored byte transaction type is converted to
        /// RulesTrxTypes.
        /// </summary>
        void PopulateGridViewData()
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );

            _gridviewDataSource.Clear();
            try
            {
                // The connection is disposed once the loop ends; new grid records are built from
                // each rule record, so the grid does not need the connection afterwards.
                using (SqlConnection conn = Connectivity.BuildSqlConnection(_criteria.ConnClass))
                {
                    foreach (SelreRioRulesTypeSetup ebrRulesRecord in EbrRulesTypeSetup.Get(_criteria.ConnClass, conn))
                    {
                        _gridviewDataSource.Add
                        (
                            new DescriptionTypeDataGridViewRecord
                            {
                                DescrTypeCode = ebrRulesRecord.DescrTypeCode.Trim(),
                                Description = ebrRulesRecord.Description.Trim(),
                                AccountNumberMask = ebrRulesRecord.AccountNumberMask.Trim(),
                                UpdateType = ebrRulesRecord.UpdateType,
                                TransactionType = ebrRulesRecord.TransactionType.ToEnumValue<RulesTrxTypes, byte>(),
                                DEX_ROW_ID = ebrRulesRecord.DEX_ROW_ID
                            }
                        );
                    }
                }

            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }

        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Picks the search field from the clicked header. The code column searches by code and the
        /// transaction type column by transaction type; every other column falls back to the
        /// description field. Only the search field and label change here, and the text box content
        /// carries over as the new search text.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );

            try
            {
                DataGridView dgv = sender as DataGridView;
                if (dgv.Columns[e.ColumnIndex].Name == DescriptionTypeSqlFieldTypes.DescrTypeCode.ToString())
                {
                    SetSearchCriteria(DescriptionTypeFindByTypes.FindByID);
                }
                else if (dgv.Columns[e.ColumnIndex].Name == DescriptionTypeSqlFieldTypes.TransactionType.ToString())
                {
                    SetSearchCriteria(DescriptionTypeFindByTypes.FindByAmount);
                }
                else
                {
                    SetSearchCriteria(DescriptionTypeFindByTypes.FindByValue);
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows a RulesTrxTypes value by its member name. Setting FormattingApplied stops the grid
        /// from applying the column's own format string to it. Other values pass through unchanged.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                if (e.Value is RulesTrxTypes)
                {
                    e.Value = ((RulesTrxTypes)e.Value).ToString();
                    e.FormattingApplied = true;
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Double-clicking acts as Select once a current row exists; the index check turns a -1
        /// index into a message instead of a selection.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                DataGridView dgv = sender as DataGridView;
                if (dgv.CurrentRow.Index == -1) throw new Exception("You must select a record first.");

                pbSelect_Click(sender, e);
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the first row, in display order, whose value in the search column reaches the
        /// typed text, then scrolls it to the top and selects it. With an ascending sort it takes
        /// the first value greater than or equal to the text, ignoring case; with a descending sort
        /// it takes the first value less than or equal. For example, with codes ACH, DEP and FEE
        /// sorted ascending and text d: ACH compares below D and DEP above, so DEP is selected.
        /// </summary>
        private void pbSearch_Click(object sender, EventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                // No search text, or no rows to search, leaves the current selection unchanged.
                if (string.IsNullOrEmpty(_searchCriteria)) return;
                if (dataGridView1.Rows.Count == 0) return;

                DataGridViewRow row = dataGridView1.Rows[0];
                if (_gridviewDataSource.SortDirection == ListSortDirection.Ascending)
                {
                    row = dataGridView1.Rows
                       .Cast<DataGridViewRow>()
                       .Where(r => r.Cells[_searchOnField.ToString()].Value.ToString().ToUpper().CompareTo(_searchCriteria.ToUpper().Trim()) >= 0)
                       .FirstOrDefault();
                }
                else
                {
                    row = dataGridView1.Rows
                       .Cast<DataGridViewRow>()
                       .Where(r => r.Cells[_searchOnField.ToString()].Value.ToString().ToUpper().CompareTo(_searchCriteria.ToUpper().Trim()) <= 0)
                       .FirstOrDefault();
                }

                // When no row matches, such as text past the last value in ascending order, the
                // first row is shown and selected instead.
                if (row == null)
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = 0;
                    dataGridView1.Rows[0].Selected = true;
                }
                else
                {
                    if (row.Index != -1)
                    {
                        dataGridView1.FirstDisplayedScrollingRowIndex = row.Index;
                        // The current cell moves to the found row's first visible column, so
                        // CurrentRow, which Select reads, follows the found row.
                        dataGridView1.CurrentCell = row.Cells[dataGridView1.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index];
                        dataGridView1.Rows[row.Index].Selected = true;
                    }
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs when focus leaves the text box after validation: the trimmed text becomes the
        /// search text, and the search runs at once against the current search field.
        /// </summary>
        private void txtDescription_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                var textBox = sender as TextBox;
                _searchCriteria = textBox.Text.Trim();
                pbSearch_Click(this, new EventArgs());
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without raising DescriptionLookupSelected; the FormClosed handler still runs.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the selection from the current row's cells, looked up by the column names
        /// DescrTypeCode, Description and TransactionType. Those columns must be in the
        /// configuration, visible or not, or the lookup throws. The transaction type cell value is
        /// converted back to RulesTrxTypes. If a subscriber throws, its message is shown and the
        /// form stays open, since Close runs only after the event returns.
        /// </summary>
        private void pbSelect_Click(object sender, EventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );

            try
            {
                // A -1 index is reported as a message rather than reading cells from no row.
                if (dataGridView1.CurrentRow.Index == -1) throw new Exception("You must make a valid selection first.");
                DataGridViewRow selectedRow = dataGridView1.CurrentRow;

                using (SqlConnection conn = Connectivity.BuildSqlConnection(_criteria.ConnClass))
                {
                    var descriptionTypeSelectedEventArgs = new DescriptionTypeSelectedEventArgs
                    {
                        ID = selectedRow.Cells[DescriptionTypeSqlFieldTypes.DescrTypeCode.ToString()].Value.ToString(),
                        Value = selectedRow.Cells[DescriptionTypeSqlFieldTypes.Description.ToString()].Value.ToString(),
                        TransactionType = selectedRow.Cells[DescriptionTypeSqlFieldTypes.TransactionType.ToString()].Value.ToEnumValue<RulesTrxTypes, object>()
                    };

                    if (DescriptionLookupSelected != null)
                        DescriptionLookupSelected(this, descriptionTypeSelectedEventArgs);

                    Close();
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pbRedisplay_Click(object sender, EventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );

            try
            {
                RefreshGridView();
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                MessageBox.Show(excp.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// After the form closes, entry 1 of the parent's ChildFormWindowHandle array is reset to
        /// zero whenever it holds another value. The null check covers a parent cleared through the
        /// public setter, and errors are logged and rethrown out of the close event.
        /// </summary>
        private void DescriptionTypeLookupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                if (ParentFormObject != null)
                {
                    if (ParentFormObject.ChildFormWindowHandle[1] != new IntPtr(0))
                        ParentFormObject.ChildFormWindowHandle[1] = new IntPtr(0);
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Sets the starting search field to the code column and applies theme colours; this must
        /// run before RefreshGridView, which sorts by the field chosen here.
        /// </summary>
        void SetDefaults()
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                SetSearchCriteria(DescriptionTypeFindByTypes.FindByID);
                SetColors();
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        void SetColors()
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                BackColor = Themes.FormBackGroundColor;
                panel1.BackColor = Themes.PanelBackGroundColor;
                // Alternate rows get a fixed light blue, separate from the theme colours applied
                // to the form and panel.
                dataGridView1.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = System.Drawing.Color.LightSteelBlue };
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        /// <summary>
        /// Maps a find-by choice to the field that is searched and sorted on, and puts the choice's
        /// enum description into the label. Every branch also copies the text box's current,
        /// untrimmed text into the search text; trimming happens when the search compares. Any
        /// unlisted choice behaves like FindByID.
        /// </summary>
        void SetSearchCriteria(DescriptionTypeFindByTypes selectionType)
        {
            Logger.WriteLine
            (
                Messages.LogStartMethod,
                MethodInfo.GetCurrentMethod().Name,
                MethodInfo.GetCurrentMethod().DeclaringType
            );
            try
            {
                switch (selectionType)
                {
                    case DescriptionTypeFindByTypes.FindByID:
                        labelFindBy.Text = string.Format("Find by {0}", selectionType.GetEnumDescription());
                        _searchOnField = DescriptionTypeSqlFieldTypes.DescrTypeCode;
                        _searchCriteria = txtDescription.Text;
                        break;
                    case DescriptionTypeFindByTypes.FindByValue:
                        labelFindBy.Text = string.Format("Find by {0}", selectionType.GetEnumDescription());
                        _searchOnField = DescriptionTypeSqlFieldTypes.Description;
                        _searchCriteria = txtDescription.Text;
                        break;
                    case DescriptionTypeFindByTypes.FindByAmount:
                        labelFindBy.Text = string.Format("Find by {0}", selectionType.GetEnumDescription());
                        _searchOnField = DescriptionTypeSqlFieldTypes.TransactionType;
                        _searchCriteria = txtDescription.Text;
                        break;
                    default:
                        labelFindBy.Text = string.Format("Find by {0}", selectionType.GetEnumDescription());
                        _searchOnField = DescriptionTypeSqlFieldTypes.DescrTypeCode;
                        _searchCriteria = txtDescription.Text;
                        break;
                }
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        void DisplayField(Control field, bool show)
        {
            try
            {
                field.Enabled = show;
                field.Visible = show;
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        void MoveField(Control field, Point point)
        {
            try
            {
                field.Location = new Point(point.X, point.Y);
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }

        void MoveSearchButton(Control field)
        {
            try
            {
                var location = field.Location;
                var size = field.Size;
                MoveField(pbSearch, new Point(location.X + size.Width, pbSearch.Location.Y));
            }
            catch (Exception excp)
            {
                Logger.WriteLineException(excp);
                throw;
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Rejects a null criteria or parent before any controls exist and stores both. It then
        /// builds the designer controls before InitComponent, which needs them.
        /// </summary>
        public DescriptionTypeLookup(Criteria criteria, ICallingForm parentFormObject, string searchData)
        {
            // Arguments check
            if (criteria == null) throw new ArgumentNullException("criteria");
            if (parentFormObject == null) throw new ArgumentNullException("parentFormObject");

            _criteria = criteria;
            ParentFormObject = parentFormObject;
            _searchCriteria = searchData;

            InitializeComponent();
            InitComponent();
        }

        /// <summary>
        /// Window initializer method
        /// </summary>
        void InitComponent()
        {
            // Centres the form in the primary screen's working area using integer division: a 1920
            // by 1040 area and a 583 by 427 form give X = 668 and Y = 306.
            Location
               = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);

            // Initialize Child Members
            SetDefaults();

            // The list must exist before RefreshGridView clears and refills it, and CreateGridView
            // must make the columns before the refresh sorts by one of them.
            _gridviewDataSource = new SortableBindingList<DescriptionTypeDataGridViewRecord>();
            _gridviewDataSource.ListChanged += new ListChangedEventHandler(Lines_ListChanged);
            CreateGridView();
            RefreshGridView();
        }

        #endregion
    }
}
