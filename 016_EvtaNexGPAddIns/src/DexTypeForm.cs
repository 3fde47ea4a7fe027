using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.CustomControls;
using EvtaNex.EventArgz;
using EvtaNex.GPAddIns.Properties;
using EvtaNex.InterFaces;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Validations;
using Abs = EvtaNex.Abstracts;
using RequiredProperties = EvtaNex.Validations.RequiredProperties;
using Keys = System.Windows.Forms.Keys;

namespace EvtaNex.GPAddIns
{
    /// <summary>
    /// Class DexTypeForm.
    /// Implements the <see cref="Microsoft.Dexterity.Shell.DexUIForm" />
    /// Implements the <see cref="EvtaNex.InterFaces.IDexTypeForm" />
    /// Implements the <see cref="EvtaNex.InterFaces.ICallableForm" />
    /// </summary>
    /// <seealso cref="Microsoft.Dexterity.Shell.DexUIForm" />
    /// <seealso cref="EvtaNex.InterFaces.IDexTypeForm" />
    /// <seealso cref="EvtaNex.InterFaces.ICallableForm" />
    public abstract class DexTypeForm : Microsoft.Dexterity.Shell.DexUIForm, ICallingForm, ICallableForm, IDexTypeForm
    {
        #region "Events and delegates"

        /// <summary>
        /// Occurs when [saved data].
        /// </summary>
        public event EventHandler SavedData;

        /// <summary>
        /// Occurs when [deleted data].
        /// </summary>
        public event EventHandler DeletedData;

        /// <summary>
        /// Occurs when [old value changed].
        /// </summary>
        public event EventHandler OldValueChanged;

        #endregion "Events and delegates"

        /// <summary>
        /// The criteria.
        /// </summary>
        private ICriteria _criteria;

        /// <summary>
        /// The parent form object.
        /// </summary>
        private ICallingForm _parentFormObject;

        /// <summary>
        /// The child form window handles.
        /// </summary>
        private IntPtr[] _childFormWindowHandle;

        /// <summary>
        /// Whether the record was provided for editing.
        /// </summary>
        private bool editProvided;

        /// <summary>
        /// The old value.
        /// </summary>
        private object objOldValue;

        /// <summary>
        /// Whether the changes were handled.
        /// </summary>
        private bool bHandled;

        /// <summary>
        /// Whether the form has changed.
        /// </summary>
        private bool bChanged;

        /// <summary>
        /// Whether the user cancelled.
        /// </summary>
        private bool bCancel;

        /// <summary>
        /// Whether an existing record is displayed.
        /// </summary>
        private bool bDisplayExisting;

        /// <summary>
        /// The record buffer.
        /// Gets or sets the record buffer.
        /// </summary>
        /// <value>The record buffer.</value>
        public virtual object RecordBuffer { get => _recordBuffer; set => _recordBuffer = value; }

        /// <summary>
        /// The last record.
        /// Gets the last record.
        /// </summary>
        /// <value>The last record.</value>
        public virtual object LastRecord { get => _lastRecord; }

        /// <summary>
        /// The control field.
        /// </summary>
        [Required(true)]
        [Description("The string field for the primary key of the record.")]
        private string _controlField;

        /// <summary>
        /// The control type.
        /// </summary>
        [Required(false)]
        [Description("The int field for the primar key of the record.")]
        private int _controlType;

        /// <summary>
        /// The label description.
        /// </summary>
        public Label lblDescription;

        /// <summary>
        /// The label control field.
        /// </summary>
        public Label lblControlField;

        /// <summary>
        /// The window handle type.
        /// </summary>
        [Description("The Window Handle from the callingForm for recognizing the window." +
         "  Should be an enum common to the calling and callable.")]
        [Required(true)]
        private short _windowHandleType;

        /// <summary>
        /// The tempcontrol number.
        /// </summary>
        private string tempcontrolNumber = string.Empty;

        /// <summary>
        /// The grid data changed.
        /// </summary>
        public bool _gridDataChanged = false;

        /// <summary>
        /// The record buffer.
        /// </summary>
        private object _recordBuffer = null;

        /// <summary>
        /// The last record.
        /// </summary>
        private object _lastRecord = null;

        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        /// <value>The value of the field.</value>
        public virtual ICriteria Criteria { get => _criteria; set => _criteria = value; }

        /// <summary>
        /// Gets or sets the parent form object.
        /// </summary>
        /// <value>The parent form object.</value>
        public ICallingForm ParentFormObject { get => _parentFormObject; set => _parentFormObject = value; }

