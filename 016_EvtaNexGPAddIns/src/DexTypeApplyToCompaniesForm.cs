/*
 * Defines an abstract Dexterity-hosted Windows Forms dialog that lists rows supplied by a subclass
 * next to the companies in the system database, and applies each checked row through a subclass
 * hook. Construction stores the criteria and the parent, builds the controls, fills both list
 * views and hooks the shared account lookup form. The source account is typed in or picked through
 * that lookup, and a flag limits the copy-back to lookups this form opened. Apply checks that
 * field, then passes each checked four-digit row, with the current connection's database, to
 * ExecuteCustomApplyAction. Closing clears the parent's handle slot for this form, and Dispose
 * detaches the lookup handlers.
 */
using Microsoft.Dexterity.Shell;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using EvtaNex.Attributes;
using EvtaNex.InterFaces;
using EvtaNex.ListViews.Models;
using EvtaNex.Logging;
using EvtaNex.Models;
using EvtaNex.Shared;
using EvtaNex.Sql;

namespace EvtaNex.GPAddIns
{
    public abstract class DexTypeApplyToCompaniesForm : DexUIForm, ICallableForm
    {
        #region Declarations
        /// <summary>
        /// Index into ParentFormObject.ChildFormWindowHandle, and HandleClose resets that slot when
        /// the form closes; set only by the full constructor.
        /// </summary>
        [Required(true)]
        [Description("The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.")]
        private short callingFormWindowHandle;         // uniquely identify the calling form
        /// <summary>
        /// Wraps lvDatabases with its column properties, which InitComponent passes on when filling
        /// the list.
        /// </summary>
        private IWindowListView databaseListView;
        /// <summary>
        /// Wraps lvTemplates with its column properties; it mirrors databaseListView for the
        /// subclass-supplied rows.
        /// </summary>
        private IWindowListView customDataListView;
        /// <summary>
        /// True only between this form opening the account lookup and the lookup's select or close,
        /// so selections made in lookups opened elsewhere are ignored.
        /// </summary>
        private bool flipButton;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private SplitContainer splitContainer1;
        public TabControl tabControlTemplates;
        public TabPage tabPageTemplates;
        public TabControl tabControlDatabases;
        public TabPage tabPageDatabases;
        public Button pbOkay;
        public Button pbCancel;
        public TextBox txtControlField;
        public ListView lvDatabases;
        public CheckBox cbMarkAllDatabases;
        public CheckBox cbMarkAllTemplates;
        public ListView lvTemplates;
        public CheckBox cbDebug;
        public Button pbLookupAllocationAccount;
        #endregion

        #region Properties
        /// <summary>
        /// Set only in the full constructor; GetCompaniesList and ApplyToDatabases read its
        /// ConnClass, so a form built with the parameterless constructor has none.
        /// </summary>
        public ICriteria Criteria { get; private set; }
        public ICallingForm ParentFormObject { get; set; }
        /// <summary>
        /// Per-column sort state for lvDatabases, reset in InitComponent and handed to
        /// ListViewHelper on every header click.
        /// </summary>
        public ColumnSort[] DatabaseLvSortState { get; set; }
        public ColumnSort[] CustomLvSortState { get; set; }
        #endregion

        #region Construction
        /// <summary>
        /// Parameterless constructor for designer support: it builds the controls only, with no
        /// criteria, no populated lists and no lookup hooks.
        /// </summary>
        public DexTypeApplyToCompaniesForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public DexTypeApplyToCompaniesForm(ICriteria criteria, ICallingForm parentFormObject, string controlCode, int trxType, short windowHandleType)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Both arguments are checked before any assignment, so a null fails fast and
                // nothing is half-initialised.
                if (criteria == null) throw new ArgumentNullException(nameof(criteria));
                if (parentFormObject == null) throw new ArgumentNullException(nameof(parentFormObject));

