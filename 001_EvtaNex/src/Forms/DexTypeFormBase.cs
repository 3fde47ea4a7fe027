using System;

using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;
using EvtaNex.InterFaces.Forms;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Sql;

namespace EvtaNex.Forms
{
    public partial class DexTypeFormBase : UserControl, IDexTypeForm2, ICallableForm, ICallingForm, IDexTypeFormControls
    {
        #region Fields

        /// <summary>
        /// Backing store for GridDataChanged; the property only reads and writes it and nothing
        /// else in this class acts on it.
        /// </summary>
        public bool _gridDataChanged;
        /// <summary>
        /// Set to true when the user answers Cancel to the save prompt in HandleChanges.
        /// </summary>
        private bool _abortClose;
        /// <summary>
        /// Backing store for Changed; write it through the property so that a false-to-true change
        /// raises OldValueChanged.
        /// </summary>
        private bool _changed;

        /// <summary>
        /// Chooses what PbSave_Click does after a successful save: true closes the control, false
        /// restarts it. EnableDisableControlField sets it to false in both of its branches.
        /// </summary>
        private bool _closeOnSave;
        /// <summary>
        /// Record key passed to the constructor; only the constructor assigns it.
        /// </summary>
        [System.ComponentModel.Description("The string field for the primary key of the record.")]
        [Required(true)] private string _controlCode;
        private bool _dsplyExisting;
        /// <summary>
        /// Result of the last HandleChanges call. FormClosing reads it to decide whether to cancel
        /// the close, and other forms read it through Handled.
        /// </summary>
        private bool _handled;
        private object _lastRrecord;
        /// <summary>
        /// Value a field held when it was last entered or left; OldValue compares a new value
        /// against it to detect an edit.
        /// </summary>
        private object _oldValue;
        /// <summary>
        /// Record buffer shared by all the copy, validate and write methods. Init replaces the
        /// instance from the constructor with a new one of the same type.
        /// </summary>
        private object _recordBuffer;
        /// <summary>
        /// Integer part of the record key passed to the constructor.
        /// </summary>
        [System.ComponentModel.Description("The int field for the primar key of the record.")]
        [Required(false)] private int _trxType;
        /// <summary>
        /// Value passed to the constructor and returned unchanged by WindowHandleType.
        /// </summary>
        [System.ComponentModel.Description("The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.")]
        [Required(true)] private short _windowHandleType;

        /// <summary>
        /// Starts empty. TempControlNumber_Changed compares it with the trimmed control field to
        /// skip reloading the record already shown.
        /// </summary>
        private string _tempControlNumber = string.Empty;


        #endregion

        /// <summary>
        /// Parameterless constructor, used directly and as the first step of the full constructor
        /// through this().
        /// </summary>
        public DexTypeFormBase()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                InitializeComponent();
                // Centers the control on the primary screen's working area. For example, a
                // 1920x1040 working area and the designer size of 570x300 give a location of (675,
                // 370).
                Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                  (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
            }
            catch (Exception e)
            {
                // Failures are logged and rethrown, so a control that failed to build is never
                // returned to the caller.
                SeriLogLogging.WriteLineException(e, ".ctor");
                throw;
            }
        }



        /// <summary>
        /// Runs the parameterless constructor first, so the designer controls exist before any
        /// argument is checked or Init runs.
        /// </summary>
        public DexTypeFormBase(ICriteria criteria, ICallingForm parentFormObject, string controlCode, int trxType, short windowHandleType, IRecordBuffer recordBuffer) : this()
        {
            // Criteria, parent form and buffer are required and throw ArgumentNullException when
            // null; controlCode is not checked and may be null or empty.
            if (criteria == null)
            {
                throw new ArgumentNullException("criteria");
            }

            if (parentFormObject == null)
            {
                throw new ArgumentNullException("parentFormObject");
            }

            if (recordBuffer == null)
            {
                throw new ArgumentNullException("recordBuffer");
            }

            // These assignments must come before Init, which reads Criteria for InitCustomFields
            // and RecordBuffer for the type of the fresh buffer.
            Criteria = criteria;
            ParentFormObject = parentFormObject;
            _controlCode = controlCode;
            _trxType = trxType;
            _windowHandleType = windowHandleType;
            _recordBuffer = recordBuffer;

            Init();
        }
      
        #region <Properties>

        /// <summary>
        /// Window handles of forms this control opens. HandleClose edits the parent's copy of this
        /// array, not this one.
        /// </summary>
        public IntPtr[] ChildFormWindowHandle { get; set; }

       
        /// <summary>
        /// Calling form whose ChildFormWindowHandle array lists this control's handle.
        /// </summary>
        public ICallingForm ParentFormObject { get; set; }

        /// <summary>
        /// Frees this window's handle in the calling form's list of child window handles.
        /// </summary>
        public virtual void HandleClose()
        {
            var handles = ParentFormObject?.ChildFormWindowHandle;
            // Returns when there is no parent array, or when this control has no window handle
            // yet; reading Handle would otherwise create one, and a new handle cannot be in the
            // list.
            if (handles == null || !IsHandleCreated) return;

            // Every slot equal to this handle is reset, duplicates included. For example, [A,
            // this, 0] becomes [A, 0, 0], and a later child can reuse the freed slot.
            for (var i = 0; i < handles.Length; i++)
            {
                if (handles[i] == Handle) handles[i] = IntPtr.Zero;
            }
        }

        #endregion

        #region IDexTypeForm2

        /// <summary>
        /// Compared with the trimmed control field text in TempControlNumber_Changed to detect that
        /// the requested record is already displayed.
        /// </summary>
        public virtual string TempControlNumber
        {
            get { return _tempControlNumber; }
            set { _tempControlNumber = value; }
        }

        #endregion


        #region InterFace



        /// <summary>
        /// Finishes setup after the constructor has stored its arguments. The order matters:
        /// handles are set up first, the change handler is wired before any field is touched, and
        /// InitCustomFields runs last against a cleared form and an empty buffer.
        /// </summary>
        public virtual void Init()
        {


            // Centers again, this time on the screen that holds the control rather than the
            // primary screen, using the same half-difference arithmetic as the constructor.
            Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2,
              (Screen.FromControl(this).WorkingArea.Height - Height) / 2);



