/*
 * Gives simple code-and-description maintenance windows in the Dexterity shell a shared Windows
 * Forms base: a control-code box, a description box, hidden row-id and type fields, and Save,
 * Clear, Delete and Cancel toolbar buttons. Edits flow from the text boxes into a long-lived
 * record buffer, through the Validated handlers and the copy methods. Deriving forms do the real
 * reads and writes by overriding SaveRecord and DisplayExistingRecord and by handling
 * GetTableRecord, WriteTableRecord and DeletedData. Change tracking rests on OldValue: entering a
 * field stores its text silently, and leaving it with different text raises OldValueChanged, which
 * sets Changed. A set Changed flag makes closing ask to save, and HandleClose then clears the
 * parent form's slot for this window. InitComponent needs RecordBuffer to already hold an object,
 * because it replaces it with a fresh instance of the same type.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvtaNex.Abstracts;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.Data;
using EvtaNex.EventArgz;
using EvtaNex.Interfacez;
using EvtaNex.InterFaces;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Validations;
using static EvtaNex.Interfacez.Functions;
using System.Text.RegularExpressions;
using Microsoft.Dexterity.Shell;
using Button = System.Windows.Forms.Button;
using TextBox = System.Windows.Forms.TextBox;
using Keys = System.Windows.Forms.Keys;

#region DexTypeFormBase
namespace EvtaNex.GPAddIns
{
    using Common = EvtaNex.Shared.Common;
    using Tags = EvtaNex.Common.Models.Tags;
    using RequiredProperties = EvtaNex.Common.RequiredProperties;

    /// <summary>
    /// The DexTypeFormBase is a base form for the DexType where the CCode, Desc, ModifedDate and so on are the same process as the type forms are the same.
    /// </summary>
    public partial class DexTypeFormBase : DexUIForm
    {
        /// <inheritdoc />
        public DexTypeFormBase()
        {
        }

        /// <summary>
        /// Backing store for TempControlNumber; it starts as an empty string rather than null.
        /// </summary>
        internal string _tempControlNumber = "";
        #region Properties
        /// <summary>
        /// The true/false state to see if the ControlField has been updated or changed.
        /// </summary>
        public bool Changed
        {
            get => _changed;
            set => _changed = value;
        }

        /// <summary>
        /// Pointer to the calling forms window.
        /// </summary>
        public nint[] ChildFormWindowHandle
        {
            get => _childFormHandle;
            set => _childFormHandle = value;
        }

        /// <summary>
        /// Gets the value of the ControlField Text.
        /// </summary>
        [Description("Gets the value of the ControlField Text.")]
        public virtual string ControlFieldText => txtContolField.Text;

        /// <summary>
        /// Gets the value of the ControlType Text.  May or may not be used.
        /// </summary>
        [Description("Gets the value of the ControlType Text.  May or may not be used.")]
        public virtual int ControlTypeText => txtControlType.Text.ToInt();

        /// <summary>
        /// True if the form displays the existing record.  Used to determine if a discard has been asked.
        /// </summary>
        public bool DisplayExisting
        {
            get => _displayExistingRecord;
            set => _displayExistingRecord = value;
        }

        /// <summary>
        /// Error provider property.
        /// </summary>
        public ErrorProvider ErrorProvider
        {
            get => errorProvider1;
            set => errorProvider1 = value;
        }

        /// <summary>
        /// Lets the calling form know the data has been changed for the calling forms lookup.
        /// </summary>
        public virtual bool GridDataChanged
        {
            get => _gridDataChanged;
            set => _gridDataChanged = value;
        }

        /// <summary>
        /// lets you know that the handle has been successfully processed and the form can close.
        /// </summary>
        public bool Handled => _handled;

        /// <summary>
        /// Returns the same record as the last record read with recordbuffer with no changes to the table.
        /// </summary>
        public virtual object LastRecord => _lastRrecord;

        /// <summary>
        /// Old Value of a field to determine if a field was changed.
        /// </summary>
        public object OldValue
        {
            get => _oldValue;

            set
            {
                // The event is raised before the new value is stored, and only when Equals reports
                // a difference; e.g. "ABC" then "ABC" raises nothing, while "ABC" then "ABD"
                // raises it once. The first non-null assignment always raises it, since _oldValue
                // starts null. Equals is called on the incoming value, so assigning null throws
                // NullReferenceException.
                if (!value.Equals(_oldValue)) OldValueChanged?.Invoke(this, new EventArgs());
                _oldValue = value;
            }
        }

        /// <summary>
        /// Pointer back to the calling form object.
        /// </summary>
        public ICallingForm ParentFormObject
        {
            get => _parentFormObject;
            set => _parentFormObject = value;
        }

        /// <summary>
        /// Long lived record buffer object.
        /// </summary>
        public virtual object RecordBuffer
        {
            // The copy and validation handlers cast this object to IRecordBuffer. InitComponent
            // swaps in a new instance of whatever runtime type was assigned here before it ran.
            get => _recordBuffer;

            set => _recordBuffer = value;
        }

        /// <summary>
        /// Holds the temp control number.
        /// </summary>
        public virtual string TempControlNumber
        {
            get => _tempControlNumber;

            set => _tempControlNumber = value;
        }

        /// <summary>
        /// The calling forms window handle of the called form
        /// </summary>
        public virtual short WindowHandleType => _windowHandleType;

        #endregion
        #region Fields
        /// <summary>
        /// Set to true when the user picks Cancel in the save prompt of HandleChanges.
        /// </summary>
        internal bool _abortClose;
        internal bool _changed;
        /// <summary>
        /// When true, a successful Save closes the form instead of restarting it.
        /// EnableDisableControlField sets it to false on both of its paths.
        /// </summary>
        internal bool _closeOnSave;
        internal System.Windows.Forms.Button pbCancel;
        internal System.Windows.Forms.Button pbClear;
        public System.Windows.Forms.Label lblControlField;
        internal System.Windows.Forms.TextBox txtContolField;
        internal System.Windows.Forms.Button pbDelete;
        internal System.Windows.Forms.Button pbSave;
        public System.Windows.Forms.Label lblDescription;
        internal System.Windows.Forms.TextBox txtDescription;
        internal bool _displayExistingRecord;
        internal bool _gridDataChanged;
        /// <summary>
        /// Result of the last HandleChanges call; DexTypeForm_FormClosing cancels the close while
        /// it is false.
        /// </summary>
        internal bool _handled;
        internal object _lastRrecord;
        [Required(true)]
        [Description("The string field for the primary key of the record.")]
        internal string _controlCode;
        internal object _oldValue;
        internal object _recordBuffer;

        /// <summary>
        /// Holds the handle to the child form.
        /// </summary>
        private nint[] _childFormHandle;
        /// <summary>
        /// Pointer back to the Calling Form object for communicating with the calling form.
        /// </summary>
        private ICallingForm _parentFormObject;

        /// <summary>
        /// Used to hold data between event calls from base to class.
        /// </summary>
        [Description("Used to hold data between event calls from base to class.")]
        internal object _tableRecord;
        /// <summary>
        /// Type is passed from the class to the base at construction to set the type of the table record.
        /// </summary>
        [Description("Type is passed from the class to the base at construction to set the type of the " +
            "table record.")]
        internal Type _tableType;
        /// <summary>
        /// Its Value becomes ModifedDate in the record buffer in each of the copy methods.
        /// </summary>
        internal System.Windows.Forms.DateTimePicker dtpModifiedDate;
        internal System.Windows.Forms.ErrorProvider errorProvider1;
        internal System.Windows.Forms.GroupBox gbHiddenFields;
        /// <summary>
        /// Hidden box whose integer value (ControlTypeText, via ToInt) is passed to lookups and
        /// written to ControlType when the box is validated.
        /// </summary>
        internal System.Windows.Forms.TextBox txtControlType;
        /// <summary>
        /// Hidden, disabled box; its text, parsed with ToInt, becomes DEX_ROW_ID in the record
        /// buffer.
        /// </summary>
        internal System.Windows.Forms.TextBox txtDexRowID;
        /// <summary>
        /// Its trimmed text becomes ModifiedByUser in the record buffer.
        /// </summary>
        internal System.Windows.Forms.TextBox txtModifiedUserID;
        /// <summary>
        /// Container that owns errorProvider1 and toolTip1, as created in InitializeComponent.
        /// </summary>
        internal   System. ComponentModel. IContainer components;
        internal ToolTip toolTip1;

        /// <summary>
        /// The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.
        /// </summary>
        [Required(true)]
        [Description("The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.")]
        internal short _windowHandleType;
        /// <summary>
        /// Backs Criteria; its ConnClass is what the SQL connection helpers receive in changed and
        /// PbDelete_Click.
        /// </summary>
        private ICriteria _criteria;

        #endregion
        /// <summary>
        /// Fires when there is a need to get a new record buffer for this table.
        /// </summary>
        public event EventHandler GetTableRecord;
        /// <summary>
        /// Fires when the OldValue property changes.  Typically set to know when leaving a field and making use of the
        /// information.  Typically not necessary as the Changed is what you need to know.
        /// </summary>
        public event EventHandler OldValueChanged;
        /// <summary>
        /// Fires when you want to write the data to the table.
        /// </summary>
        public event EventHandler WriteTableRecord;
        /// <summary>
        /// Fires when the delete was used and we need to delete the table data.
        /// </summary>
        public event EventHandler DeletedData;
        /// <summary>
        /// fires when the data has been saved to the buffer and now written to the table.o
        /// </summary>
        public event EventHandler SavedData;
        /// <summary>
        /// Sets or gets the forms size.
        /// </summary>
        public Size FormSize
        {
            get => Size;
            set => Size = value;
        }
        /// <summary>
        /// Form object for the GroupBox GBHiddenFields..
        /// </summary>
        public System.Windows.Forms.GroupBox GBHiddenFields
        {
            get => gbHiddenFields;
            set => gbHiddenFields = value;
        }
        /// <summary>
        /// Provides access to the ControlFieldTextBox
        /// </summary>
        public System.Windows.Forms.TextBox ControlFieldTextBox
        {
            get => txtContolField;
            set => txtContolField = value;
        }

        /// <summary>
        /// Provides access to the ControlFieldLabel
        /// </summary>
        public System.Windows.Forms.Label ControlFieldLabel
        {
            get => lblControlField;
            set => lblControlField = value;
        }
        /// <summary>
        /// Provides access to the DescriptionTextBox
        /// </summary>
        public System.Windows.Forms.TextBox DescriptionTextBox
        {
            get => txtDescription;
            set => txtDescription = value;
        }
        /// <summary>
        /// Provides access to the DescriptionFieldLabel
        /// </summary>
        public System.Windows.Forms.Label DescriptionFieldLabel
        {
            get => lblDescription;
            set => lblDescription = value;
        }

        /// <summary>
        /// Provides access to Title
        /// </summary>
        public string Title
        {
            get => Text;
            set => Text = value;
        }
        /// <summary>
        /// Designer object property accessor for the Save_Button.
        /// </summary>
        public System.Windows.Forms.Button Save_Button
        {
            get => pbSave;
            set => pbSave = value;
        }
        /// <summary>
        /// Designer object property accessor for the Cancel_Button.
        /// </summary>
        public System.Windows.Forms.Button Cancel_Button
        {
            get => pbCancel;
            set => pbCancel = value;
        }
        /// <summary>
        /// Designer object property accessor for the Clear_Button.
        /// </summary>
        public System.Windows.Forms.Button Clear_Button
        {
            get => pbClear;
            set => pbClear = value;
        }
        /// <summary>
        /// Designer object property accessor for the Delete_Button.
        /// </summary>
        public System.Windows.Forms.Button Delete_Button
        {
            get => pbDelete;
            set => pbDelete = value;
        }

        /// <summary>
        /// Decides whether the screen differs from the stored record. When a row exists for the
        /// current code and type, it compares a table object built from the buffer (CopyToTable)
        /// with the one returned by Get; when no row exists, only the Changed flag counts. The Get
        /// side is whatever a GetTableRecord handler puts into _tableRecord.
        /// </summary>
        public virtual bool changed(object[] args)
        {
            var hasChanged = false;

            // The using block disposes the connection on every path, including the return inside
            // it.
            using (var conn = GPConnHelper.BuildSqlConnection(Criteria.ConnClass))
            {
                if (LookupRecordExists(Criteria.ConnClass, conn, ControlFieldText, ControlTypeText))
                {
                    // The row id and the two audit columns are left out, so a record that differs
                    // only in its modified date or user counts as unchanged.
                    List<string>fieldsToIgnore = new List<string>() { Messages.FieldDexRowID, Messages.FieldModifiedByUser, Messages.FieldModifiedDate };

                    var lastRecord = Get(Criteria.ConnClass, conn, ControlFieldText, ControlTypeText);
                    
                    if (!Data.Common.CompareData(CopyToTable(),lastRecord, fieldsToIgnore))
                    {
                        hasChanged = true;
                    }
                }
                else
                {
                    // A code with no stored row is a new record, so only user edits, recorded in
                    // Changed, can mark it as changed.
                    if (Changed) hasChanged = true;
                }

                return hasChanged;
            }
        }

        /// <summary>
        /// Clears the change flag on the form.
        /// </summary>
        public virtual void ClearChanges()
        {
            Changed = false;
        }

        /// <summary>
        /// Clears the error provider on the control and on all of its child controls.
        /// </summary>
        public virtual void ClearControlErrorProvider(Control c)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // A null control ends the recursion. Setting an empty string removes the error
                // icon from that control.
                if (null == c) return;
                errorProvider1.SetError(c, string.Empty);
                // The children are copied into an array before the loop, and each one recurses, so
                // nested containers are cleared at every depth.
                foreach (Control child in c.Controls.Cast<Control>().ToArray()) ClearControlErrorProvider(child);
            }

            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(ClearControlErrorProvider));
                throw;
            }
        }

        /// <summary>
        /// Clears error providers on the form and on all controls
        /// </summary>
       

        public virtual void ClearErrorProviderObjects()
        {
            // Walks the form's top-level controls. The recursive call clears each control again
            // and then descends into its children.
            foreach (Control child in Controls.Cast<Control>().ToArray())
            {
                errorProvider1.SetError(child, string.Empty);
                ClearControlErrorProvider(child);
            }
        }

        /// <summary>
        /// Resets a container for a new entry in a fixed order: buffer, error marks, lookup
        /// buttons, text, enabled state, control field, then Changed. Only direct children of
        /// parent are examined, and the type checks use exact equality. Controls nested in a group
        /// box, such as the hidden row-id and type boxes, and subclasses of TextBox are therefore
        /// left untouched.
        /// </summary>
        public virtual void ClearForm(Control parent)
        {
            try
            {
                ((IRecordBuffer)_recordBuffer)?.Clear();
                // Removes error icons left over from an earlier validation before the fields are
                // emptied.
                ClearErrorProviderObjects();

                // Buttons whose name contains "Lookup" get CausesValidation false, so clicking one
                // does not raise validation on the field being left, and they are removed from the
                // tab order.
                foreach (Control ctrl in parent.Controls)
                    if (ctrl.GetType() == typeof(Button))
                        if (ctrl.Name.Contains("Lookup"))
                        {
                            ctrl.CausesValidation = false;
                            ctrl.TabStop = false;
                        }

                // Empties plain TextBox controls and the GPAccountNumber custom control; labels
                // and combo boxes keep their text.
                foreach (Control ctrl in parent.Controls)
                    if (ctrl.GetType() == typeof(TextBox) ||
                        ctrl.GetType() == typeof(CustomControls.GPAccountNumber))
                        ctrl.Text = string.Empty;

                // Re-enables inputs and buttons that displaying an existing record may have
                // disabled.
                foreach (Control ctrl in parent.Controls)
                    if (ctrl.GetType() == typeof(CustomControls.GPAccountNumber) || ctrl.GetType() == typeof(TextBox) ||
                        ctrl.GetType() == typeof(Button) || ctrl.GetType() == typeof(ComboBox))
                        ctrl.Enabled = true;

                // Reopens the control code for typing, since a cleared form is ready for a new
                // code.
                EnableDisableControlField(true);
                // Reset last, so a cleared form does not count as edited.
                Changed = false;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(ClearForm));
                throw;
            }
        }

        /// <summary>
        /// Builds a table record from the record buffer and lets the deriving form fill it through GetTableRecord.
        /// </summary>
        [ExtendedDebug(true, false)]
        private object Get(IConnection connClass, SqlConnection conn, string controlCode, int controlType)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Builds a new table object of _tableType from the buffer and raises
                // GetTableRecord with that object as sender. The return value is _tableRecord,
                // which a handler must set; with no handler, whatever _tableRecord held before is
                // returned, possibly null.
                object tableObject = Common.GetInstance(_tableType);
                Data.Common.CopyTo(RecordBuffer, tableObject);
                GetTableRecord?.Invoke(tableObject, new EventArgs());
                return _tableRecord;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }
        }

        public virtual void ControlCodeSelectedRecord(object sender, ControlCodeSelectedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // e.ID is the code. e.Args must be an object[] whose first element converts to the
                // control type; any other shape throws, and the catch logs the error and rethrows
                // it.
                DisplayExistingRecord(e.ID, Common.ToInt(((object[])e.Args)[0]));
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(ControlCodeSelectedRecord));
                throw;
            }
        }

        /// <summary>
        /// Copies from display to table.
        /// </summary>
        /// <typeparam name="T">The table record buffer type object.</typeparam>
        /// <param name="form">From form type.</param>
        public virtual void CopyFromForm<T>(T form)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The copy runs only when the argument implements IDexTypeForm; otherwise the
                // buffer is left unchanged.
                if (form is IDexTypeForm)
                {
                    // If RecordBuffer does not implement IRecordBuffer, dtmrc is null and the next
                    // line throws; the catch logs the error and rethrows it.
                    var dtmrc = RecordBuffer as IRecordBuffer;
                    // Text values are trimmed, so " ABC " is stored as "ABC"; the hidden row-id
                    // text goes through ToInt.
                    dtmrc.ControlCode = ControlFieldTextBox.Text.Trim();
                    dtmrc.ControlDesc = DescriptionTextBox.Text.Trim();
                    dtmrc.DEX_ROW_ID = txtDexRowID.Text.ToInt();
                    dtmrc.ModifedDate = dtpModifiedDate.Value;
                    dtmrc.ModifiedByUser = txtModifiedUserID.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CopyFromForm));
                throw;
            }
        }

        public virtual void CopyFromTable(object table)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Performs the same five control-to-buffer assignments as CopyFromForm, without
                // the IDexTypeForm check.
                var dtmrc = RecordBuffer as IRecordBuffer;
                dtmrc.ControlCode = ControlFieldTextBox.Text.Trim();
                dtmrc.ControlDesc = DescriptionTextBox.Text.Trim();
                dtmrc.DEX_ROW_ID = txtDexRowID.Text.ToInt();
                dtmrc.ModifedDate = dtpModifiedDate.Value;
                dtmrc.ModifiedByUser = txtModifiedUserID.Text.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CopyFromTable));
                throw;
            }
        }
        /// <summary>
        /// Copies the display values into the record buffer.
        /// </summary>
        /// <typeparam name="T">Record buffer type.</typeparam>
        /// <param name="form">Form type.</param>
        public virtual void CopyToForm<T>(T form)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Moves values in the same direction as CopyFromTable: from the controls into the
                // record buffer.
                var dtmrc = RecordBuffer as IRecordBuffer;
                dtmrc.ControlCode = ControlFieldTextBox.Text.Trim();
                dtmrc.ControlDesc = DescriptionTextBox.Text.Trim();
                dtmrc.DEX_ROW_ID = txtDexRowID.Text.ToInt();
                dtmrc.ModifedDate = dtpModifiedDate.Value;
                dtmrc.ModifiedByUser = txtModifiedUserID.Text.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CopyToForm));
                throw;
            }
        }

        /// <summary>
        /// Copy from the record buffer to the table.
        /// </summary>
        /// <returns></returns>
        public virtual object CopyToTable()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var dtmrc = RecordBuffer as IRecordBuffer;

                // Every call creates a new table object, so the result does not carry values over
                // from an earlier call.
                object tableObject = Common.GetInstance(_tableType);

                Type recordBufferType = dtmrc.GetType();
                // Each public instance property of the buffer's runtime type is copied to the
                // table property with the same name; names the table lacks are skipped by the ?.
                // operator. Convert.ChangeType converts to the buffer property's own type, so the
                // table property must accept that type. For example, an int ControlType copies
                // onto an int table property, but SetValue would throw for a short one.
                PropertyInfo[] recordBufferProperties = recordBufferType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                // for each property, copy it to the table record using reflection.
                foreach (PropertyInfo p in recordBufferProperties)
                    tableObject.GetType().GetProperty(p.Name)?.SetValue(tableObject, Convert.ChangeType(p.GetValue(dtmrc), p.PropertyType));

                return tableObject;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(CopyToTable));
                throw;
            }
        }

        public virtual void DexTypeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name, MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // Dropping every subscriber from these events releases the references they hold
                // once the window is gone.
                if (SavedData != null) SavedData = null;

                if (DeletedData != null) DeletedData = null;

                if (OldValueChanged != null) OldValueChanged = null;

                // Frees this window's slot in the parent form. Errors are shown in a message box
                // rather than rethrown, because this runs from the close event.
                HandleClose();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(DexTypeForm_FormClosed));
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public virtual void DexTypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name, MethodBase.GetCurrentMethod()?.DeclaringType);

            try
            {
                // An unchanged form closes without a prompt. A changed one asks through
                // HandleChanges; if the user chose Cancel or the save failed, e.Cancel keeps the
                // form open. For example, choosing No sets _handled, and the form closes with the
                // edits discarded.
                if (Changed) HandleChanges();
                else return;
                if (!_handled) e.Cancel = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(DexTypeForm_FormClosing));
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Abstract class that gets override.  This routine is called after a lookup is completed to bring in the display.
        /// </summary>
        /// <param name="controlCode"></param>
        /// <param name="trxType"></param>

        public virtual void DisplayExistingRecord(string controlCode, int trxType)
        {
        }

        /// <summary>
        /// Enables/disables ControlField.  Called when the display is looked-up and when Clear is pressed.
        /// </summary>
        /// <param name="enabled">True/False</param>
        public virtual void EnableDisableControlField(bool enabled)
        {
            // Enabled and ReadOnly are set together. The control field is disabled after an
            // existing record is displayed, so its key cannot be edited, and is enabled again by
            // ClearForm.
            if (enabled)
            {
                _closeOnSave = false;
                txtContolField.Enabled = true;
                txtContolField.ReadOnly = false;
            }
            else
            {
                _closeOnSave = false;
                txtContolField.Enabled = false;
                txtContolField.ReadOnly = true;
            }
        }

        /// <summary>
        /// Used to set the OldValueChanged property to ensure we know when the field is being changed.
        /// </summary>
        public virtual void Field_OnEnter(object value)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Unhooking the change handler while the entry value is stored means that merely
                // entering a field never sets Changed. The finally block hooks it back even if the
                // assignment throws. Because removal comes first, the handler stays subscribed
                // exactly once, even if it was not subscribed before. Other subscribers of
                // OldValueChanged still run.
                OldValueChanged -= OnOldValueChanged;
                OldValue = value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Field_OnEnter));
                throw;
            }
            finally
            {
                OldValueChanged += OnOldValueChanged;
            }
        }

        /// <summary>
        /// Returns the last record bought with recordbuffer from the database.  Used to find out if a changed has been made to the table record.
        /// </summary>
        /// <typeparam name="T">Record type.</typeparam>
        /// <returns>T</returns>
        [ExtendedDebug(true, false)]
        public virtual T GetLastRecord<T>()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Uses the same reflective copy as CopyToTable, but into a new T. The result
                // mirrors the current buffer, not a fresh database read.
                var dtmrc = RecordBuffer as IRecordBuffer;
                T tableObject = (T)Common.GetInstance(typeof(T));

                Type recordBufferType = dtmrc.GetType();
                PropertyInfo[] recordBufferProperties = recordBufferType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                // for each property, copy it to the table record using reflection.
                foreach (PropertyInfo p in recordBufferProperties)
                    tableObject.GetType().GetProperty(p.Name)?.SetValue(tableObject, Convert.ChangeType(p.GetValue(dtmrc), p.PropertyType));
                return tableObject;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(GetLastRecord));
                throw;
            }
        }

        public virtual bool HandleChanges()
        {
            // With YesNoCancel buttons, closing the box with its X returns Cancel, so it follows
            // the Cancel branch.
            var result = MessageBox.Show(Messages.SaveRecord, Messages.CaptionSave, MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            // Save was selected, save the record and close
            {
                // Yes: the outcome of SaveRecord decides whether the close may go on. A failed
                // save returns focus to the Save button and keeps the form open.
                _handled = SaveRecord();
                if (!_handled)
                {
                    _handled = false;
                    pbSave.Focus();
                }
            }
            else if (result == DialogResult.No)
            {
                // No: the close goes on and nothing is written.
                _handled = true;
            }
            else
            {
                // Cancel: focus returns to Save and _handled stays false, so
                // DexTypeForm_FormClosing cancels the close.
                pbSave.Focus();
                _handled = false;
                _abortClose = true;
            }

            return _handled;
        }

        public virtual void HandleClose()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The parent keeps an array of child window handles indexed by _windowHandleType.
                // Writing zero to this form's slot marks the window as gone. For example, with
                // _windowHandleType 2 and the array [0, h1, h2], slot 2 becomes 0. An index beyond
                // the array throws IndexOutOfRangeException, which is logged and rethrown.
                if (ParentFormObject != null)
                {
                    if (ParentFormObject.ChildFormWindowHandle != null)
                    {
                        if ((IntPtr)ParentFormObject.ChildFormWindowHandle[_windowHandleType] != IntPtr.Zero)
                            ParentFormObject.ChildFormWindowHandle[_windowHandleType] = new nint();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(HandleClose));
                throw;
            }
        }

        /// <summary>
        /// Routine to bring-in the look frame.
        /// </summary>
        public virtual void HandleCtrlL(object sender, LookupButtonEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // KeyData must equal exactly Ctrl+L; Ctrl+Shift+L does not match, because the
                // Shift bit is also set.
                if (e.KeyEventArgs.KeyData == (Keys.L | Keys.Control)) e.LookupButton.PerformClick();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(HandleCtrlL));
                throw;
            }
        }

        /// <summary>
        /// Initializes the form, record buffer and sets the events.
        /// </summary>
        public virtual void InitComponent()
        {
            // Centers the form in the working area of its screen using integer division. For
            // example, a 1920x1040 area and a 435x190 form give the point (742, 425).
            Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2,
                (Screen.FromControl(this).WorkingArea.Height - Height) / 2);

            // Subscribes the change tracker that Field_OnEnter later unhooks and rehooks.
            OldValueChanged += OnOldValueChanged;

            _displayExistingRecord = false;

            // Marks the description as required. Required() recognises only this Tags/RequiredObj
            // shape and shows its error on ErrorProviderControl.
            txtDescription.Tag = new Tags() { RequiredObj = new RequiredProperties() { Required = true, ErrorProviderControl = txtDescription } };

            // RecordBuffer must already hold an object, since GetType on null throws. It is
            // replaced by a new instance of the same runtime type through its parameterless
            // constructor, so any values assigned earlier are discarded.
            Type recordBufferType = RecordBuffer.GetType();

            _recordBuffer = Activator.CreateInstance(recordBufferType);

            SetDefaults();

            // Clears the form after SetDefaults, which also clears the fresh buffer and resets
            // Changed.
            ClearForm(this);
        }

        /// <summary>
        /// Lookup event after a choice has been made from the lookup.  Typically defined in each form.
        /// </summary>
        public virtual void LookupControlCodeSelected(object sender, LookupSelectedEventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // e.ControlCode must be a string, or the cast throws. Errors are reported through
                // StandardErrorMessage rather than rethrown, so a failed lookup leaves the form
                // open.
                DisplayExistingRecord((string)e.ControlCode, e.ControlType.ToInt());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(LookupControlCodeSelected));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// The Criteria Holds the relevant information to the SQL connection and information that is needed that does not change.
        /// </summary>
        public virtual ICriteria Criteria
        {
            get => _criteria;
            set => _criteria = value;
        }

        /// <summary>
        /// Provides common functionality to all the forms that now do not have to implement these routines.
        /// </summary>
        public virtual void OnOldValueChanged(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // Sets Changed and clears every error mark, so required-field markers disappear as
                // soon as the user edits a field.
                Changed = true;
                ClearErrorProviderObjects();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OnOldValueChanged));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Provides common code for the PbCancel button
        /// </summary>
        public virtual void PbCancel_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // RestartForm resets Changed before Close, so DexTypeForm_FormClosing does not
                // prompt, and unsaved edits are discarded.
                RestartForm();
                Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(PbCancel_Click));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Provides common code for the PbClear button. 
        /// </summary>
        public virtual void PbClear_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // ClearForm does not look at Changed, so unsaved edits are dropped without a
                // prompt; the record buffer is cleared as well.
                ClearForm(this);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(PbClear_Click));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Provides common code for the PbDelete button.
        /// </summary>
        public virtual void PbDelete_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // this is just an add; no need for delete
                if (!(string.IsNullOrEmpty(ControlFieldText) && !Changed))
                {
                    // Reached unless the control field is empty and Changed is false. For example,
                    // an empty code with Changed set still asks for confirmation.
                    if (MessageBox.Show($@"{Messages.AreYouSureDelete} ", Messages.CaptionResponseRequired, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                        {
                        }

                        if (!string.IsNullOrEmpty(ControlFieldText))
                            using (GPConnHelper.BuildGPAddInSqlConnection(Criteria.ConnClass))
                            {
                            }

                        // The subscribers of DeletedData remove the data. The event is raised only
                        // after the user answers Yes.
                        DeletedData?.Invoke(this, new EventArgs());

                        RestartForm();

                        // Runs the control field's Validated handler on the cleared field, so the
                        // buffer's ControlCode matches the now-empty text.
                        TxtContolField_Validated(txtContolField, new EventArgs());
                    }
                }
                else
                {
                    // Nothing has been entered, so the form is only cleared.
                    ClearForm(this);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(PbDelete_Click));
                MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Provides common code for the PbSave button.
        /// </summary>
        public virtual void PbSave_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // A false result from SaveRecord leaves the form and buffer exactly as they are,
                // so the user can correct the entry.
                if (SaveRecord())
                {
                    if (_closeOnSave)
                    {
                        Close();
                    }
                    else
                    {
                        // After a successful save the form is reset for the next code, and the
                        // cleared control field is copied to the buffer.
                        RestartForm();
                        TxtContolField_Validated(txtContolField, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(PbSave_Click));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Determines whether all required text fields on the form have a value and marks the empty ones with the error provider.
        /// </summary>
        /// <returns></returns>
        public virtual bool Required()
        {
            // Checks only the form's direct children whose name starts with "txt" and whose Tag is
            // a Tags object with a RequiredObj. A field is flagged when it is required and its
            // text is null or empty, so text of spaces counts as filled. Checking goes on after
            // the first failure, so every empty required field gets an error mark.
            var rtn = true;
            foreach (Control field in Controls)
            {
                if (field.Name.StartsWith("txt"))
                {
                    if (field.Tag != null &&
                        field.Tag.GetType() == typeof(Tags) &&
                        ((Tags)field.Tag).RequiredObj != null)
                    {
                        if (((Tags)field.Tag).RequiredObj.Required && string.IsNullOrEmpty(field.Text))
                        {
                            if (((Tags)field.Tag).RequiredObj.ErrorProviderControl != null)
                                errorProvider1.SetError(((Tags)field.Tag).RequiredObj.ErrorProviderControl, Messages.RequiredFields);
                            rtn = false;
                        }
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Resets the form, clears the record buffer and sets the changed to false.  Used when a screen gets in a somewhat inconsitent state because of required fields.
        /// </summary>
        public virtual void RestartForm()
        {
            // Clears the form and the buffer together and resets Changed, leaving a state with no
            // record.
            ClearForm(this);
            (RecordBuffer as IRecordBuffer).Clear();
            Changed = false;
        }

        /// <summary>
        /// Base class of Savedrecord.  This one must be overriden in every class that derives from it where each implements the writing of the record.
        /// This may not be the best approach, but so far it works for a small number of type forms.
        /// </summary>
        /// <returns></returns>
        public virtual bool SaveRecord()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            // The base version writes nothing and reports success. A form that does not override
            // it restarts on Save, and Yes in the close prompt lets it close.
            return true;
        }

        /// <summary>
        /// Sets the Forms background color.
        /// </summary>
        public virtual void SetColors()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);

            try
            {
                // Themes.FormBackGroundColor decides the background color. SetDefaults calls this
                // method, and InitComponent calls SetDefaults.
                BackColor = Themes.FormBackGroundColor;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(SetColors));
                throw;
            }
        }

        /// <summary>
        /// Basic default setting setup for the form.
        /// </summary>
        public virtual void SetDefaults()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);

            try
            {
                SetColors();
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(SetDefaults));
                throw;
            }
        }

        /// <summary>
        /// Basic code for writing recordbuffer to table.
        /// </summary>
        public virtual void TableWriteBufferRecord()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // CopyFromForm(this) fills the buffer only when this form implements IDexTypeForm.
                // WriteTableRecord then receives the buffer as its sender, and its handlers
                // perform the actual write.
                CopyFromForm(this);

                // set the extra items for the save process
                WriteTableRecord?.Invoke(RecordBuffer, new EventArgs());
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(TableWriteBufferRecord));
                throw;
            }
        }

        public virtual void TempControlNumber_Changed(object sender, TempControlEventArgs e)
        {
        }

        public virtual void TxtContolField_KeyPress(object sender, KeyPressEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // Typed input is limited to 30 characters and to letters, digits, underscore,
                // hyphen and space, the same rule that TxtControlField_KeyDown applies to pasted
                // text.
                Common.HandleGPTextField(sender, e, 30, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtContolField_KeyPress));
                Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void TxtContolField_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name, MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var objTxtControlField = (TextBox)sender;
                // Compares the text on leaving with the value stored on entering. For example,
                // entering "ABC", typing "ABD" and leaving raises OldValueChanged, and Changed
                // becomes true.
                OldValue = objTxtControlField.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtContolField_Leave));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Copies the control text to the buffer's ControlCode as typed, without the Trim that
        /// CopyFromForm applies, so "ABC " stays "ABC " here. PbSave_Click and PbDelete_Click also
        /// call it directly after the form is cleared.
        /// </summary>
        public virtual void TxtContolField_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var controlTypeText = ControlTypeText;
                ((IRecordBuffer)RecordBuffer).ControlCode = ControlFieldText;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtContolField_Validated));
                MessageBox.Show(ex.Message, Messages.CaptionErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Left empty in the base form; an override can set e.Cancel to keep focus in the control
        /// field.
        /// </summary>
        public virtual void TxtContolField_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void TxtControlField_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var objTxtControlField = (TextBox)sender;
                // Stores the entry text without marking the form as changed (see Field_OnEnter).
                Field_OnEnter(objTxtControlField.Text);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtControlField_Enter));
                Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void TxtControlField_KeyDown(object sender, KeyEventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                // Paste and select-all are handled here. Pasted text is also limited to 30
                // characters and checked against the pattern of typed keys.
                Common.HandleCopyPaste(sender, e, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true,30);
                Common.HandleSelectAll(sender, e);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtControlField_KeyDown));
                Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void TxtDescription_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var objTxtDescription = (TextBox)sender;
                // Stores the description's entry text silently, so only a later change detected on
                // Leave sets Changed.
                Field_OnEnter(objTxtDescription.Text);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtDescription_Enter));
                Common.StandardErrorMessage(ex, false);
            }
        }

        public virtual void TxtDescription_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var objTxtDescription = (TextBox)sender;
                // A description that differs from its entry value raises OldValueChanged and sets
                // Changed.
                OldValue = objTxtDescription.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtDescription_Leave));
                Common.StandardErrorMessage(ex, false);
            }
        }

        /// <summary>
        /// Writes the trimmed description into the buffer's ControlDesc. Unlike the other field
        /// handlers, errors here are rethrown, not shown in a message box.
        /// </summary>
        public virtual void TxtDescription_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlDesc = DescriptionTextBox.Text.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(TxtDescription_Validated));
                throw;
            }
        }

        public virtual void txtDescription_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Clears every error mark first, then lets Required() mark the empty required fields. The
        /// method returns true only when all required fields are filled and the control code is
        /// non-empty. For example, code "ABC" with an empty description returns false. An empty
        /// code with a filled description also returns false, and this method puts no error mark on
        /// the control field in that case.
        /// </summary>
        public virtual bool ValidateCoreFields()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var rtn = false;
                errorProvider1.Clear();
                ClearErrorProviderObjects();

                if (!Required() || string.IsNullOrEmpty(ControlFieldText))
                    rtn = true;

                return !rtn;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(ValidateCoreFields));
                throw;
            }
        }

        /// <summary>
        /// Builds the layout and wires every text-box, button and close handler. txtDescription is
        /// placed just below the control field, at (179, 59 + 15) = (179, 74). AcceptButton makes
        /// Enter press Save, and CancelButton makes Esc press Cancel. The row-id and type boxes sit
        /// inside an invisible, disabled group box.
        /// </summary>
        public virtual void InitializeComponent()
        {
            var systemDrawingSizeControlField = new Size(159, 17);
            components = new System.ComponentModel.Container();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            txtContolField = new System.Windows.Forms.TextBox();
            txtControlType = new System.Windows.Forms.TextBox();
            txtDescription = new System.Windows.Forms.TextBox();
            txtDexRowID = new System.Windows.Forms.TextBox();
            pbCancel = new System.Windows.Forms.Button();
            pbClear = new System.Windows.Forms.Button();
            pbDelete = new System.Windows.Forms.Button();
            pbSave = new System.Windows.Forms.Button();
            gbHiddenFields = new System.Windows.Forms.GroupBox();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            lblControlField = new System.Windows.Forms.Label();
            lblDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            gbHiddenFields.SuspendLayout();
            SuspendLayout();
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // txtContolField
            // 
            txtContolField.Location = new System.Drawing.Point(179, 59);
            txtContolField.Margin = new System.Windows.Forms.Padding(4);
            txtContolField.Name = "txtContolField";
            txtContolField.Size = new System.Drawing.Size(197, 15);
            txtContolField.TabIndex = 1;
            txtContolField.BackColor = System.Drawing.SystemColors.Window;
            txtContolField.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtContolField.Enter += new EventHandler(TxtControlField_Enter);
            txtContolField.KeyDown += new KeyEventHandler(TxtControlField_KeyDown);
            txtContolField.KeyPress += new KeyPressEventHandler(TxtContolField_KeyPress);
            txtContolField.Leave += new EventHandler(TxtContolField_Leave);
            txtContolField.Validating += new CancelEventHandler(TxtContolField_Validating);
            txtContolField.Validated += new EventHandler(TxtContolField_Validated);
            // 
            // txtControlType
            // 
            txtControlType.Location = new System.Drawing.Point(117, 52);
            txtControlType.Margin = new System.Windows.Forms.Padding(4);
            txtControlType.Name = "txtControlType";
            txtControlType.Size = new System.Drawing.Size(132, 22);
            txtControlType.Enter +=  txtControlType_Enter ;
            txtControlType.Leave +=  txtControlType_Leave ;
            txtControlType.Validated += txtControlType_Validated;
            txtControlType.TabIndex = 101;
            // 
            // txtDescription
            // 
            txtDescription.Location = new System.Drawing.Point(txtContolField.Location.X, txtContolField.Location.Y + txtContolField.Size.Height);
            txtDescription.Margin = new System.Windows.Forms.Padding(4);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(217, 17);
            txtDescription.TabIndex = 2;
            txtDescription.BackColor = System.Drawing.SystemColors.Window;
            txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtDescription.Enter += new EventHandler(TxtDescription_Enter);
            txtDescription.Leave += new EventHandler(TxtDescription_Leave);
            txtDescription.Validating += new CancelEventHandler(txtDescription_Validating);
            txtDescription.Validated += new EventHandler(TxtDescription_Validated);
            // 
            // txtDexRowID
            // 
            txtDexRowID.Enabled = false;
            txtDexRowID.Location = new System.Drawing.Point(117, 22);
            txtDexRowID.Margin = new System.Windows.Forms.Padding(4);
            txtDexRowID.Name = "txtDexRowID";
            txtDexRowID.Size = new System.Drawing.Size(132, 22);
            txtDexRowID.TabIndex = 102;
            txtDexRowID.TabStop = false;
            txtDexRowID.Visible = false;
            // 
            // pbCancel
            // 
            pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(pbCancel, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            pbCancel.FlatAppearance.BorderSize = 0;
            pbCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pbCancel.Image = EvtaNex.GPAddIns.Properties.Resources.Toolbar_Cancel;
            pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pbCancel.Location = new System.Drawing.Point(89, 0);
            pbCancel.Margin = new System.Windows.Forms.Padding(4);
            pbCancel.Name = "pbCancel";
            pbCancel.Size = new System.Drawing.Size(86, 23);
            pbCancel.TabIndex = 32;
            pbCancel.Text = "&Cancel";
            pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            pbCancel.UseVisualStyleBackColor = false;
            pbCancel.Click += new EventHandler(PbCancel_Click);
            // 
            // pbClear
            // 
            pbClear.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(pbClear, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            pbClear.FlatAppearance.BorderSize = 0;
            pbClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pbClear.Image = EvtaNex.GPAddIns.Properties.Resources.Toolbar_Clear;
            pbClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pbClear.Location = new System.Drawing.Point(183, -1);
            pbClear.Margin = new System.Windows.Forms.Padding(4);
            pbClear.Name = "pbClear";
            pbClear.Size = new System.Drawing.Size(86, 24);
            pbClear.TabIndex = 33;
            pbClear.Text = "C&lear";
            pbClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            pbClear.UseVisualStyleBackColor = false;
            pbClear.Click += new System.EventHandler(this.PbClear_Click);
            // 
            // pbDelete
            // 
            pbDelete.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(pbDelete, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            pbDelete.FlatAppearance.BorderSize = 0;
            pbDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pbDelete.Image = EvtaNex.GPAddIns.Properties.Resources.Toolbar_Delete;
            pbDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pbDelete.Location = new System.Drawing.Point(277, -1);
            pbDelete.Margin = new System.Windows.Forms.Padding(4);
            pbDelete.Name = "pbDelete";
            pbDelete.Size = new System.Drawing.Size(86, 24);
            pbDelete.TabIndex = 34;
            pbDelete.Text = "&Delete";
            pbDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            pbDelete.UseVisualStyleBackColor = false;
            pbDelete.Click += new System.EventHandler(this.PbDelete_Click);
            // 
            // pbSave
            // 
            pbSave.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(pbSave, Microsoft.Dexterity.Shell.DexButtonType.Toolbar);
            pbSave.FlatAppearance.BorderSize = 0;
            pbSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            pbSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            pbSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pbSave.Image = EvtaNex.GPAddIns.Properties.Resources.ok_icon_16x16;
            pbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pbSave.Location = new System.Drawing.Point(2, 0);
            pbSave.Margin = new System.Windows.Forms.Padding(4);
            pbSave.Name = "pbSave";
            pbSave.Size = new System.Drawing.Size(86, 24);
            pbSave.TabIndex = 30;
            pbSave.Text = "&Save";
            pbSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            pbSave.UseVisualStyleBackColor = false;
            pbSave.Click += new EventHandler(PbSave_Click);
            // 
            // gbHiddenFields
            // 
            gbHiddenFields.Controls.Add(txtDexRowID);
            gbHiddenFields.Controls.Add(txtControlType);
            gbHiddenFields.Enabled = false;
            gbHiddenFields.Location = new System.Drawing.Point(167, 31);
            gbHiddenFields.Margin = new System.Windows.Forms.Padding(4);
            gbHiddenFields.Name = "gpHiddenFields";
            gbHiddenFields.Padding = new System.Windows.Forms.Padding(4);
            gbHiddenFields.Size = new System.Drawing.Size(203, 31);
            gbHiddenFields.TabIndex = 100;
            gbHiddenFields.TabStop = false;
            gbHiddenFields.Text = "HiddenFields";
            gbHiddenFields.Visible = false;
            // 
            // lblControlField
            // 
            this.dexLabelProvider.SetLinkField(lblControlField, "txtContolField");
            lblControlField.Location = new System.Drawing.Point(13, 57);
            lblControlField.Name = "lblControlField";
            lblControlField.Size = systemDrawingSizeControlField;
            lblControlField.TabIndex = 0;
            lblControlField.Text = "lblControlField";

            // 
            // lblDescription
            // 
            this.dexLabelProvider.SetLinkField(lblDescription, "txtDescription");
            lblDescription.Location = new System.Drawing.Point(13, 78);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(systemDrawingSizeControlField.Width, systemDrawingSizeControlField.Height +2);
            lblDescription.TabIndex = 0;
            lblDescription.Text = "lblDesctription";
            // 
            // DexTypeForm
            // 
            AcceptButton = pbSave;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = pbCancel;
            ClientSize = new System.Drawing.Size(435, 152);
            Controls.Add(lblDescription);
            Controls.Add(lblControlField);
            Controls.Add(pbClear);
            Controls.Add(txtDescription);
            Controls.Add(txtContolField);
            Controls.Add(gbHiddenFields);
            Controls.Add(pbDelete);
            Controls.Add(pbCancel);
            Controls.Add(pbSave);
            Location = new System.Drawing.Point(0, 0);
            Name = "DexTypeForm";
            Text = "Standard Dex Type Form";
            FormClosing += new FormClosingEventHandler(DexTypeForm_FormClosing);
            FormClosed += new FormClosedEventHandler(DexTypeForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            gbHiddenFields.ResumeLayout(false);
            gbHiddenFields.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }



        private void txtControlType_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var objTxtControlField = (TextBox)sender;
                // Unlike Field_OnEnter, this assignment runs with the change handler attached.
                // Entering with text that differs from the last stored OldValue marks the form as
                // changed; e.g. a description left as "Widget", then a type of "3" on entering,
                // sets Changed.
                OldValue = objTxtControlField.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(txtControlType_Enter));
                Common.StandardErrorMessage(ex, false);
            }
        }

        private void txtControlType_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                var objTxtControlField = (TextBox)sender;
                // A type text that differs from the value stored on entering raises
                // OldValueChanged and sets Changed.
                OldValue = objTxtControlField.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(txtControlType_Leave));
                Common.StandardErrorMessage(ex, false);
            }
        }

        private void txtControlType_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType);
            try
            {
                ((IRecordBuffer)RecordBuffer).ControlType = ControlTypeText;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(txtControlType_Validated));
                Common.StandardErrorMessage(ex, false);
            }
        }
    }
    #endregion
}
