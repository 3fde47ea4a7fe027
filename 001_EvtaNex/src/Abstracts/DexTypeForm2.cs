using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;
using EvtaNex.Shared;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Sql;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.Abstracts
{
    /// <summary>
    /// Abstract code form.  Used as a concept for inheritance purposes.
    /// Most code classes will inherit this form to create handy code classes.
    /// (Mar 2019).  Initial Migration to C#.
    /// </summary>
    public abstract partial class DexTypeForm2 : UserControl, ICallingForm, ICallableForm
    {
        /// <summary>
        /// Event that calling form can subscribe to for delete events.
        /// </summary>
        public event EventHandler DeletedData;

        /// <summary>
        /// Event that calling form can subscribe to for old value changed.
        /// </summary>
        public event EventHandler OldValueChanged;

        /// <summary>
        /// Event that calling form can subscribe to for save events.
        /// </summary>
        public event EventHandler SavedData;

        /// <summary>
        /// Tells whether the data in the grid has changed.
        /// </summary>
        public bool _gridDataChanged;

        private bool _abortClose = false;
        private bool _changed = false;
        private bool _closeOnSave = false;

        /// <summary>
        /// Primary Key of the table.  Used for integrity purposes mainly.
        /// </summary>
        [Description("The string field for the primary key of the record.")]
        [Required(true)]
        private string _controlCode = "";

        /// <summary>
        /// True only while a record read from the table is shown. Delete and discard both branch on
        /// it.
        /// </summary>
        private bool _displayExistingRecord = false;
        /// <summary>
        /// Holds the outcome of the last HandleChanges: true after a successful save or a discard,
        /// false after Cancel or a failed save.
        /// </summary>
        private bool _handled = false;

        /// <summary>
        /// _lastRecord now of type object for decoupling
        /// </summary>
        private object _lastRrecord;

        private object _oldValue = null;

        /// <summary>
        /// _recordBuffer now of type object for decoupling
        /// </summary>
        private object _recordBuffer;

        /// <summary>
        /// Secondary Key of the table.  Used for integrity purposes mainly.
        /// </summary>
        [Description("The int field for the primar key of the record.")]
        [Required(false)]
        private int _trxType = 0;

        /// <summary>
        /// Window type.  For use with internal window tracking
        /// </summary>
        [Description("The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.")]
        [Required(true)]
        private Int16 _windowHandleType;

        /// <summary>
        /// determines whether the record has changed.
        /// </summary>
        /// <param name="args">arguments for the comparison</param>
        /// <returns>true if changed</returns>
        public abstract bool changed(object[] args);

        /// <summary>
        /// copies the form values into the record buffer.
        /// </summary>
        public abstract void CopyFromForm<T>(T form);

        /// <summary>
        /// copies the table record into the record buffer.
        /// </summary>
        public abstract void CopyFromTable(object table);

        /// <summary>
        /// copies the record buffer into the form.
        /// </summary>
        public abstract void CopyToForm<T>(T form);

        /// <summary>
        /// copies the record buffer into a table record.
        /// </summary>
        public abstract object CopyToTable();

        /// <summary>
        /// deletes the notes of the current record.
        /// </summary>
        public abstract bool DeleteNotes();

        /// <summary>
        /// enables or disables the controls of the inheriting form.
        /// </summary>
        public abstract void EnableOtherControlObjects(bool enabled);

        /// <summary>
        /// handles the click event for the first button
        /// </summary>
        public abstract void PbFirst_Click(object sender, EventArgs e);

        /// <summary>
        /// handles the click event for the last button
        /// </summary>
        public abstract void pbLast_Click(object sender, EventArgs e);

        /// <summary>
        /// handles the click event for the next button
        /// </summary>
        public abstract void pbNext_Click(object sender, EventArgs e);

        /// <summary>
        /// handles the click event for the previous button
        /// </summary>
        public abstract void pbPrevious_Click(object sender, EventArgs e);

        /// <summary>
        /// populates the line items grid.
        /// </summary>
        public abstract void PopulateLineItemsGrid(string controlCode, DexTypeForm2 frm);

        /// <summary>
        /// saves the line items.
        /// </summary>
        public abstract bool SaveLineItems(SqlConnection sqlConn);

        /// <summary>
        /// validates the changes before saving.
        /// </summary>
        public abstract bool ValidateChanges();

        /// <summary>
        /// closes the form.
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// handles the click event for the lookup button
        /// </summary>
        public abstract void PbLookupControlField_Click(object sender, EventArgs e);

        /// <summary>
        /// gets the last record.
        /// </summary>
        public abstract object GetLastRecord();

        /// <summary>
        /// initializes the custom fields of the inheriting form.
        /// </summary>
        public abstract void InitCustomFields(ICriteria criteria);

        /// <summary>
        /// sets the data sets of the drop boxes.
        /// </summary>
        public abstract void SetDropBoxDataSet();

        /// <summary>
        /// sets the tool tips of the inheriting form.
        /// </summary>
        public abstract void SetToolTipObjects();

        /// <summary>
        /// sets up the window handles of the children forms.
        /// </summary>
        public abstract void SetupChildrenWindowHandles();

        /// <summary>
        /// determines whether the record exists in the table.
        /// </summary>
        public abstract bool TableDataExists(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType);

        /// <summary>
        /// gets the record from the table.
        /// </summary>
        public abstract object TableDataGet(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType);

        /// <summary>
        /// gets the first record from the table.
        /// </summary>
        public abstract void TableDataGetFirst(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// gets the last record from the table.
        /// </summary>
        public abstract void TableDataGetLast(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// gets the next record from the table.
        /// </summary>
        public abstract void TableDataGetNext(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// gets the previous record from the table.
        /// </summary>
        public abstract void TableDataGetPrevious(IConnection connClass, SqlConnection sqlConn);

        /// <summary>
        /// determines whether related tables hold data for the record.
        /// </summary>
        public abstract bool TableDataRelatedTablesExists(IConnection connClass, SqlConnection sqlConn, string controlFieldText, int controlTypeText);

        /// <summary>
        /// deletes the line items of the record.
        /// </summary>
        public abstract void TableDeleteLineItems(IConnection connClass, SqlConnection sqlConn, object table);

        /// <summary>
        /// deletes the record.
        /// </summary>
        public abstract void TableDeleteRecord(IConnection connClass, SqlConnection sqlConn, object table);

        /// <summary>
        /// deletes the related records.
        /// </summary>
        public abstract void TableRelatedDeleteRecord(IConnection connClass, SqlConnection sqlConn, object v);

        /// <summary>
        /// writes the record buffer to the table.
        /// </summary>
        public abstract void TableWriteBufferRecord();

        /// <summary>
        /// Constructor sets up Windows Designer controls
        /// </summary>
        public DexTypeForm2()
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                InitializeComponent();
                // Centers the control in the primary screen's working area. Example: a 1920x1040
                // area with a 570x300 size gives (675, 370). Integer division drops odd halves.
                Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                    (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, ".ctor");
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Overridden constructor for inherited code classes with extended parameters
        /// </summary>
        /// <param name="criteria">DexCriteria object with filled in connection</param>
        /// <param name="parentFormObject">Callback to interface object</param>
        /// <param name="controlCode">Primary Key</param>
        /// <param name="trxType">Secondary Key</param>
        /// <param name="windowHandleType">Records the window of the active window</param>
        /// <param name="recordBuffer">Implementing inherited buffer object</param>
        /// <exception cref="ArgumentNullException">if parameter is null</exception>
        public DexTypeForm2(
            ICriteria criteria,
            ICallingForm parentFormObject,
            string controlCode,
            int trxType,
            Int16 windowHandleType,
            IRecordBuffer recordBuffer) : this()
        {
            // controlCode is not checked; null or empty is accepted.
            if (criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            if (parentFormObject == null)
            {
                throw new ArgumentNullException(nameof(parentFormObject));
            }

            if (recordBuffer == null)
            {
                throw new ArgumentNullException(nameof(recordBuffer));
            }

            Criteria = criteria;
            ParentFormObject = parentFormObject;
            _controlCode = controlCode;
            _trxType = trxType;
            _windowHandleType = windowHandleType;
            _recordBuffer = recordBuffer;
            InitComponent();
        }

        /// <summary>
        /// CHANGED. gets or sets whether the data in the form has been changed
        /// since it was first displayed.
        /// </summary>
        public bool Changed
        {
            get => _changed;
            set
            {
                var wasChanged = _changed;
                _changed = value;
                // Only a change from false to true raises OldValueChanged. Setting false raises nothing, so
                // ClearChanges and ClearForm reset the flag quietly.
                if (value && !wasChanged)
                {
                    //Event raised here to let calling forms know that the form
                    //has changed.
                    OldValueChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// CHANGED.  Interface Implementation.  Required... May change to object.
        /// </summary>
        public IntPtr[] ChildFormWindowHandle { get; set; }

        /// <summary>CHANGED
        /// overridden to enforce accuracy of trx type.
        /// </summary>
        [Description("Gets the value of the ControlField Text.")]
        public virtual string ControlFieldText
        {
            get => txtContolField.Text;
        }

        /// <summary>CHANGED
        /// overridden to enforce accuracy of trx type.
        /// </summary>
        [Description("Gets the value of the ControlType Text.  May or may not be used.")]
        public virtual int ControlTypeText
        {
            // txtControlType sits in a hidden, disabled group box, so its text comes only from
            // code.
            get => Shared.Common.ToInt(txtControlType.Text);
        }

        /// <summary>C# Implemented Properties</summary>
        public virtual ICriteria Criteria { get; set; }

        /// <summary>
        /// this will be controlled from the use of the Lookup Button.
        /// </summary>
        public bool DisplayExisting
        {
            get
            {
                return _displayExistingRecord;
            }

            set
            {
                _displayExistingRecord = value;
            }
        }

        /// <summary>
        /// gets or sets the error provider object for this form.  If the form
        /// expects the validation to be handled elsewhere, then this can be null.
        /// </summary>
        public ErrorProvider ErrorProvider
        {
            get => errorProvider1;
            set => errorProvider1 = value;
        }

        /// <summary>CHANGED
        /// Tells me whether the data in the grid has changed.
        /// </summary>
        public virtual bool GridDataChanged
        {
            get => _gridDataChanged;
            set => _gridDataChanged = value;
        }

        /// <summary>CHANGED
        /// overridden.  Gets whether the form has been handled.
        /// </summary>
        public bool Handled
        {
            get => _handled;
        }

        /// <summary>CHANGED
        /// CHANGED. returns last unused record in the buffer.
        /// </summary>
        public virtual object LastRecord
        {
            get => _lastRrecord;
        }

        /// <summary>C# Whacky implementation
        /// old value for a field
        /// </summary>
        public object OldValue
        {
            get => _oldValue;

            set
            {
                // A null value is stored without raising the event. The new value's Equals decides
                // sameness, so strings compare by content. Example: setting "A" twice raises
                // nothing; "A" then "B" raises once.
                if (value != null && !value.Equals(_oldValue))
                {
                    //Event raised here to let calling forms know that the form
                    //has changed.
                    OldValueChanged?.Invoke(this, new EventArgs());
                }

                _oldValue = value;
            }
        }

        /// <summary>C# Implemented Properties
        /// Gets or sets the ParentFormObject callback
        /// </summary>
        public ICallingForm ParentFormObject { get; set; }

        /// <summary>
        /// Frees this window's handle in the calling form's list of child window handles.
        /// </summary>
        public virtual void HandleClose()
        {
            var handles = ParentFormObject?.ChildFormWindowHandle;
            if (handles == null || !IsHandleCreated) return;

            for (var i = 0; i < handles.Length; i++)
            {
                if (handles[i] == Handle) handles[i] = IntPtr.Zero;
            }
        }

        /// <summary>CHANGED
        /// overridden to implement the database file classes.
        /// </summary>
        public virtual object RecordBuffer
        {
            get => _recordBuffer;
            set => _recordBuffer = value;
        }

        /// <summary>CHANGED
        /// Temp control number now loaded from calling forms!!!  Doah!!
        /// </summary>
        public virtual string TempControlNumber { get; set; } = string.Empty;

        /// <summary>CHANGED
        /// overridden to enforce accuracy of type.
        /// </summary>
        public virtual short WindowHandleType
        {
            get => _windowHandleType;
        }

        /// <summary>CHANGED
        /// overridden. gets or sets button
        /// </summary>
        public Button Cancel_Button
        {
            get => pbCancel;
            set => pbCancel = value;
        }

        /// <summary>CHANGED
        /// gets or sets button
        /// </summary>
        public Button Clear_Button
        {
            get => pbClear;
            set => pbClear = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets label
        /// </summary>
        public Label ControlFieldLabel
        {
            get => lblControlField;
            set => lblControlField = value;
        }

        /// <summary>
        /// overridden gets or sets textbox
        /// </summary>
        public TextBox ControlFieldTextBox
        {
            get => txtContolField;
            set => txtContolField = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets button
        /// </summary>
        public Button Delete_Button
        {
            get => pbDelete;
            set => pbDelete = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets label
        /// </summary>
        public Label DescriptionFieldLabel
        {
            get => lblDescription;
            set => lblDescription = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets textbox
        /// </summary>
        public TextBox DescriptionTextBox
        {
            get => txtDescription;
            set => txtDescription = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets size of the form.
        /// </summary>
        public Size FormSize
        {
            get => Size;
            set => Size = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets the hidden fields group box
        /// </summary>
        public GroupBox GBHiddenFields
        {
            get => gbHiddenFields;
            set => gbHiddenFields = value;
        }

        /// <summary>CHANGED
        /// overridden for unification.  gets or sets value
        /// </summary>
        public Button LookupButton
        {
            get => pbLookupContolField;
            set => pbLookupContolField = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets button
        /// </summary>
        public Button Save_Button
        {
            get => pbSave;
            set => pbSave = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets the layout control
        /// </summary>
        public TableLayoutPanel TabControl
        {
            get => tableLayoutPanel1;
            set => tableLayoutPanel1 = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets the title of the application.
        /// </summary>
        public string Title
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets button object
        /// </summary>
        public Button VcrButtonFirst
        {
            get => pbFirst;
            set => pbFirst = value;
        }

        /// <summary>
        /// CHANGED. overridden gets or sets button object
        /// </summary>
        public Button VcrButtonLast
        {
            get => pbLast;
            set => pbLast = value;
        }

        /// <summary>CHANGED
        /// overridden gets or sets button object
        /// </summary>
        public Button VcrButtonNext
        {
            get => pbNext;
            set => pbNext = value;
        }

        /// <summary>
        /// CHANGED. overridden gets or sets button object
        /// </summary>
        public Button VcrButtonPrev
        {
            get => pbPrevious;
            set => pbPrevious = value;
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        public virtual void InitComponent()
        {
            // InitComponent recenters using the screen that holds this control.
            Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2,
                (Screen.FromControl(this).WorkingArea.Height - Height) / 2);

            // InitComponent runs inside the base constructor, before any derived constructor body.
            // Overrides of SetupChildrenWindowHandles, SetToolTipObjects, SetDropBoxDataSet,
            // EnableOtherControlObjects and InitCustomFields therefore must not rely on fields
            // that a derived constructor body assigns; only field initializers have run by then.
            SetupChildrenWindowHandles();

            //Event for when the children forms obtain new values.
            OldValueChanged += OnOldValueChanged;

            //Calling forms should be aware that we are starting fresh.
            _displayExistingRecord = false;

            // The key field reports its required error on the lookup button, while the description
            // reports on itself.
            txtContolField.Tag = new Common.Models.Tags
            {
                RequiredObj = new RequiredProperties
                {
                    Required = true,
                    ErrorProviderControl = pbLookupContolField
                }
            };

            txtDescription.Tag = new Common.Models.Tags
            {
                RequiredObj = new RequiredProperties
                {
                    Required = true,
                    ErrorProviderControl = txtDescription
                }
            };

            //This is necessary for completely decoupled code.
            var typeBuffer = RecordBuffer.GetType();
            // The buffer passed to the constructor only supplies its type. It is replaced here by
            // a fresh instance, so that type needs a public parameterless constructor or Activator
            // throws. This must come before SetDefaults and ClearForm, which work on the new
            // instance.
            _recordBuffer = Activator.CreateInstance(typeBuffer);
            SetDefaults();
            ClearForm(this);

            //Jave everything set up, now InitCustomFields is the last thing
            //on the list.
            InitCustomFields(Criteria);
        }

        /// <summary>
        /// clears the form changed flag and tells the calling forms that
        /// this form has changed and the data should be refreshed.
        /// </summary>
        public virtual void ClearChanges()
        {
            Changed = false;
        }

        /// <summary>
        /// clears the error provider objects on the form.
        /// </summary>
        public virtual void ClearErrorProviderObjects()
        {
            // ClearControlErrorProvider recurses into each child, so the whole control tree is
            // cleared, not only the direct children.
            foreach (Control c in Controls)
            {
                errorProvider1.SetError(c, "");
                ClearControlErrorProvider(c);
            }
        }

        /// <summary>
        /// clears the form.
        /// </summary>
        /// <param name="parent">the form to clear</param>
        public virtual void ClearForm(Control parent)
        {
            try
            {
                ((IRecordBuffer)_recordBuffer)?.Clear();
                ClearErrorProviderObjects();
                // These three loops visit only the direct children of parent. Controls nested in
                // panels or group boxes are not cleared or enabled by them.
                foreach (Control c in parent.Controls)
                {
                    // The type must match exactly, so classes derived from Button are skipped.
                    // With CausesValidation false, clicking a lookup button does not raise
                    // Validating or Validated on the control losing focus.
                    if (c.GetType() == typeof(Button)
                        && c.Name.Contains("Lookup"))
                    {
                        //Cannot be tabstop because of the keypress hack.
                        c.CausesValidation = false;
                        c.TabStop = false;
                    }
                }

                foreach (Control c in parent.Controls)
                {
                    // The type must match exactly; text boxes of derived types keep their text.
                    if (c.GetType() == typeof(TextBox))
                    {
                        c.Text = "";
                    }
                }

                foreach (Control c in parent.Controls)
                {
                    if (c.GetType() == typeof(TextBox)
                        || c.GetType() == typeof(Button)
                        || c.GetType() == typeof(ComboBox))
                    {
                        c.Enabled = true;
                    }
                }

                EnableDisableControlField(true);
                // The flag is reset last, after EnableDisableControlField, so anything the
                // re-enabling sets off still leaves it false.
                Changed = false;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "ClearForm");
                throw;
            }
        }

        /// <summary>
        /// displays an existing record.
        /// </summary>
        /// <param name="controlCode">control code</param>
        /// <param name="trxType">trx type</param>
        public virtual void DisplayExistingRecord(string controlCode, int trxType)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                {
                    // The connection must be open before ChangeDatabase. Both the existence check
                    // and the read run against SysDatabase.
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(Criteria.ConnClass.SysDatabase);
                    if (TableDataExists(Criteria.ConnClass, sqlConn, controlCode, trxType))
                    {
                        /*These two lines have different overloads for inherited forms. They will get table name as a
                         * parameter and in the override they will return a record specific to that class type.*/
                        var table = TableDataGet(Criteria.ConnClass, sqlConn, controlCode, trxType);
                        // CopyFromTable fills the buffer, CopyToForm moves it to the controls, and
                        // PopulateWindow copies the description back into the buffer. Reordering
                        // these steps leaves the buffer or the controls stale.
                        CopyFromTable(table);

                        /*The lines below have different overloads in each form.  They control what will be displayed in the form.*/
                        CopyToForm(this);
                        PopulateWindow();
                        PopulateLineItemsGrid(controlCode, this);

                        // This is set before the key field is locked, so EnableOtherControlObjects
                        // overrides already see DisplayExisting as true.
                        DisplayExisting = true;
                        EnableDisableControlField(false);
                        // This comes last so that change flags raised while filling the controls
                        // are reset, and the loaded record counts as unchanged.
                        ClearChanges();
                    }
                    else
                    {
                        DisplayExisting = false;
                        // When no stored record exists, the typed values go into the buffer and
                        // the key field stays editable, so the screen acts as new-record entry.
                        CopyFromForm(this);
                        EnableDisableControlField(true);
                    }
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "DisplayExistingRecord");
                throw;
            }
        }

        /// <summary>
        /// enables or disables the control field.
        /// </summary>
        /// <param name="enabled">Should I enable the control field</param>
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

            // This runs for both states, so overrides must handle enabling as well as disabling.
            EnableOtherControlObjects(enabled);
        }

        /// <summary>
        /// asks the user if he meant to save the data, then decides how to save it.
        /// </summary>
        /// <returns>true if the changes were handled</returns>
        public virtual bool HandleChanges()
        {
            // Yes saves and No discards. Cancel, or closing the box, counts as Cancel and keeps
            // the form open.
            var dr = MessageBox.Show(Descriptor.Messages.SaveRecord,
                Descriptor.Messages.CaptionSave,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                // yes
                if (SaveRecord())
                {
                    _handled = true;
                }
                else
                {
                    _handled = false;
                    // Focus goes back to Save so the user can correct the data and retry.
                    pbSave.Focus();
                }
            }
            else if (dr == DialogResult.No)
            {
                // no
                if (!string.IsNullOrEmpty(ControlFieldText)
                    && !_displayExistingRecord)
                {
                    // Notes are deleted only for a key that was typed rather than loaded as an
                    // existing record, so a stored record keeps its notes on discard.
                    DeleteNotes();
                }
                _handled = true;
            }
            else
            {
                //cancel
                pbSave.Focus();
                _handled = false;
                _abortClose = true;
            }

            // The same value stays in _handled, and so in Handled, until the next call.
            // FormClosing and TempControlNumber_Changed read it afterwards.
            return _handled;
        }

        /// <summary>
        /// populates the window for display.
        /// </summary>
        public virtual void PopulateWindow()
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // The CancelEventArgs only fills the EventArgs parameter; nothing reads its
                // Cancel.
                TxtDescription_Validated(txtDescription, new System.ComponentModel.CancelEventArgs());
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "PopulateWindow");
                throw;
            }
        }

        /// <summary>
        /// determines if the required fields have data in them.
        /// </summary>
        /// <returns>boolean for valid</returns>
        public virtual bool Required()
        {
            bool returnVal = true;
            foreach (Control c in Controls)
            {
                // Only direct children whose name starts with "txt" and whose Tag is exactly a
                // Tags instance are checked.
                if (c.Name.StartsWith("txt"))
                {
                    if (c.Tag != null && c.Tag.GetType() == typeof(Tags))
                    {
                        if (((Tags)c.Tag).RequiredObj != null && ((Tags)c.Tag).RequiredObj.Required)
                        {
                            // Only null or "" fails; whitespace counts as filled.
                            if (string.IsNullOrEmpty(c.Text))
                            {
                                if (((Tags)c.Tag).RequiredObj.ErrorProviderControl != null)
                                {
                                    errorProvider1.SetError(((Tags)c.Tag).RequiredObj.ErrorProviderControl,
                                        Descriptor.Messages.RequiredFields);
                                }

                                // The loop continues after a failure so that all required fields
                                // get marked.
                                returnVal = false;
                            }
                        }
                    }
                }
            }

            return returnVal;
        }

        /// <summary>
        /// restarts the form.  Clears everything then sets defauls.
        /// </summary>
        public virtual void RestartForm()
        {
            ClearForm(this);
            ((IRecordBuffer)RecordBuffer).Clear();
            // The drop boxes are reloaded after clearing so their item lists start fresh.
            SetDropBoxDataSet();
            Changed = false;
        }

        /// <summary>
        /// saves the record.
        /// </summary>
        /// <returns>bool for success</returns>
        public virtual bool SaveRecord()
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // Both failure paths return false without writing. In the second case
                // ValidateChanges is called again only for its side effects; its result is not
                // used.
                if (ValidateChanges() == false)
                {
                    // A box with only an OK button returns OK even when closed, so this branch
                    // always returns false.
                    if (MessageBox.Show(Descriptor.Messages.RequiredFields,
                        Descriptor.Messages.CaptionWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning) == DialogResult.OK)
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
                    TableWriteBufferRecord();

                    // Raised only after the write returns without throwing.
                    SavedData?.Invoke(this, new EventArgs());
                }
                catch (Exception exc)
                {
                    // This runs while Changed is still true, so its table lookup runs. If the key
                    // already exists, the stored record is reloaded over the edits. ClearChanges
                    // follows it, so the flag ends false either way.
                    TxtContolField_Validated(ControlFieldText, new EventArgs());

                    ClearChanges();
                    MessageBox.Show(exc.Message,
                        Descriptor.Messages.CaptionErrorOccured,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                // Errors from ValidateChanges or the focus calls end up here and are rethrown to
                // the caller. Write errors are handled by the inner catch instead.
                SeriLogLogging.WriteLineException(exc, "SaveRecord");
                throw;
            }
        }

        /// <summary>
        /// temp control number changed
        /// </summary>
        /// <param name="sender">object that fired the event</param>
        /// <param name="e">event arguments</param>
        public virtual void TempControlNumber_Changed(object sender, TempControl2EventArgs e)
        {
            // An empty key means nothing is being edited, so the selection is shown with no save
            // prompt. Otherwise nothing reloads when TempControlNumber equals the trimmed key and
            // the event's type equals the current type. Example: TempControlNumber "K1" with the
            // key "K1 " counts as the same.
            if (string.IsNullOrEmpty(ControlFieldText))
            {
                /*if it is currently empty, then we are being opened by a selection or verification for possible*
                * deletion....*/
                DisplayExistingRecord(
                    e.ControlField,
                    e.TrxType);
            }
            else
            {
                /*check to see if we have a selection change for a different control number...*/
                if (TempControlNumber == ControlFieldText.Trim()
                    && e.TrxType == ControlTypeText)
                {
                    //nothing has changed...
                    return;
                }

                // The argument order (control field, trx type, form) is the contract that changed
                // overrides read. A true result leads to the save prompt.
                if (changed(new object[]
                    {
                        e.ControlField,
                        e.TrxType,
                        e.Form
                    }))
                {
                    /*if the current number has changed, then save it...*/
                    HandleChanges();
                    // This reads e.Form's flag. When e.Form is this form, it is the value
                    // HandleChanges just set. Returning leaves the current record on screen.
                    if (!e.Form.Handled)
                    {
                        //Not handled by unknown means, this will abort the close
                        return;
                    }
                }
                else
                {
                    /*if it has not changed and a new control number is being selected or is the same,
                    * then delete the current notes...*/
                    if (!string.IsNullOrEmpty(e.Form.txtContolField.Text)
                        && e.Form._displayExistingRecord == false)
                    {
                        // An unchanged key that was typed but never loaded loses its notes before
                        // the next record is shown.
                        DeleteNotes();
                    }
                }

                /*it is now safe to open the selected contrl number... or the same one...*/
                DisplayExistingRecord(
                    e.ControlField,
                    e.TrxType);
            }
        }

        /// <summary>
        /// validates the form.  determines if data is bad or not.
        /// </summary>
        /// <returns>boolean for changed records</returns>
        public virtual bool ValidateCoreFields()
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                bool boolFalse = false; //used to track error states...
                // Both the key check and Required always run, so every missing field is marked in
                // one pass. The result is true only when neither found a gap.
                errorProvider1.Clear();
                ClearErrorProviderObjects();

                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    // The key field's error is shown beside the lookup button, matching the
                    // ErrorProviderControl in its Tag.
                    errorProvider1.SetError(pbLookupContolField, Descriptor.Messages.RequiredFields);
                    boolFalse = true;
                }

                if (Required() == false)
                    boolFalse = true;

                return !boolFalse;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "ValidateCoreFields");
                throw;
            }
        }

        /// <summary>
        /// sent when a key is pressed
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">any event arguments</param>
        public virtual void TxtContolField_KeyPress(object sender, KeyPressEventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            // Allowed characters are ASCII letters, digits, underscore, hyphen and space. The
            // hyphen is escaped, so it is literal rather than a range. Example: "AB-01 x" passes,
            // "A/B" fails.
            var template = @"^[0-9a-zA-Z_\- ]+$";
            var re = new Regex(template);
            try
            {
                /*make sure that the minus sign - is included in the valid keypress list.*/
                Shared.Common.HandleGPTextField(sender, e, 30, re, true);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtContolField_KeyPress");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// sent when the focus leaves the text box
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">any event arguments</param>
        public virtual void TxtContolField_Leave(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                TextBox current = sender as TextBox;
                // The text is compared with the value stored on Enter. If it differs,
                // OldValueChanged fires and OnOldValueChanged marks the form changed. Example:
                // entered with "ABC" and left with "ABD" raises it; left with "ABC" does not.
                OldValue = current.Text;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtContolField_Leave");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// sent after valication is complete
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">any event arguments</param>
        public virtual void TxtContolField_Validated(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                var newControlTypeText = ControlTypeText;

                ((IRecordBuffer)RecordBuffer).ControlCode = ControlFieldText;
                // The buffer's code is written before this check, so clearing the key field also
                // blanks the buffer's code.
                if (string.IsNullOrEmpty(ControlFieldText))
                {
                    return;
                }

                // The table is queried only after an edit. An unchanged key, as right after a
                // record is displayed, does no database work.
                if (Changed)
                {
                    using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                    {
                        if (TableDataExists(Criteria.ConnClass, sqlConn, ControlFieldText, newControlTypeText))
                        {
                            var dataDoc = TableDataGet(Criteria.ConnClass, sqlConn, ControlFieldText, newControlTypeText);
                            CopyFromTable(dataDoc);
                            DisplayExistingRecord(ControlFieldText, newControlTypeText);
                            PopulateWindow();
                            ClearChanges();
                            ClearErrorProviderObjects();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtContolField_Validated");
                MessageBox.Show(exc.Message,
                    Descriptor.Messages.CaptionErrorOccured,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// validation event.
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="e">event arguments</param>
        public virtual void TxtContolField_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Textbox entered on the control field.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event arguments for the event</param>
        public virtual void TxtControlField_Enter(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                TextBox current = sender as TextBox;
                // This goes through Field_OnEnter, so recording the starting text never marks the
                // form changed on its own.
                Field_OnEnter(current.Text);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtControlField_Enter");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles keydown events
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void TxtControlField_KeyDown(object sender, KeyEventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // Ctrl+L is handled before copy and paste. The paste pattern below differs from
                // the keypress one: it admits . _ ! @ # $ & ( ) * , < > and space, but no digits.
                HandleCtrlL(sender,
                    new LookupButtonEventArgs
                    {
                        KeyEventArgs = e,
                        LookupButton = pbLookupContolField,
                        LookupCriteria = ((TextBox)sender).Text.Trim()
                    });

                /*allow copy paste and select all.*/
                Shared.Common.HandleCopyPaste(sender, e, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true, 30);
                Shared.Common.HandleSelectAll(sender, e);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtControlField_KeyDown");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles entered event on the description field textbox
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void TxtDescription_Enter(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                TextBox current = sender as TextBox;
                // Unlike the key field, this sets OldValue directly with the handler attached.
                // Entering with text that differs from the last stored value therefore marks the
                // form changed. Example: leaving the key field at "K1" and then entering a
                // description holding "Desc" raises OldValueChanged.
                OldValue = current.Text;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtDescription_Enter");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles leave event on the description field textbox
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void TxtDescription_Leave(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                TextBox current = sender as TextBox;
                OldValue = current.Text;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtDescription_Leave");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles validated event on the description box
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void TxtDescription_Validated(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            // The text is trimmed before storing, so "  Tools " becomes "Tools". PopulateWindow
            // calls this to copy the displayed description into the buffer.
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlDesc = DescriptionTextBox.Text.Trim();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "TxtDescription_Validated");
                throw;
            }
        }

        /// <summary>
        /// handles the validating event
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void txtDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Methods called when the textbox is entered.  Used for comparison
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event arguments for the event</param>
        private void txtControlType_Enter(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                TextBox current = sender as TextBox;
                OldValue = current.Text;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "txtControlType_Enter");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// Methods called when the textbox is left.  Used for comparison
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments for the event</param>
        private void txtControlType_Leave(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                TextBox current = sender as TextBox;
                OldValue = current.Text;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "txtControlType_Leave");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// Method called when the textbox is validated.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments for the event</param>
        private void txtControlType_Validated(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ((IRecordBuffer)RecordBuffer).ControlType = ControlTypeText;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "txtControlType_Validated");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles the form closed event
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void DexTypeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // All outside subscribers, and OnOldValueChanged itself, are detached before
                // HandleClose, so events raised afterwards reach no handler.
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

                HandleClose();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "DexTypeForm_FormClosed");
                MessageBox.Show(exc.Message,
                    Descriptor.Messages.CaptionError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// handles the closing event
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void DexTypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                if (Changed)
                {
                    HandleChanges();
                }
                else
                {
                    // An unchanged form closes without a prompt, whatever _handled held from
                    // earlier.
                    return;
                }

                if (!_handled)
                {
                    // The close is stopped when the user chose Cancel or the save failed.
                    e.Cancel = true;
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "DexTypeForm_FormClosing");
                MessageBox.Show(exc.Message,
                    Descriptor.Messages.CaptionError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cancel Button.  Cancels the editing and closes the form.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any event arguments</param>
        public virtual void PbCancel_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // RestartForm runs first and resets Changed, so edits are dropped without a save
                // prompt.
                RestartForm();
                Close();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "PbCancel_Click");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles the click event for the clear button
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void PbClear_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                ClearForm(this);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "PbClear_Click");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles the click event for the delete button
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void PbDelete_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // With nothing typed and nothing edited, the form is just cleared, with no prompt.
                if (string.IsNullOrEmpty(ControlFieldText) && !Changed)
                {
                    ClearForm(this);
                    return;
                }

                if (MessageBox.Show($"{Descriptor.Messages.AreYouSureDelete} ", Descriptor.Messages.CaptionResponseRequired,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                    {
                        // Any related data aborts the whole delete through the thrown exception,
                        // which the catch below shows. Nothing further is deleted.
                        if (!TableDataRelatedTablesExists(Criteria.ConnClass, sqlConn, ControlFieldText, ControlTypeText))
                        {
                            TableRelatedDeleteRecord(Criteria.ConnClass, sqlConn, CopyToTable());
                        }
                        else
                        {
                            throw new Exception(string.Format(Descriptor.Messages.ExceptionDeleteAbortedParm1, Descriptor.Messages.DueToExistingData));
                        }
                    }

                    // Line items are deleted whenever a key is present. The main record is deleted
                    // only when it was loaded from the table, since a typed key may have no stored
                    // row.
                    if (!string.IsNullOrEmpty(ControlFieldText))
                    {
                        // This is a second connection. Nothing in this method ties the related
                        // delete and these deletes into one transaction.
                        using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                        {
                            TableDeleteLineItems(Criteria.ConnClass, sqlConn, CopyToTable());
                            if (_displayExistingRecord)
                            {
                                TableDeleteRecord(Criteria.ConnClass, sqlConn, CopyToTable());
                            }
                        }
                    }

                    // Raised before RestartForm, so subscribers still see the deleted key in the
                    // controls.
                    if (DeletedData != null) DeletedData(this, new EventArgs());
                    RestartForm();
                    // The key is now empty, so this only blanks the buffer's code and returns.
                    TxtContolField_Validated(txtContolField, new EventArgs());
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "PbDelete_Click");
                MessageBox.Show(exc.Message,
                    Descriptor.Messages.CaptionErrorOccured,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// handles lookup
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void PbLookupContolField_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This calls the click handler directly rather than through PerformClick, so no
                // enabled check applies. The handler receives a KeyEventArgs as its EventArgs.
                if (e.KeyData == (Keys.L | Keys.Control))
                {
                    // This is the lookup button - Outside stuff
                    PbLookupControlField_Click(pbLookupContolField,
                        new KeyEventArgs(e.KeyData));
                }
            }
            catch (Exception exc)
            {
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// handles the save button click event
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void PbSave_Click(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                if (SaveRecord())
                {
                    if (_closeOnSave)
                    {
                        Close();
                    }
                    else
                    {
                        // Still here, so clear the form
                        RestartForm();
                        // After RestartForm the key is empty, so this only blanks the buffer's
                        // code.
                        TxtContolField_Validated(txtContolField, new EventArgs());
                    }
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "PbSave_Click");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// clears the error providers
        /// </summary>
        /// <param name="c">parent control</param>
        public virtual void ClearControlErrorProvider(Control c)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (c == null)
                    return;

                // Recursion depth equals control nesting depth, and each visited control writes a
                // log line.
                errorProvider1.SetError(c, "");

                foreach (Control child in c.Controls)
                {
                    ClearControlErrorProvider(child);
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "ClearControlErrorProvider");
                throw;
            }
        }

        /// <summary>
        /// sets object for changed event.
        /// </summary>
        /// <param name="value">object</param>
        public virtual void Field_OnEnter(object value)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            /*When the field recieves focus it can be compared for changed later.
             * The OldValueChanged event is raised when the value is SET as well,
             * therefore the handler is removed while setting it and added back afterwards.
             */
            try
            {
                // The finally re-adds the handler even when the setter throws. Other subscribers
                // to OldValueChanged still receive the event raised here.
                OldValueChanged -= OnOldValueChanged;

                OldValue = value;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "Field_OnEnter");
                throw;
            }
            finally
            {
                OldValueChanged += OnOldValueChanged;
            }
        }

        /// <summary>
        /// handles the method of the interface that says - LookupSelected
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void LookupControlCodeSelected(object sender, LookupSelectedEventArgs e)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Unboxing must match exactly. A boxed short or long in ControlType throws
                // InvalidCastException, and a null ControlType throws NullReferenceException.
                DisplayExistingRecord((string)e.ControlCode, (int)e.ControlType);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "LookupControlCodeSelected");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// sets the colors within this form based upon enumerations
        /// </summary>
        public virtual void SetColors()
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                BackColor = Common.Models.Themes.FormBackGroundColor;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "SetColors");
                throw;
            }
        }

        /// <summary>
        /// Sets the defaults for this form. overrideable
        /// </summary>
        public virtual void SetDefaults()
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                SetToolTips();
                SetColors();
                SetDropBoxDataSet();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "SetDefaults");
                throw;
            }
        }

        /// <summary>
        /// sets the tool tips
        /// </summary>
        public virtual void SetToolTips()
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // All delays are in milliseconds: a tip shows for 5 s, appears after 1 s, and the
                // next appears after 0.5 s. ShowAlways shows tips even when the form is not
                // active.
                toolTip1.AutoPopDelay = 5000;
                toolTip1.InitialDelay = 1000;
                toolTip1.ReshowDelay = 500;
                toolTip1.ShowAlways = true;
                SetToolTipObjects();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "SetToolTips");
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">is being disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// handles the method of the interface that says - ControlCodeSelected
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void ControlCodeSelectedRecord(object sender, ControlCodeSelectedEventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            // Args needs at least one element; its first element is taken as the trx type.
            try
            {
                // Use the control code as the primary key instead of control number
                DisplayExistingRecord(e.ID, e.Args[0].ToInt());
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "ControlCodeSelectedRecord");
                throw;
            }
        }

        /// <summary>
        /// handles Key down events when event came from a lookup...
        /// Control-L is the lookup method here...
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">any event arguments.</param>
        public virtual void HandleCtrlL(object sender, LookupButtonEventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                // KeyData must match exactly, so Ctrl+Shift+L or Ctrl+Alt+L does not trigger the
                // lookup.
                if (e.KeyEventArgs.KeyData == (Keys.L | Keys.Control))
                {
                    // PerformClick does nothing when the button cannot be selected. Ctrl+L is
                    // therefore ignored while the lookup button is disabled, as it is for an
                    // existing record.
                    e.LookupButton.PerformClick();
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "HandleCtrlL");
                throw;
            }
        }

        /// <summary>
        /// handles changes to the text in the controls.
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        public virtual void OnOldValueChanged(object sender, EventArgs e)
        {
            SeriLogLogging.WriteLine(Descriptor.Messages.LogStartMethod, new object[] { MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                Changed = true;

                // Clear the Error State
                ClearErrorProviderObjects();
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "OnOldValueChanged");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }
    }
}
