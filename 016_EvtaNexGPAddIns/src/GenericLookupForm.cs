/*
 * Provides an abstract Dynamics GP add-in lookup dialog that loads rows from SQL into a sortable
 * grid, lets the user find a row by control code or description, and reports the chosen record to
 * the caller. The full constructors validate and store the connection, statements and search-name
 * map, then run InitializeComponent, InitGridViewCells and InitComponent. InitComponent builds the
 * controls, wires handlers, picks control-code search, creates GridViewDataSource, builds the
 * columns and loads data through the subclass's ExecuteSqlStment. Selecting a row, by button or
 * double-click, reruns a single-record query for its control code and raises RecordSelected before
 * the form closes. Closing drops every RecordSelected subscriber and zeroes the parent form's
 * child window handle slot so the parent can open the lookup again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Dexterity.Shell;

using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.EventArgz;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;
using EzBankRec.DataModel.Models;

namespace EvtaNex.GPAddIns
{
    /// <summary>
    /// Subclasses supply ExecuteSqlStment, which must fill GridViewDataSource with records whose
    /// property names match the DataPropertyName of the columns built from FormDataGridViewCells;
    /// the virtual members can be overridden to change columns, search behaviour or selection.
    /// </summary>
    public abstract class GenericLookupForm : DexUIForm, ICallableForm
    {
        #region Constructors

        /// <summary>
        /// Runs only InitializeComponent, so no grid, buttons or data source exist afterwards,
        /// because InitComponent and the other setup steps are not called on this path. Unlike the
        /// other constructors, a failure here is rethrown after logging.
        /// </summary>
        public GenericLookupForm()
        {
            // Entry logging with the method name and declaring type, repeated at the start of most
            // methods in this class, gives a call trace in the log.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Validates and stores the five required inputs before any UI work, because InitComponent,
        /// reached at the end, immediately builds the grid and queries the database with _connClass
        /// and _datasourceSqlSelectStmt. Any exception, including the argument checks, is logged
        /// and shown through StandardErrorMessage and not rethrown, so the caller still receives an
        /// instance.
        /// </summary>
        public GenericLookupForm(IConnection connClass
            , string datasourceSqlSelectStmt
            , Dictionary<Enum, string> searchOnFieldSqlNames
            , object resultSetObject
            , object formGridViewRecordObject)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (connClass == null) throw new ArgumentNullException("connClass");

                // An empty statement is rejected the same way as null, and both are reported as
                // ArgumentNullException.
                if (string.IsNullOrEmpty(datasourceSqlSelectStmt)) throw new ArgumentNullException("datasourceSqlSelectStmt");

                if (resultSetObject == null) throw new ArgumentNullException("resultSetObject");

                if (formGridViewRecordObject == null) throw new ArgumentNullException("formGridViewRecordObject");

                if (searchOnFieldSqlNames == null) throw new ArgumentNullException("searchOnFieldSqlNames");

                _connClass = connClass;
                _datasourceSqlSelectStmt = datasourceSqlSelectStmt;
                ResultSetObject = resultSetObject;
                FormGridViewRecordObject = formGridViewRecordObject;
                _searchFieldSqlNames = searchOnFieldSqlNames;

                InitializeComponent();
                InitGridViewCells();
                // InitGridViewCells must fill FormDataGridViewCells before this call creates
                // columns from it. Overrides of ExecuteSqlStment and the other virtual setup
                // methods run inside this call, before any derived constructor body, so they can
                // rely only on state set by this class and on field initializers.
                InitComponent();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Adds the calling form and the window-handle slot used by HandleClose. The chained
        /// constructor has already built the form and loaded the grid before this body runs, so
        /// ParentFormObject and _childWindowHandleIndex are still unset during that first load.
        /// </summary>
        public GenericLookupForm(IConnection connClass
            , ICallingForm parentFormObject
            , Enum windowHandleType
            , string datasourceSqlSelectStmt
            , Dictionary<Enum, string> searchOnFieldSqlNames
            , object resultSetObject
            , object formGridViewRecordObject) : this(connClass, datasourceSqlSelectStmt, searchOnFieldSqlNames, resultSetObject, formGridViewRecordObject)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (parentFormObject == null) throw new ArgumentNullException("parentFormObject");

                // A value converting to 0 is refused with ArgumentOutOfRangeException. When that
                // happens the handle index keeps its default of 0 and the parent is not stored, so
                // HandleClose later does nothing.
                if (windowHandleType.ToInt() == 0) throw new ArgumentOutOfRangeException("windowHandleType", windowHandleType.ToInt(), "cannot be 0 or None.");

                // The converted value becomes the index into
                // ParentFormObject.ChildFormWindowHandle; for example an enum member with value 3
                // makes HandleClose clear ChildFormWindowHandle[3].
                _childWindowHandleIndex = (Int16)windowHandleType.ToInt();

                ParentFormObject = parentFormObject;
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Adds the single-record statement that SelectRecord formats with the chosen control code.
        /// The parameter order differs from the seven-argument constructor: the search-name map
        /// comes before the two statements. The grid has already been loaded by the chained
        /// constructors when this body runs; the statement is only needed later, at selection time.
        /// </summary>
        public GenericLookupForm(IConnection connClass
            , ICallingForm parentFormObject
            , Enum windowHandleType
            , Dictionary<Enum, string> searchOnFieldSqlNames
            , string singleRecordSqlStmt
            , string datasourceSqlSelectStmt
            , object resultSetObject
            , object formGridViewRecordObject) : this(connClass
                , parentFormObject
                , windowHandleType
                , datasourceSqlSelectStmt
                , searchOnFieldSqlNames
                , resultSetObject
                , formGridViewRecordObject)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // An empty statement is refused; the exception is logged and shown, and
                // SingleRecordSelectStatment then stays null.
                if (string.IsNullOrEmpty(singleRecordSqlStmt)) throw new ArgumentNullException("singleRecordSqlStmt");

                _searchFieldSqlNames = searchOnFieldSqlNames;
                _singleRecordSelectStatment = singleRecordSqlStmt;
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Raised by SelectRecord with the chosen record's control code and type. Form_Closed sets
        /// it to null, so handlers must be attached while the form is open and are released when it
        /// closes.
        /// </summary>
        public virtual event EventHandler<LookupSelectedEventArgs> RecordSelected;

        #endregion


        #region Properties

        /// <summary>
        /// The connection description passed to GPConnHelper each time the form opens a
        /// SqlConnection, both for loading the grid and for single-record selection.
        /// </summary>
        public IConnection ConnClass
        {
            get { return _connClass; }
        }

        /// <summary>
        /// Set by the seven- and eight-argument constructors or by callers; when null, HandleClose
        /// leaves the parent untouched.
        /// </summary>
        public ICallingForm ParentFormObject
        {
            get { return _parentFormObject; }
            set { _parentFormObject = value; }
        }


        /// <summary>
        /// Controls the DGV columns
        /// </summary>
        [Description("Controls the DGV columns")]
        [Category("Required")]
        public List<DataGridCellProperties> FormDataGridViewCells = new List<DataGridCellProperties>();

        [Description("Use this property to pass in your Object type for Sql Result Set.")]
        public object ResultSetObject
        {
            get { return _resultSetObject; }
            set { _resultSetObject = value; }
        }

        [Description("Use this property to pass in your Object type for the Datasource GridView Record")]
        public object FormGridViewRecordObject
        {
            get { return _datasourceGridViewRecordObject; }
            set { _datasourceGridViewRecordObject = value; }
        }

        /// <summary>
        /// Maps search field enum values to SQL column names; RefreshGridView and SelectRecord pass
        /// it to ToSqlName to find the control code column by name.
        /// </summary>
        public Dictionary<Enum, string> SearchOnFieldNames
        {
            get { return _searchFieldSqlNames; }
        }

        #endregion


        #region Methods

        #region Public


        /// <summary>
        /// Each implementation must initialize the gridview with it's own columns, etc.
        /// </summary>
        public virtual void CreateGridView()
        {
            // Rebuilds the grid's columns from FormDataGridViewCells and sets its fixed behaviour.
            // It is called once from InitComponent before the first load, and it can be called
            // again because existing columns are cleared first.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var formGridView = DataGridView;

                // Layout is suspended while columns are removed and added so the grid does not
                // relayout for each change; ResumeLayout at the end applies them together.
                formGridView.SuspendLayout();

                formGridView.Columns.Clear();

                formGridView.ScrollBars = ScrollBars.Both;
                // Together with ReadOnly set in InitFormControls, this keeps users from editing
                // cells; the grid is for choosing a row only.
                formGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
                formGridView.MultiSelect = false;
                formGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                formGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Without this, binding GridViewDataSource would add a column for every public
                // property of the record type; with it only the columns built from
                // FormDataGridViewCells appear.
                formGridView.AutoGenerateColumns = false;
                formGridView.AllowUserToDeleteRows = false;
                formGridView.AllowUserToAddRows = false;
                formGridView.AllowUserToOrderColumns = true;
                formGridView.AllowUserToResizeColumns = true;

                // Columns must exist before SetColumnProperties, which looks each one up by the
                // same name given here.
                CreateGridViewDataColumns(formGridView);

                SetColumnProperties(formGridView);

                formGridView.ResumeLayout();

                formGridView.Show();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Each implementation must initialize the gridview with it's own columns, etc.
        /// </summary>
        public virtual void CreateGridViewDataColumns(DataGridView dgv)
        {
            // Adds one text box column per entry of FormDataGridViewCells, ordered by
            // ColumnPosition; entries with equal positions keep their list order because OrderBy
            // is stable. Name and DataPropertyName both come from the Column enum's ToString, so
            // for the default cells the columns are named ControlCode and Description and bind to
            // record properties of those names.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                foreach (DataGridCellProperties column in FormDataGridViewCells
                                   .OrderBy(r => r.ColumnPosition))
                {
                    dgv.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        CellTemplate = new DataGridViewTextBoxCell() //the cell template determines the type of columns to be created.
                    , DefaultCellStyle = new DataGridViewCellStyle()
                    , Name = column.Column.ToString()
                    , HeaderText = column.HeaderText
                    , DataPropertyName = column.Column.ToString()
                    , ValueType = column.CellType
                    , AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet //necessary to not autosize to the datatype as defined by the cell template.  It would make everything a textbox.
                });
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Handler for a column heading click by the user.
        /// </summary>
        public virtual void DataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking the header of the column whose name equals AccountNumberString's
            // description switches to control-code search; every other header switches to
            // description search. Text box columns sort on header click by default, so the same
            // click can also change the sort direction that PbSearch_Click reads.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if ((sender as DataGridView).Columns[e.ColumnIndex].Name == AccountLookupSqlFieldNamesTypes.AccountNumberString.GetEnumDescription())
                {
                    SetSearchCriteria(FindByTypes.ControlCode);
                }
                else
                {
                    SetSearchCriteria(FindByTypes.Description);
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                _ = MessageBox.Show(exc.Message
                , Messages.CaptionError
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handler for a double click on the gridview by the user.
        /// </summary>
        public virtual void DataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click follows the same selection path as the Select button; PbSelect_Click
            // repeats the current-row check and shows its own error message.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if ((sender as DataGridView).CurrentRow.Index == -1) throw new Exception("You must select a record first.");

                PbSelect_Click(sender, e);
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                _ = MessageBox.Show(exc.Message
                , Messages.CaptionError
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called at initialization to initialize the column cells and their default properties.
        /// </summary>
        public virtual void InitGridViewCells()
        {
            // Replaces FormDataGridViewCells with two default columns: ControlCode at position 1
            // sized to its displayed cells, and Description at position 2 filling the remaining
            // width. Both are left-aligned strings, and Enabled false makes them read-only in
            // SetColumnProperties. The five-argument constructor calls this before InitComponent,
            // so an override here changes which columns CreateGridView builds.
            FormDataGridViewCells = new List<DataGridCellProperties>
            {
                new DataGridCellProperties
                {
                    Column = SearchFieldNameTypes.ControlCode
                , CellType = typeof(string)
                , FieldFormat = string.Empty
                , Alignment = DataGridViewContentAlignment.MiddleLeft
                , HeaderText = SearchFieldNameTypes.ControlCode.ToString()
                , FieldLength = 15
                , Lookupable = false
                , Enabled = false
                , ColumnPosition = 1
                , Visible = true
                , AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            }
          , new DataGridCellProperties
            {
                    Column = SearchFieldNameTypes.Description
                  , CellType = typeof(string)
                  , FieldFormat = string.Empty
                  , Alignment = DataGridViewContentAlignment.MiddleLeft
                  , HeaderText = SearchFieldNameTypes.Description.ToString()
                  , FieldLength = 15
                  , Lookupable = false
                  , Enabled = false
                  , ColumnPosition = 2
                  , Visible = true
                  , AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            }
            };
        }

        /// <summary>
        /// Each implementation must load its own data from a SQL Server database table.
        /// </summary>
        public virtual void PopulateGridViewData()
        {
            // Empties GridViewDataSource, opens a connection and lets ExecuteSqlStment refill the
            // list with the datasource statement.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            // The list is emptied before querying so a reload replaces rather than appends rows;
            // if the query then fails the list stays empty.
            GridViewDataSource.Clear();

            try
            {
                using SqlConnection conn = GPConnHelper.BuildGPAddInSqlConnection(ConnClass);

                // The using declaration disposes the connection when this method returns, so
                // ExecuteSqlStment must finish reading before it returns and must not keep the
                // connection.
                ExecuteSqlStment(_datasourceSqlSelectStmt, conn);
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Called as part of the GridView loading and navigation methods to get the data from the backend.
        /// </summary>
        public abstract void ExecuteSqlStment(string sqlStmt, SqlConnection sqlConn);

        /// <summary>
        /// Regular method to reload the data into the gridview.  Used when the user clicks the redisplay button.
        /// </summary>
        public virtual void RefreshGridView()
        {
            // Clears the bindings, refills GridViewDataSource through PopulateGridViewData,
            // rebinds the grid and sorts ascending on the control code column. Used at startup by
            // InitComponent and afterwards by the Redisplay button.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var formGridView = DataGridView;

                formGridView.DataBindings.Clear();
                PopulateGridViewData();

                // Assigning null first makes the following assignment a real change, so the grid
                // regenerates its rows even though the list object is the same.
                formGridView.DataSource = null;
                formGridView.DataSource = GridViewDataSource;

                // The column is found by the name ToSqlName returns for ControlCode from
                // SearchOnFieldNames, so that map's value must match a column Name built in
                // CreateGridViewDataColumns. PbSearch_Click reads the list's SortDirection after
                // this sort to pick its comparison.
                formGridView.Sort(formGridView.Columns[SearchFieldNameTypes.ControlCode.ToSqlName(SearchOnFieldNames)], ListSortDirection.Ascending);

                formGridView.Refresh();
                formGridView.Show();

                _resortRequired = false;
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Resets the child window handle of the ParentFormObject so that only one instance of the form can be opened.
        /// </summary>
        public void HandleClose()
        {
            // Runs from Form_Closed after the RecordSelected subscribers are dropped.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // _parentFormObject can be null if the controller  doesn't handle the constructor that allows us to pass it.  Only handles
                // constructors that take a callingForm and unique Int for the childFormType.  It's how we control only one instance of a form 
                // being opened off the same Fulllookup button.
                if (ParentFormObject != null)
                {
                    if (ParentFormObject.ChildFormWindowHandle != null)
                    {
                        // Only the slot at _childWindowHandleIndex is zeroed, and only when it is
                        // not already zero; other slots in the same array are untouched. A form
                        // built by the five-argument constructor has no ParentFormObject, so this
                        // step is skipped.
                        if (ParentFormObject.ChildFormWindowHandle[_childWindowHandleIndex] != IntPtr.Zero) ParentFormObject.ChildFormWindowHandle[_childWindowHandleIndex] = IntPtr.Zero;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                throw;
            }
        }

        /// <summary>
        /// Each implementation must initialize the component with whatever it needs for form customization.
        /// </summary>
        public virtual void InitComponent()
        {
            // Order matters: InitFormObjects creates the controls that WireInEventHandlers
            // attaches to, SetDefaults positions search boxes that now exist, and
            // GridViewDataSource is created before RefreshGridView, whose PopulateGridViewData
            // clears it. Any failure is rethrown to the constructor, which shows it.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Center the form on the Screen
                Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2, (Screen.FromControl(this).WorkingArea.Height - Height) / 2);
                // (157, 2) is the designer position of txtDescription; SetSearchCriteria passes
                // this point to MoveField for whichever search box is selected, so both boxes
                // share one spot next to the label.
                _defaultTextBoxLocation = new Point(157, 2);

                InitFormObjects();
                WireInEventHandlers();

                SetDefaults();

                // A new list is created on every InitComponent call, so handlers attached to an
                // earlier list, like the ListChanged one below, do not carry over.
                GridViewDataSource = new EvtaNex.Common.SortableBindingList<GenericFormGridViewRecord>();

                // Settting itemchanged events.  Could just use bindablelist, though don't need to always
                // reload the whole list every time something is updated.  This way only update a single line.
                GridViewDataSource.ListChanged += Lines_ListChanged;

                // Columns are built before the first load so the bound records find their columns
                // by DataPropertyName.
                CreateGridView();

                RefreshGridView();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                throw;
            }
        }

        /// <summary>
        /// Must initialize each of its controls to bind them to the UI .EDT.
        /// </summary>
        private void InitFormObjects()
        {
            // Wraps InitFormControls so failures during control creation are logged before
            // propagating.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                InitFormControls();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Reponds to the ListChanged event of our GridViewDataSource
        /// </summary>
        public virtual void Lines_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Only ItemChanged notifications are examined; resets from Clear and additions
                // during loading fall through without action.
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    int index = e.NewIndex;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                _ = MessageBox.Show(exc.Message
                , Messages.CaptionError
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Will move a control to the right the width of the field specified.
        /// </summary>
        public virtual void MoveSearchButton(Control field)
        {
            // Passes pbSearch and a point at the right edge of field, keeping pbSearch's own Y, to
            // MoveField. For txtDescription at (157, 2) with width 218 the point is X = 157 + 218
            // = 375, the position pbSearch has from the designer.
            try
            {
                Point fieldlocation = field.Location;

                Size fieldSize = field.Size;

                EvtaNex.Shared.Common.MoveField(pbSearch, new Point(fieldlocation.X + fieldSize.Width, pbSearch.Location.Y));
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                throw;
            }
        }

        /// <summary>
        /// Sets the colors of the panels.
        /// </summary>
        public virtual void SetColors()
        {
            // Applies Themes colors to the form and the search panel, and gives alternate grid
            // rows a LightSteelBlue background. It must run after InitFormControls, since panel1
            // and dataGridView1 are created there.
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                BackColor = Themes.FormBackGroundColor;
                panel1.BackColor = Themes.PanelBackGroundColor;
                dataGridView1.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = Color.LightSteelBlue };
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Each implementation must set the column properties at their discretion.
        /// </summary>
        public virtual void SetColumnProperties(DataGridView dgv)
        {
            // Applies each FormDataGridViewCells entry to the column of the same name: resizable,
            // its AutoSizeMode, its visibility, read-only when not Enabled, and its display
            // format.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                foreach (DataGridCellProperties r in FormDataGridViewCells)
                {
                    dgv.Columns[r.Column.ToString()].Resizable = DataGridViewTriState.True;
                    dgv.Columns[r.Column.ToString()].AutoSizeMode = r.AutoSizeMode;

                    dgv.Columns[r.Column.ToString()].Visible = r.Visible;
                    dgv.Columns[r.Column.ToString()].ReadOnly = !r.Enabled;

                    dgv.Columns[r.Column.ToString()].DefaultCellStyle.Format = r.FieldFormat;
                    // Any non-string cell type is right-aligned whatever its Alignment says; only
                    // string columns use the configured Alignment.
                    if (r.CellType != typeof(string))
                    {
                        dgv.Columns[r.Column.ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else
                    {
                        dgv.Columns[r.Column.ToString()].DefaultCellStyle.Alignment = r.Alignment;
                    }
                }
                // The last visible column is set to Fill after the per-column settings, so it
                // overrides that column's own AutoSizeMode and the grid has no empty space on the
                // right.
                // The last visible column in display order, read off the columns (Mono's GetLastColumn finds none).
                DataGridViewColumn lastCol = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();

                // With the default cells, Description has the highest DisplayIndex among visible
                // columns and is set to Fill, which it already was. If no column is visible,
                // lastCol is null and nothing is changed.
                if (lastCol != null)
                {
                    dgv.Columns[lastCol.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                throw;
            }
        }

        /// <summary>
        /// Sates defaults after all components initialized.  Is called by InitComponent, so called at initialization
        /// </summary>
        public virtual void SetDefaults()
        {
            // Called from InitComponent before the grid exists, so it only sets colors and selects
            // control-code search; nothing here depends on loaded data.
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                SetColors();
                SetSearchCriteria(FindByTypes.ControlCode);
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                throw;
            }
        }

        public virtual void SetSearchCriteria(Enum selectionType)
        {
            // Passes false to DisplayField for the unused search box and true for the selected
            // one, moves the selected box to _defaultTextBoxLocation with pbSearch at its right
            // edge, updates the label and records the search type. _searchOperand captures the
            // box's text at this moment; later edits reach it through PbSearch_Click for control
            // codes or TxtDescription_Validated for descriptions.
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Cases match on both value and enum type, so a value of another enum with the
                // same number falls to default. The default branch behaves like ControlCode,
                // though the label shows the passed value's description.
                switch (selectionType)
                {
                    case FindByTypes.ControlCode:
                        EvtaNex.Shared.Common.DisplayField(txtDescription, false);

                        EvtaNex.Shared.Common.DisplayField(txtControlCode, true);
                        EvtaNex.Shared.Common.MoveField(txtControlCode, _defaultTextBoxLocation);
                        MoveSearchButton(txtControlCode);

                        labelFindBy.Text = $"Find by {selectionType.GetEnumDescription()}";

                        _searchType = SearchFieldNameTypes.ControlCode;

                        _searchOperand = txtControlCode.Text;
                        break;

                    case FindByTypes.Description:
                        EvtaNex.Shared.Common.DisplayField(txtControlCode, false);

                        EvtaNex.Shared.Common.DisplayField(txtDescription, true);
                        EvtaNex.Shared.Common.MoveField(txtDescription, _defaultTextBoxLocation);
                        MoveSearchButton(txtDescription);

                        labelFindBy.Text = $"Find by {selectionType.GetEnumDescription()}";

                        _searchType = SearchFieldNameTypes.Description;

                        _searchOperand = txtDescription.Text;
                        break;

                    default:
                        EvtaNex.Shared.Common.DisplayField(txtDescription, false);

                        EvtaNex.Shared.Common.DisplayField(txtControlCode, true);
                        EvtaNex.Shared.Common.MoveField(txtControlCode, _defaultTextBoxLocation);
                        MoveSearchButton(txtControlCode);

                        labelFindBy.Text = $"Find by {selectionType.GetEnumDescription()}";

                        _searchType = SearchFieldNameTypes.ControlCode;

                        _searchOperand = txtControlCode.Text;
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                throw;
            }
        }

        /// <summary>
        /// Override the ToString to simply output the current properties as text.
        /// </summary>
        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);

        #endregion Public


        #region Internal

        /// <summary>
        /// Handler called by the pbCancel button.
        /// </summary>
        internal virtual void PbCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, so Form_Closed clears RecordSelected and the parent's
            // handle slot. pbCancel is also the form's CancelButton, so Esc reaches this handler
            // too.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                Close();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Handler called by the pbRedisplay button.
        /// </summary>
        internal virtual void PbRedisplay_Click(object sender, EventArgs e)
        {
            // Reloads from the database; errors are shown instead of rethrown because this runs as
            // a button handler.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                RefreshGridView();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Handler called by the pbSearch button.
        /// </summary>
        internal virtual void PbSearch_Click(object sender, EventArgs e)
        {
            // An empty operand means nothing to search for; the grid stays where it is. For a
            // control code search the operand is read from the control code box here.
            if (_searchType == SearchFieldNameTypes.ControlCode) _searchOperand = txtControlCode.Text;

            // Whitespace-only control-code input passes this check but trims to empty below, where
            // every value compares greater or equal, so the first row matches in ascending order.
            if (string.IsNullOrEmpty(_searchOperand)) return;

            // Avoids an index out of range exception
            if (dataGridView1.Rows.Count == 0) return;

            // Set first row instead of not set
            DataGridViewRow row = dataGridView1.Rows[0];
            // Rows are scanned in grid order for the first whose cell, named by GetEnumDescription
            // of the search type and upper-cased, compares greater or equal to the upper-cased,
            // trimmed operand when ascending, or less or equal when descending. String CompareTo
            // uses the current culture's ordering. Example with ascending rows A100, B200, C300
            // and operand b1: A100 sorts before B1 and B200 after it, so B200 is chosen.
            if (GridViewDataSource.SortDirection == ListSortDirection.Ascending)
            {
                row = dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[_searchType.GetEnumDescription()].Value.ToString().ToUpper()
                                                                             .CompareTo(_searchOperand.ToUpper().Trim()) >= 0).FirstOrDefault();
            }
            else
            {
                row = dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[_searchType.GetEnumDescription()].Value.ToString().ToUpper()
                                                                             .CompareTo(_searchOperand.ToUpper().Trim()) <= 0).FirstOrDefault();
            }

            // row can be null if no matching record in gridview. Restart from first row
            if (row == null)
            {
                // No match, for example operand ZZZ in ascending order, scrolls back to the top
                // and selects the first row; the row count check above guarantees a row 0 exists.
                dataGridView1.FirstDisplayedScrollingRowIndex = 0;
                dataGridView1.Rows[0].Selected = true;

                return;
            }

            // Setting CurrentCell to the match's first visible cell makes CurrentRow, which
            // PbSelect_Click and SelectRecord read, point at that row; the row is also scrolled to
            // the top and selected.
            if (row.Index != -1)
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = row.Index;

                dataGridView1.CurrentCell = row.Cells[dataGridView1.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index];
                dataGridView1.Rows[row.Index].Selected = true;
            }
        }

        /// <summary>
        /// Handler called by the pbSelect button.
        /// </summary>
        internal virtual void PbSelect_Click(object sender, EventArgs e)
        {
            // Checks for a current row, raises RecordSelected through SelectRecord, then closes.
            // If SelectRecord throws, for example DataSetEmptyException when the single-record
            // query finds nothing, Close is skipped and the form stays open with the error shown.
            try
            {
                // we must select a real record
                if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index == -1) throw new Exception("You must make a valid selection first.");

                SelectRecord();

                if (this != null)
                {
                    Close();
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Handler called by when a record is selected either by doubleclick on the gridview row, or when the "Select" button is clicked.
        /// </summary>
        public virtual void SelectRecord()
        {
            // The key is the current row's value in the column named by ToSqlName for ControlCode.
            // Single quotes are doubled before it replaces {0} in SingleRecordSelectStatment, so
            // AB'C becomes AB''C inside a quoted literal. This requires the eight-argument
            // constructor; otherwise the statement is null and string.Format throws.
            string recordRow = dataGridView1.CurrentRow.Cells[SearchFieldNameTypes.ControlCode.ToSqlName(SearchOnFieldNames)].Value.ToString();
            using (SqlConnection conn = GPConnHelper.BuildGPAddInSqlConnection(ConnClass))
            {
                // Take(1) followed by SingleOrDefault yields the first returned row or null, so
                // several matching rows do not raise an error.
                SelectedRecordResults selectedRecord = SqlHelper.SqlExecuteQuery<SelectedRecordResults>(conn
                , conn.State
                , ConnClass.Database
                , string.Format(SingleRecordSelectStatment, recordRow.Replace("'", "''"))
                , 30).Take(1).SingleOrDefault();

                // A missing row or an empty ControlCode is reported as DataSetEmptyException with
                // the statement and the key, and no event is raised.
                if (selectedRecord == null || selectedRecord.ControlCode == string.Empty) throw new DataSetEmptyException(SingleRecordSelectStatment, recordRow.ToString());

                // Data is always null here, so only the control code and type reach subscribers;
                // with no subscribers the null-conditional invoke does nothing after the query.
                RecordSelected?.Invoke(this, new LookupSelectedEventArgs
                {
                    ControlCode = selectedRecord.ControlCode
                  , ControlType = selectedRecord.ControlType
                  , Data = null
                });
            }
        }

        /// <summary>
        /// Handler called when the txtDescription field loses focus.
        /// </summary>
        internal virtual void TxtDescription_Validated(object sender, EventArgs e)
        {
            // Runs after txtDescription passes validation on losing focus; the trimmed text
            // becomes the operand and a search runs immediately, with this form as sender.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                TextBox searchBox = sender as TextBox;

                this._searchOperand = searchBox.Text.Trim();

                PbSearch_Click(this, new EventArgs());
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);

                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Handler called when the form is closed.
        /// </summary>
        internal virtual void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // Dropping every RecordSelected handler releases the subscribers' references to this
            // form; HandleClose then frees the parent's slot so the parent can open the lookup
            // again.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (RecordSelected != null)
                {
                    RecordSelected = null;
                }

                HandleClose();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                EvtaNex.Shared.Common.StandardErrorMessage(exc,false);
            }
        }

        /// <summary>
        /// Sets the event handlers of the form controls.
        /// </summary>
        private void WireInEventHandlers()
        {
            // Attaches the button, text box and form-close handlers once, from InitComponent; the
            // grid's own handlers are attached in InitFormControls. Calling this again would
            // attach each handler a second time.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                this.pbCancel.Click += new System.EventHandler(PbCancel_Click);
                this.txtDescription.Validated += new System.EventHandler(TxtDescription_Validated);
                this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Form_Closed);
                this.pbRedisplay.Click += new System.EventHandler(PbRedisplay_Click);
                this.pbSelect.Click += new System.EventHandler(PbSelect_Click);
                this.pbSearch.Click += new System.EventHandler(PbSearch_Click);
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                throw;
            }
        }


        #region WinformAutoGenerated

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when disposing and it exists, then lets the base
            // form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the bare form size and scaling for every constructor; InitFormControls later
        /// replaces the scale dimensions, client size and title for forms that go through
        /// InitComponent.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // GenericLookupForm
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(499, 514);
            Location = new Point(0, 0);
            Name = "GenericLookupForm";
            Text = "GenericLookupForm";
            ResumeLayout(false);
        }

        /// <summary>
        /// Creates every control, lays them out and attaches the grid's mouse handlers. The toolbar
        /// buttons share one 95x24 size and sit side by side from X = 10: Select at 10, Cancel at
        /// 10 + 95 = 105, Redisplay at 10 + 95 + 95 = 200.
        /// </summary>
        private void InitFormControls()
        {
            Size buttonSizeGGG = new Size(95, 24);
            int buttonDistance = 10;

            _ = new ComponentResourceManager(typeof(AccountLookupForm));

            dataGridView1 = new DataGridView();

            labelFindBy = new Label();
            panel1 = new Panel();
            panel1.SuspendLayout();
            panelGridView = new Panel();
            panelGridView.SuspendLayout();
            pbCancel = new Button();
            pbRedisplay = new Button();
            pbSearch = new Button();
            pbSelect = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            // txtControlCode gets no location or size here; SetSearchCriteria places it at
            // _defaultTextBoxLocation during setup.
            txtControlCode = new TextBox();
            txtDescription = new TextBox();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // pbRedisplay
            // 
            pbRedisplay.BackColor = Color.Transparent;
            // The Dexterity button provider styles Select, Cancel and Redisplay as
            // ToolbarWithSeparator buttons and pbSearch as a Field button.
            dexButtonProvider.SetButtonType(pbRedisplay, DexButtonType.ToolbarWithSeparator);
            pbRedisplay.FlatAppearance.BorderSize = 0;
            pbRedisplay.FlatAppearance.MouseDownBackColor = Color.Transparent;
            pbRedisplay.FlatAppearance.MouseOverBackColor = Color.Transparent;
            pbRedisplay.FlatStyle = FlatStyle.Flat;
            pbRedisplay.Image = Properties.Resources.Toolbar_Redisplay;
            pbRedisplay.ImageAlign = ContentAlignment.MiddleLeft;
            pbRedisplay.Location = new Point(buttonDistance + buttonSizeGGG.Width + buttonSizeGGG.Width, 0);
            pbRedisplay.Name = "pbRedisplay";
            pbRedisplay.Size = buttonSizeGGG;
            pbRedisplay.TabIndex = 12;
            pbRedisplay.Text = "&Redisplay";
            pbRedisplay.TextAlign = ContentAlignment.MiddleRight;
            pbRedisplay.UseVisualStyleBackColor = false;
            // 
            // pbCancel
            // 
            pbCancel.BackColor = Color.Transparent;
            dexButtonProvider.SetButtonType(pbCancel, DexButtonType.ToolbarWithSeparator);
            pbCancel.DialogResult = DialogResult.Cancel;
            pbCancel.FlatAppearance.BorderSize = 0;
            pbCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            pbCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            pbCancel.FlatStyle = FlatStyle.Flat;
            pbCancel.Image = Properties.Resources.Toolbar_Cancel;
            pbCancel.ImageAlign = ContentAlignment.MiddleLeft;
            pbCancel.Location = new Point(buttonDistance + buttonSizeGGG.Width, 0);
            pbCancel.Name = "pbCancel";
            pbCancel.Size = buttonSizeGGG;
            pbCancel.TabIndex = 11;
            pbCancel.Text = "&Cancel";
            pbCancel.TextAlign = ContentAlignment.MiddleRight;
            pbCancel.UseVisualStyleBackColor = false;
            // 
            // pbSelect
            // 
            pbSelect.BackColor = SystemColors.Control;
            dexButtonProvider.SetButtonType(pbSelect, DexButtonType.ToolbarWithSeparator);
            pbSelect.FlatAppearance.BorderSize = 0;
            pbSelect.FlatAppearance.MouseDownBackColor = Color.Transparent;
            pbSelect.FlatAppearance.MouseOverBackColor = Color.Transparent;
            pbSelect.FlatStyle = FlatStyle.Flat;
            pbSelect.Image = Properties.Resources.ok_icon_16x16;
            pbSelect.ImageAlign = ContentAlignment.MiddleLeft;
            pbSelect.Location = new Point(buttonDistance, 0);
            pbSelect.Name = "pbSelect";
            pbSelect.Size = buttonSizeGGG;
            pbSelect.TabIndex = 10;
            pbSelect.Text = "&Select";
            pbSelect.TextAlign = ContentAlignment.MiddleRight;
            pbSelect.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // One column and two rows: a fixed 30-pixel row for the search panel and a row taking
            // the rest for the grid, anchored on all sides so it grows with the form.
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(panel1, 0, 0);
            tableLayoutPanel1.Controls.Add(panelGridView, 0, 1);
            tableLayoutPanel1.Location = new Point(-1, 27);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(568, 335);
            tableLayoutPanel1.TabIndex = 13;
            // 
            // panel1
            // 
            panel1.Controls.Add(txtControlCode);
            panel1.Controls.Add(pbSearch);
            panel1.Controls.Add(txtDescription);
            panel1.Controls.Add(labelFindBy);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(562, 24);
            panel1.TabIndex = 0;
            // 
            // pbSearch
            // 
            pbSearch.BackColor = Color.Transparent;
            dexButtonProvider.SetButtonType(pbSearch, DexButtonType.Field);
            pbSearch.FlatAppearance.BorderColor = Color.FromArgb(171, 173, 179);
            pbSearch.FlatAppearance.MouseDownBackColor = Color.Transparent;
            pbSearch.FlatAppearance.MouseOverBackColor = Color.Transparent;
            pbSearch.FlatStyle = FlatStyle.Flat;
            pbSearch.Image = Properties.Resources.Field_Lookup;
            pbSearch.Location = new Point(375, 2);
            pbSearch.Name = "pbSearch";
            pbSearch.Size = new Size(20, 20);
            pbSearch.TabIndex = 3;
            pbSearch.TabStop = false;
            pbSearch.UseVisualStyleBackColor = false;
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(157, 2);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(218, 20);
            txtDescription.TabIndex = 1;
            // 
            // labelFindBy
            // 
            labelFindBy.AutoSize = true;
            // Links the label to txtDescription through the Dexterity label provider.
            dexLabelProvider.SetLinkField(labelFindBy, "txtDescription");
            labelFindBy.Location = new Point(11, 6);
            labelFindBy.Name = "labelFindBy";
            labelFindBy.Size = new Size(58, 13);
            labelFindBy.TabIndex = 0;
            // Placeholder text; SetSearchCriteria replaces it with Find by and the search type's
            // description during setup.
            labelFindBy.Text = "Find by {0}";
            // 
            // panelGridView
            // 
            panelGridView.Controls.Add(dataGridView1);
            panelGridView.Dock = DockStyle.Fill;
            panelGridView.Location = new Point(3, 33);
            panelGridView.Name = "panelGridView";
            panelGridView.Size = new Size(562, 299);
            panelGridView.TabIndex = 1;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            // ReadOnly here plus EditProgrammatically in CreateGridView keeps users from editing
            // cells.
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Size = new Size(562, 299);
            dataGridView1.TabIndex = 0;
            // The grid's header-click and double-click handlers are attached here rather than in
            // WireInEventHandlers.
            dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(DataGridView1_ColumnHeaderMouseClick);
            dataGridView1.DoubleClick += new System.EventHandler(DataGridView1_DoubleClick);
            // 
            // GenericLookupForm
            // 
            AcceptButton = pbSelect;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = pbCancel;
            ClientSize = new System.Drawing.Size(567, 388);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(pbRedisplay);
            Controls.Add(pbCancel);
            Controls.Add(pbSelect);
            Icon = Properties.Resources.DRAVONIX;
            Name = "GenericLookupForm";
            Text = "Lookup";
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panelGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion


        #endregion Internal

        #endregion Methods


        #region Fields

        /// <summary>
        /// Backing store for GridViewDataSource; InitComponent creates it and ExecuteSqlStment
        /// fills it.
        /// </summary>
        private EvtaNex.Common.SortableBindingList<EvtaNex.Common.Models.GenericFormGridViewRecord> _vendorDataSource;

        /// <summary>
        /// Cleared by RefreshGridView after each reload.
        /// </summary>
        private bool _resortRequired = false;

        #region Form Controls

        [Category(category: "Required")]
        [Description("Sql Statment to populate the gridview datasource.")]
        private string _datasourceSqlSelectStmt;

        [Category(category: "Required")]
        [Description("The ResultSet type for SqlExecute.  Must contain the exact sql fieldnames and in the order to be selected.")]
        private object _resultSetObject;

        [Category(category: "Required")]
        [Description("The FormDataGridViewRecord used for the DataType of the DataSource.  Needs to have the same Properties as the ResultSet to capture the dataproperty to the datasource.  You can have more fields.  But the datasource obviously needs the exact spelling of the required datapropties to show in the gridview.")]
        private object _datasourceGridViewRecordObject;

        [Category(category: "Required")]
        private IConnection _connClass;

        private ICallingForm _parentFormObject;

        [Category(category: "Required")]
        [Description("The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.")]
        private Int16 _childWindowHandleIndex;

        /// <summary>
        /// Set by SetSearchCriteria, PbSearch_Click and TxtDescription_Validated; only
        /// TxtDescription_Validated trims it when storing.
        /// </summary>
        [Description("The field used for data entry of the search criteria.")]
        private string _searchOperand;

        [Description("Position of the search critera box.  Moves with the type of search selected.")]
        private Point _defaultTextBoxLocation;

        /// <summary>
        /// Null until InitFormControls creates the grid, so CreateGridView and RefreshGridView must
        /// run after it.
        /// </summary>
        public DataGridView DataGridView
        {
            get { return dataGridView1; }
        }

        // Could also use BindingSource datasource, which wraps a bindablelist.
        public EvtaNex.Common.SortableBindingList<EvtaNex.Common.Models.GenericFormGridViewRecord> GridViewDataSource
        {
            get => this._vendorDataSource;
            set => this._vendorDataSource = value;
        }

        [Description("The Sql Names associated with the SearchFieldNameTypes.  Use ToSqlName to translate.")]
        [Category("Required")]
        private Dictionary<Enum, string> _searchFieldSqlNames;

        /// <summary>
        /// Decides which cell PbSearch_Click compares and, through SetSearchCriteria, which text
        /// box feeds the operand.
        /// </summary>
        [Description("Field names to be used for sql statements.")]
        private SearchFieldNameTypes _searchType;

        [Category(category: "Required")]
        [Description("Sql Statement for selection of record matching the SelectedRecordResult")]
        private string _singleRecordSelectStatment;

        /// <summary>
        /// Null unless the eight-argument constructor stored a non-empty statement.
        /// </summary>
        [Description("The select statment to use to pull the selected record data from the sql source.")]
        public string SingleRecordSelectStatment => this._singleRecordSelectStatment;

        #endregion

        #endregion

        #region WinformAutoGenerated

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button pbRedisplay;
        private System.Windows.Forms.Button pbCancel;
        private System.Windows.Forms.Button pbSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtControlCode;
        private System.Windows.Forms.Label labelFindBy;
        private System.Windows.Forms.Panel panelGridView;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button pbSearch;

        #endregion

    }
}