            // Subclass hook. The base version throws, so Init fails unless it is overridden.
            SetupChildrenWindowHandles();

            // Only this subscription turns OldValue changes into Changed = true. Field_OnEnter
            // removes it and adds it back around each entry.
            OldValueChanged += OnOldValueChanged;

            // Writes false into the public field named _displayExistingRecord on ParentControl
            // through SetField, not into a field of this class.
            _displayExistingRecord = false;

            // A missing control code shows its error icon beside the lookup button rather than on
            // the text box itself.
            txtContolField.Tag = new Tags()
            {
                RequiredObj = new RequiredProperties()
                {
                    Required = true,
                    ErrorProviderControl = pbLookupContolField
                }
            };

            // The description reports a missing value on its own text box.
            txtDescription.Tag = new Tags()
            {
                RequiredObj = new RequiredProperties()
                {
                    Required = true,
                    ErrorProviderControl = txtDescription
                }
            };

            // The buffer passed to the constructor contributes only its runtime type. The new
            // instance comes from that type's public parameterless constructor, and Activator
            // throws if the type has none.
            var classType = RecordBuffer.GetType();

            _recordBuffer = Activator.CreateInstance(classType);

            // Runs tooltips, colors and drop-box data in that order, so the SetToolTipObjects and
            // SetDropBoxDataSet hooks must be overridden.
            SetDefaults();

            // Clears the new buffer and the form, re-enables the control field and leaves Changed
            // false.
            ClearForm(this);

