/*
 * Shows a searchable grid of ledger accounts read from the company database and hands the one the
 * user picks to whoever subscribes to AccountSelected. InitGridViewCells has to fill dgvProperties
 * before InitComponent runs, because InitComponent builds the grid columns from that list and then
 * loads and binds the rows. The Validated handlers and SetSearchCriteria store the search text and
 * the column to search in shared fields. pbSearch_Click reads those fields to move the current row
 * to the first match. OK re-reads the current row's account by its hidden index, raises the event
 * and closes the form, and closing clears the subscribers and the parent's child-window slot.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;

using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Shell;

using EvtaNex.AccountNumber;
using EvtaNex.CustomControls;
using EvtaNex.GPAddIns.Properties;
using EvtaNex.Logging;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.Shared;
using EvtaNex.Sql;
using EzBankRec.DataModel.Models;

namespace EvtaNex.GPAddIns
{
    public abstract partial class AccountLookupForm : DexUIForm
    {
        /// <summary>
        /// Raised only by pbSelect_Click, carrying the account re-read from the database;
        /// AccountLookupForm_FormClosed sets it to null so no handler stays attached after the form
        /// closes.
        /// </summary>
        public event EventHandler<AccountNumberSelectedEventArgs> AccountSelected;
        private IntPtr windowHandle;
        /// <summary>
        /// The grid's data source: PopulateGridViewData refills it, and pbSearch_Click reads its
        /// SortDirection to decide which way the text comparison runs.
        /// </summary>
        private Common.SortableBindingList<AccountNumberDataGridViewRecord> sourceRecords;
        /// <summary>
        /// Set only by SetSearchCriteria; its enum description is the name of the grid column that
        /// pbSearch_Click compares against.
        /// </summary>
        private AccountLookupSqlFieldNamesTypes searchColumnField;
        /// <summary>
        /// When this is null or empty, pbSearch_Click returns without moving the selection.
        /// </summary>
        private string fieldSearchString;
        /// <summary>
        /// When null, SetDefaults keeps the mask the account-number control already has.
        /// </summary>
        private string accountNumberMask;
        /// <summary>
        /// The spot inside mainPanel where SetSearchCriteria moves whichever search field is
        /// showing; InitComponent sets it to (157, 2), which is where txtDescription sits in the
        /// designer.
        /// </summary>
        private Point fieldLocation;
        /// <summary>
        /// Column definitions for the grid; InitGridViewCells must fill this before CreateGridView
        /// reads it.
        /// </summary>
        private List<DataGridCellProperties> dgvProperties;
        /// <summary>
        /// The slot in the parent's ChildFormWindowHandle array that is reset on close; the shown
        /// code leaves it at 0.
        /// </summary>
        private short windowArrayIndex = 0;

        public IntPtr WindowHandle
        {
            get { return windowHandle; }
            set { windowHandle = value; }
        }

        public string AccountNumberString
        {
            // Write-only: it sets the account control and, when the value is not empty, switches
            // to account-number search and runs the search at once, so the matching row becomes
            // current.
            set
            {
                gpAccountNumber.Value = value;
                // An empty value leaves the search mode and the selection as they were.
                if (string.IsNullOrEmpty(gpAccountNumber.Value))
                    return;
                SetSearchCriteria(AccountLookupFindByTypes.AccountNumber);
                this.pbSearch_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// InitComponent creates this before SetDefaults reads it; while its AccountIndex is 0,
        /// SetDefaults leaves the account field's text alone.
        /// </summary>
        private EvtaNex.Models.AccountNumber accountIndex;
        private ICallingForm parentFormObject;

        public ICallingForm ParentFormObject
        {
            get { return parentFormObject; }
            set { parentFormObject = value; }
        }
        /// <summary>
        /// Supplies the database name that both queries put in front of each table name, and the
        /// settings SqlHelper uses to open the connection.
        /// </summary>
        private IConnection sqlConnection;

        /// <summary>
        /// The order of steps matters. fieldLocation has to exist before SetDefaults moves the
        /// search field to it. accountIndex has to exist before SetDefaults reads it. The columns
        /// have to exist before RefreshGridView sorts by the account-number column.
        /// </summary>
        public virtual void InitComponent()
        {
            // Centres the form in its screen's working area with integer division; for example, a
            // working area 1920 wide and a form 600 wide give x = (1920 - 600) / 2 = 660.
            this.Location = new Point((Screen.FromControl(this).WorkingArea.Width - this.Width) / 2,
                                  (Screen.FromControl(this).WorkingArea.Height - this.Height) / 2);
            fieldLocation = new Point(157, 2);

            accountIndex = new EvtaNex.Models.AccountNumber();
            SetDefaults();
            sourceRecords = new Common.SortableBindingList<AccountNumberDataGridViewRecord>();
            // The handler only logs; subclasses can override it to react when the list changes.
            this.sourceRecords.ListChanged += new ListChangedEventHandler(this.Lines_ListChanged);

            CreateGridView();
            RefreshGridView();
        }
        public virtual void Lines_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
        }
        /// <summary>
        /// Rebuilds the grid's columns from scratch, so calling it again does not duplicate them;
        /// the grid allows edits only from code, selects whole rows and lets the user reorder and
        /// resize columns.
        /// </summary>
        public virtual void CreateGridView()
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                DataGridView dgv = dataGridView1; // local alias just to shorten statements below
                // Layout is suspended while the columns are replaced and resumed afterwards, so
                // the grid lays itself out once.
                dgv.SuspendLayout();
                dgv.Columns.Clear();
                dgv.ScrollBars = ScrollBars.Both;
                dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
                dgv.MultiSelect = false;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Without this, binding would add a column for every public property of the record
                // type in addition to the defined ones.
                dgv.AutoGenerateColumns = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToOrderColumns = true;
                dgv.AllowUserToResizeColumns = true;

                // The columns must exist first, because SetColumnProperties looks each one up by
                // name.
                CreateGridViewDataColumns(dgv);
                SetColumnProperties(dgv);

                dgv.ResumeLayout();
                dgv.Show();
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so a failure here ends InitComponent.
                Logger.WriteLineException(ex, "CreateGridView");
                throw;
            }
        }
        /// <summary>
        /// Reloads every account from the database, rebinds the grid and sorts it ascending by
        /// account number; Re-display runs this too, which resets any sort the user picked.
        /// </summary>
        public virtual void RefreshGridView()
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                DataGridView dgv = dataGridView1;
                dgv.DataBindings.Clear();
                PopulateGridViewData();
                // Setting the source to null first makes the grid drop its old binding and read
                // the refilled list again.
                dgv.DataSource = null;
                dgv.DataSource = sourceRecords;
                // The column is found by the enum description that CreateGridViewDataColumns used
                // as its Name; pbSearch_Click picks its comparison from
                // sourceRecords.SortDirection, which this sort affects.
                dgv.Sort(dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(AccountLookupSqlFieldNamesTypes.AccountNumberString)], ListSortDirection.Ascending);
                dgv.Refresh();
                dgv.Show();
                reloadGrid = false;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RefreshGridView");
                throw;
            }
        }
        /// <summary>
        /// Adds one text column per definition. The enum description serves as both the column Name
        /// and its DataPropertyName, and binding fills a column only when that string names a
        /// property of the bound record.
        /// </summary>
        public virtual void CreateGridViewDataColumns(DataGridView dgv)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Sorting by ColumnPosition with the shown positions 1, 2 and 3 gives account
                // number, then description, then the hidden index column.
                foreach (DataGridCellProperties cellProps in dgvProperties.OrderBy(r => r.ColumnPosition))
                {
                    dgv.Columns.Add(
                        new DataGridViewTextBoxColumn
                        {
                            CellTemplate = new DataGridViewTextBoxCell(),
                            DefaultCellStyle = new DataGridViewCellStyle(),
                            Name = EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString(),
                            HeaderText = cellProps.HeaderText,
                            DataPropertyName = EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString(),
                            ValueType = cellProps.CellType,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateGridViewDataColumns");
                throw;
            }
        }
        /// <summary>
        /// Applies each definition to its existing column; a definition whose Enabled is false
        /// makes its column read-only.
        /// </summary>
        public virtual void SetColumnProperties(DataGridView dgv)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                foreach (DataGridCellProperties cellProps in dgvProperties)
                {
                    dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString()].Resizable = DataGridViewTriState.True;
                    dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column)].AutoSizeMode = cellProps.AutoSizeMode;
                    dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString()].Visible = cellProps.Visible;
                    dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString()].ReadOnly = !cellProps.Enabled;
                    dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString()].DefaultCellStyle.Format = cellProps.FieldFormat;
                    // Any non-string cell type is right-aligned whatever Alignment says, as with
                    // the int index column; only string columns use the configured alignment.
                    if (cellProps.CellType != typeof(System.String))
                        dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dgv.Columns[EvtaNex.Shared.Common.GetEnumDescription(cellProps.Column).ToString()].DefaultCellStyle.Alignment = cellProps.Alignment;
                }
                // The last visible column is set to Fill after the per-column modes, so it takes
                // the leftover width and overrides its own AutoSizeMode.
                // The last visible column in display order, read off the columns (Mono's GetLastColumn finds none).
                DataGridViewColumn LastColumn = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();
                // If no column is visible, LastColumn is null and this throws, which is logged and
                // rethrown. With the shown definitions the description column comes last, so the
                // account-number column keeps DisplayedCells.
                dgv.Columns[LastColumn.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetColumnProperties");
                throw;
            }
        }
        /// <summary>
        /// The list is cleared before the query runs, so a failed query leaves the grid empty
        /// rather than stale; account numbers and descriptions are trimmed as they are copied into
        /// records.
        /// </summary>
        public virtual void PopulateGridViewData()
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            sourceRecords.Clear();
            try
            {
                // The using block closes the connection even when the query or the record copying
                // throws.
                using (SqlConnection conn = SqlHelper.CreateSqlConnection(sqlConnection, true, false))
                {
                    // Every account master row is left-joined to the account index master on
                    // ACTINDX, with each table name prefixed by the database and schema.
                    string selectStatement = "SELECT * FROM " + sqlConnection.Database + ".dbo." + EvtaNex.Common.Descriptor.Messages.SQLTableAccountMaster + " a left join " + sqlConnection.Database + ".dbo." + EvtaNex.Common.Descriptor.Messages.SQLTableAccountIndexMaster + " aa on a.ACTINDX = aa.ACTINDX";
                    IEnumerable<AccountSelectResults> results = SqlHelper.SqlExecuteQuery<AccountSelectResults>(conn, conn.State, sqlConnection.Database, selectStatement, 30);
                    results.ForEach(r =>
                    {
                        sourceRecords.Add(new AccountNumberDataGridViewRecord
                        {
                            ACTDESCR = r.ACTDESCR.Trim(),
                            ACTNUMST = r.ACTNUMST.Trim(),
                            ACTINDX = r.ACTINDX
                        });
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateGridViewData");
                throw;
            }
        }

        // When a column header is clicked, search by that column
        public virtual void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking the account-number header switches to account-number search; a click on any
            // other header switches to description search. Because the columns are sortable, the
            // same click can also change the order that pbSearch_Click walks.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if ((sender as DataGridView).Columns[e.ColumnIndex].Name == EvtaNex.Shared.Common.GetEnumDescription(AccountLookupSqlFieldNamesTypes.AccountNumberString))
                    SetSearchCriteria(AccountLookupFindByTypes.AccountNumber);
                else
                    SetSearchCriteria(AccountLookupFindByTypes.Description);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dataGridView1_ColumnHeaderMouseClick");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // After the row check, a double-click takes the same path as OK; errors end in a
            // message box instead of being rethrown, because this is a UI event handler.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if ((sender as DataGridView).CurrentRow.Index == -1)
                    throw new Exception(Messages.NoListItemSelectedError);
                this.pbSelect_Click(sender, e);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "dataGridView1_DoubleClick");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void pbSearch_Click(object sender, EventArgs e)
        {
            // Finds the first row at or past the search text in the current sort order. Both sides
            // are upper-cased, and the search text is trimmed. For example, rows 1000-00, 2000-00
            // and 3000-00 in ascending order with the text "2" select 2000-00. In descending order
            // 3000, 2000, 1000, the text "25" selects 2000, the first row at or below it.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (string.IsNullOrEmpty(fieldSearchString))
                    return;
                // An empty grid has no row to select, so the search stops here.
                if (dataGridView1.Rows.Count == 0)
                    return;
                DataGridViewRow firstMatch = dataGridView1.Rows[0];
                if (sourceRecords.SortDirection == ListSortDirection.Ascending)
                    firstMatch = dataGridView1.Rows.Cast<DataGridViewRow>().Where(
                        r => r.Cells[EvtaNex.Shared.Common.GetEnumDescription(searchColumnField)].Value.ToString().ToUpper().CompareTo(fieldSearchString.ToUpper().Trim()) >= 0).FirstOrDefault();
                else
                    firstMatch = dataGridView1.Rows.Cast<DataGridViewRow>().Where(
                        r => r.Cells[EvtaNex.Shared.Common.GetEnumDescription(searchColumnField)].Value.ToString().ToUpper().CompareTo(fieldSearchString.ToUpper().Trim()) <= 0).FirstOrDefault();

                // The row found is made current, which selects it: OK takes the current row.
                // No row passed the test (the text sorts beyond every value), so the view falls
                // back to the top row instead of leaving the selection where it was.
                if (firstMatch == null)
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = 0;
                    dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];
                }

                else if (firstMatch.Index != -1)
                {
                    // The match is scrolled to the top and made current through column 0, which
                    // has to be a visible column; here it is the account-number column.
                    dataGridView1.FirstDisplayedScrollingRowIndex = firstMatch.Index;
                    dataGridView1.CurrentCell = firstMatch.Cells[0];

                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbSearch_Click");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void txtDescription_Validated(object sender, EventArgs e)
        {
            // Runs once the description box has passed validation, normally when focus leaves it;
            // the text is stored trimmed and the search runs at once.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox txt = sender as TextBox;
                fieldSearchString = txt.Text.Trim();
                this.pbSearch_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "txtDescription_Validated");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void gpAccountNumber_Validated(object sender, EventArgs e)
        {
            // Stores the account control's Text as it is; pbSearch_Click trims the search text
            // when it compares.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                GPAccountNumber gpAcctNum = sender as GPAccountNumber;
                fieldSearchString = gpAcctNum.Text;
                this.pbSearch_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "gpAccountNumber_Validated");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void pbCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, whose handler clears the event subscribers and the
            // parent's handle slot.
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbCancel_Click");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void pbSelect_Click(object sender, EventArgs e)
        {
            // Reads the hidden index cell of the current row and re-reads that account from the
            // database. For example, a cell holding 42 gives the query WHERE aa.ACTINDX = 42. The
            // form closes only after the event has been raised; on any error it stays open and
            // shows the message.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (dataGridView1.CurrentRow.Index == -1)
                    throw new Exception(Messages.NoListItemSelectedError);
                int accountIndexVal = dataGridView1.CurrentRow.Cells[EvtaNex.Shared.Common.GetEnumDescription(AccountLookupSqlFieldNamesTypes.AccountIndex)].Value.ToString().ToInt();
                using (SqlConnection conn = SqlHelper.CreateSqlConnection(sqlConnection, true, false))
                {
                    string selectStatement = string.Format("SELECT * FROM {0}.dbo.{1} a left join {2}.dbo.{3} aa on a.ACTINDX = aa.ACTINDX WHERE aa.ACTINDX = {4}", sqlConnection.Database, EvtaNex.Common.Descriptor.Messages.SQLTableAccountMaster, sqlConnection.Database, EvtaNex.Common.Descriptor.Messages.SQLTableAccountIndexMaster, accountIndexVal);
                    // Only the first returned row is used; an ACTINDX of -1 counts as no account
                    // and raises DataSetEmptyException with the table name and the index.
                    AccountSelectResults acctResult = SqlHelper.SqlExecuteQuery<AccountSelectResults>(conn, conn.State, sqlConnection.Database, selectStatement, 30).Take(1).SingleOrDefault();
                    if (acctResult.ACTINDX == -1)
                        throw new DataSetEmptyException(EvtaNex.Common.Descriptor.Messages.SQLTableAccountIndexMaster, accountIndexVal.ToString());
                    // The account number is trimmed but the description is passed on as the
                    // database returned it.
                    EvtaNex.Models.AccountNumber accountNumber = new EvtaNex.Models.AccountNumber
                    {
                        AccountNumberString = acctResult.ACTNUMST.Trim(),
                        AccountIndex = acctResult.ACTINDX,
                        AccountDescription = acctResult.ACTDESCR
                    };
                    AccountNumberSelectedEventArgs eventArgs = new AccountNumberSelectedEventArgs
                    {
                        AccountNumber = accountNumber
                    };
                    // Raise the event so that the subscribed event handler(s) can handle the account number that 
                    // was just selected.
                    if (AccountSelected != null)
                        AccountSelected(this, eventArgs);
                }
                // Subscribers run before the form closes, because the event is raised
                // synchronously above.
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbSelect_Click");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void pbRedisplay_Click(object sender, EventArgs e)
        {
            // Reloads from the database, so accounts added elsewhere appear; errors are shown to
            // the user rather than rethrown.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                RefreshGridView();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "pbRedisplay_Click");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        public virtual void AccountLookupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the AccountSelected subscribers and, when a parent is set and its slot at
            // windowArrayIndex is non-zero, resets that slot to zero.
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (AccountSelected != null)
                {
                    AccountSelected = null;
                }
                if (this.ParentFormObject != null && this.ParentFormObject.ChildFormWindowHandle[this.windowArrayIndex] != IntPtr.Zero)
                {
                    this.ParentFormObject.ChildFormWindowHandle[this.windowArrayIndex] = (IntPtr)0;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "AccountLookupForm_FormClosed");
                MessageBox.Show(ex.Message, EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Defines the three grid columns: account number, description, and the account index,
        /// which is hidden but still bound because pbSelect_Click reads it to re-query the chosen
        /// account. The index column sets no AutoSizeMode, so it keeps the enum's zero value,
        /// NotSet.
        /// </summary>
        public virtual void InitGridViewCells()
        {
            dgvProperties = new List<DataGridCellProperties>();
            dgvProperties.Add(new DataGridCellProperties
            {
                Column = AccountLookupSqlFieldNamesTypes.AccountNumberString,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = AccountLookupFindByTypes.AccountNumber.ToString(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            });
            dgvProperties.Add(new DataGridCellProperties
            {
                Column = AccountLookupSqlFieldNamesTypes.AccountDescription,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = AccountLookupFindByTypes.Description.ToString(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });
            dgvProperties.Add(new DataGridCellProperties
            {
                Column = AccountLookupSqlFieldNamesTypes.AccountIndex,
                CellType = typeof(int),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = AccountLookupSqlFieldNamesTypes.AccountIndex.ToString(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 3,
                Visible = false
            });
        }

        /// <summary>
        /// SetSearchCriteria runs before the account text is prefilled, so fieldSearchString still
        /// holds the control's earlier text and no search runs from here.
        /// </summary>
        public virtual void SetDefaults()
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                SetColors();

                SetSearchCriteria(AccountLookupFindByTypes.AccountNumber);
                // Only a null mask falls back to the control's own format; an empty string would
                // be applied as it is.
                gpAccountNumber.Format = this.accountNumberMask ?? gpAccountNumber.Format;
                if (accountIndex.AccountIndex != 0)
                {
                    gpAccountNumber.Text = accountIndex.AccountNumberString.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetDefaults");
                throw;
            }
        }
        public virtual void SetColors()
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                this.BackColor = EvtaNex.GPAddIns.Themes.FormBackGroundColor;
                mainPanel.BackColor = EvtaNex.GPAddIns.Themes.PanelBackGroundColor;
                dataGridView1.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle
                {
                    BackColor = Color.LightSteelBlue
                };
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetColors");
                throw;
            }
        }
        /// <summary>
        /// Shows one search field and hides the other, moves the shown one to fieldLocation and
        /// puts the search button at its right edge. It also sets the label and the column to
        /// search, and copies the shown field's current text into fieldSearchString without running
        /// a search. The default branch behaves like AccountNumber.
        /// </summary>
        public virtual void SetSearchCriteria(AccountLookupFindByTypes selectionType)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                switch (selectionType)
                {
                    case AccountLookupFindByTypes.AccountNumber:
                        EvtaNex.Shared.Common.DisplayField(txtDescription, false);
                        EvtaNex.Shared.Common.DisplayField(gpAccountNumber, true);
                        EvtaNex.Shared.Common.MoveField(gpAccountNumber, fieldLocation);
                        MoveSearchButton(gpAccountNumber);
                        // The label text is built from the enum's description, not from its member
                        // name.
                        lblFindBy.Text = string.Format(Messages.FindBySelectionLabelText, EvtaNex.Shared.Common.GetEnumDescription(selectionType));
                        searchColumnField = AccountLookupSqlFieldNamesTypes.AccountNumberString;
                        fieldSearchString = gpAccountNumber.Text;
                        break;

                    case AccountLookupFindByTypes.Description:
                        EvtaNex.Shared.Common.DisplayField(gpAccountNumber, false);
                        EvtaNex.Shared.Common.DisplayField(txtDescription, true);
                        EvtaNex.Shared.Common.MoveField(txtDescription, fieldLocation);
                        MoveSearchButton(txtDescription);
                        lblFindBy.Text = string.Format(Messages.FindBySelectionLabelText, EvtaNex.Shared.Common.GetEnumDescription(selectionType));
                        searchColumnField = AccountLookupSqlFieldNamesTypes.AccountDescription;
                        fieldSearchString = txtDescription.Text;
                        break;

                    default:
                        EvtaNex.Shared.Common.DisplayField(txtDescription, false);
                        EvtaNex.Shared.Common.DisplayField(gpAccountNumber, true);
                        EvtaNex.Shared.Common.MoveField(gpAccountNumber, fieldLocation);
                        MoveSearchButton(gpAccountNumber);
                        lblFindBy.Text = string.Format(Messages.FindBySelectionLabelText, EvtaNex.Shared.Common.GetEnumDescription(selectionType));
                        searchColumnField = AccountLookupSqlFieldNamesTypes.AccountNumberString;
                        fieldSearchString = gpAccountNumber.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetSearchCriteria");
                throw;
            }
        }
        /// <summary>
        /// Keeps the button's Y and sets its X to the field's right edge; for txtDescription at X
        /// 157 with width 218 that gives 375, the designer position. The local fieldLocation is the
        /// field's own location, not the form's field of that name.
        /// </summary>
        public virtual void MoveSearchButton(Control field)
        {
            try
            {
                Point fieldLocation = field.Location;
                Size fieldSize = field.Size;
                EvtaNex.Shared.Common.MoveField(pbSearch, new Point(fieldLocation.X + fieldSize.Width, pbSearch.Location.Y));
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "MoveSearchButton");
                throw;
            }
        }
        /// <summary>
        /// Reverses the characters and then trims, so "ab " becomes " ba" and then "ba"; a null
        /// value throws, and the error is logged and rethrown.
        /// </summary>
        public virtual string ReverseString(string value)
        {
            try
            {
                char[] charArray = value.ToCharArray();
                Array.Reverse(charArray);
                return new string(charArray).Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReverseString");
                throw;
            }
        }

        /// <summary>
        /// A static pass-through to AccountHelper.GetAccountFramework for the given company and
        /// system databases; it logs any error and rethrows it.
        /// </summary>
        public static string GetAccountFormat(SqlConnection sqlConn, string companyDatabase, string systemDatabase)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                return AccountHelper.GetAccountFramework(sqlConn, companyDatabase, systemDatabase);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetAccountFormat");
                throw;
            }
        }

        #region designer code

        /// <summary>
        /// Builds the controls and wires their handlers; AcceptButton makes Enter act as OK and
        /// CancelButton makes Escape act as Cancel. The layout table gives the search row a fixed
        /// 30 pixels and the grid the rest, and SetSearchCriteria moves the account field away from
        /// its designer position at run time.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountLookupForm));
            this.pbRedisplay = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.pbSelect = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pbSearch = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblFindBy = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gpAccountNumber = new EvtaNex.CustomControls.GPAccountNumber();
            this.tableLayoutPanel1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbRedisplay
            // 
            this.pbRedisplay.BackColor = System.Drawing.Color.Transparent;
            this.pbRedisplay.FlatAppearance.BorderSize = 0;
            this.pbRedisplay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbRedisplay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbRedisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbRedisplay.Image = global::EvtaNex.GPAddIns.Properties.Resources.Toolbar_Redisplay;
            this.pbRedisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbRedisplay.Location = new System.Drawing.Point(168, 0);
            this.pbRedisplay.Name = "pbRedisplay";
            this.pbRedisplay.Size = new System.Drawing.Size(84, 21);
            this.pbRedisplay.TabIndex = 12;
            this.pbRedisplay.Text = "Re-&display";
            this.pbRedisplay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbRedisplay.UseVisualStyleBackColor = false;
            this.pbRedisplay.Click += new System.EventHandler(this.pbRedisplay_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbCancel.FlatAppearance.BorderSize = 0;
            this.pbCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbCancel.Image = global::EvtaNex.GPAddIns.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(90, 0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(72, 21);
            this.pbCancel.TabIndex = 11;
            this.pbCancel.Text = "&Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            // 
            // pbSelect
            // 
            this.pbSelect.BackColor = System.Drawing.SystemColors.Control;
            this.pbSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbSelect.Image = global::EvtaNex.GPAddIns.Properties.Resources.ok_icon_16x16;
            this.pbSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbSelect.Location = new System.Drawing.Point(10, 0);
            this.pbSelect.Name = "pbSelect";
            this.pbSelect.Size = new System.Drawing.Size(75, 23);
            this.pbSelect.TabIndex = 10;
            this.pbSelect.Text = "&OK";
            this.pbSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbSelect.UseVisualStyleBackColor = false;
            this.pbSelect.Click += new System.EventHandler(this.pbSelect_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.mainPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(-1, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(568, 335);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.gpAccountNumber);
            this.mainPanel.Controls.Add(this.pbSearch);
            this.mainPanel.Controls.Add(this.txtDescription);
            this.mainPanel.Controls.Add(this.lblFindBy);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(3, 3);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(562, 24);
            this.mainPanel.TabIndex = 0;
            // 
            // pbSearch
            // 
            this.pbSearch.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.pbSearch, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this.pbSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            this.pbSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbSearch.Image = global::EvtaNex.GPAddIns.Properties.Resources.Field_Lookup;
            this.pbSearch.Location = new System.Drawing.Point(375, 2);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(20, 20);
            this.pbSearch.TabIndex = 3;
            this.pbSearch.TabStop = false;
            this.pbSearch.UseVisualStyleBackColor = false;
            this.pbSearch.Click += new System.EventHandler(this.pbSearch_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(157, 2);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(218, 20);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.Validated += new System.EventHandler(this.txtDescription_Validated);
            // 
            // lblFindBy
            // 
            this.lblFindBy.AutoSize = true;
            this.dexLabelProvider.SetLinkField(this.lblFindBy, "");
            this.lblFindBy.Location = new System.Drawing.Point(11, 6);
            this.lblFindBy.Name = "lblFindBy";
            this.lblFindBy.Size = new System.Drawing.Size(58, 13);
            this.lblFindBy.TabIndex = 0;
            this.lblFindBy.Text = "Account #:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 33);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(562, 299);
            this.panel2.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(562, 299);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // gpAccountNumber
            // 
            this.gpAccountNumber.Changed = true;
            this.gpAccountNumber.Format = "_ _ _ -_ _ -_ _ _ _";
            this.gpAccountNumber.Location = new System.Drawing.Point(416, 1);
            this.gpAccountNumber.Name = "gpAccountNumber";
            this.gpAccountNumber.OldValue = "";
            this.gpAccountNumber.Separator = '-';
            this.gpAccountNumber.Size = new System.Drawing.Size(95, 20);
            this.gpAccountNumber.TabIndex = 4;
            this.gpAccountNumber.Text = "account4control";
            this.gpAccountNumber.Value = "";
            this.gpAccountNumber.Validated += new System.EventHandler(this.gpAccountNumber_Validated);
            // 
            // AccountLookupForm
            // 
            this.AcceptButton = this.pbSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pbCancel;
            this.ClientSize = new System.Drawing.Size(567, 388);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pbRedisplay);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbSelect);
            this.Icon = global::EvtaNex.GPAddIns.Properties.Resources.DRAVONIX;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AccountLookupForm";
            this.Text = "Account Lookup";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AccountLookupForm_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region private variables and methods
        /// <summary>
        /// Stays null unless something assigns it; Dispose disposes it only when it is set.
        /// </summary>
        private IContainer components = null;
        private Button pbRedisplay;
        private Button pbCancel;
        private Button pbSelect;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel mainPanel;
        private Button pbSearch;
        private TextBox txtDescription;
        private Label lblFindBy;
        private Panel panel2;
        private DataGridView dataGridView1;
        private GPAccountNumber gpAccountNumber;
        private bool reloadGrid;

        /// <summary>
        /// Disposes the components container only when called from Dispose(), not from a finalizer,
        /// and then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
