/*
 * Lets a user review imported bank transaction rows, the rules applied to them and a preview of
 * the result, and opens setup child forms for description types, pre-processor strings and
 * passwords. The constructor validates the Criteria and application core and builds the designer
 * controls. InitComponent then wires change, reconciliation and notification handlers, shows
 * progress, fills the drop-downs and defaults, and, outside test mode, lays out the four grids.
 * Child forms are tracked by window handle in ChildFormWindowHandle, so a second request brings
 * the open one forward instead of creating another. Save and delete events from the pre-processor
 * child are applied to the bank data binding list, which is then rebound to its grid.
 */
using EzBankRec.BAL;
using EzBankRec.Common;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Extensions;
using EzBankRec.Common.Interfaces;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EzBankRec.PAL
{
    [SuppressMessage("ReSharper", "LocalizableElement")]
    public partial class DataEditorForm : Form, ICallingForm
    {
        #region Fields

        internal SortableBindingList<AppliedRulesGridViewRecord> _appliedRulesDataSource;
        /// <summary>
        /// Bank rows behind dgvBankData. UpdateBankDataSource edits the rows in place and
        /// ResetBindingsBankData rebinds the list afterwards. AnalyseRuleForStringAdd appends to a
        /// list of this type.
        /// </summary>
        internal SortableBindingList<BankDataGridViewRecord> _bankDataDataSouce;
        internal SortableBindingList<CurrentRulesGridViewRecord> _currentRulesDataSource;
        internal SortableBindingList<PreviewDataGridViewRecord> _previewDataSource;
        [Description("Used to prevent the ddl from updating existing data.")]
        internal bool denyDDLDescriptionUpdate = false;
       
        
        
        [Description("The Application Core from EzBankRec.Application.  The calling parent.")]
        private readonly IApplication _applicationCore;
        private bool _abortClose;
        private string _accountFormat;
        private AccountNumberManager _accountManager;
        private string _blankAccount;
        /// <summary>
        /// Backing field for Changed. Write it through the property so that OldValueChanged is
        /// raised.
        /// </summary>
        private bool _changed;
        [Description("Preference Setting")]
        private bool _closeOnSave;
        private Guid _currentProcessID;
        private DataGridViewRow _currentSourceGridRow;

        [Description("Used to show fields on the grids when debugging.")]
        private bool _debug;

        private bool _gridDataChanged;
        private bool _gridSuspensionAllowed = true;
        private bool _handled;
        
        
        /// <summary>
        /// Last value stored through OldValue. It starts as null until the first assignment.
        /// </summary>
        private object _oldValue;
        [Description("For displaying activity in addition to the ProgressBar")]
        private EvtaNex.Abstracts.StartHere.ProgressForm _progressForm;
        private RulesManager _rulesManager;
        private SourceStringManager _stringsManager;
        [Description("If in Test Mode, certain Methods are skipped for Thread purposes.")]
        private bool _testMode;
        
        #endregion Fields

        #region Components
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem preProcessorToolStripMenuItem;
        private ToolStripMenuItem descriptionTypeSetupToolStripMenuItem;
        private ToolStripMenuItem passwordSetupToolStringMenuItem;
        internal DataGridView dgvBankData;
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar progressBarImport;
        private Label lblBankDataDrop;
        private Button pbPublish;
        private Button pbCancel;
        private System.Windows.Forms.Label label3;
        internal Panel panelRules;
        private Label label9;
        private EvtaNex.CustomControls.GPStyleLabel lblCheckNumber;
        private EvtaNex.CustomControls.GPStyleLabel lblNewString;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.TextBox txtNewString;
        private System.Windows.Forms.TextBox txtOriginalString;
        internal Button pbApplyRule;
        internal Button pbClearRule;
        internal Button pbDeleteRule;
        internal DataGridView dgvCurrentRules;
        private System.Windows.Forms.CheckBox cbDebug;
        private ComboBox ddlDescriptionTypes;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        internal DataGridView dgvPreviewData;
        private EvtaNex.CustomControls.GPAccountNumber gpAccountNumber1;
        private Button pbDeleteProcess;
        private Button pbRefreshBankData;
        private System.Windows.Forms.Panel panel2;
        private Label lblMessage;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel3;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel1;
        private EvtaNex.CustomControls.GPStyleLabel gpStyleLabel2;
        private EvtaNex.CustomControls.GPStyleLabel gpLabelLowDate;
        private System.Windows.Forms.TextBox txtTotalCredits;
        private System.Windows.Forms.TextBox txtTotalDebits;
        private System.Windows.Forms.DateTimePicker dtHighDate;
        private EvtaNex.CustomControls.DPDateTimePicker dtLowDate;
        private TextBox txtCreditCount;
        private TextBox txtDebitCount;
        private TabControl tabControl2;
        private TabPage tabCurrentRules;
        private TabPage tabOldRules;
        internal DataGridView dgvAppliedRules;
        private CheckBox cbSwapValues;
        private ToolTip toolTip1;
        internal ErrorProvider errorProvider1;
        internal Button pbLookupAccount;
        private ComboBox ddlTrxType;
        private EvtaNex.CustomControls.GPStyleLabel lblTrxType;
        private EvtaNex.CustomControls.GPStyleLabel lblDescType;
        internal TextBox txtAccountDescription;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtProgress;
        #endregion

        /// <summary>
        /// Null until InitComponent fills it from GetAccountFormat. DescriptionTypeSetupForm
        /// receives this value when it is opened from the menu.
        /// </summary>
        public string AccountFormat => _accountFormat;

        /// <summary>
        /// The setter always stores the value but raises OldValueChanged only when the value is
        /// true and a handler is attached. Setting false never notifies anyone. InitComponent
        /// attaches OnChanged, so after setup a true assignment reaches OnChanged.
        /// </summary>
        public bool Changed
        {
            get => _changed;
            set
            {
                _changed = value;
                //FireOldValueChangedEvent hackiness to force main screen to reload
                //if window has changed, this should be the only place that we speak to the main thread
                if (value && OldValueChanged != null)
                {
                    OldValueChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Indexed by ChildHandles values cast to int. A zero slot means no child of that kind is
        /// recorded, and a nonzero slot holds the window handle of the open child. The menu
        /// handlers read slots from it, so it must be allocated before any menu item is clicked.
        /// </summary>
        public nint[] ChildFormWindowHandle { get; set; }

        public Criteria Criteria { get; set; }

        #region PublishedEvents
        public event EventHandler DeletedData;

        public event EventHandler NewProgressQuit;

        public event EventHandler NewProgressStart;

        public event EventHandler<ProgressEventArgs> NewProgressUpdate;

        public event EventHandler OldValueChanged;

        public event EventHandler PublishedData;

        public event EventHandler SavedData;

        [System.ComponentModel.Description("Dictionary of Test Questions and answers for dialogs")]
        Dictionary<string, DialogResult> _testDialogAnswers = new Dictionary<string, DialogResult>();

        public bool IsOpen { get; private set; }

        /// <summary>
        /// The setter calls Equals on the incoming value, so assigning null throws
        /// NullReferenceException. Any value that differs sets Changed. For example, with 5 stored,
        /// assigning 5 changes nothing, while assigning 6 sets Changed to true and raises
        /// OldValueChanged. The first assignment compares against null, and Equals returns false
        /// for null, so it always counts as a change.
        /// </summary>
        public object OldValue
        {
            get => _oldValue;
            set
            {
                if (!value.Equals(_oldValue))
                {
                    Changed = true;
                }

                _oldValue = value;
            }
        }

        public ICallingForm ParentFormObject { get; set; }
        #endregion PublishedEvents

        #region Members
        internal string BlankAccount => _blankAccount;

        internal AccountNumberManager AccountManager => _accountManager;
        internal RulesManager RulesManager => _rulesManager;
        internal SourceStringManager StringsManager => _stringsManager;

        /// <summary>
        /// Passes straight through to AccountManager. The form keeps no copy of the current
        /// account.
        /// </summary>
        internal AccountNumber CurrentAccountNumber
        {
            get => AccountManager.Get();
            set => AccountManager.Set(value);
        }

        /// <summary>
        /// Both string properties use the same manager and the same
        /// SourceStringTypes.SelreRioPostProcessor type. The boolean argument selects which string
        /// is meant: false for the new string here, true for the source string below.
        /// </summary>
        internal SourceString CurrentNewString
        {
            get { return StringsManager.Get(false); }
            set { StringsManager.Set(value, false, Common.Descriptor.SourceStringTypes.SelreRioPostProcessor); }
        }

        /// <summary>
        /// Reads through Get but writes through SetCurrentRule on the rules manager.
        /// </summary>
        internal RuleCommand CurrentRule
        {
            get => RulesManager.Get();
            set => RulesManager.SetCurrentRule(value);
        }

        internal SourceString CurrentSourceString
        {
            get { return StringsManager.Get(true); }
            set { StringsManager.Set(value, true, Common.Descriptor.SourceStringTypes.SelreRioPostProcessor); }
        }

        /// <summary>
        /// These accessors expose designer controls. Assigning one replaces only the field
        /// reference and does not add or remove anything in the form's Controls collection.
        /// </summary>
        internal ComboBox DDLDescriptionTypesField
        {
            get { return ddlDescriptionTypes; }
            set { ddlDescriptionTypes = value; }
        }

        internal ComboBox DDLTransactionTypesField
        {
            get { return ddlTrxType; }
            set { ddlTrxType = value; }
        }

        internal EvtaNex.CustomControls.GPAccountNumber GPAccountNumberField
        {
            get { return gpAccountNumber1; }
            set { gpAccountNumber1 = value; }
        }

        #region Fields - Mapped

        /// <summary>
        /// Text boxes and check box of the rule panel, exposed under shorter names for other code
        /// in the assembly.
        /// </summary>
        internal TextBox NewStringField
        { 
            get { return txtNewString; } 
            set { txtNewString = value; }
        }

        internal TextBox OrigStringField
        {
            get { return txtOriginalString; }
            set { txtOriginalString = value; }
        }

        internal TextBox ResultsField
        {
            get { return txtResult; }
            set { txtResult = value; }
        }

        internal CheckBox SwapValuesField
        {
            get { return cbSwapValues; }
            set { cbSwapValues = value; }
        }

        #endregion Fields - Mapped

        #endregion

        #region Constructor
        public DataEditorForm(Criteria criteria, IApplication app)
        {
            Logger.Init(criteria.Debug, criteria.DebugFileName);
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            // The checks run in this order, and the first failure throws ArgumentNullException
            // with a dotted path as the parameter name. For example, a ReconNumber of 0 gives
            // "criteria.ReconClass.ReconNumber", so a zero recon number counts as missing. The
            // catch logs the exception and rethrows it.
            try
            {
                if (criteria == null)
                {
                    throw new ArgumentNullException(nameof(criteria));
                }

                if (criteria.ConnClass == null)
                {
                    throw new ArgumentNullException(nameof(criteria) + ".ConnClass");
                }

                if (string.IsNullOrEmpty(criteria.CheckbookID))
                {
                    throw new ArgumentNullException(nameof(criteria) + ".CheckbookID");
                }

                if (criteria.ReconClass == null)
                {
                    throw new ArgumentNullException(nameof(criteria) + ".ReconClass");
                }

                if (criteria.ReconClass.ReconNumber == 0)
                {
                    throw new ArgumentNullException(nameof(criteria) + ".ReconClass.ReconNumber");
                }

                if (app == null)
                {
                    throw new ArgumentNullException(nameof(app));
                }

                Criteria = criteria;
                _applicationCore = app;
                

                // Creates the designer controls. InitComponent dereferences the grids and
                // drop-downs, so it can only run after this call.
                this.InitializeComponent();

                // Shown is raised only the first time the form is displayed, so this handler runs
                // once per instance.
                Shown += DataEditorForm_Shown;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }
        

        /// <summary>
        /// With testMode true, everything runs except the four grid layouts. testDialogAnswers
        /// supplies canned dialog results keyed by question text.
        /// </summary>
        private void InitComponent(bool testMode = false, Dictionary<string, DialogResult> testDialogAnswers = null)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
  
                _testMode = testMode;

                if(testDialogAnswers != null)
                {
                    _testDialogAnswers = testDialogAnswers;
                }

                // Runs before any handler is attached. The menu handlers index the handle array,
                // so it must be ready before they can fire.
                SetupChildrenWindowHandles();
                // Routes Changed = true, raised through OldValueChanged, to OnChanged.
                OldValueChanged += OnChanged;

                // Subscribes to events raised outside this form, so it hears about reconciliation,
                // snapshot removal, recon creation and deletion, company recon changes and company
                // switches.
                ReconciliationHandler.CheckBook_Reconciled += CheckBook_Reconciled;
                ReconciliationHandler.SnapShot_Removed += Snapshot_Removed;
                NotificationsManager.OnCheckBookRecon_Created += NotificationsManager_OnCheckBookRecon_Created;
                NotificationsManager.OnCheckBookRecon_Deleted += NotificationsManager_OnCheckBookRecon_Deleted;
                NotificationsManager.OnCompanyRecon_Changed += NotificationsManager_OnCompanyRecon_Changed;
                NotificationsManager.OnSwitchCompany += NotificationsManager_OnSwitchCompany;
                
                dgvBankData.ShowCellToolTips = true;

                // Each grid gets its own click handler, so one click is handled according to the
                // grid it came from.
                dgvBankData.CellMouseClick += OnGridView_CtrlClick_Bank;
                dgvAppliedRules.CellMouseClick += OnGridView_CtrlClick_OldRules;
                dgvCurrentRules.CellMouseClick += OnGridView_CtrlClick_CurrentRules;
                dgvPreviewData.CellMouseClick += OnGridView_CtrlClick_Preview;

                //Progress Start

                ProgressStart();
                // Makes the bar determinate, so the percentages passed to Progress below (10, 20,
                // 40, 75, 85) show as steps.
                ProgressSetIndeterminate(false);

                Progress(@"Setting up window... Please wait.", 10, true);


                SetDropBoxDataSet();

                SetFormFields();
                
                
                // Centres the form on the working area of its screen. For example, a working area
                // 1920 wide and a form 1000 wide give an X of (1920 - 1000) / 2 = 460.
                Location = new System.Drawing.Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2, (Screen.FromControl(this).WorkingArea.Height -Height) / 2);

                _accountFormat = GetAccountFormat();

                SetDefaults();

                // Grid layouts are built in a fixed order, with progress updates between them. The
                // whole block is skipped in test mode.
                if (!testMode)
                {
                    Progress(@"Creating Bank Layout.... Please wait.", 20, true);
                    CreateBankDataGridView(dgvBankData);

                    Progress(@"Creating Current Rules Layout.... Please wait.", 40, true);
                    CreateCurrentRulesGridView(dgvCurrentRules);

                    Progress(@"Creating Applied Rules Layout.... Please wait.", 75, true);
                    CreateAppliedRulesGridView(dgvAppliedRules);

                    Progress(@"Creating Preview Data Layout.... Please wait.", 85, true);

                    CreatePreviewDataGridView(dgvPreviewData);
                }




            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the progress display is closed even when
                // setup throws. The exception still propagates to the caller.
                ProgressQuit(string.Empty);
            }
        }


        #endregion Constructor

        #region ControlEvents

        /// <summary>
        /// Attached to DeletedData of the DescriptionTypeSetupForm opened from the menu. It reloads
        /// the description type drop-down, and any error is logged and rethrown to the form that
        /// raised the event.
        /// </summary>
        internal void frmDescTypeSetup_DeleteData(object sender, EventArgs e)
        {
            
            Logger.WriteLine($@"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SetDescriptionTypeDDL();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
            
        }

        /// <summary>
        /// Counterpart of the delete handler for SavedData. It also reloads the drop-down, and
        /// errors propagate back to the child form.
        /// </summary>
        internal void frmDescTypeSetup_SaveData(object sender, EventArgs e)
        {
            try
            {
                SetDescriptionTypeDDL();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs UpdateBankDataSource on the thread pool and waits on Result, so the calling thread
        /// blocks until the update finishes. An exception from the update arrives wrapped in
        /// AggregateException, which is logged and rethrown. The grid is rebound only when at least
        /// one row changed.
        /// </summary>
        internal async void frmPreProcessorSetup_DeleteData(object sender, SourceStringChangedEventArgs e)
        {
            try
            {
                if (Task.Run(() =>
                 UpdateBankDataSource(e.NewSourceString, e.OldSourceString, e.Deleted)).Result)
                {
                    ResetBindingsBankData();
                }
                
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }

        }
        /// <summary>
        /// Same flow as the delete handler. e.Deleted is passed through, so UpdateBankDataSource
        /// picks its branch from the event arguments and not from which event fired.
        /// </summary>
        internal void frmPreProcessorSetup_SaveData(object sender, SourceStringChangedEventArgs e)
        {
            try
            {
                
                if (Task.Run(() => 
                UpdateBankDataSource(e.NewSourceString, e.OldSourceString, e.Deleted)).Result)
                {
                    ResetBindingsBankData();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }

        }

        /// <summary>
        /// Returns true when at least one row matched and was changed, and false when none did.
        /// Every row must have non-null OriginalString and NewString, because both are dereferenced
        /// in the filters.
        /// </summary>
        private bool UpdateBankDataSource(SourceString newSourceString, SourceString oldSourceString, bool deleted)
        {
            try
            {
                var ret = false;
                if (deleted)
                {
                    // Delete matches only by ID, using the ID of the old string against either
                    // string of the row. newSourceString is not used in this branch.
                    var items = from r in _bankDataDataSouce
                                where (r.NewString.ID == oldSourceString.ID ||
                                       r.OriginalString.ID == oldSourceString.ID)
                                select r;

                    foreach (var item in items)
                    {
                        // For example, with oldSourceString.ID 7, a row whose OriginalString.ID is
                        // 7 is unselected and gets an empty new string. Its original string is
                        // left as it was.
                        item.Selected = false;
                        item.NewString = new SourceString { Value = string.Empty };
                        ret = true;
                    }
                }
                else
                {
                    // On save, a row matches by the ID or the Value of either string. Matching on
                    // Value also catches rows whose strings were loaded without an ID. Every match
                    // gets the new string, rows that matched on the original string also get the
                    // old string, and a row is selected only when the new string has a commander
                    // result.
                    var items = from r in _bankDataDataSouce
                                where (r.OriginalString.ID == oldSourceString.ID ||
                                       r.OriginalString.Value == oldSourceString.Value ||
                                       r.NewString.ID == newSourceString.ID ||
                                       r.NewString.Value == newSourceString.Value)
                                select r;
                    // For example, an old string "ACH DEP" and a new string with ID 9. A row whose
                    // original is "ACH DEP" with ID 0 matches on Value, takes the new string, and
                    // has its original replaced by the old string object. A row that matched only
                    // through NewString.ID 9 keeps its own original.
                    foreach (var item in items)
                    {
                        item.Selected = newSourceString.HasCommanderResult;
                        item.NewString = newSourceString;
                        if (item.OriginalString.ID == oldSourceString.ID ||
                            item.OriginalString.Value == oldSourceString.Value)
                        {
                            item.OriginalString = oldSourceString;
                        }
                        ret = true;
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// When the slot is zero, this creates the form, hooks its save and delete events to the
        /// drop-down reload, shows it modeless and records its handle after Show. While the slot is
        /// nonzero, this handler never creates another form; it only brings the recorded window
        /// forward. Errors are shown to the user and not rethrown.
        /// </summary>
        private void DescriptionTypeSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (ChildFormWindowHandle[(int)ChildHandles.ChildDescriptions] == 0)
                {
                    var frmDescTypeSetup = new DescriptionTypeSetupForm(Criteria,this, _accountFormat);

                    frmDescTypeSetup.SavedData += frmDescTypeSetup_SaveData;
                    frmDescTypeSetup.DeletedData += frmDescTypeSetup_DeleteData;
                    frmDescTypeSetup.Show();

                    ChildFormWindowHandle[(int)ChildHandles.ChildDescriptions] = frmDescTypeSetup.Handle;

                }
                else
                {
                    EvtaNex.Shared.Common.SetForegroundWindow(ChildFormWindowHandle[(int)ChildHandles.ChildDescriptions]);
                }

            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        private void PasswordSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (ChildFormWindowHandle[(int)ChildHandles.ChildPassword] == 0)
                {
                    // Loads the application configuration from the file named by
                    // Messages.ConfigEzBankRecFileName inside Criteria.ConfigFilesLocations. The
                    // processor is disposed when the using block ends, which happens after the
                    // password dialog closes.
                    using (var confBack = new BankReconciliation.Configuration.ConfigProcessorEzBankRecon(
                        Messages.ConfigEzBankRecFileName,
                        Messages.ConfigEzBankRecClient,
                        Messages.ConfigEzBankRecVersion,
                        true))
                    {
                        confBack.Load(
                            System.IO.Path.Combine(
                                Criteria.ConfigFilesLocations,
                                Messages.ConfigEzBankRecFileName));

                        // The cast throws InvalidCastException if Read returns another type. The
                        // catch below reports that like any other error.
                        var prn = new PasswordManagement((BankReconciliationConfigData)confBack.Read());

                        // The handle, parent and dialog are set only when the password form
                        // reports itself open. Otherwise nothing is shown and the slot stays zero.
                        if (prn.IsOpen)
                        {
                            ChildFormWindowHandle[(int) ChildHandles.ChildPassword] = prn.Handle;

                            prn.ParentFormObject = this;

                            // Modal, so this handler and the using block stay open until the
                            // dialog closes.
                            prn.ShowDialog();
                            
                        }
                    }

                }
                else
                {
                    EvtaNex.Shared.Common.SetForegroundWindow(ChildFormWindowHandle[(int)ChildHandles.ChildPassword]);
                }

            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }


        }

        /// <summary>
        /// Same open-once pattern as the description setup. Here, though, ParentFormObject is
        /// assigned after Show, and the child's save and delete events feed UpdateBankDataSource
        /// through the frmPreProcessorSetup handlers.
        /// </summary>
        private void PreProcessorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (ChildFormWindowHandle[(int)ChildHandles.ChildPreprocessor] == 0)
                {

                    var frmPreProcess = new PreProcessorForm(Criteria);

                    frmPreProcess.SavedData += frmPreProcessorSetup_SaveData;
                    frmPreProcess.DeletedData += frmPreProcessorSetup_DeleteData;
                    frmPreProcess.Show();

                    frmPreProcess.ParentFormObject = this;

                    ChildFormWindowHandle[(int)ChildHandles.ChildPreprocessor] = frmPreProcess.Handle;
                }
                else
                {
                    EvtaNex.Shared.Common.SetForegroundWindow(ChildFormWindowHandle[(int)ChildHandles.ChildPreprocessor]);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex,_testMode);
            }

        }
        private void MnuFilterEdit_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($@"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                throw new NotSupportedException(Messages.ExceptionFeatureNotImplemented);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
            finally
            {
                ResetBindingsPreviewData();
            }
        }

        #endregion ControlEvents

        #region HelperFunctions

        /// <summary>
        /// With disableListChange true, RaiseListChangedEvents is off while ResetBindings runs, so
        /// the list's reset notification is not sent and dgvBankData updates only through the
        /// Refresh in the finally block. Pass false to let bound controls receive the reset. Events
        /// are switched back on in both cases.
        /// </summary>
        internal void ResetBindingsBankData(bool disableListChange = true)
        {
            try
            {
                if (disableListChange)
                {
                    _bankDataDataSouce.RaiseListChangedEvents = false;
                }
                _bankDataDataSouce.ResetBindings();

                _bankDataDataSouce.RaiseListChangedEvents = true;

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
            finally
            {
                // Refresh and ResumeLayout run even when the reset throws.
                dgvBankData.Refresh();
                dgvBankData.ResumeLayout();
            }
        }

        /// <summary>
        /// Adds a grid record for this rule and post-processor string unless the list already has a
        /// row with the same rule ID and new string ID. For example, if rule 12 is already paired
        /// with string 40, the call returns false and adds nothing; rule 12 with string 41 appends
        /// a record built by CreateDataGridViewRecord and returns true. rowID and
        /// originalSourceString are used only for the new record, not for the duplicate test.
        /// </summary>
        private bool AnalyseRuleForStringAdd(SelreRioRulesMaster ruleRecord, SortableBindingList<BankDataGridViewRecord> bankDataSource, SqlConnection sqlConn,
            int rowID, SourceString originalSourceString, SourceString postProcessorString)
        {
            Logger.WriteLine($@"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {

                if (bankDataSource.Where(r => r.RuleID == ruleRecord.ID && r.NewString.ID == postProcessorString.ID).Count() != 0)
                {
                    Logger.WriteLine($"Rule already exists for the type {ruleRecord.TransactionType}, string {postProcessorString.Value} combination.");
                    return false;
                }
                else
                {
                    Logger.WriteLine("Rule does not already Exist.  Adding to datasource.");

                    bankDataSource.Add(CreateDataGridViewRecord(sqlConn, originalSourceString, postProcessorString,
                        ruleRecord, rowID));

                    return true;
                }

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }

        }

        private void BankData_ListChanged(object sender, ListChangedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {

                    var index = e.NewIndex;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Builds a record from the cells of one bank grid row, looked up by the names of the
        /// DgvBankDataColumnNames values. A null cell value in any of these columns throws when
        /// ToString or the conversion is called. The old account cell must hold an AccountNumber
        /// for the cast to succeed. Fields not listed keep their defaults.
        /// </summary>
        private EzBankRec.DataModel.Models.BankDataGridViewRecord CopyToRecord(DataGridViewRow row)
        {
            return new BankDataGridViewRecord
            {
                CheckBookID = row.Cells[DgvBankDataColumnNames.CheckBookID.ToString()].Value.ToString(),
                OriginalString = row.Cells[DgvBankDataColumnNames.OrigString.ToString()].Value.ToSourceString(),
                DescrTypeCode = row.Cells[DgvBankDataColumnNames.DescriptionCode.ToString()].Value.ToString(),
                NewString = row.Cells[DgvBankDataColumnNames.NewString.ToString()].Value.ToSourceString(),
                AccountNumber = (AccountNumber)row.Cells[DgvBankDataColumnNames.OldAccNum.ToString()].Value,
                BankRowID = row.Cells[DgvBankDataColumnNames.BankRowID.ToString()].Value.ToString().ToInt(),
                DEX_ROW_ID = row.Cells[DgvBankDataColumnNames.DEX_Row_ID.ToString()].Value.ToString().ToInt(),
            };
        }

        /// <summary>
        /// Counts the rows whose "SELECTED" cell has a formatted value of true; for example, 5 rows
        /// with 2 ticked return 2. The cast throws if that value is not a bool. The column is
        /// looked up by a literal name, not through DgvBankDataColumnNames as CopyToRecord does.
        /// </summary>
        private int CountMarkedRows()
        {
            var marked = 0;
            foreach (DataGridViewRow tmp in dgvBankData.Rows)
            {
                if ((bool)tmp.Cells["SELECTED"].FormattedValue)
                {
                    marked += 1;
                }
            }
            return marked;
        }

        #endregion HelperFunctions
    }
}