                Criteria = criteria;
                ParentFormObject = parentFormObject;
                // Must be set before InitComponent, because InitComponent queries the database
                // through Criteria.ConnClass.
                callingFormWindowHandle = windowHandleType;

                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Runs after InitializeComponent because it uses the list views and check boxes
                // created there. It calls the abstract GetCustomData while the base constructor is
                // still running, so a subclass override sees none of the fields its own
                // constructor body sets.
                InitComponent();
                // This attaches instance handlers to a static, application-wide lookup form. The
                // subscriptions are detached in Dispose so the closed form is not kept reachable.
                Microsoft.Dexterity.Applications.SmartList.Forms.AccountLookup.AccountLookup.SelectButton.ClickBeforeOriginal += AccountSelectButton_ClickBeforeOriginal;
                Microsoft.Dexterity.Applications.SmartList.Forms.AccountLookup.AccountLookup.CloseAfterOriginal += AccountLookup_CloseAfterOriginal;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        #region Invokables
        /// <summary>
        /// Tells the parent this child is gone by zeroing its entry in the parent's handle table,
        /// and only when the parent, the table and a non-zero entry all exist.
        /// </summary>
        public virtual void HandleClose()
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if ((ParentFormObject != null) && (ParentFormObject.ChildFormWindowHandle != null) && (ParentFormObject.ChildFormWindowHandle[callingFormWindowHandle] != (IntPtr)0))
                {
                    ParentFormObject.ChildFormWindowHandle[callingFormWindowHandle] = (IntPtr)0;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        #region LocalMethods
        /// <summary>
        /// Centres the form, then sets up, clears and fills both list views in the same order: the
        /// databases, then the subclass rows.
        /// </summary>
        public virtual void InitComponent()
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Centres on the working area of the form's screen, for example a 1920 by 1040
                // area and a 1200 by 700 form give (360, 170).
                Location = new System.Drawing.Point((Screen.FromControl(this).WorkingArea.Width - this.Width) / 2,
                    (Screen.FromControl(this).WorkingArea.Height - this.Height) / 2);

                // Initialize Column Properties
                var listViewInfo = new ListViewInfo();
                listViewInfo.InitDatabaseListViewColumns();
                listViewInfo.InitTemplateListViewColumns();

                // Initialize List View
                lvDatabases.Clear();
                lvDatabases.View = View.Details;
                lvDatabases.CheckBoxes = true;
                lvDatabases.FullRowSelect = true;
                lvDatabases.MultiSelect = true;
                lvDatabases.GridLines = true;

                databaseListView = new WindowListViewDatabase(lvDatabases, listViewInfo.DatabaseListViewProperties);
                // Starts from an empty array so ClearSortStates has a non-null state to reset
                // against the current columns.
                DatabaseLvSortState = new ColumnSort[0];

                DatabaseLvSortState = ListViewHelper.ClearSortStates(lvDatabases, DatabaseLvSortState);
                PopulateDatabaseListView(lvDatabases, cbMarkAllDatabases.Checked, (IEnumerable<ListViewColumnProperties>)databaseListView.ListViewColumnProperties);
                lvDatabases.Show();

                // Initialize List View
                lvTemplates.Clear();
                lvTemplates.View = View.Details;
                lvTemplates.CheckBoxes = true;
                lvTemplates.FullRowSelect = true;
                lvTemplates.MultiSelect = true;
                lvTemplates.GridLines = true;

                customDataListView = new WindowListViewTemplates(lvTemplates, listViewInfo.TemplateListViewProperties);
                CustomLvSortState = new ColumnSort[0];
                CustomLvSortState = ListViewHelper.ClearSortStates(lvTemplates, CustomLvSortState);
                PopulateCustomDataListView(lvTemplates, cbMarkAllTemplates.Checked, (IEnumerable<ListViewColumnProperties>)customDataListView.ListViewColumnProperties);
                lvTemplates.Show();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Clears the items, reads the company dictionary and lets ListViewHelper add the rows,
        /// checking them all when markAll is set; search is limited to the company-name column.
        /// </summary>
        public virtual void PopulateDatabaseListView(ListView listView, bool markAll, IEnumerable<ListViewColumnProperties> listViewColumnProperties)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchColumns = new List<string> { LVColumnNamesDatabase.CompanyName.ToString() };

                listView.Items.Clear();
                var companies = GetCompaniesList();

                ListViewHelper.PopulateListView(listView, companies, markAll, searchColumns);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void PopulateCustomDataListView(ListView listView, bool markAll, IEnumerable<ListViewColumnProperties> listViewColumnProperties)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchColumns = new List<string> { LVColumnNamesTemplates.Description.ToString() };

                listView.Items.Clear();
                var templates = GetCustomData();

                ListViewHelper.PopulateListView(listView, templates, markAll, searchColumns);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens a connection, switches it to the system database and reads the company table,
        /// keying each company name by its trimmed INTERID.
        /// </summary>
        public virtual Dictionary<string, string> GetCompaniesList()
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchResults = new Dictionary<string, string>();

                const string qrySy01500 = "SELECT INTERID, CMPANYID, CMPNYNAM FROM SY01500";

                using (var conn = GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                {
                    conn.Open();
                    // The query names the table without a database prefix, so the connection has
                    // to be on the system database first.
                    conn.ChangeDatabase(Criteria.ConnClass.SysDatabase);

                    var companies = SqlHelper.SqlExecuteQuery<CompanyQueryResult>(conn, conn.State, Criteria.ConnClass.SysDatabase, qrySy01500, 30);

                    foreach (var company in companies)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated key, so two rows
                        // whose INTERID values match after trimming fail the whole load.
                        searchResults.Add(company.INTERID.Trim(), company.CMPNYNAM.Trim());
                    }
                }

                return searchResults;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Supplies the rows for lvTemplates. ApplySelected later skips any row whose text is not a
        /// four-character numeric code.
        /// </summary>
        public abstract List<Tuple<string, string>> GetCustomData();

        /// <summary>
        /// Requires a non-empty source account, then hands each qualifying checked template to
        /// ApplyToDatabases, passing the Debug check box state along.
        /// </summary>
        public virtual void ApplySelected()
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Check Requirements
                //  1)  We have to have a source Account Number
                if (string.IsNullOrEmpty(txtControlField.Text))
                {
                    // Only null or empty text is rejected here; a field holding just spaces gets
                    // past this check.
                    throw new Exception("You must first indicate a valid copy from account.");
                }

                //  2)  Apply every marked template.
                foreach (ListViewItem item in lvTemplates.Items)
                {
                    // No selection
                    if ((!item.Checked) || (item.Text.Trim().Length != 4) || !Shared.Common.IsNumeric(item.Text.Trim())) continue;

                    ApplyToDatabases(item, cbDebug.Checked);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a list item whose text is the database of the current connection and gives it to
        /// the subclass action with the template row; the checked items in lvDatabases are not read
        /// here.
        /// </summary>
        public virtual void ApplyToDatabases(ListViewItem item, bool debug)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var gpItem = new ListViewItem(Criteria.ConnClass.Database);
                ExecuteCustomApplyAction(item, gpItem, debug);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void DexTypeApplyToCompaniesForm_Load(object sender, EventArgs e)
        {
        }

        public virtual void DexTypeApplyToCompaniesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// FormClosed runs after the form has closed, so a failure here is shown in a message box
        /// instead of being rethrown.
        /// </summary>
        public virtual void DexTypeApplyToCompaniesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                HandleClose();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                MessageBox.Show(ex.Message, Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows "Processing Complete" whenever ApplySelected returns normally, even when no row
        /// qualified. Errors, including the missing-account check, are reported through
        /// StandardErrorMessage.
        /// </summary>
        public virtual void PbOkay_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ApplySelected();
                MessageBox.Show("Processing Complete", "Processing", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void PbClose_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Close raises FormClosing and FormClosed, and the latter calls HandleClose.
                Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs before the lookup's own select logic. Only when this form opened the lookup, it
        /// converts the chosen account to text and clears the flag so later lookups from other
        /// callers are left alone.
        /// </summary>
        public virtual void AccountSelectButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (flipButton)
                {
                    var lookup = Microsoft.Dexterity.Applications.SmartList.Forms.AccountLookup;
                    var acct = lookup.AccountLookup.AccountScroll.AccountNumber;

                    var accountValue = Microsoft.Dexterity.Applications.Dynamics.Forms.GlAcct.Functions.ConvertAcctToStr.Invoke(acct);
                    txtControlField.Text = accountValue;
                    // Assigning Text in code raises neither Validating nor Validated, so both
                    // handlers are called directly to run the same path as typed input.
                    TxtControlField_Validating(txtControlField, new CancelEventArgs());
                    txtControlField_Validated(txtControlField, new EventArgs());
                    flipButton = false;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Clears the flag when the lookup closes without a selection, so a later lookup opened
        /// elsewhere cannot write into this form.
        /// </summary>
        private void AccountLookup_CloseAfterOriginal(object sender, EventArgs e)
        {
            flipButton = false;
        }

        public virtual void PbLookupAllocationAccount_KeyDown(object sender, KeyEventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
                try
                {
                    // Ctrl+L is the only key combination handled; it runs the same code as
                    // clicking the lookup button.
                    if (e.KeyData == (Keys.Control | Keys.L))
                    {
                        PbLookupAllocationAccount_Click(pbLookupAllocationAccount, new KeyEventArgs(e.KeyData));
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLineException(ex);
                    Shared.Common.StandardErrorMessage(ex, false);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// The flag is raised before Open so the select handler recognises this lookup as one
        /// started from this form; after opening, the lookup's account type and sort fields are set
        /// and the sort is revalidated.
        /// </summary>
        public virtual void PbLookupAllocationAccount_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var lookup = Microsoft.Dexterity.Applications.SmartList.Forms.AccountLookup;
                flipButton = true;
                lookup.Open();

                lookup.AccountLookup.LocalAccountType1.Value = 3;
                lookup.AccountLookup.SortBy.Value = 5;
                lookup.AccountLookup.SortBy.RunValidate();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Passes the check box's CheckState to ListViewHelper so every row in lvDatabases follows
        /// the box.
        /// </summary>
        public virtual void CbMarkAllDatabases_CheckedChanged(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var chkBox = (CheckBox)sender;
                ListViewHelper.MarkUnmarkAll(lvDatabases, chkBox.CheckState);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Same mark-all behaviour as for the databases, applied to lvTemplates.
        /// </summary>
        public virtual void CbMarkAllTemplates_CheckedChanged(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var chkBox = (CheckBox)sender;
                ListViewHelper.MarkUnmarkAll(lvTemplates, chkBox.CheckState);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void txtControlField_Leave(object sender, EventArgs e)
        {
        }

        public virtual void txtControlField_Enter(object sender, EventArgs e)
        {
        }

        public virtual void txtControlField_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var textBoxSender = (sender as TextBox);

                string.IsNullOrEmpty(textBoxSender.Text);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void TxtControlField_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// A new sort manager is built on each click, while DatabaseLvSortState carries the column
        /// state between clicks; both array entries name ListViewTextSort.
        /// </summary>
        public virtual void lvDatabases_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var sortManager = new ListViewSortManager();

                var sortList = new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort) };

                ListViewHelper.MangeSortStates(lvDatabases, e, DatabaseLvSortState, sortManager, sortList);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Mirrors lvDatabases_ColumnClick for lvTemplates, using CustomLvSortState to keep its
        /// state between clicks.
        /// </summary>
        public virtual void lvTemplates_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var sortManager = new ListViewSortManager();
                var sortList = new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort) };

                ListViewHelper.MangeSortStates(lvTemplates, e, CustomLvSortState, sortManager, sortList);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Subclass hook that does the work for one template row; dbLvItem carries the target
        /// database name in its Text.
        /// </summary>
        public abstract void ExecuteCustomApplyAction(ListViewItem item, ListViewItem dbLvItem, bool debug = false);
        #endregion

        #region Designer
        /// <summary>
        /// Along with disposing the components, removes this instance's handlers from the static
        /// lookup form, which could otherwise keep calling into a closed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                Microsoft.Dexterity.Applications.SmartList.Forms.AccountLookup.AccountLookup.SelectButton.ClickBeforeOriginal -= AccountSelectButton_ClickBeforeOriginal;
                Microsoft.Dexterity.Applications.SmartList.Forms.AccountLookup.AccountLookup.CloseAfterOriginal -= AccountLookup_CloseAfterOriginal;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The lookup button sits 3 pixels right of and 5 above
        /// the text box at (296+245+3, 7-5) = (544, 2). Enter triggers Apply and Escape triggers
        /// Cancel, and the databases panel is created disabled.
        /// </summary>
        private void InitializeComponent()
        {
            var lookupButtonSize = new System.Drawing.Size(24, 24);
            pbLookupAllocationAccount = new Button();
            cbDebug = new CheckBox();
            pbOkay = new Button();
            pbCancel = new Button();
            txtControlField = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            splitContainer1 = new SplitContainer();
            tabControlTemplates = new TabControl();
            tabPageTemplates = new TabPage();
            cbMarkAllTemplates = new CheckBox();
            lvTemplates = new ListView();
            tabControlDatabases = new TabControl();
            tabPageDatabases = new TabPage();
            cbMarkAllDatabases = new CheckBox();
            lvDatabases = new ListView();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tabControlTemplates.SuspendLayout();
            tabPageTemplates.SuspendLayout();
            tabControlDatabases.SuspendLayout();
            tabPageDatabases.SuspendLayout();
            SuspendLayout();
            //
            // cbDebug
            //
            cbDebug.Checked = false;
            cbDebug.Text = "Debug?";
            cbDebug.Location = new System.Drawing.Point(1076, 5);
            cbDebug.BackColor = System.Drawing.Color.Transparent;
            cbDebug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            //
            // pbOkay
            //
            pbOkay.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            pbOkay.BackColor = System.Drawing.Color.Transparent;
            dexButtonProvider.SetButtonType(pbOkay, DexButtonType.ToolbarWithSeparator);
            pbOkay.FlatAppearance.BorderSize = 0;
            pbOkay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbOkay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbOkay.FlatStyle = FlatStyle.Flat;
            pbOkay.Image = Properties.Resources.ok_icon_16x16;
            pbOkay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pbOkay.Location = new System.Drawing.Point(13, 0);
            pbOkay.Name = "pbOkay";
            pbOkay.Size = new System.Drawing.Size(101, 24);
            pbOkay.TabIndex = 0;
            pbOkay.Text = "Apply";
            pbOkay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            pbOkay.UseVisualStyleBackColor = false;
            pbOkay.Click += PbOkay_Click;
            //
            // pbCancel
            //
            pbCancel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            pbCancel.BackColor = System.Drawing.Color.Transparent;
            pbCancel.DialogResult = DialogResult.Cancel;
            pbCancel.FlatAppearance.BorderSize = 0;
            pbCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbCancel.FlatStyle = FlatStyle.Flat;
            pbCancel.Image = Properties.Resources.Toolbar_Cancel;
            pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pbCancel.Location = new System.Drawing.Point(120, 0);
            pbCancel.Name = "pbCancel";
            pbCancel.Size = new System.Drawing.Size(101, 24);
            pbCancel.TabIndex = 1;
            pbCancel.Text = "Cancel";
            pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            pbCancel.UseVisualStyleBackColor = false;
            pbCancel.Click += PbClose_Click;
            //
            // txtControlField
            //
            txtControlField.BackColor = System.Drawing.SystemColors.ButtonFace;
            txtControlField.BorderStyle = BorderStyle.None;
            txtControlField.Location = new System.Drawing.Point(296, 7);
            txtControlField.Name = "txtControlField";
            txtControlField.ReadOnly = false;
            txtControlField.Size = new System.Drawing.Size(245, 15);
            txtControlField.TabIndex = 2;
            txtControlField.Enter += txtControlField_Enter;
            txtControlField.Leave += txtControlField_Leave;
            txtControlField.Validating += TxtControlField_Validating;
            txtControlField.Validated += txtControlField_Validated;
            //
            // pbLookupAllocationAccount
            //
            pbLookupAllocationAccount.BackColor = System.Drawing.Color.Transparent;
            dexButtonProvider.SetButtonType(pbLookupAllocationAccount, DexButtonType.Field);
            pbLookupAllocationAccount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 173, 179);
            pbLookupAllocationAccount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbLookupAllocationAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbLookupAllocationAccount.FlatStyle = FlatStyle.Flat;
            pbLookupAllocationAccount.Image = Properties.Resources.Field_Lookup;
            pbLookupAllocationAccount.Location = new System.Drawing.Point(txtControlField.Location.X + txtControlField.Size.Width + 3, txtControlField.Location.Y - 5);
            pbLookupAllocationAccount.Margin = new Padding(4);
            pbLookupAllocationAccount.Name = "pbLookupAllocationAccount";
            pbLookupAllocationAccount.Size = lookupButtonSize;
            pbLookupAllocationAccount.UseVisualStyleBackColor = false;
            pbLookupAllocationAccount.Click += PbLookupAllocationAccount_Click;
            pbLookupAllocationAccount.KeyDown += PbLookupAllocationAccount_KeyDown;
            pbLookupAllocationAccount.TabIndex = 3;
            pbLookupAllocationAccount.TabStop = false;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.Controls.Add(splitContainer1, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(1, 27);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.Size = new System.Drawing.Size(1180, 607);
            tableLayoutPanel1.TabIndex = 4;
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //
            // splitContainer1
            //
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(tabControlTemplates);
            splitContainer1.Panel2.Controls.Add(tabControlDatabases);
            splitContainer1.Size = new System.Drawing.Size(1174, 601);
            splitContainer1.SplitterDistance = 482;
            splitContainer1.TabIndex = 0;
            splitContainer1.Panel2.Enabled = false;
            //
            // tabControlTemplates
            //
            tabControlTemplates.Controls.Add(tabPageTemplates);
            tabControlTemplates.Dock = DockStyle.Fill;
            tabControlTemplates.Location = new System.Drawing.Point(0, 0);
            tabControlTemplates.Name = "tabControlTemplates";
            tabControlTemplates.SelectedIndex = 0;
            tabControlTemplates.Size = new System.Drawing.Size(482, 601);
            tabControlTemplates.TabIndex = 0;
            //
            // tabPageTemplates
            //
            tabPageTemplates.BackColor = System.Drawing.Color.Bisque;
            tabPageTemplates.Controls.Add(cbMarkAllTemplates);
            tabPageTemplates.Controls.Add(lvTemplates);
            tabPageTemplates.Location = new System.Drawing.Point(4, 25);
            tabPageTemplates.Name = "tabPageTemplates";
            tabPageTemplates.Padding = new Padding(3);
            tabPageTemplates.Size = new System.Drawing.Size(474, 572);
            tabPageTemplates.TabIndex = 0;
            tabPageTemplates.Text = "Templates";
            //
            // cbMarkAllTemplates
            //
            cbMarkAllTemplates.AutoSize = true;
            cbMarkAllTemplates.Location = new System.Drawing.Point(7, 10);
            cbMarkAllTemplates.Margin = new Padding(4);
            cbMarkAllTemplates.Name = "cbMarkAllTemplates";
            cbMarkAllTemplates.Size = new System.Drawing.Size(80, 21);
            cbMarkAllTemplates.TabIndex = 5;
            cbMarkAllTemplates.Text = "Mark All";
            cbMarkAllTemplates.UseVisualStyleBackColor = true;
            cbMarkAllTemplates.CheckedChanged += CbMarkAllTemplates_CheckedChanged;
            //
            // lvTemplates
            //
            lvTemplates.Location = new System.Drawing.Point(4, 39);
            lvTemplates.Margin = new Padding(4);
            lvTemplates.Name = "lvTemplates";
            lvTemplates.Size = new System.Drawing.Size(466, 530);
            lvTemplates.TabIndex = 6;
            lvTemplates.UseCompatibleStateImageBehavior = false;
            lvTemplates.ColumnClick += lvTemplates_ColumnClick;
            lvTemplates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvTemplates.Scrollable = true;
            //
            // tabControlDatabases
            //
            tabControlDatabases.Controls.Add(tabPageDatabases);
            tabControlDatabases.Dock = DockStyle.Fill;
            tabControlDatabases.Location = new System.Drawing.Point(0, 0);
            tabControlDatabases.Name = "tabControlDatabases";
            tabControlDatabases.SelectedIndex = 0;
            tabControlDatabases.Size = new System.Drawing.Size(688, 601);
            tabControlDatabases.TabIndex = 0;
            tabControlDatabases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //
            // tabPageDatabases
            //
            tabPageDatabases.BackColor = System.Drawing.Color.MistyRose;
            tabPageDatabases.Controls.Add(cbMarkAllDatabases);
            tabPageDatabases.Controls.Add(lvDatabases);
            tabPageDatabases.Location = new System.Drawing.Point(4, 25);
            tabPageDatabases.Name = "tabPageDatabases";
            tabPageDatabases.Padding = new Padding(3);
            tabPageDatabases.Size = new System.Drawing.Size(680, 572);
            tabPageDatabases.TabIndex = 0;
            tabPageDatabases.Text = "Databases";
            //
            // cbMarkAllDatabases
            //
            cbMarkAllDatabases.AutoSize = true;
            cbMarkAllDatabases.Location = new System.Drawing.Point(7, 11);
            cbMarkAllDatabases.Margin = new Padding(4);
            cbMarkAllDatabases.Name = "cbMarkAllDatabases";
            cbMarkAllDatabases.Size = new System.Drawing.Size(80, 21);
            cbMarkAllDatabases.TabIndex = 7;
            cbMarkAllDatabases.Text = "Mark All";
            cbMarkAllDatabases.UseVisualStyleBackColor = true;
            cbMarkAllDatabases.CheckedChanged += CbMarkAllDatabases_CheckedChanged;
            //
            // lvDatabases
            //
            lvDatabases.Location = new System.Drawing.Point(3, 39);
            lvDatabases.Name = "lvDatabases";
            lvDatabases.Size = new System.Drawing.Size(674, 530);
            lvDatabases.TabIndex = 0;
            lvDatabases.UseCompatibleStateImageBehavior = false;
            lvDatabases.ColumnClick += lvDatabases_ColumnClick;
            lvDatabases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //
            // DexTypeApplyToCompaniesForm
            //
            AcceptButton = pbOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = pbCancel;
            ClientSize = new System.Drawing.Size(1181, 661);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(txtControlField);
            Controls.Add(pbCancel);
            Controls.Add(pbOkay);
            Controls.Add(cbDebug);
            Controls.Add(pbLookupAllocationAccount);
            Location = new System.Drawing.Point(0, 0);
            Name = "DexTypeApplyToCompaniesForm";
            Text = "DexTypeApplyToCompaniesForm";
            FormClosing += DexTypeApplyToCompaniesForm_FormClosing;
            FormClosed += DexTypeApplyToCompaniesForm_FormClosed;
            Load += DexTypeApplyToCompaniesForm_Load;
            tableLayoutPanel1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            tabControlTemplates.ResumeLayout(false);
            tabPageTemplates.ResumeLayout(false);
            tabPageTemplates.PerformLayout();
            tabControlDatabases.ResumeLayout(false);
            tabPageDatabases.ResumeLayout(false);
            tabPageDatabases.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