            // Subclass hook that receives the same criteria stored on this control; the base
            // version throws.
            InitCustomFields(Criteria);
        }

        #endregion

        #region IDexTypeFormControls

        /// <summary>
        /// CallerMemberName passes "_displayExistingRecord" to GetField and SetField, so
        /// ParentControl's type must have a public field with exactly that name; the getter's cast
        /// also needs that field to hold a bool.
        /// </summary>
        [Description("Point to the appropriate Control.")]
        public bool _displayExistingRecord
        {
            get { return (bool)GetField(ParentControl); }
            set { SetField(value, ParentControl); }
        }

        /// <summary>
        /// Root of every reflection lookup done by the text-box properties and the display flag.
        /// </summary>
        [Description("Gets loaded up at construction with the Data Entry Form")]
        public Form ParentControl { get; set; }

        /// <summary>
        /// The getter passes the property name "txtContolField" to GetControl, which searches
        /// ParentControl's control tree depth-first for a control with that Name. It returns null
        /// when nothing matches. The setter assigns a property of the same name on ParentControl.
        /// </summary>
        [Description("Point to the appropriate Control.")]
        public TextBox txtContolField
        {
            get { return (TextBox)GetControl(ParentControl); }
            set { SetControl(value, ParentControl); }
        }

        /// <summary>
        /// ControlTypeText converts this box's text into the integer type passed to the table hooks
        /// and stored in the buffer.
        /// </summary>
        [Description("Point to the appropriate Control.")]
        public TextBox txtControlType
        {
            get { return (TextBox)GetControl(ParentControl); }
            set { SetControl(value, ParentControl); }
        }

        [Description("Point to the appropriate Control.")]
        public TextBox txtDescription
        {
            get { return (TextBox)GetControl(ParentControl); }
            set { SetControl(value, ParentControl); }
        }
        [Description("Point to the appropriate Control.")]
        public TextBox txtDexRowID
        {
            get { return (TextBox)GetControl(ParentControl); }
            set { SetControl(value, ParentControl); }
        }
        #endregion

        #region IDexTypeForm Interface Members

        /// <summary>
        /// SavedData is raised after a successful buffer write, DeletedData after a confirmed
        /// delete, and OldValueChanged drives the change tracking. FormClosed drops every
        /// subscriber of all three.
        /// </summary>
        public event EventHandler DeletedData;
        public event EventHandler OldValueChanged;
        public event EventHandler SavedData;

        public bool Changed
        {
            get { return _changed; }
            set
            {
                var wasChanged = _changed;
                // The field is updated before the event is raised, so when OnOldValueChanged sets
                // Changed to true again from inside the event, wasChanged is already true and the
                // event does not fire a second time.
                _changed = value;

                // Only a change from false to true raises OldValueChanged. Clearing the flag is silent, so
                // ClearChanges and ClearForm never notify listeners.
                if (value && !wasChanged)
                {
                    if (OldValueChanged != null)
                    {
                        OldValueChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Raw text, not trimmed. TempControlNumber_Changed trims it before comparing, while the
        /// empty checks elsewhere test it as it is.
        /// </summary>
        [Description("Gets the value of the ControlField Text.")]
        public virtual string ControlFieldText
        {
            get
            {
                return txtContolField.Text;
            }
        }

        /// <summary>
        /// Converts the control type box's text through Shared.Common.ToInt. The result is the trx
        /// type used for loading, deleting and setting the buffer's ControlType.
        /// </summary>
        [Description("Gets the value of the ControlType Text.  May or may not be used.")]
        public virtual int ControlTypeText
        {
            get
            {
                return Shared.Common.ToInt(txtControlType.Text);
            }
        }

        /// <summary>
        /// Its ConnClass supplies every SQL connection and the SysDatabase name used when a record
        /// is displayed.
        /// </summary>
        public virtual ICriteria Criteria { get; set; }

        /// <summary>
        /// Alias for _displayExistingRecord, so it also reads and writes the field on
        /// ParentControl. True means the shown record was loaded from the table; that locks the
        /// control field and lets delete remove the main record.
        /// </summary>
        public bool DisplayExisting
        {
            get { return _displayExistingRecord; }
            set { _displayExistingRecord = value; }
        }

        /// <summary>
        /// Replacing the provider here changes the errorProvider1 field, so validation and clearing
        /// use the new provider from then on.
        /// </summary>
        public ErrorProvider ErrorProvider
        {
            get { return errorProvider1; }
            set { errorProvider1 = value; }
        }

        public virtual bool GridDataChanged
        {
            get { return _gridDataChanged; }
            set { _gridDataChanged = value; }
        }

        /// <summary>
        /// Read-only view of the last HandleChanges outcome; TempControlNumber_Changed stops early
        /// when it is false.
        /// </summary>
        public bool Handled
        {
            get { return _handled; }
        }

        public virtual object LastRecord
        {
            get { return _lastRrecord; }
        }

        /// <summary>
        /// Compares each new value with the stored one. For example, with "ABC" stored, setting
        /// "ABD" raises OldValueChanged; the handler sets Changed, which raises the event once
        /// more, and then "ABD" is stored. Setting "ABC" again or null raises nothing.
        /// </summary>
        public object OldValue
        {
            get { return _oldValue; }
            set
            {
                // The event fires before _oldValue is updated, so handlers that read OldValue
                // still see the previous value.
                if (value != null && (!value.Equals(_oldValue)))
                {
                    OldValueChanged?.Invoke(this, new EventArgs());
                  
                }

                _oldValue = value;
            }
        }

        /// <summary>
        /// Typed as object; every use casts it to IRecordBuffer, so a buffer that does not
        /// implement that interface fails on its first Clear or assignment.
        /// </summary>
        public virtual object RecordBuffer
        {
            get { return _recordBuffer; }
            set { _recordBuffer = value; }
        }

        /// <summary>
        /// Read-only; only the constructor sets the value.
        /// </summary>
        public virtual short WindowHandleType
        {
            get { return _windowHandleType; }
        }

        #endregion

        #region IDexTypeFormControls Members

        /// <summary>
        /// Each of these setters replaces the designer field itself, so ClearForm, validation and
        /// the save and delete logic all act on the replacement control.
        /// </summary>
        public Button Cancel_Button
        {
            get { return pbCancel; }
            set { pbCancel = value; }
        }

        public Button Clear_Button
        {
            get { return pbClear; }
            set { pbClear = value; }
        }

        public Label ControlFieldLabel
        {
            get { return lblControlField; }
            set { lblControlField = value; }
        }

        public TextBox ControlFieldTextBox
        {
            get { return txtContolField; }
            set { txtContolField = value; }
        }

        public Button Delete_Button
        {
            get { return pbDelete; }
            set { pbDelete = value; }
        }

        public Label DescriptionFieldLabel
        {
            get { return lblDescription; }
            set { lblDescription = value; }
        }

        public TextBox DescriptionTextBox
        {
            get { return txtDescription; }
            set { txtDescription = value; }
        }

        /// <summary>
        /// Reads and writes the size of the user control itself.
        /// </summary>
        public System.Drawing.Size FormSize
        {
            get { return Size; }
            set { Size = value; }
        }

        public GroupBox GBHiddenFields
        {
            get { return gbHiddenFields; }
            set { gbHiddenFields = value; }
        }

        public Button LookupButton
        {
            get { return pbLookupContolField; }
            set { pbLookupContolField = value; }
        }

        public Button Save_Button
        {
            get { return pbSave; }
            set { pbSave = value; }
        }

        /// <summary>
        /// Despite its name, it returns and replaces the table layout panel that holds every
        /// designer panel.
        /// </summary>
        public TableLayoutPanel TabControl
        {
            get { return tableLayoutPanel1; }
            set { tableLayoutPanel1 = value; }
        }

        /// <summary>
        /// Maps to the control's Text property.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public Button VcrButtonFirst
        {
            get { return pbFirst; }
            set { pbFirst = value; }
        }

        public Button VcrButtonLast
        {
            get { return pbLast; }
            set { pbLast = value; }
        }

        public Button VcrButtonNext
        {
            get { return pbNext; }
            set { pbNext = value; }
        }

        public Button VcrButtonPrev
        {
            get { return pbPrevious; }
            set { pbPrevious = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hook asked by TempControlNumber_Changed whether unsaved work exists. The base returns
        /// false, so the base flow never shows the save prompt there.
        /// </summary>
        public virtual bool changed(object[] args)
        {
            return false;
        }

        /// <summary>
        /// Clearing goes through the property, so no event fires.
        /// </summary>
        public virtual void ClearChanges()
        {
            Changed = false;
        }

        /// <summary>
        /// Clears each top-level control and then, through ClearControlErrorProvider, every nested
        /// child, so error icons set on controls inside panels are removed as well.
        /// </summary>
        public virtual void ClearErrorProviderObjects()
        {
            foreach (Control c in Controls)
            {
                errorProvider1.SetError(c, string.Empty);
                ClearControlErrorProvider(c);
            }
        }

        /// <summary>
        /// Resets the buffer, the error icons and the controls directly under parent, then unlocks
        /// the control field. Nested controls are not visited by the three loops.
        /// </summary>
        public virtual void ClearForm(Control parent)
        {
            try
            {
                // A null buffer is skipped. A non-null buffer must implement IRecordBuffer or the
                // cast throws, and ClearForm logs and rethrows that exception.
                if (_recordBuffer != null)
                {
                    ((IRecordBuffer)_recordBuffer).Clear(); //this is iffy. 
                }

                ClearErrorProviderObjects();

                // Buttons whose name contains "Lookup" stop causing validation and leave the tab
                // order, so clicking one does not validate the focused field first. The type check
                // is exact, so classes derived from Button are skipped.
                foreach (Control c in parent.Controls)
                {
                    if (c.GetType() == typeof(Button) && c.Name.Contains("Lookup"))
                    {
                        c.CausesValidation = false;
                        c.TabStop = false;
                    }
                }

                // The exact type comparison skips classes derived from TextBox, so their text is
                // kept.
                foreach (Control c in parent.Controls)
                {
                    if (c.GetType() == typeof(TextBox))
                    {
                        c.Text = string.Empty;
                    }
                }

                // Re-enables controls that displaying an existing record may have disabled; the
                // same exact-type rule applies.
                foreach (Control c in parent.Controls)
                {
                    if (c.GetType() == typeof(TextBox) || c.GetType() == typeof(Button) || c.GetType() == typeof(ComboBox))
                    {
                        c.Enabled = true;
                    }
                }

                // Also resets _closeOnSave and calls the EnableOtherControlObjects hook, which
                // must be overridden or ClearForm throws.
                EnableDisableControlField(true);

                // Goes last so that any change events raised by clearing the text boxes cannot
                // leave the form marked as edited.
                Changed = false;

            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ClearForm");
                throw;
            }
        }

        /// <summary>
        /// Subclass hook meant to copy the form's values into the buffer; DisplayExistingRecord
        /// calls it for a code not found in the table.
        /// </summary>
        [ExtendedDebug(true, false)]
        [Description("Replace Type Form with your Formname Type")]
        public virtual void CopyFromForm<T>(T form)
        {

            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The exception is caught only to be logged and rethrown. Its message names the
                // method one frame up the stack, which is the caller (for example
                // DisplayExistingRecord), not CopyFromForm itself.
                throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "CopyFromForm");
                throw;
            }

        }

        /// <summary>
        /// Hook that loads a row object returned by TableDataGet into the buffer.
        /// </summary>
        public virtual void CopyFromTable(object table)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Hook that pushes buffer values into the form's controls; it follows CopyFromTable when
        /// an existing record is shown.
        /// </summary>
        public virtual void CopyToForm<T>(T form)
        {

            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {

                throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "CopyToForm");
                throw;
            }
        }

        /// <summary>
        /// Hook that builds the row object from the buffer. The delete path calls it once for each
        /// table operation.
        /// </summary>
        public virtual object CopyToTable()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Hook called when unsaved input for a code without a stored record is discarded.
        /// </summary>
        public virtual bool DeleteNotes()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Loads the stored record for the key when one exists, otherwise treats the form's content
        /// as a new record. Other methods rely on the flags it leaves behind: DisplayExisting, the
        /// lock on the control field, and Changed.
        /// </summary>
        public virtual void DisplayExistingRecord(string controlCode, int trxType)
        {

            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                {
                    sqlConn.Open();
                    // Record reads run against the system database named in the connection
                    // settings, whatever database the connection opened with.
                    sqlConn.ChangeDatabase(Criteria.ConnClass.SysDatabase);

                    // The existence check and the read use the same open connection, so both see
                    // the same database.
                    if (TableDataExists(Criteria.ConnClass, sqlConn, controlCode, trxType))
                    {
                        object table = TableDataGet(Criteria.ConnClass, sqlConn, controlCode, trxType);

                        // Order matters: the table row fills the buffer, the buffer fills the
                        // form, PopulateWindow copies the trimmed description back into the
                        // buffer, and then the line items load.
                        CopyFromTable(table);

                        CopyToForm<DexTypeFormBase>(this);

                        PopulateWindow();

                        PopulateLineItemsGrid(controlCode, null);

                        

                        // Marks the record as existing and locks its key, then clears Changed last
                        // so that loading does not count as an edit.
                        DisplayExisting = true;
                        EnableDisableControlField(false);
                        ClearChanges();
                    }
                    else
                    {
                        // No stored row: the form's current content is captured into the buffer as
                        // a new record and the key stays editable.
                        DisplayExisting = false;

                        CopyFromForm<DexTypeFormBase>(this);

                        EnableDisableControlField(true);
                    }
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "DisplayExistingRecord");
                throw;
            }
        }

        /// <summary>
        /// Locks or unlocks the key field and its lookup button together, so a displayed record's
        /// key cannot be edited or looked up again. Both branches reset _closeOnSave to false.
        /// </summary>
        public virtual void EnableDisableControlField(bool enabled)
        {
            if (enabled)
            {
                _closeOnSave = false;
                txtContolField.Enabled = true;
                txtContolField.ReadOnly = false;
                pbLookupContolField.Enabled = true;

            }
            else
            {
                _closeOnSave = false;
                txtContolField.Enabled = false;
                txtContolField.ReadOnly = true;
                pbLookupContolField.Enabled = false;
            }

            // Lets the subclass enable or disable its own controls in step with the key field; the
            // base hook throws.
            EnableOtherControlObjects(enabled);

        }


        /// <summary>
        /// The base version throws, and it is reached from ClearForm and DisplayExistingRecord, so
        /// every working subclass overrides it.
        /// </summary>
        public virtual void EnableOtherControlObjects(bool enabled)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Asks whether to save pending changes and returns whether the caller may go on. Yes
        /// returns the save result, No discards the input and returns true, and Cancel returns
        /// false.
        /// </summary>
        public virtual bool HandleChanges()
        {
            DialogResult result;

            result = MessageBox.Show(Messages.SaveRecord,
              Messages.CaptionSave,
              MessageBoxButtons.YesNoCancel,
              MessageBoxIcon.Question);
            
            // A failed save leaves the form open on the Save button so that the user can correct
            // the input.
            if (result == DialogResult.Yes)
            {
                if (SaveRecord())
                {
                    _handled = true;
                }
                else
                {
                    _handled = false;
                    pbSave.Focus();
                }
            }
            else if (result == DialogResult.No)
            {
                // Discarding a new, unsaved record with a code entered calls DeleteNotes; a record
                // loaded from the table keeps its notes.
                if (!string.IsNullOrEmpty(ControlFieldText) && !_displayExistingRecord)
                {

                    DeleteNotes();

                }
                _handled = true;
            }
            else
            {
                // Cancel, including closing the dialog box, keeps the user on the form and sets
                // _abortClose.
                pbSave.Focus();
                _handled = false;
                _abortClose = true;
            }

            return _handled;
        }

        /// <summary>
        /// Record navigation handlers; the base versions throw and must be overridden before the
        /// buttons are used.
        /// </summary>
        public virtual void PbFirst_Click(object sender, EventArgs e)
        {


            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        public virtual void pbLast_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        public virtual void pbNext_Click(object sender, EventArgs e)
        {

            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        public virtual void pbPrevious_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// DisplayExistingRecord calls it with the control code and a null frm, so an override must
        /// accept a null form.
        /// </summary>
        [Description("Replace Form Type with your Formname Type")]
        public virtual void PopulateLineItemsGrid(string controlCode, IDexTypeForm2 frm)
        {


            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Copies the description into the buffer by calling the Validated handler directly.
        /// Running it after CopyToForm keeps the buffer's ControlDesc equal to the trimmed text.
        /// </summary>
        public virtual void PopulateWindow()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TxtDescription_Validated(txtDescription, new CancelEventArgs());
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "PopulateWindow");
                throw;
            }
        }

        /// <summary>
        /// Checks each direct child of this control whose name starts with "txt" and whose Tag is a
        /// Tags marked Required. It returns false if any of them is empty.
        /// </summary>
        public virtual bool Required()
        {
            var result = true;

            foreach (Control control in Controls)
            {
                // The Tag type check is exact, so tags of a class derived from Tags are ignored.
                if (control.Name.StartsWith("txt") && control.Tag != null)
                    if (control.Tag.GetType() == typeof(Tags))
                        if (((Tags)control.Tag).RequiredObj != null)
                            if (((Tags)control.Tag).RequiredObj.Required)
                            {
                                if (string.IsNullOrEmpty(control.Text))
                                {
                                    if (((Tags)control.Tag).RequiredObj.ErrorProviderControl != null)
                                    {
                                        errorProvider1.SetError(((Tags)control.Tag).RequiredObj.ErrorProviderControl, Messages.RequiredFields);
                                    }

                                    // The loop does not stop at the first gap, so every empty
                                    // required field gets its error marker in one pass.
                                    result = false;
                                }
                            }
            }

            return result;
        }

        /// <summary>
        /// Returns the form to a blank state after save, cancel or delete: clears the controls and
        /// the buffer, reloads the drop-down data through its hook, and resets Changed.
        /// </summary>
        public virtual void RestartForm()
        {
            ClearForm(this);
            ((IRecordBuffer)RecordBuffer).Clear();
            SetDropBoxDataSet();


            Changed = false;
        }

        public virtual bool SaveLineItems(SqlConnection sqlConn)
        {


            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Returns true only when validation passes and the buffer write succeeds. A failed write
        /// is reported to the user and returns false, while unexpected errors elsewhere are logged
        /// and rethrown.
        /// </summary>
        public virtual bool SaveRecord()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Any missing required field stops the save before the table write.
                if (!ValidateChanges())
                {
                    if (MessageBox.Show(Messages.RequiredFields, Messages.CaptionWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        pbSave.Focus();
                        return false;
                    }
                }
                else if (string.IsNullOrEmpty(ControlFieldText))
                {
                    ValidateChanges();
                    pbSave.Focus();
                    return false;
                }

                try
                {
                    // The subclass writes the buffer. SavedData is raised only when that write
                    // returns without an exception.
                    TableWriteBufferRecord();

                    if (SavedData != null)
                    {
                        SavedData(this, new EventArgs());
                    }


                }
                catch (Exception exc)
                {
                    // After a failed write the buffer's ControlCode is re-synced from the control
                    // field. If the form still counts as changed and that code exists in the
                    // table, the stored record is reloaded, and then the changes are cleared.
                    TxtContolField_Validated(ControlFieldText, new EventArgs());
             
                    ClearChanges();
                    MessageBox.Show(exc.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    
                    return false;
                }

                // Callers such as HandleChanges and PbSave_Click treat true as permission to close
                // or restart the form.
                return true;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "SaveRecord");
                throw;
            }
        }


        /// <summary>
        /// Switches the form to another record key taken from the event and guards unsaved work on
        /// the current one first.
        /// </summary>
        [ExtendedDebug(true, false)]
        [Description("Replace the [Form frm = e.Form as Form;] with DexTypeForm2 frm = e.Form as DexTypeForm2; with your form type")]
        public virtual void TempControlNumber_Changed(object sender, TempControl2EventArgs e)
        {
            // The event's form is cast with as, so a form that is not an IDexTypeForm2 makes the
            // following access throw.
            IDexTypeForm2 form = e.Form as IDexTypeForm2;
            TextBox txt = form.txtDescription;

            // With no code entered there is nothing to protect, so the requested record is shown
            // at once.
            if (string.IsNullOrEmpty(ControlFieldText)) { DisplayExistingRecord(e.ControlField, e.TrxType); return; }

            // The same code (after trimming) and the same type mean the record is already shown,
            // so nothing is reloaded.
            if (TempControlNumber == ControlFieldText.Trim()
                && e.TrxType == ControlTypeText) { return; }

            // When the changed hook reports unsaved work, the user is prompted, and answering
            // Cancel or a failed save stops the switch.
            if (changed(new object[]{e.ControlField, e.TrxType, e.Form}))
            {
                HandleChanges();

                if (form.Handled == false) { return; }
            }
            else
            {
                // Without pending work, a new record that has a code but was never stored has its
                // notes removed before the switch.
                if (!string.IsNullOrEmpty(form.txtContolField.Text) && !form._displayExistingRecord)
                {
                    DeleteNotes();
                }
            }

            // Reached only when the current record has been saved, discarded or was never edited.
            DisplayExistingRecord(e.ControlField, e.TrxType);

        }

        /// <summary>
        /// Rebuilds all error markers from scratch and returns false when any required value is
        /// missing.
        /// </summary>
        public virtual bool ValidateChanges()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                bool RequiredMissing = false;

                // Old markers are cleared first, so only the current gaps stay marked.
                errorProvider1.Clear();
                ClearErrorProviderObjects();

                // The key's marker goes on the lookup button, matching the error control set on
                // its tag in Init.
                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    errorProvider1.SetError(pbLookupContolField, Messages.RequiredFields);
                    RequiredMissing = true;
                }
                // Required still runs when the key is missing, so every gap is shown together.
                if (!Required())
                {
                    RequiredMissing = true;
                }

                return !RequiredMissing;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ValidateChanges");
                throw;
            }
        }

        /// <summary>
        /// Runs exactly the same checks as ValidateChanges, and SaveRecord does not call it.
        /// </summary>
        public virtual bool ValidateCoreFields()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                bool RequiredMissing = false;

                errorProvider1.Clear();
                ClearErrorProviderObjects();

                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    errorProvider1.SetError(pbLookupContolField, Messages.RequiredFields);
                    RequiredMissing = true;
                }
                if (!Required())
                {
                    RequiredMissing = true;
                }

                return !RequiredMissing;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ValidateCoreFields");
                throw;
            }
        }


        /// <summary>
        /// Filters each typed character while the control field is edited.
        /// </summary>
        public virtual void TxtContolField_KeyPress(object sender, KeyPressEventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            //Restriction on the input while typing; Disallow obnoxious charaters.
            try
            {
                // The pattern allows one or more ASCII letters, digits, underscores, hyphens or
                // spaces. The 30 is the same limit that KeyDown applies to pasted text.
                Shared.Common.HandleGPTextField(sender, e, 30, new Regex("^[0-9a-zA-Z_\\- ]+$"), true);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtContolField_KeyPress");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Storing the text on leave compares it with the value recorded on entry, and a difference
        /// marks the form Changed through the event chain.
        /// </summary>
        public virtual void TxtContolField_Leave(object sender, EventArgs e)
        {

            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox Control = sender as TextBox;

                OldValue = Control.Text;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtContolField_Leave");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Pushes the control field into the buffer and, when the form is marked changed and the
        /// code exists in the table, loads the stored record. Errors are shown to the user, not
        /// rethrown.
        /// </summary>
        public virtual void TxtContolField_Validated(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The type is read before anything else so that the existence check, the read and
                // the display all use the same value.
                int type = ControlTypeText;

                ((IRecordBuffer)RecordBuffer).ControlCode = ControlFieldText;

                // The buffer's ControlCode is set before this check, so an empty field also
                // empties the buffer's code.
                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    return;
                }

                // Without pending edits nothing is loaded; ClearForm, RestartForm and
                // DisplayExistingRecord all leave Changed false.
                if (this.Changed)
                {
                    using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                    {
                        if (TableDataExists(Criteria.ConnClass, sqlConn, ControlFieldText, type))
                        {
                            object table = TableDataGet(Criteria.ConnClass, sqlConn, ControlFieldText, type);
                            CopyFromTable(table);

                            // DisplayExistingRecord opens its own connection and reads the row
                            // again, then locks the key and clears Changed.
                            DisplayExistingRecord(ControlFieldText, type);//This has to do with Trx Types.  Releveant to this form but not others.

                            PopulateWindow();
                            ClearChanges();
                            ClearErrorProviderObjects();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtContolField_Validated");
                MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does nothing here; an override can set e.Cancel to keep focus in the control field.
        /// </summary>
        public virtual void TxtContolField_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Records the entry value without marking the form changed, because Field_OnEnter detaches
        /// the change handler while it stores the value.
        /// </summary>
        public virtual void TxtControlField_Enter(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox c = sender as TextBox;

                Field_OnEnter(c.Text);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtControlField_Enter");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Handles three keyboard actions in turn: Ctrl+L opens the lookup, paste is checked, and
        /// select-all is handled.
        /// </summary>
        public virtual void TxtControlField_KeyDown(object sender, KeyEventArgs e)
        {

            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // CTL-L fires the Lookup grid;
                HandleCtrlL(sender, new LookupButtonEventArgs
                {
                    KeyEventArgs = e,
                    LookupButton = pbLookupContolField,
                    LookupCriteria = ((TextBox)sender).Text.Trim()
                });

                // Pasted text is checked against the same pattern as typed keys, with the same
                // 30-character limit.
                Shared.Common.HandleCopyPaste(sender, e, new Regex("^[0-9a-zA-Z_\\- ]+$"), true, 30);

                // Exceptions from any of the three helpers are logged and shown without
                // rethrowing, so a key press never ends the process.
                Shared.Common.HandleSelectAll(sender, e);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtControlField_KeyDown");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Same entry capture as the control field, so later edits to the description mark the form
        /// changed when it is left.
        /// </summary>
        public virtual void TxtDescription_Enter(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox Control = sender as TextBox;

                Field_OnEnter(Control.Text);

            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtDescription_Enter");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Comparing the leave value with the entry value is what marks an edited description.
        /// </summary>
        public virtual void TxtDescription_Leave(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox Control = sender as TextBox;

                OldValue = Control.Text;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TxtDescription_Leave");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Stores the trimmed description in the buffer. PopulateWindow calls this directly, so
        /// exceptions here are rethrown to that caller.
        /// </summary>
        public virtual void TxtDescription_Validated(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlDesc = DescriptionTextBox.Text.Trim();
            }
            catch (Exception e1)
            {
                SeriLogLogging.WriteLineException(e1, "TxtDescription_Validated");
                throw;
            }
        }

        public virtual void txtDescription_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Stores the text directly through OldValue with the change handler attached; if it
        /// differs from the last recorded value, the form becomes Changed.
        /// </summary>
        private void txtControlType_Enter(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                TextBox Control = sender as TextBox;

                OldValue = Control.Text;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "txtControlType_Enter");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// The leave value is compared with the last recorded value in the same way as for the
        /// other fields.
        /// </summary>
        private void txtControlType_Leave(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                TextBox Control = sender as TextBox;

                OldValue = Control.Text;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "txtControlType_Leave");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Stores ControlTypeText in the buffer as the integer type.
        /// </summary>
        private void txtControlType_Validated(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlType = ControlTypeText;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "txtControlType_Validated");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Drops all event subscribers and frees this window's slot in the parent's handle list.
        /// </summary>
        public virtual void DexTypeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Setting the events to null releases the subscriber delegates held by this
                // control once it is closed.
                if (SavedData != null)
                {
                    SavedData = null;
                }

                if (DeletedData != null)
                {
                    DeletedData = null;
                }

                if (OldValueChanged != null)
                {
                    OldValueChanged = null;
                }

                // Runs after the events are cleared; HandleClose itself returns when there is no
                // parent list or no handle.
                HandleClose();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "DexTypeForm_FormClosed");
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the form open when there are unsaved changes and the user cancels the prompt or
        /// the save fails.
        /// </summary>
        public virtual void DexTypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Without changes the close goes ahead with no prompt.
                if (Changed)
                {
                    HandleChanges();
                }
                else
                {
                    return;
                }

                // _handled holds the result of the HandleChanges call just made, so false here
                // means Cancel or a failed save.
                if (!_handled)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "DexTypeForm_FormClosing");
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Uninherited interface members

        /// <summary>
        /// UserControl has no Close of its own, so this virtual method is the close used by
        /// PbCancel_Click and PbSave_Click; the base version throws.
        /// </summary>
        public virtual void Close()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Discards the current input without asking and closes.
        /// </summary>
        public virtual void PbCancel_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (!string.IsNullOrEmpty(ControlFieldText) && _displayExistingRecord)
                {
                    //Not Working as Intended.
                }

                // The form and buffer are reset before Close runs, so nothing pending remains
                // whatever Close does.
                RestartForm();

                Close();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "PbCancel_Click");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Clears the form at once without asking, even when there are unsaved changes.
        /// </summary>
        public virtual void PbClear_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                ClearForm(this);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "PbClear_Click");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Deletes the current record after confirmation, refusing when related data exists, and
        /// then resets the form and raises DeletedData.
        /// </summary>
        public virtual void PbDelete_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // An empty, unchanged form has nothing to delete, so it is only cleared.
                if ((string.IsNullOrEmpty(ControlFieldText)) && !this.Changed)
                {
                    ClearForm(this);
                    return;
                }

                // Answering No leaves the form and the tables untouched.
                if (MessageBox.Show(string.Format("{0} ", Messages.AreYouSureDelete),
                    Messages.CaptionResponseRequired, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                    {
                        // Related rows are removed only when the related-data check finds none.
                        // Otherwise the exception thrown below aborts the delete before any line
                        // item or main record is removed, and the user sees its message.
                        if (!TableDataRelatedTablesExists(Criteria.ConnClass, sqlConn, ControlFieldText, ControlTypeText))
                        {
                            TableRelatedDeleteRecord(Criteria.ConnClass, sqlConn, CopyToTable());
                        }
                        else
                        {
                            throw new Exception(string.Format(Messages.ExceptionDeleteAbortedParm1, Messages.DueToExistingData));
                        }
                    }

                    // Line items are deleted for any non-empty code, but the main record only when
                    // it was loaded from the table, since a new record has no stored row.
                    if (!string.IsNullOrEmpty(ControlFieldText))
                    {
                        using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                        {
                            TableDeleteLineItems(Criteria.ConnClass, sqlConn, CopyToTable());
                            if (this._displayExistingRecord)
                            {
                                TableDeleteRecord(Criteria.ConnClass, sqlConn, CopyToTable());
                            }
                        }
                    }

                    // Subscribers are notified before the reset, so the control field still holds
                    // the deleted record's code when they run.
                    if (DeletedData != null)
                    {
                        DeletedData(this, new EventArgs());
                    }

                    // After the reset, the Validated handler re-syncs the buffer's ControlCode
                    // with the cleared field.
                    RestartForm();

                    TxtContolField_Validated(txtContolField, new EventArgs());



                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "PbDelete_Click");
                MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets Ctrl+L trigger the lookup while the lookup button itself has focus.
        /// </summary>
        public virtual void PbLookupContolField_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // KeyData must equal exactly Ctrl+L, so an extra Shift or Alt does not trigger it.
                if (e.KeyData == (Keys.L | Keys.Control))
                {
                    PbLookupControlField_Click(pbLookupContolField, new KeyEventArgs(e.KeyData));
                }
            }
            catch (Exception ex)
            {
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Opens the lookup for the control code; the base version throws, so Ctrl+L fails until it
        /// is overridden.
        /// </summary>
        public virtual void PbLookupControlField_Click(object sender, EventArgs e)
        {

            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Saves, then either closes or resets the form for the next record, depending on
        /// _closeOnSave.
        /// </summary>
        public virtual void PbSave_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (SaveRecord())
                {
                    // A failed save does neither, so the entered data stays on screen for
                    // correction.
                    if (_closeOnSave)
                    {
                        Close();
                    }
                    else
                    {
                        // After the reset, the Validated handler re-syncs the buffer's ControlCode
                        // with the cleared field.
                        RestartForm();
                        TxtContolField_Validated(txtContolField, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "PbSave_Click");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        #endregion

        #region Uninherited Methods

        /// <summary>
        /// Clears the error on c and on all of its descendants, recursing depth-first. A null
        /// control is ignored.
        /// </summary>
        public virtual void ClearControlErrorProvider(Control c)
        {

            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (c == null) { return; }

                errorProvider1.SetError(c, String.Empty);

                foreach (Control control in c.Controls)
                {
                    ClearControlErrorProvider(control);
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ClearControlErrorProvider");

                throw;
            }
        }

        /// <summary>
        /// Records a field's entry value as OldValue without marking the form changed.
        /// </summary>
        public virtual void Field_OnEnter(object value)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The handler is removed so that storing the entry value cannot set Changed. The
                // finally block adds it back even on failure, so exactly this one subscription
                // stays in place.
                OldValueChanged -= OnOldValueChanged;

                OldValue = value;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Field_OnEnter");
                throw;
            }
            finally
            {
                OldValueChanged += OnOldValueChanged;
            }
        }

        /// <summary>
        /// Searches depth-first for the first control whose Name equals the calling property's
        /// name. Each child is tested before its own children are searched, so at any level a
        /// direct match wins over a deeper one.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual object GetControl(Control parentControl, [CallerMemberName]string callerName = "")
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                object value = null;

                foreach (System.Windows.Forms.Control item in parentControl.Controls)
                {
                    if (item.Name == callerName)
                    {
                        return item;
                    }
                    else
                    {
                        var found = GetControl(item, callerName);

                        if (found != null) { return found; }
                    }
                }

                // Reached only when no control in the tree has the name, so callers get null.
                return value;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "GetControl");
                throw;
            }
        }

        /// <summary>
        /// Reads a public instance field named after the calling member from ParentControl's
        /// runtime type. If no such field exists, GetField returns null and the call throws; the
        /// exception is logged and rethrown.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual object GetField(Control parentControl, [CallerMemberName]string callerName = "")
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                return parentControl.GetType().GetField(callerName).GetValue(parentControl);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "GetField");
                throw;
            }
        }

        /// <summary>
        /// Hook for fetching the last record; the base version throws.
        /// </summary>
        public virtual object GetLastRecord()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Last step of Init for subclass-specific controls; the base version throws.
        /// </summary>
        public virtual void InitCustomFields(ICriteria criteria)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Shows the record picked in a lookup. ControlType must be a boxed int for the unboxing
        /// cast; any error is logged and shown, not rethrown.
        /// </summary>
        public virtual void LookupControlCodeSelected(object sender, LookupSelectedEventArgs e)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                DisplayExistingRecord((string)e.ControlCode, (int)e.ControlType);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "LookupControlCodeSelected");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Applies the theme background to the control itself; SetDefaults calls it between
        /// tooltips and drop-box data.
        /// </summary>
        public virtual void SetColors()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                BackColor = Themes.FormBackGroundColor;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "SetColors");
                throw;
            }
        }

        /// <summary>
        /// Assigns the public property named after the calling member on ParentControl's type. When
        /// no such property exists, nothing is changed and no error is raised.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual void SetControl(object value, Control parentControl, [CallerMemberName]string callerName = "")
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                var property = parentControl.GetType().GetProperty(callerName);

                // Convert.ChangeType converts the value to the property's declared type before it
                // is assigned.
                if (property != null) { property.SetValue(parentControl, Convert.ChangeType(value, property.PropertyType)); }

            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "SetControl");
                throw;
            }
        }

        /// <summary>
        /// Order: tooltips, theme colors, then drop-down data; a failure in any step is logged and
        /// rethrown to Init.
        /// </summary>
        public virtual void SetDefaults()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                SetToolTips();
                SetColors();
                SetDropBoxDataSet();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "SetDefaults");
                throw;
            }
        }

        /// <summary>
        /// Loads drop-down data. Called from both SetDefaults and RestartForm, so each reset
        /// reloads it.
        /// </summary>
        public virtual void SetDropBoxDataSet()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Writes a public field named after the calling member on ParentControl, converting the
        /// value to the field's type. A missing field is skipped without error.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual void SetField(object value, Control parentControl, [CallerMemberName]string callerName = "")
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var field = parentControl.GetType().GetField(callerName);

                if (field != null) { field.SetValue(parentControl, Convert.ChangeType(value, field.FieldType)); }

            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "SetField");
                throw;
            }
        }

        public virtual void SetToolTipObjects()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// A tip appears after 1000 ms, stays for 5000 ms, and takes 500 ms to move between
        /// controls. ShowAlways shows tips even when the form is not active.
        /// </summary>
        public virtual void SetToolTips()
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                toolTip1.AutoPopDelay = 5000;
                toolTip1.InitialDelay = 1000;
                toolTip1.ReshowDelay = 500;
                toolTip1.ShowAlways = true;

                // The timing is set first, so the tips that the subclass registers use these
                // delays.
                SetToolTipObjects();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "SetToolTips");
                throw;
            }
        }

        /// <summary>
        /// First step of Init; the base version throws, so every subclass must override it.
        /// </summary>
        public virtual void SetupChildrenWindowHandles()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Existence check for the key and type, used by DisplayExistingRecord and the control
        /// field's Validated handler.
        /// </summary>
        public virtual bool TableDataExists(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Returns the row object that CopyFromTable loads into the buffer.
        /// </summary>
        public virtual object TableDataGet(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Navigation reads for the first, last, next and previous record; the base versions throw.
        /// </summary>
        public virtual void TableDataGetFirst(IConnection connClass, SqlConnection sqlConn)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        public virtual void TableDataGetLast(IConnection connClass, SqlConnection sqlConn)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        public virtual void TableDataGetNext(IConnection connClass, SqlConnection sqlConn)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        public virtual void TableDataGetPrevious(IConnection connClass, SqlConnection sqlConn)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Returning true blocks the delete with an error message; false lets related rows be
        /// removed first.
        /// </summary>
        public virtual bool TableDataRelatedTablesExists(IConnection connClass, SqlConnection sqlConn, string controlFieldText, int controlTypeText)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Called for any non-empty code during a delete, before the main record is removed.
        /// </summary>
        public virtual void TableDeleteLineItems(IConnection connClass, SqlConnection sqlConn, object table)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Called only when the record being deleted was loaded from the table.
        /// </summary>
        public virtual void TableDeleteRecord(IConnection connClass, SqlConnection sqlConn, object table)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Removes related rows after the related-data check finds none, before the line items and
        /// the main record.
        /// </summary>
        public virtual void TableRelatedDeleteRecord(IConnection connClass, SqlConnection sqlConn, object v)
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Writes the buffer to the table; any exception it throws makes SaveRecord report the
        /// error and return false.
        /// </summary>
        public virtual void TableWriteBufferRecord()
        {
            throw new NotImplementedException("Override this method: " + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// The components container owns the error provider and the tooltip, so disposing it
        /// releases both before the base control is disposed.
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

        #region Changed TempControlField

        /// <summary>
        /// Shows the record chosen in another window. The first argument is converted to the
        /// integer type; errors are logged and rethrown.
        /// </summary>
        public virtual void ControlCodeSelectedRecord(object sender, ControlCodeSelectedEventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                DisplayExistingRecord(e.ID, Shared.Common.ToInt(e.Args[0]));
            }
            catch(Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "ControlCodeSelectedRecord");
                throw;
            }
        }

        #endregion

        #region <Private Methods>

        /// <summary>
        /// Clicks the lookup button when L is pressed with Control as the only modifier.
        /// Ctrl+Shift+L, for example, does nothing.
        /// </summary>
        public virtual void HandleCtrlL(object sender, LookupButtonEventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {

                if ((Keys.L == e.KeyEventArgs.KeyCode) &&
                   (Keys.Control == e.KeyEventArgs.Modifiers))
                {
                    e.LookupButton.PerformClick();
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "HandleCtrlL");
                throw;
            }
        }

        /// <summary>
        /// Target of the OldValueChanged subscription: marks the form edited and clears all error
        /// icons, so old validation markers disappear as soon as the user changes something.
        /// </summary>
        public virtual void OnOldValueChanged(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                Changed = true;
                ClearErrorProviderObjects();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "OnOldValueChanged");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        #endregion
    }
}