        /// <summary>
        /// Gets or sets the child form window handle.
        /// </summary>
        /// <value>The child form window handle.</value>
        public IntPtr[] ChildFormWindowHandle { get => _childFormWindowHandle; set => _childFormWindowHandle = value; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DexTypeForm"/> is changed.
        /// </summary>
        /// <value><c>true</c> if changed; otherwise, <c>false</c>.</value>
        public bool Changed { get => bChanged; set => bChanged = value; }

        /// <summary>
        /// Gets or sets the old value.
        /// </summary>
        /// <value>The old value.</value>
        public object OldValue
        {
            get => objOldValue;
            set
            {
                // The setter calls Equals on the incoming value, so it must never be null.
                // OldValueChanged is raised before the new value is stored, and only when the
                // value actually differs. Setting the same value twice raises nothing.
                if (!value.Equals(objOldValue))
                {
                    OldValueChanged?.Invoke(this, new EventArgs());
                }
                objOldValue = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DexTypeForm"/> is handled.
        /// </summary>
        /// <value><c>true</c> if handled; otherwise, <c>false</c>.</value>
        public bool Handled { get => bHandled; }

        /// <summary>
        /// Gets the value of the ControlField Text.
        /// </summary>
        /// <value>The control field text.</value>
        [Description("Gets the value of the ControlField Text.")]
        public virtual string ControlFieldText => _txtControlField.Text;

        /// <summary>
        /// Gets the value of the ControlType Text.  May or may not be used.
        /// </summary>
        /// <value>The type of the control text.</value>
        [Description("Gets the value of the ControlType Text.  May or may not be used.")]
        public virtual int ControlTypeText => _txtControlType.Text.ToInt();

        /// <summary>
        /// Gets the window handle type.
        /// </summary>
        /// <value>The type of the window handle.</value>
        public virtual short WindowHandleType => _windowHandleType;

        /// <summary>
        /// Gets or sets the temp control number.
        /// </summary>
        /// <value>The temp control number.</value>
        public virtual string TempControlNumber { get => tempcontrolNumber; set => tempcontrolNumber = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [display existing].
        /// </summary>
        /// <value><c>true</c> if [display existing]; otherwise, <c>false</c>.</value>
        public bool DisplayExisting { get => bDisplayExisting; set => bDisplayExisting = value; }

        /// <summary>
        /// Gets or sets the error provider.
        /// </summary>
        /// <value>The error provider.</value>
        public ErrorProvider ErrorProvider { get => errorProvider; set => errorProvider = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [grid data changed].
        /// </summary>
        /// <value><c>true</c> if [grid data changed]; otherwise, <c>false</c>.</value>
        public virtual bool GridDataChanged { get => _gridDataChanged; set => _gridDataChanged = value; }

        /// <summary>
        /// Gets or sets the window title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get => Text; set => Text = value; }

        /// <summary>
        /// Gets or sets the size of the form.
        /// </summary>
        /// <value>The size of the form.</value>
        public Size FormSize { get => Size; set => Size = value; }

        /// <summary>
        /// Gets or sets the control field text box.
        /// </summary>
        /// <value>The control field text box.</value>
        public TextBox ControlFieldTextBox { get => _txtControlField; set => _txtControlField = value; }

        /// <summary>
        /// Gets or sets the control field lable.
        /// </summary>
        /// <value>The control field lable.</value>
        public Label ControlFieldLable { get => lblControlField; set => lblControlField = value; }

        /// <summary>
        /// Gets or sets the description text box.
        /// </summary>
        /// <value>The description text box.</value>
        public TextBox DescriptionTextBox { get => _txtDescription; set => _txtDescription = value; }

        /// <summary>
        /// Gets or sets the description field label.
        /// </summary>
        /// <value>The description field label.</value>
        public Label DescriptionFieldLabel { get => lblDescription; set => lblDescription = value; }

        /// <summary>
        /// Gets or sets the save button.
        /// </summary>
        /// <value>The save button.</value>
        public Button Save_Button { get => _pbSave; set => _pbSave = value; }

        /// <summary>
        /// Gets or sets the cancel button.
        /// </summary>
        /// <value>The cancel button.</value>
        public Button Cancel_Button { get => _pbCancel; set => _pbCancel = value; }

        /// <summary>
        /// Gets or sets the delete button.
        /// </summary>
        /// <value>The delete button.</value>
        public Button Delete_Button { get => _pbDelete; set => _pbDelete = value; }

        /// <summary>
        /// Gets or sets the clear button.
        /// </summary>
        /// <value>The clear button.</value>
        public Button Clear_Button { get => _pbClear; set => _pbClear = value; }

        /// <summary>
        /// Gets or sets the lookup button.
        /// </summary>
        /// <value>The lookup button.</value>
        public Button LookupButton { get => _pbLookupControlField; set => _pbLookupControlField = value; }

        /// <summary>
        /// Gets or sets the VCR button first.
        /// </summary>
        /// <value>The VCR button first.</value>
        public Button VcrButtonFirst { get => _pbFirst; set => _pbFirst = value; }

        /// <summary>
        /// Gets or sets the VCR button previous.
        /// </summary>
        /// <value>The VCR button previous.</value>
        public Button VcrButtonPrev { get => _pbPrevious; set => _pbPrevious = value; }

        /// <summary>
        /// Gets or sets the VCR button next.
        /// </summary>
        /// <value>The VCR button next.</value>
        public Button VcrButtonNext { get => _pbNext; set => _pbNext = value; }

        /// <summary>
        /// Gets or sets the VCR button last.
        /// </summary>
        /// <value>The VCR button last.</value>
        public Button VcrButtonLast { get => _pbLast; set => _pbLast = value; }

        /// <summary>
        /// Gets or sets the gb hidden fields.
        /// </summary>
        /// <value>The gb hidden fields.</value>
        public GroupBox GBHiddenFields { get => _gbHiddenFields; set => _gbHiddenFields = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DexTypeForm"/> class.
        /// </summary>
        public DexTypeForm()
        {
            // Construction failures are logged and rethrown, so the host sees the original
            // exception.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                InitializeComponent();
                // The form is centred on the primary screen's working area. For example, a 1920 by
                // 1040 area and a 435 by 152 client form gives a location near (742, 444), less
                // the border sizes.
                Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DexTypeForm"/> class.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="parentFormObject">The parent form object.</param>
        /// <param name="controlCode">The control code.</param>
        /// <param name="trxType">Type of the TRX.</param>
        /// <param name="windowHandleType">Type of the window handle.</param>
        /// <param name="recordBuffer">The record buffer.</param>
        /// <exception cref="System.ArgumentNullException">criteria</exception>
        public DexTypeForm(ICriteria criteria, ICallingForm parentFormObject, string controlCode, int trxType, short windowHandleType, IRecordBuffer recordBuffer) : this()
        {
            // All three references are required. RecordBuffer is dereferenced in InitComponent,
            // and the criteria and parent are used for connections and window-handle bookkeeping.
            if (criteria is null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }
            if (parentFormObject is null)
            {
                throw new ArgumentNullException(nameof(parentFormObject));
            }
            if (recordBuffer is null)
            {
                throw new ArgumentNullException(nameof(recordBuffer));
            }
            // These fields must be assigned before InitComponent runs, because InitComponent reads
            // RecordBuffer and Criteria and calls abstract members that may use them.
            Criteria = criteria;
            ParentFormObject = parentFormObject;
            _controlField = controlCode;
            _controlType = trxType;
            _windowHandleType = windowHandleType;
            _recordBuffer = recordBuffer;
            // InitializeComponent has already run through this(). Controls therefore exist before
            // their Tags are set here.
            InitComponent();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        public virtual void InitComponent()
        {
            // This re-centres the form on the screen that contains it. The parameterless
            // constructor only centred it on the primary screen.
            Location = new Point((Screen.FromControl(this).WorkingArea.Width - this.Width) / 2, (Screen.FromControl(this).WorkingArea.Height - this.Height) / 2);
            SetupChildrenWindowHandles();
            // This wiring is what makes Changed become true. Any OldValue assignment with a
            // different value, made outside Field_OnEnter, marks the form dirty and clears error
            // markers.
            OldValueChanged += new EventHandler(OnOldValueChanged);
            bDisplayExisting = false;
            // The key field's missing-value marker is attached to the lookup button rather than
            // the text box. ValidateCoreFields uses the same target.
            _txtControlField.Tag = new Tags
            {
                RequiredObj = new EvtaNex.Common.RequiredProperties
                {
                    Required = true,
                    ErrorProviderControl = _pbLookupControlField
                }

            };
            // The description is required, and its error icon sits on the description box itself.
            _txtDescription.Tag = new Tags
            {
                RequiredObj = new EvtaNex.Common.RequiredProperties
                {
                    Required = true,
                    ErrorProviderControl = _txtDescription
                }
            };
            // The buffer handed to the constructor is used only for its runtime type. A fresh
            // instance replaces it, so the caller's object is not kept. The type must have a
            // public parameterless constructor or Activator throws here.
            Type recordBufferType = RecordBuffer.GetType();
            _recordBuffer = Activator.CreateInstance(recordBufferType);
            // Defaults are applied before ClearForm. SetDropBoxDataSet and the tooltips therefore
            // exist when the form is first emptied and the key field is enabled.
            SetDefaults();
            ClearForm(this);
            // Custom fields are initialised last, after the buffer is recreated and the form
            // cleared. Subclasses can therefore rely on an empty buffer and enabled controls.
            InitCustomFields(Criteria);
        }

        /// <summary>
        /// Validates the core fields.
        /// </summary>
        /// <returns><c>true</c> if the core fields are valid, <c>false</c> otherwise.</returns>
        public virtual bool ValidateCoreFields()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Both checks always run, so every missing field is marked in one pass rather than
                // stopping at the first.
                bool fieldsRequired = false;
                // Old markers are removed first, so only the fields that fail now show an icon.
                errorProvider.Clear();
                ClearErrorProviderObjects();
                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    errorProvider.SetError(_pbLookupControlField, Messages.RequiredFields);
                    fieldsRequired = true;
                }
                if (!Required())
                {
                    fieldsRequired = true;
                }
                return (!fieldsRequired);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Clears the error provider objects.
        /// </summary>
        public virtual void ClearErrorProviderObjects()
        {
            // This clears the form's direct children and, through ClearControlErrorProvider, all
            // of their descendants. Nested error icons are removed as well.
            foreach (Control control in Controls.Cast<Control>().ToArray())
            {
                errorProvider.SetError(control, string.Empty);
                ClearControlErrorProvider(control);
            }
        }

        /// <summary>
        /// Requireds this instance.
        /// </summary>
        /// <returns><c>true</c> if all required fields are filled, <c>false</c> otherwise.</returns>
        public virtual bool Required()
        {
            bool isValid = true;

            foreach (Control control in Controls)
            {
                // Only direct children of the form are scanned, and only those whose Name starts
                // with "txt" and whose Tag is exactly of type Tags. Controls inside the hidden
                // group box, such as txtControlType, are never checked here.
                if (control.Name.StartsWith("txt") &&
                    control.Tag != null &&
                    control.Tag.GetType() == typeof(Tags) &&
                    ((Tags)control.Tag).RequiredObj != null &&
                    ((RequiredProperties)((Tags)control.Tag).RequiredObj).Required &&
                    string.IsNullOrEmpty(control.Text))
                {
                    // A required field with no ErrorProviderControl still makes the result false,
                    // but shows no icon.
                    if (((RequiredProperties)((Tags)control.Tag).RequiredObj).ErrorProviderControl != null)
                    {
                        errorProvider.SetError(((RequiredProperties)((Tags)control.Tag).RequiredObj).ErrorProviderControl, Messages.RequiredFields);
                    }
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Clears the changes.
        /// </summary>
        public virtual void ClearChanges()
        {
            Changed = false;
        }

        /// <summary>
        /// Displays the existing record.
        /// </summary>
        /// <param name="controlCode">The control code.</param>
        /// <param name="trxType">Type of the TRX.</param>
        public virtual void DisplayExistingRecord(string controlCode, int trxType)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // One connection is used for both the existence test and the fetch. It is switched
                // to the system database before either helper runs.
                using (SqlConnection sqlConn = GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(Criteria.ConnClass.SysDatabase);
                    // When the record exists it is loaded, shown and locked. When it does not, the
                    // typed key is treated as a new record.
                    if (TableDataExists(Criteria.ConnClass, sqlConn, controlCode, trxType))
                    {
                        object table = TableDataGet(Criteria.ConnClass, sqlConn, controlCode, trxType);
                        // The order matters. The table row goes into the buffer first, the buffer
                        // then fills the form, and only after that are the description and line
                        // grid populated.
                        CopyFromTable(table);
                        CopyToForm(this);
                        PopulateWindow();
                        PopulateLineItemsGrid(controlCode, this);
                        DisplayExisting = true;
                        // An existing record's key is locked, so editing can only change the other
                        // fields, not re-key the row.
                        EnableDisableControlField(false);
                        // Loading a record sets field values, so Changed is reset last to leave a
                        // freshly shown record clean.
                        ClearChanges();
                    }
                    else
                    {
                        DisplayExisting = false;
                        // For a new key, whatever is on the form is copied into the buffer. The
                        // key field stays editable.
                        CopyFromForm(this);
                        EnableDisableControlField(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Handles the changes.
        /// </summary>
        /// <returns><c>true</c> if the changes were handled, <c>false</c> otherwise.</returns>
        public virtual bool HandleChanges()
        {
            // Yes saves, No discards, and Cancel keeps the user on the form. The result is stored
            // in bHandled, which closing and navigation read afterwards.
            DialogResult shouldSave = MessageBox.Show(Messages.SaveRecord, Messages.CaptionSave, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (shouldSave == DialogResult.Yes)
            {
                // The save counts as handled only if SaveRecord returns true. On failure, focus
                // goes back to Save.
                bHandled = SaveRecord() ? true : false;
                if (!bHandled)
                {
                    _pbSave.Focus();
                }

            }
            else if (shouldSave == DialogResult.No)
            {
                // Discarding deletes notes only for a typed key that was never loaded as an
                // existing record. Notes of an existing record are kept.
                if (!string.IsNullOrEmpty(ControlFieldText) && !bDisplayExisting)
                {
                    DeleteNotes();
                }
                bHandled = true;
            }
            else
            {
                _pbSave.Focus();
                // Cancel leaves bHandled false, so a pending close or record switch is abandoned.
                bHandled = false;
                bCancel = true;
            }
            return bHandled;
        }

        /// <summary>
        /// Saves the record.
        /// </summary>
        /// <returns><c>true</c> if the record was saved, <c>false</c> otherwise.</returns>
        /// <exception cref="Exception"></exception>
        public virtual bool SaveRecord()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // A failed validation always returns false here, because an OK-only message box
                // can only return OK.
                if (!ValidateChanges())
                {
                    if (MessageBox.Show(Messages.RequiredFields, Messages.CaptionWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        _pbSave.Focus();
                        return false;
                    }
                }
                else if (string.IsNullOrEmpty(ControlFieldText))
                {
                    ValidateChanges();
                    _pbSave.Focus();
                    return false;
                }
                try
                {
                    // SavedData is raised only after the write returns without throwing.
                    TableWriteBufferRecord();
                    SavedData?.Invoke(this, new EventArgs());
                }
                catch (Exception ex)
                {
                    // When the write fails, the form is reloaded from the stored row for the
                    // current key. Changed is then cleared, and false is returned so callers do
                    // not restart or close.
                    TxtContolField_Validated(ControlFieldText, new EventArgs());
                    ClearChanges();
                    MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Restarts the form.
        /// </summary>
        public virtual void RestartForm()
        {
            // RestartForm empties the controls and the buffer, reloads the drop-down data, and
            // leaves the form clean, ready for a new key.
            ClearForm(this);
            ((IRecordBuffer)RecordBuffer).Clear();
            SetDropBoxDataSet();
            Changed = false;
        }

        /// <summary>
        /// Clears the form.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public virtual void ClearForm(Control parent)
        {
            try
            {
                ((IRecordBuffer)_recordBuffer)?.Clear();
                ClearErrorProviderObjects();
                foreach (Control control in parent.Controls)
                {
                    // Lookup buttons are set not to cause validation, so clicking one does not
                    // fire Validating or Validated on the field being left. They are also removed
                    // from the tab order.
                    if (control.GetType() == typeof(Button) && control.Name.Contains("Lookup"))
                    {
                        control.CausesValidation = false;
                        control.TabStop = false;
                    }
                }

                foreach (Control control in parent.Controls)
                {
                    // The comparison uses exact types, so subclasses of TextBox are not blanked.
                    // Only direct children of the parent are visited.
                    if (control.GetType() == typeof(TextBox) ||
                        control.GetType() == typeof(GPAccountNumber))
                    {
                        control.Text = string.Empty;
                    }
                }
                foreach (Control control in parent.Controls)
                {
                    if (control.GetType() == typeof(GPAccountNumber) ||
                        control.GetType() == typeof(TextBox) ||
                        control.GetType() == typeof(Button) ||
                        control.GetType() == typeof(ComboBox))
                    {
                        control.Enabled = true;
                    }
                }
                // The key field is unlocked last. EnableOtherControlObjects(true) can therefore
                // override the blanket enabling above.
                EnableDisableControlField(true);
                Changed = false;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Temps the control number changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TempControlEventArgs"/> instance containing the event data.</param>
        public virtual void TempControlNumber_Changed(object sender, TempControlEventArgs e)
        {
            // When the key field is empty there is nothing to protect, so the requested record is
            // shown directly.
            if (string.IsNullOrEmpty(ControlFieldText))
            {
                DisplayExistingRecord(e.ControlField, e.TrxType);
                return;
            }
            // A request for the key and type already on the form is ignored. The comparison uses
            // the trimmed key.
            if (TempControlNumber == ControlFieldText.Trim() && e.TrxType == this.ControlTypeText)
            {
                return;
            }

            // Unsaved edits must be resolved before switching. If the user cancels or the save
            // fails, the current record stays.
            if (changed(new object[] { e.ControlField, e.TrxType, e.Form }))
            {
                HandleChanges();
                // Handled is read from e.Form. When e.Form is this form, it reflects the choice
                // just made in HandleChanges.
                if (!e.Form.Handled)
                {
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(e.Form._txtControlField.Text) && !e.Form.bDisplayExisting)
            {
                DeleteNotes();
            }
            DisplayExistingRecord(e.ControlField, e.TrxType);
        }

        /// <summary>
        /// Populates the window.
        /// </summary>
        public virtual void PopulateWindow()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TxtDescription_Validated(_txtDescription, new System.ComponentModel.CancelEventArgs());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Enables the disable control field.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public virtual void EnableDisableControlField(bool enabled)
        {
            // editProvided is cleared in both branches, so after any call PbSave_Click restarts
            // the form instead of closing it.
            if (enabled)
            {
                editProvided = false;
                _txtControlField.Enabled = true;
                _txtControlField.ReadOnly = false;
                _pbLookupControlField.Enabled = true;
            }
            else
            {
                editProvided = false;
                _txtControlField.Enabled = false;
                _txtControlField.ReadOnly = true;
                _pbLookupControlField.Enabled = false;
            }
            EnableOtherControlObjects(enabled);
        }

        /// <summary>
        /// Handles the Validating event of the txtContolField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        public virtual void TxtContolField_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Validated event of the txtContolField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void TxtContolField_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                int trxType = ControlTypeText;
                ((IRecordBuffer)RecordBuffer).ControlCode = ControlFieldText;
                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    return;
                }
                // The database is queried only when the form is dirty. A clean form keeps its
                // current contents.
                if (Changed)
                {
                    // The connection is built but not opened here; the helpers receive it exactly
                    // as built.
                    using (SqlConnection sqlConn = GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                    {
                        if (TableDataExists(Criteria.ConnClass, sqlConn, ControlFieldText, trxType))
                        {
                            object table = TableDataGet(Criteria.ConnClass, sqlConn, ControlFieldText, trxType);
                            CopyFromTable(table);
                            // DisplayExistingRecord opens its own connection and reloads the row.
                            // The row copied into the buffer just above is then replaced by that
                            // reload.
                            DisplayExistingRecord(ControlFieldText, trxType);
                            PopulateWindow();
                            ClearChanges();
                            ClearErrorProviderObjects();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Enter event of the txtControlField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void TxtControlField_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox controlField = sender as TextBox;

                Field_OnEnter(controlField.Text);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Leave event of the txtContolField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void TxtContolField_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox controlField = sender as TextBox;
                OldValue = controlField.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the txtControlField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        public virtual void TxtControlField_KeyDown(object sender, KeyEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Ctrl+L in the key field clicks the lookup button, with the trimmed text passed
                // as the lookup criteria.
                HandleCtrlL(sender, new LookupButtonEventArgs
                {
                    KeyEventArgs = e,
                    LookupButton = _pbLookupControlField,
                    LookupCriteria = ((TextBox)sender).Text.Trim()
                });
                //Call Handler of Cut, Paste, and Copy operation
                sender.HandleCopyPaste(e, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true, 30);
                //Call Handler of select all operation
                sender.HandleSelectAll(e);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the txtControlField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        public virtual void TxtContolField_KeyPress(object sender, KeyPressEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Typed characters are limited to letters, digits, underscore, hyphen and space.
                // The value 30 is passed as the maximum length.
                sender.HandleGPTextField(e, 30, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Validated event of the txtDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void TxtDescription_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlDesc = DescriptionTextBox.Text.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Handles the Validating event of the txtDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        public virtual void txtDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Enter event of the txtDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void TxtDescription_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox description = sender as TextBox;
                Field_OnEnter(description.Text);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Leave event of the txtDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void TxtDescription_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                TextBox description = sender as TextBox;
                OldValue = description.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Validated event of the txtControlType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtControlType_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlType = ControlTypeText;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Leave event of the txtControlType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtControlType_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                TextBox controlType = sender as TextBox;
                OldValue = controlType.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Enter event of the txtControlType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtControlType_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                TextBox controlType = sender as TextBox;
                Field_OnEnter(controlType.Text);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the DexTypeForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        public virtual void DexTypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // A clean form closes without prompting. A dirty one closes only if the prompt
                // ends as handled; otherwise Cancel is set and the window stays open.
                if (Changed)
                {
                    HandleChanges();
                }
                else return;
                if (!bHandled)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the DexTypeForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        public virtual void DexTypeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Subscriber lists are dropped on close, so listeners are no longer called and no
                // longer referenced by this form.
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
                // Closing frees this form's slot in the parent's handle array, so the parent can
                // open the window again.
                HandleClose();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the PbLookupContolField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        public virtual void PbLookupContolField_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+L on the lookup button calls the click handler directly, passing the key
                // arguments as the event data.
                if (e.KeyData == (Keys.L | Keys.Control))
                {
                    PbLookupControlField_Click(_pbLookupControlField, new KeyEventArgs(e.KeyData));
                }
            }
            catch (Exception ex)
            {
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Click event of the pbSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void PbSave_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // On a failed save nothing else happens, and the form keeps the user's input.
                if (SaveRecord())
                {
                    // A form opened to edit a given record closes after saving. Otherwise it is
                    // emptied for the next key.
                    if (editProvided)
                    {
                        this.Close();
                    }
                    else
                    {
                        RestartForm();
                        // After the restart the key box is empty, so this only clears the buffer
                        // key.
                        TxtContolField_Validated(_txtControlField, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Click event of the pbCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void PbCancel_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The form is emptied before Close. Changed is then false, and FormClosing does
                // not prompt to save.
                RestartForm();
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the Click event of the pbDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void PbDelete_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // An empty, unchanged form has nothing to delete, so it is just cleared without
                // confirmation.
                if (string.IsNullOrEmpty(ControlFieldText) && !Changed)
                {
                    ClearForm(this);
                    return;
                }
                if (MessageBox.Show($"{Messages.AreYouSureDelete} ",
                    Messages.CaptionResponseRequired, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    using (SqlConnection sqlConn = GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                    {
                        // The delete is aborted if other tables reference this key. The exception
                        // thrown is caught below and shown as a message.
                        if (!TableDataRelatedTablesExists(Criteria.ConnClass, sqlConn, ControlFieldText, ControlTypeText))
                        {
                            TableRelatedDeleteRecord(Criteria.ConnClass, sqlConn, CopyToTable());
                        }
                        else
                        {
                            throw new Exception(string.Format(Messages.ExceptionDeleteAbortedParm1, Messages.DueToExistingData));
                        }
                    }
                    // Line items are deleted for any non-empty key. The header row is deleted only
                    // when it was loaded as an existing record.
                    if (!string.IsNullOrEmpty(ControlFieldText))
                    {
                        using (SqlConnection sqlConn = GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                        {
                            // Each delete call receives a new CopyToTable result built from the
                            // current buffer.
                            TableDeleteLineItems(Criteria.ConnClass, sqlConn, CopyToTable());
                            if (bDisplayExisting)
                            {
                                TableDeleteRecord(Criteria.ConnClass, sqlConn, CopyToTable());
                            }
                        }
                    }
                    // DeletedData is raised only after every delete has returned without throwing.
                    DeletedData?.Invoke(this, new EventArgs());
                    RestartForm();
                    TxtContolField_Validated(_txtControlField, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the pbClear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void PbClear_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                ClearForm(this);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Clears the control error provider.
        /// </summary>
        /// <param name="c">The c.</param>
        public virtual void ClearControlErrorProvider(Control c)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (c == null)
                {
                    return;
                }

                // This recurses through the whole child tree. A null control is ignored.
                errorProvider.SetError(c, string.Empty);
                foreach (Control control in c.Controls.Cast<Control>().ToArray())
                {
                    ClearControlErrorProvider(control);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Fields the on enter.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void Field_OnEnter(object value)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                //Unsubscribe temporarily.
                OldValueChanged -= new EventHandler(OnOldValueChanged);
                OldValue = value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
            finally
            {
                // This re-attaches the single handler that InitComponent added. If the handler was
                // not attached beforehand, this leaves it attached once.
                OldValueChanged += new EventHandler(OnOldValueChanged);
            }
        }

        /// <summary>
        /// Sets the default.
        /// </summary>
        public virtual void SetDefaults()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                SetToolTips();
                SetColors();
                SetDropBoxDataSet();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Sets the tool tips.
        /// </summary>
        public virtual void SetToolTips()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The tooltip stays for 5000 ms, appears after 1000 ms, and reappears after 500 ms
                // when moving between controls. ShowAlways shows tips even when the form is
                // inactive.
                dexToolTip.AutoPopDelay = 5000;
                dexToolTip.InitialDelay = 1000;
                dexToolTip.ReshowDelay = 500;
                dexToolTip.ShowAlways = true;
                SetToolTipObjects();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Sets the colors.
        /// </summary>
        public virtual void SetColors()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                BackColor = Themes.FormBackGroundColor;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed, including the error provider and the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Utility functions

        /// <summary>
        /// Lookups the control code selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LookupSelectedEventArgs"/> instance containing the event data.</param>
        public virtual void LookupControlCodeSelected(object sender, LookupSelectedEventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                DisplayExistingRecord((string)e.ControlCode, e.ControlType.ToInt());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Controls the code selected record.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ControlCodeSelectedEventArgs"/> instance containing the event data.</param>
        public virtual void ControlCodeSelectedRecord(object sender, ControlCodeSelectedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The record type is read from the first element of Args, which must be an object
                // array whose first item converts to int.
                DisplayExistingRecord(e.ID, ((object[])e.Args)[0].ToInt());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Handles the ctrl l.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LookupButtonEventArgs"/> instance containing the event data.</param>
        public virtual void HandleCtrlL(object sender, LookupButtonEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Only the exact Ctrl+L combination counts. Ctrl+Shift+L, for example, does not
                // match.
                if (e.KeyEventArgs.KeyData == (Keys.L | Keys.Control))
                { e.LookupButton.PerformClick(); }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:OldValueChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void OnOldValueChanged(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // Any change in a tracked value marks the form dirty and removes stale error
                // markers.
                Changed = true;
                ClearErrorProviderObjects();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                ex.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Handles the close.
        /// </summary>
        public virtual void HandleClose()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (ParentFormObject != null)
                {
                    // WindowHandleType is used as an array index. It must lie within the parent's
                    // ChildFormWindowHandle array, or this throws.
                    if (ParentFormObject.ChildFormWindowHandle != null && ParentFormObject.ChildFormWindowHandle[WindowHandleType] != IntPtr.Zero)
                    {
                        ParentFormObject.ChildFormWindowHandle[WindowHandleType] = IntPtr.Zero;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion Utility functions

        #region Semi Abstract Functions
        /// <summary>
        /// Validates the changes.
        /// </summary>
        /// <returns><c>true</c> if the changes are valid, <c>false</c> otherwise.</returns>
        public abstract bool ValidateChanges();

        /// <summary>
        /// Changeds the specified arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns><c>true</c> if the record has changed, <c>false</c> otherwise.</returns>
        public abstract bool changed(object[] args);

        /// <summary>
        /// Copies the line items on the grid to the transaction table.
        /// </summary>
        /// <param name="form">The form.</param>
        public abstract void CopyFromForm<T>(T form);

        /// <summary>
        /// Copies from the transaction table to the form.
        /// </summary>
        /// <param name="form">The form.</param>
        public abstract void CopyToForm<T>(T form);

        /// <summary>
        /// Deletes the notes.
        /// </summary>
        /// <returns><c>true</c> if the notes were deleted, <c>false</c> otherwise.</returns>
        public abstract bool DeleteNotes();

        /// <summary>
        /// Saves the line items.
        /// </summary>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <returns><c>true</c> if the line items were saved, <c>false</c> otherwise.</returns>
        public abstract bool SaveLineItems(SqlConnection sqlConn);

        /// <summary>
        /// Copies the table to the record buffer.
        /// </summary>
        /// <param name="table">The table.</param>
        public abstract void CopyFromTable(object table);

        /// <summary>
        /// Copies from the record buffer to the transaction table.
        /// </summary>
        /// <returns>System.Object.</returns>
        public abstract object CopyToTable();

        #region "VCR methods"

        /// <summary>
        /// Pbs the first_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public abstract void PbFirst_Click(object sender, EventArgs e);

        /// <summary>
        /// Handles the Click event of the pbPrevious control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public abstract void pbPrevious_Click(object sender, EventArgs e);

        /// <summary>
        /// Handles the Click event of the pbNext control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public abstract void pbNext_Click(object sender, EventArgs e);

        /// <summary>
        /// Handles the Click event of the pbLast control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public abstract void pbLast_Click(object sender, EventArgs e);
        #endregion "VCR methods"

        /// <summary>
        /// Populates the line items grid.
        /// </summary>
        /// <param name="controlCode">The control code.</param>
        /// <param name="frm">The FRM.</param>
        public abstract void PopulateLineItemsGrid(string controlCode, IDexTypeForm frm);

        /// <summary>
        /// Enables the disable other control objects.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public abstract void EnableOtherControlObjects(bool enabled);

        /// <summary>
        /// Handles the Click event of the PbLookupControlField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public abstract void PbLookupControlField_Click(object sender, EventArgs e);

        /// <summary>
        /// Initializes the custom fields.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        public abstract void InitCustomFields(ICriteria criteria);

        #region "GetLastRecord"

        /// <summary>
        /// Gets the last record.
        /// </summary>
        /// <returns>System.Object.</returns>
        public abstract object GetLastRecord();
        #endregion "GetLastRecord"

        #region "setup Handle"
        /// <summary>
        /// Setups the children window handles.
        /// </summary>
        public abstract void SetupChildrenWindowHandles();

        #endregion "setup Handle"

        #region "SetDropBoxDataSet"
        /// <summary>
        /// Sets the drop box data set.
        /// </summary>
        public abstract void SetDropBoxDataSet();

        #endregion "SetDropBoxDataSet"

        #region "SetToolTipObject"
        /// <summary>
        /// Sets the tool tip objects.
        /// </summary>
        public abstract void SetToolTipObjects();
        #endregion "SetToolTipObject"

        #region "DoesDataExist"
        /// <summary>
        /// Tables the data exists.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="controlField">The control field.</param>
        /// <param name="trxType">Type of the TRX.</param>
        /// <returns><c>true</c> if the record exists, <c>false</c> otherwise.</returns>
        public abstract bool TableDataExists(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType);

        /// <summary>
        /// Tables the data get.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="controlField">The control field.</param>
        /// <param name="trxType">Type of the TRX.</param>
        /// <returns>System.Object.</returns>
        public abstract object TableDataGet(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType);

        /// <summary>
        /// Tables the data get first.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        public abstract void TableDataGetFirst(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// Tables the data get last.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        public abstract void TableDataGetLast(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// Tables the data get next.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        public abstract void TableDataGetNext(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// Tables the data related tables exists.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="controlFieldText">The control field text.</param>
        /// <param name="controlTypeText">The control type text.</param>
        /// <returns><c>true</c> if related data exists, <c>false</c> otherwise.</returns>
        public abstract bool TableDataRelatedTablesExists(IConnection connClass, SqlConnection sqlConn, string controlFieldText, int controlTypeText);

        /// <summary>
        /// Tables the data get previous.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        public abstract void TableDataGetPrevious(IConnection connClass, SqlConnection sqlConn);
        #endregion "DoesDataExist"

        #region "Delete Methods"
        /// <summary>
        /// Tables the delete record.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="table">The table.</param>
        public abstract void TableDeleteRecord(IConnection connClass, SqlConnection sqlConn, object table);

        /// <summary>
        /// Tables the delete line items.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="table">The table.</param>
        public abstract void TableDeleteLineItems(IConnection connClass, SqlConnection sqlConn, object table);

        /// <summary>
        /// Tables the related delete record.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="v">The v.</param>
        public abstract void TableRelatedDeleteRecord(IConnection connClass, SqlConnection sqlConn, object v);
        #endregion "Delete Methods"

        #region "Write Methods"

        /// <summary>
        /// Tables the write buffer record.
        /// </summary>
        public abstract void TableWriteBufferRecord();
        #endregion "Write Methods"

        #endregion "Semi Abstract Functions"

        #region Windows Form Designer generated code

        private IContainer components;
        private ErrorProvider errorProvider;
        private TextBox _txtControlField;
        private TextBox _txtControlType;
        private TextBox _txtDescription;
        private TextBox _txtDexRowID;
        private Button _pbCancel;
        private Button _pbClear;
        private Button _pbDelete;
        private Button _pbFirst;
        private Button _pbLast;
        private Button _pbNext;
        private Button _pbPrevious;
        private Button _pbLookupControlField;
        private Button _pbSave;
        private GroupBox _gbHiddenFields;
        private ToolTip dexToolTip;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            Size labelSize = new Size(159, 17);
            this.components = new Container();
            this.errorProvider = new ErrorProvider(this.components);
            this._txtControlField = new TextBox();
            this._txtControlType = new TextBox();
            this._txtDescription = new TextBox();
            this._txtDexRowID = new TextBox();
            this._pbCancel = new Button();
            this._pbClear = new Button();
            this._pbDelete = new Button();
            this._pbFirst = new Button();
            this._pbLast = new Button();
            this._pbNext = new Button();
            this._pbPrevious = new Button();
            this._pbLookupControlField = new Button();
            this._pbSave = new Button();
            this._gbHiddenFields = new GroupBox();
            this.dexToolTip = new ToolTip(this.components);
            this.lblControlField = new Label();
            this.lblDescription = new Label();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            this._gbHiddenFields.SuspendLayout();
            this.SuspendLayout();
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // txtContolField
            //
            this._txtControlField.BackColor = SystemColors.Window;
            this._txtControlField.BorderStyle = BorderStyle.None;
            this._txtControlField.Location = new Point(179, 59);
            this._txtControlField.Margin = new Padding(4);
            this._txtControlField.Name = "txtContolField";
            this._txtControlField.Size = new Size(197, 15);
            this._txtControlField.TabIndex = 1;
            this._txtControlField.Enter += new EventHandler(this.TxtControlField_Enter);
            this._txtControlField.KeyDown += new KeyEventHandler(this.TxtControlField_KeyDown);
            this._txtControlField.KeyPress += new KeyPressEventHandler(this.TxtContolField_KeyPress);
            this._txtControlField.Leave += new EventHandler(this.TxtContolField_Leave);
            this._txtControlField.Validating += new CancelEventHandler(this.TxtContolField_Validating);
            this._txtControlField.Validated += new EventHandler(this.TxtContolField_Validated);
            //
            // txtControlType
            //
            this._txtControlType.Location = new Point(117, 52);
            this._txtControlType.Margin = new Padding(4);
            this._txtControlType.Name = "txtControlType";
            this._txtControlType.Size = new Size(132, 22);
            this._txtControlType.Enter += new EventHandler(this.txtControlType_Enter);
            this._txtControlType.Leave += new EventHandler(this.txtControlType_Leave);
            this._txtControlType.Validated += new EventHandler(this.txtControlType_Validated);
            this._txtControlType.TabIndex = 101;
            //
            // txtDescription
            //
            this._txtDescription.BackColor = SystemColors.Window;
            this._txtDescription.BorderStyle = BorderStyle.None;
            this._txtDescription.Location = new Point(this._txtControlField.Location.X, this._txtControlField.Location.Y + this._txtControlField.Size.Height);
            this._txtDescription.Margin = new Padding(4);
            this._txtDescription.Name = "txtDescription";
            this._txtDescription.Size = new Size(217, 17);
            this._txtDescription.TabIndex = 2;
            this._txtDescription.Enter += new EventHandler(this.TxtDescription_Enter);
            this._txtDescription.Leave += new EventHandler(this.TxtDescription_Leave);
            this._txtDescription.Validating += new CancelEventHandler(this.txtDescription_Validating);
            this._txtDescription.Validated += new EventHandler(this.TxtDescription_Validated);
            //
            // txtDexRowID
            //
            this._txtDexRowID.Enabled = false;
            this._txtDexRowID.Location = new Point(117, 22);
            this._txtDexRowID.Margin = new Padding(4);
            this._txtDexRowID.Name = "txtDexRowID";
            this._txtDexRowID.Size = new Size(132, 22);
            this._txtDexRowID.TabIndex = 102;
            this._txtDexRowID.TabStop = false;
            this._txtDexRowID.Visible = false;
            //
            // pbCancel
            //
            this._pbCancel.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbCancel, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            this._pbCancel.DialogResult = DialogResult.Cancel;
            this._pbCancel.FlatAppearance.BorderSize = 0;
            this._pbCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbCancel.FlatStyle = FlatStyle.Flat;
            this._pbCancel.Image = Resources.Toolbar_Cancel;
            this._pbCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this._pbCancel.Location = new Point(89, 0);
            this._pbCancel.Margin = new Padding(4);
            this._pbCancel.Name = "pbCancel";
            this._pbCancel.Size = new Size(86, 23);
            this._pbCancel.TabIndex = 32;
            this._pbCancel.Text = "&Cancel";
            this._pbCancel.TextAlign = ContentAlignment.MiddleRight;
            this._pbCancel.UseVisualStyleBackColor = false;
            this._pbCancel.Click += new EventHandler(this.PbCancel_Click);
            //
            // pbClear
            //
            this._pbClear.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbClear, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            this._pbClear.FlatAppearance.BorderSize = 0;
            this._pbClear.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbClear.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbClear.FlatStyle = FlatStyle.Flat;
            this._pbClear.Image = Resources.Toolbar_Clear;
            this._pbClear.ImageAlign = ContentAlignment.MiddleLeft;
            this._pbClear.Location = new Point(183, -1);
            this._pbClear.Margin = new Padding(4);
            this._pbClear.Name = "pbClear";
            this._pbClear.Size = new Size(86, 24);
            this._pbClear.TabIndex = 33;
            this._pbClear.Text = "C&lear";
            this._pbClear.TextAlign = ContentAlignment.MiddleRight;
            this._pbClear.UseVisualStyleBackColor = false;
            this._pbClear.Click += new EventHandler(this.PbClear_Click);
            //
            // pbDelete
            //
            this._pbDelete.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbDelete, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            this._pbDelete.FlatAppearance.BorderSize = 0;
            this._pbDelete.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbDelete.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbDelete.FlatStyle = FlatStyle.Flat;
            this._pbDelete.Image = Resources.Toolbar_Delete;
            this._pbDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this._pbDelete.Location = new Point(277, -1);
            this._pbDelete.Margin = new Padding(4);
            this._pbDelete.Name = "pbDelete";
            this._pbDelete.Size = new Size(86, 24);
            this._pbDelete.TabIndex = 34;
            this._pbDelete.Text = "&Delete";
            this._pbDelete.TextAlign = ContentAlignment.MiddleRight;
            this._pbDelete.UseVisualStyleBackColor = false;
            this._pbDelete.Click += new EventHandler(this.PbDelete_Click);
            //
            // pbFirst
            //
            this._pbFirst.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._pbFirst.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbFirst, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this._pbFirst.FlatAppearance.BorderColor = Color.FromArgb(171, 173, 179);
            this._pbFirst.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbFirst.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbFirst.FlatStyle = FlatStyle.Flat;
            this._pbFirst.Image = Resources.VCR_First;
            this._pbFirst.Location = new Point(7, 129);
            this._pbFirst.Margin = new Padding(4);
            this._pbFirst.Name = "pbFirst";
            this._pbFirst.Size = new Size(20, 20);
            this._pbFirst.TabIndex = 41;
            this._pbFirst.TabStop = false;
            this._pbFirst.UseVisualStyleBackColor = false;
            this._pbFirst.Click += new EventHandler(this.PbFirst_Click);
            //
            // pbLast
            //
            this._pbLast.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._pbLast.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbLast, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this._pbLast.FlatAppearance.BorderColor = Color.FromArgb(171, 173, 179);
            this._pbLast.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbLast.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbLast.FlatStyle = FlatStyle.Flat;
            this._pbLast.Image = Resources.VCR_Last;
            this._pbLast.Location = new Point(70, 129);
            this._pbLast.Margin = new Padding(4);
            this._pbLast.Name = "pbLast";
            this._pbLast.Size = new Size(20, 20);
            this._pbLast.TabIndex = 44;
            this._pbLast.TabStop = false;
            this._pbLast.UseVisualStyleBackColor = false;
            this._pbLast.Click += new EventHandler(this.pbLast_Click);
            //
            // pbNext
            //
            this._pbNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._pbNext.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbNext, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this._pbNext.FlatAppearance.BorderColor = Color.FromArgb(171, 173, 179);
            this._pbNext.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbNext.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbNext.FlatStyle = FlatStyle.Flat;
            this._pbNext.Image = Resources.VCR_Next;
            this._pbNext.Location = new Point(49, 129);
            this._pbNext.Margin = new Padding(4);
            this._pbNext.Name = "pbNext";
            this._pbNext.Size = new Size(20, 20);
            this._pbNext.TabIndex = 42;
            this._pbNext.TabStop = false;
            this._pbNext.UseVisualStyleBackColor = false;
            this._pbNext.Click += new EventHandler(this.pbNext_Click);
            //
            // pbPrevious
            //
            this._pbPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._pbPrevious.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbPrevious, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this._pbPrevious.FlatAppearance.BorderColor = Color.FromArgb(171, 173, 179);
            this._pbPrevious.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbPrevious.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbPrevious.FlatStyle = FlatStyle.Flat;
            this._pbPrevious.Image = Resources.VCR_Previous;
            this._pbPrevious.Location = new Point(28, 129);
            this._pbPrevious.Margin = new Padding(4);
            this._pbPrevious.Name = "pbPrevious";
            this._pbPrevious.Size = new Size(20, 20);
            this._pbPrevious.TabIndex = 41;
            this._pbPrevious.TabStop = false;
            this._pbPrevious.UseVisualStyleBackColor = false;
            this._pbPrevious.Click += new EventHandler(this.pbPrevious_Click);
            //
            // pbLookupContolField
            //
            this._pbLookupControlField.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbLookupControlField, Microsoft.Dexterity.Shell.DexButtonType.Field);
            this._pbLookupControlField.FlatAppearance.BorderColor = Color.FromArgb(171, 173, 179);
            this._pbLookupControlField.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbLookupControlField.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbLookupControlField.FlatStyle = FlatStyle.Flat;
            this._pbLookupControlField.Image = Resources.Field_Lookup;
            this._pbLookupControlField.Location = new Point(378, 55);
            this._pbLookupControlField.Margin = new Padding(4);
            this._pbLookupControlField.Name = "pbLookupContolField";
            this._pbLookupControlField.Size = new Size(20, 22);
            this._pbLookupControlField.TabIndex = 2;
            this._pbLookupControlField.TabStop = false;
            this._pbLookupControlField.UseVisualStyleBackColor = false;
            this._pbLookupControlField.Click += new EventHandler(this.PbLookupControlField_Click);
            this._pbLookupControlField.KeyDown += new KeyEventHandler(this.PbLookupContolField_KeyDown);
            //
            // pbSave
            //
            this._pbSave.BackColor = Color.Transparent;
            this.dexButtonProvider.SetButtonType(this._pbSave, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            this._pbSave.FlatAppearance.BorderSize = 0;
            this._pbSave.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this._pbSave.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this._pbSave.FlatStyle = FlatStyle.Flat;
            this._pbSave.Image = Resources.ok_icon_16x16;
            this._pbSave.ImageAlign = ContentAlignment.MiddleLeft;
            this._pbSave.Location = new Point(2, 0);
            this._pbSave.Margin = new Padding(4);
            this._pbSave.Name = "pbSave";
            this._pbSave.Size = new Size(86, 24);
            this._pbSave.TabIndex = 30;
            this._pbSave.Text = "&Save";
            this._pbSave.TextAlign = ContentAlignment.MiddleRight;
            this._pbSave.UseVisualStyleBackColor = false;
            this._pbSave.Click += new EventHandler(this.PbSave_Click);
            //
            // gpHiddenFields
            //
            this._gbHiddenFields.Controls.Add(this._txtDexRowID);
            this._gbHiddenFields.Controls.Add(this._txtControlType);
            this._gbHiddenFields.Enabled = false;
            this._gbHiddenFields.Location = new Point(167, 31);
            this._gbHiddenFields.Margin = new Padding(4);
            this._gbHiddenFields.Name = "gpHiddenFields";
            this._gbHiddenFields.Padding = new Padding(4);
            this._gbHiddenFields.Size = new Size(203, 31);
            this._gbHiddenFields.TabIndex = 100;
            this._gbHiddenFields.TabStop = false;
            this._gbHiddenFields.Text = "HiddenFields";
            this._gbHiddenFields.Visible = false;
            //
            // lblControlField
            //
            this.dexLabelProvider.SetLinkField(this.lblControlField, "txtContolField");
            this.lblControlField.Location = new Point(13, 57);
            this.lblControlField.Name = "lblControlField";
            this.lblControlField.Size = labelSize;
            this.lblControlField.TabIndex = 0;
            this.lblControlField.Text = "lblControlField";
            //
            // lblDescription
            //
            this.dexLabelProvider.SetLinkField(this.lblDescription, "txtDescription");
            this.lblDescription.Location = new Point(13, 78);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(labelSize.Width, labelSize.Height + 2);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "lblDesctription";
            //
            // DexTypeForm
            //
            this.AcceptButton = this._pbSave;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._pbCancel;
            this.ClientSize = new Size(435, 152);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblControlField);
            this.Controls.Add(this._pbClear);
            this.Controls.Add(this._txtDescription);
            this.Controls.Add(this._txtControlField);
            this.Controls.Add(this._gbHiddenFields);
            this.Controls.Add(this._pbDelete);
            this.Controls.Add(this._pbLast);
            this.Controls.Add(this._pbNext);
            this.Controls.Add(this._pbPrevious);
            this.Controls.Add(this._pbFirst);
            this.Controls.Add(this._pbLookupControlField);
            this.Controls.Add(this._pbCancel);
            this.Controls.Add(this._pbSave);
            this.Location = new Point(0, 0);
            this.Name = "DexTypeForm";
            this.Text = "Standard Dex Type Form";
            this.FormClosing += new FormClosingEventHandler(this.DexTypeForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.DexTypeForm_FormClosed);
            ((ISupportInitialize)this.errorProvider).EndInit();
            this._gbHiddenFields.ResumeLayout(false);
            this._gbHiddenFields.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
