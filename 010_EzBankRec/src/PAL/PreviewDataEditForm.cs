/*
 * Edits one preview record held as a positional object array of seven values: sequence number,
 * transaction date, check number, transaction type, description, debit and credit. The primary
 * constructor keeps the caller's array, takes a shallow snapshot of it, and copies its values into
 * the controls. Per-field Validated handlers write values back into fixed slots of that same
 * array. Saving runs the required-field check, then raises SavedData with the current control
 * values and a changed flag, and then either closes or resets the form. Every close path runs
 * HandleClose, which clears this window type's slot in the parent form's handle table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dex = Microsoft.Dexterity.Shell;
using Microsoft.Dexterity.Shell;
using WOL = EvtaNex;
using Shared = EvtaNex.Shared;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EzBankRec.DataModel;
using EzBankRec.DataModel.Models;
using EzBankRec.DataModel.EventArgz;
using Themes = EvtaNex.GPAddIns.Themes;

namespace EzBankRec.PAL
{
    /// <summary>
    /// The Edit form is to be used with a ContainerForm that will be addressed using the <see cref="EvtaNex.ICallingForm"/>
    /// interface where the call backs created in the subordinate form the Edit form will be registered in the Container form.
    /// </summary>
    public partial class PreviewDataEditForm : Form, WOL.ICallableForm
        {
        /// <summary>
        /// Slot layout, taken from the casts in CopyToForm: 0 int, 1 DateTime, 2 to 4 string, 5 and
        /// 6 decimal. The constructor stores the caller's array reference rather than a copy, so
        /// the Validated handlers write straight into the caller's array.
        /// </summary>
        [Description("Container for the Preview data record.  Use PreviewDataBundleTypes to address elements.")] private object[] _dataBundle;

        /// <summary>
        /// A shallow clone made once in the constructor. The slots hold boxed ints, DateTimes,
        /// strings and decimals, which cannot be changed in place, so this snapshot stays fixed
        /// while _dataBundle is edited. changed() compares the two arrays slot by slot.
        /// </summary>
        [Description("The copy of the buffer for cahnge control.")] private readonly object[] _recordBuffer;
        /// <summary>
        /// Set to true only by HandleChanges, when the user answers Cancel to the save prompt.
        /// </summary>
        private bool _abortClose;
        private bool _changed;
        private bool _displayExistingRecord;
        /// <summary>
        /// Holds the result of the most recent HandleChanges call and is exposed through Handled.
        /// </summary>
        private bool _handled;
        /// <summary>
        /// Backing value for OldValue; the Enter and Leave handlers overwrite it with the focused
        /// control's text.
        /// </summary>
        private object _oldValue;

        /// <summary>
        /// Used as the index into ParentFormObject.ChildFormWindowHandle when HandleClose resets
        /// this form's entry.
        /// </summary>
        [Description("The Window Handle from the callingForm for recognizing the window.  Should be an enum common to the calling and callable.")][WOL.Attributes.Required(true)]
        private short _windowHandleType;

        #region Delegates
        /// <summary>
        /// Raised only by SaveRecord, after the required-field checks pass. The arguments are read
        /// from the controls, not from _dataBundle. An exception thrown by a subscriber is caught
        /// by SaveRecord, which shows it and turns it into a false return.
        /// </summary>
        public event EventHandler<PreviewWindowSaveEventArgs> SavedData;

        public event EventHandler DeletedData;

        /// <summary>
        /// Raised by two setters: Changed, when it is set to true, and OldValue, when the new value
        /// differs from the stored one.
        /// </summary>
        public event EventHandler OldValueChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Assigned by the primary constructor after its null check; HandleClose reads it.
        /// </summary>
        public WOL.ICallingForm ParentFormObject { get; set; }

        /// <summary>
        /// Assigning true raises OldValueChanged every time, even when the flag was already true.
        /// Assigning false raises nothing, so ClearChanges and ClearForm reset it without notifying
        /// anyone.
        /// </summary>
        public bool Changed
        {
            get => _changed;
            set
            {
                _changed = value;
                if (value) OldValueChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Built from the numeric sequence field's decimal Value, so a sequence of 42 gives "42".
        /// SaveRecord refuses to save when this text is empty.
        /// </summary>
        [Description("Gets the value of the ControlField Text.")]
        public virtual string ControlFieldText => txtSeqNumber.Value.ToString();

        /// <summary>
        /// The setter calls Equals on the incoming value, so assigning null throws
        /// NullReferenceException. The event fires before _oldValue is updated, so handlers that
        /// read OldValue still see the previous value.
        /// </summary>
        public object OldValue
        {
            get => _oldValue;
            set
            {
                if (!value.Equals(_oldValue)) OldValueChanged?.Invoke(this, new EventArgs());
                _oldValue = value;
            }
        }

        public bool Handled => _handled;

        /// <summary>
        /// Reads and writes _dataBundle, not _recordBuffer. Assigning a new array changes what
        /// changed() and the Validated handlers use, but leaves the constructor's snapshot
        /// untouched.
        /// </summary>
        public virtual object[] RecordBuffer { get => _dataBundle; set => _dataBundle = value; }
        #endregion

        /// <summary>
        /// After a successful save, pbSave_Click closes the form while this is true and otherwise
        /// restarts it. EnableDisableControlField sets it to false, and ClearForm calls that
        /// method, so once ClearForm or RestartForm has run, later saves restart the form instead
        /// of closing it.
        /// </summary>
        [Description("Just a preference setting for the developer")] private bool _closeOnSave = true;

        /// <summary>
        /// Constructor used strictly to support the VS designer.
        /// </summary>
        public PreviewDataEditForm()
        {
            // InitializeComponent must run first, because InitComponent tags the controls it
            // creates and centres the form using the Width and Height it sets. Any failure is
            // logged and rethrown.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                InitializeComponent();
                InitComponent();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// <inheritdoc cref="PreviewDataEditForm()"/>
        /// The primary constructor.
        /// </summary>
        public PreviewDataEditForm(object bundle, WOL.ICallingForm parentFormObject, short windowHandleType)
            : this()
        {
            // Chains to the parameterless constructor, so the controls exist before CopyToForm
            // fills them. The argument checks below throw inside this try block. Their exceptions,
            // like any others, are logged and shown with the standard error message, so the
            // constructor still returns a form, just without data.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (parentFormObject == null) throw new ArgumentNullException(nameof(parentFormObject));
                if (bundle == null) throw new ArgumentNullException(nameof(bundle));
                // Any array type passes this check. The as-cast below, however, gives null for an
                // array of value types such as int[], because array covariance only applies to
                // reference element types. In that case _dataBundle stays null and CopyToForm
                // fails with a NullReferenceException, which is caught here.
                if (!bundle.GetType().IsArray) throw new ArgumentException(nameof(bundle), "data bundle is not an array of preview data.");

                this.ParentFormObject = parentFormObject;

                _windowHandleType = windowHandleType;
                _dataBundle = bundle as object[];
                // Snapshot of the record as it arrived; changed() later measures edits against it.
                _recordBuffer = (object[])_dataBundle?.Clone();
                CopyToForm();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Walks the bundle by index and the switch sends each slot to its control. Slots past
        /// index 6 are ignored, and a shorter array fills only its leading controls. For example,
        /// {5, date, "1001", "DEP", "Payroll", 0m, 250.00m} shows 5 in the sequence field and
        /// 250.00 in credit. A slot whose boxed type differs from the cast throws
        /// InvalidCastException, which is logged and rethrown.
        /// </summary>
        private void CopyToForm()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                for (var i = 0; i < _dataBundle.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            {
                                // Unboxing needs an exact int, so a boxed long or decimal in slot
                                // 0 throws here, even though the control's Value is a decimal.
                                txtSeqNumber.Value = (int)_dataBundle[i];
                                break;
                            }

                        case 1:
                            {
                                dtTrxDate.Value = (DateTime)_dataBundle[i];
                                break;
                            }

                        case 2:
                            {
                                txtCheckNumber.Value = (string)_dataBundle[i];
                                break;
                            }

                        case 3:
                            {
                                txtTrxType.Value = (string)_dataBundle[i];
                                break;
                            }

                        case 4:
                            {
                                txtDescription.Value = (string)_dataBundle[i];
                                break;
                            }
                        case 5:
                            {
                                txtDebitAmount.Value = (decimal)_dataBundle[i];
                                break;
                            }

                        case 6:
                            {
                                txtCreditAmount.Value = (decimal)_dataBundle[i];
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// The reverse of CopyToForm: it writes each control's value into the slot of the same
        /// index. Only indices that already exist in _dataBundle are written, so an empty bundle
        /// receives nothing.
        /// </summary>
        private void CopyToBuffer()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                for (var i = 0; i < _dataBundle.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            {
                                // The explicit decimal-to-int conversion truncates toward zero, so
                                // 12.7 becomes 12. A value outside the int range throws
                                // OverflowException, which is logged and rethrown.
                                _dataBundle[i] = (int)txtSeqNumber.Value;
                                break;
                            }

                        case 1:
                            {
                                _dataBundle[i] = dtTrxDate.Value;
                                break;
                            }

                        case 2:
                            {
                                _dataBundle[i] = txtCheckNumber.Value;
                                break;
                            }

                        case 3:
                            {
                                _dataBundle[i] = txtTrxType.Value;
                                break;
                            }

                        case 4:
                            {
                                _dataBundle[i] = txtDescription.Value;
                                break;
                            }
                        case 5:
                            {
                                _dataBundle[i] = txtDebitAmount.Value;
                                break;
                            }

                        case 6:
                            {
                                _dataBundle[i] = txtCreditAmount.Value;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs after InitializeComponent. Its errors are shown rather than rethrown, so
        /// construction continues even if tagging or centring fails.
        /// </summary>
        private void InitComponent()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                SetFormFields();

                // Centres the form in the working area using integer division. With a 1920 x 1040
                // working area and the 835 x 335 form size fixed by MinimumSize and MaximumSize,
                // the location is ((1920-835)/2, (1040-335)/2) = (542, 352).
                Location = new Point((Screen.FromControl(this).WorkingArea.Width  - Width) / 2,
                                     (Screen.FromControl(this).WorkingArea.Height - Height) / 2);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }
    
        /// <summary>
        /// The args parameter is not read. The result is true if any slot of _dataBundle differs
        /// from the snapshot, or if the Changed flag is set.
        /// </summary>
        public bool changed(object[] args)
        {
            // The static object.Equals handles nulls and compares boxed values by value, so 250.0m
            // equals 250.00m and counts as unchanged. The range follows _dataBundle's length:
            // after RecordBuffer becomes an empty array the range is empty and only the Changed
            // flag decides. If _dataBundle is longer than the snapshot, indexing _recordBuffer
            // throws.
            var change = (from i in Enumerable.Range(0, _dataBundle.Length) where !Equals(_dataBundle[i], _recordBuffer[i]) select i).Any();
            if (!change && Changed) change = true;
            return change;
        }

        /// <summary>
        /// Setting false raises no OldValueChanged event. SaveRecord calls this when a SavedData
        /// subscriber throws.
        /// </summary>
        public virtual void ClearChanges()
        {
            Changed = false;
        }
        /// <summary>
        /// Clears the error icon on c and then, depth first, on every nested child. Passing null
        /// returns without doing anything.
        /// </summary>
        public virtual void ClearControlErrorProvider(Control c)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (c == null) return;

                errorProvider1.SetError(c, string.Empty);
                foreach (Control item in c.Controls)
                {
                    ClearControlErrorProvider(item);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Walks only the form's direct children; the recursive helper reaches the controls nested
        /// inside them.
        /// </summary>
        public virtual void ClearErrorProviderObjects()
        {
            foreach (Control box in Controls)
            {
                errorProvider1.SetError(box, string.Empty);
                ClearControlErrorProvider(box);
            }
        }

        /// <summary>
        /// Resets the record buffer to an empty array and clears all error icons. It then adjusts
        /// only the direct children of parent. The type tests use exact GetType equality, so
        /// subclasses of TextBox, Button or ComboBox are not matched. It ends by resetting the
        /// close-on-save preference and the Changed flag.
        /// </summary>
        public virtual void ClearForm(Control parent)
        {
            try
            {
                RecordBuffer = new object[] { };

                ClearErrorProviderObjects();

                foreach (Control box in parent.Controls)
                {
                    // Lookup buttons get CausesValidation false so that clicking them does not
                    // trigger Validating on the focused field. TabStop false removes them from the
                    // tab order.
                    if (box.GetType() == typeof(Button) && box.Name.Contains("Lookup"))
                    {
                        box.CausesValidation = false;
                        box.TabStop          = false;
                    }
                }

                foreach (Control box in parent.Controls)
                {
                    if (box.GetType() == typeof(TextBox)) box.Text = string.Empty;
                }

                foreach (Control box in parent.Controls)
                {
                    if ((box.GetType() == typeof(TextBox)) || (box.GetType() == typeof(Button)) || (box.GetType() == typeof(ComboBox))) box.Enabled = true;
                }

                // This call sets _closeOnSave to false, whatever argument is passed.
                EnableDisableControlField(true);
                Changed = false;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Yes saves, and the prompt counts as handled only if SaveRecord succeeds. No counts as
        /// handled without saving. Cancel, or closing the box, which a YesNoCancel box reports as
        /// Cancel, leaves it unhandled, sets _abortClose, and returns focus to Save.
        /// </summary>
        public virtual bool HandleChanges()
        {
            var msg = MessageBox.Show(Common.Descriptor.Messages.SaveRecord,
                                             Common.Descriptor.Messages.CaptionSave,
                                             MessageBoxButtons.YesNoCancel,
                                             MessageBoxIcon.Question);

            if (msg == DialogResult.Yes)
            {
                if (SaveRecord()) _handled = true;
                else
                {
                    _handled = false;
                    pbSave.Focus();
                }
            }
            else if (msg == DialogResult.No) _handled = true;
            else
            {
                pbSave.Focus();
                _handled = false;
                _abortClose = true;
            }

            return _handled;
        }

        /// <summary>
        /// Resets the parent's handle entry for this window type to IntPtr.Zero. Nothing is done
        /// when there is no parent or its handle table is null.
        /// </summary>
        public void HandleClose()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (ParentFormObject != null && ParentFormObject.ChildFormWindowHandle != null)
                {
                    if (ParentFormObject.ChildFormWindowHandle[_windowHandleType] != IntPtr.Zero) ParentFormObject.ChildFormWindowHandle[_windowHandleType] = IntPtr.Zero;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// The parameter is overwritten with false on entry, so the else branch always runs.
        /// _closeOnSave ends up false either way, and EnableOtherControlObjects always receives
        /// false.
        /// </summary>
        public virtual void EnableDisableControlField(bool enabled)
        {
            enabled = false;
            if (enabled)
            {
                _closeOnSave = false;
            }
            else
            {
                _closeOnSave = false;
            }

            EnableOtherControlObjects(enabled);
        }

        public void EnableOtherControlObjects(bool enabled)
        {
        }

        /// <summary>
        /// Clears the form and error icons through ClearForm(this), leaves _dataBundle as an empty
        /// array, and resets Changed. The caller's original array keeps whatever the Validated
        /// handlers had already written into it.
        /// </summary>
        public virtual void RestartForm()
        {
            ClearForm(this);
            RecordBuffer = new object[] { };
            SetDropBoxDataSet();
            Changed = false;
        }

        /// <summary>
        /// Performs two gates before raising SavedData: every required tagged field must have text,
        /// and the sequence text must not be empty. It returns true once the event has been raised,
        /// even when no one subscribes. The outer catch logs and rethrows anything that escapes the
        /// inner handling.
        /// </summary>
        public virtual bool SaveRecord()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // ValidateChanges also clears every error icon before checking, so the icons shown
                // afterwards mark only the fields that are empty now.
                if (!ValidateChanges())
                {
                    var msg = MessageBox.Show(Common.Descriptor.Messages.RequiredFields,
                                              Common.Descriptor.Messages.CaptionWarning,
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning);

                    if (msg == DialogResult.OK)
                    {
                        pbSave.Focus();
                        return false;
                    }

                }
                else
                {
                    // Checked only when the required-field test passed. On failure it revalidates
                    // to refresh the error icons and returns false.
                    if (String.IsNullOrEmpty(ControlFieldText))
                    {
                        var flag = ValidateChanges();
                        pbSave.Focus();
                        return false;
                    }
                }

                try
                {
                    // The changed flag compares _dataBundle with the constructor snapshot, while
                    // the other arguments are read from the controls. The check number, type and
                    // description are therefore passed untrimmed, even though their Validated
                    // handlers store trimmed copies.
                    SavedData?.Invoke(this, new PreviewWindowSaveEventArgs(txtSeqNumber.Value.ToInt(),
                                                                dtTrxDate.Value,
                                                                txtCheckNumber.Value,
                                                                txtTrxType.Value,
                                                                txtDescription.Value,
                                                                txtDebitAmount.Value,
                                                                txtCreditAmount.Value,
                                                                changed(null)));
                }
                catch (Exception ex)
                {
                    // A failing subscriber resets the Changed flag, shows the exception message,
                    // and makes the save report failure, so pbSave_Click neither closes nor
                    // restarts the form.
                    ClearChanges();
                    MessageBox.Show(ex.Message,
                                    Common.Descriptor.Messages.CaptionErrorOccured,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void SetDefaults()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                SetToolTips();
                SetColors();
                SetDropBoxDataSet();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void SetToolTips()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The delays are in milliseconds: a tip stays up for 5 seconds, appears after 1
                // second, and reappears after half a second when moving between controls.
                // ShowAlways shows tips even while the form is not active.
                toolTip1.AutoPopDelay = 5000;
                toolTip1.InitialDelay = 1000;
                toolTip1.ReshowDelay  = 500;
                toolTip1.ShowAlways   = true;

                SetToolTipObjects();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the form colors to the standard theme constants.
        /// </summary>
        public virtual void SetColors()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                BackColor = Themes.FormBackGroundColor;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the values of the DropBox list.
        /// </summary>
        public void SetDropBoxDataSet()
        {
        }

        public void SetToolTipObjects()
        {
        }

        /// <summary>
        /// Attaches a Tags object to each of the seven input controls. Each marks the field as
        /// required and points its error icon at the control itself. Required() reads these tags.
        /// </summary>
        private void SetFormFields()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                txtSeqNumber.Tag             = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = txtSeqNumber,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
                dtTrxDate.Tag                = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = dtTrxDate,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
                txtCheckNumber.Tag           = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = txtCheckNumber,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
                txtTrxType.Tag               = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = txtTrxType,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
                txtDescription.Tag           = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = txtDescription,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
                txtDebitAmount.Tag           = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = txtDebitAmount,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
                txtCreditAmount.Tag          = new Tags { RequiredObj = new WOL.Common.RequiredProperties { Required             = true,
                                                                                                        ErrorProviderControl = txtCreditAmount,
                                                                                                        ErrorMessage         = Messages.RequiredFields } };
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Clears all error icons and then returns the same value as Required(): true only when no
        /// required tagged field is empty.
        /// </summary>
        public bool ValidateChanges()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var validated = false;
                errorProvider1.Clear();
                ClearErrorProviderObjects();
                    
                if (!Required()) validated = true;

                return !validated;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Checks only the form's direct children whose Name starts with "txt", so the date picker
        /// is never tested. A control fails when its Tags marks it Required and its Text is empty.
        /// For example, an empty check number field gets the required-fields error on
        /// txtCheckNumber, and the method returns false. Every failing field is marked, not just
        /// the first.
        /// </summary>
        public virtual bool Required()
        {
            var valid = true;
            foreach (Control ctl in Controls)
                if (ctl.Name.StartsWith("txt")  &&
                    ctl.Tag  != null           &&
                    ctl.Tag.GetType() == typeof(Tags) &&
                    ((Tags)ctl.Tag).RequiredObj != null &&
                    ((WOL.Validations.RequiredProperties)((Tags)ctl.Tag).RequiredObj).Required && 
                    string.IsNullOrEmpty(ctl.Text))
                {
                    if (((WOL.Validations.RequiredProperties)((Tags)ctl.Tag).RequiredObj).ErrorProviderControl != null)
                        errorProvider1.SetError(((WOL.Validations.RequiredProperties)((Tags)ctl.Tag).RequiredObj).ErrorProviderControl, Common.Descriptor.Messages.RequiredFields);
                    valid = false;
                }

            return valid;
        }

        /// <summary>
        /// Returns the text that PropertiesToString builds from this form's properties.
        /// </summary>
        public override string ToString() => Shared.Common.PropertiesToString(this);

        #region Events
        /// <summary>
        /// Any exception from saving or restarting is logged and shown, not rethrown, so the form
        /// stays open.
        /// </summary>
        private void pbSave_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (SaveRecord())
                {
                    if (_closeOnSave) Close();
                    else
                    {
                        // Resets the form for another entry instead of closing it; this branch
                        // runs once ClearForm has turned _closeOnSave off.
                        RestartForm();
                        txtSequence_Validated(txtSeqNumber, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }
        /// <summary>
        /// Raises no SavedData. Restarting the form here only repoints this form's buffer field, so
        /// the caller's array keeps any values already written by the Validated handlers.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                RestartForm();
                Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// FormClosed fires on every close path, including Save, Cancel and the title-bar button,
        /// so the parent's handle entry is always reset.
        /// </summary>
        private void PrevewDataEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                HandleClose();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the sequence number into slot 0 as an int. The decimal-to-int conversion
        /// truncates, so 12.7 is stored as 12.
        /// </summary>
        public virtual void txtSequence_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[0] = (int)txtSeqNumber.Value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void txtSequence_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// If sender is not a TextBox or a subclass of one, the as-cast gives null and reading Text
        /// throws NullReferenceException. That exception is logged and shown rather than rethrown.
        /// </summary>
        public virtual void txtSequence_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                // Enter and Leave both record the text, so OldValueChanged fires on Leave only
                // when the text was edited. Entering "1001" stores "1001"; typing "1002" and
                // leaving stores "1002" and raises the event.
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void txtSequence_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the picker's DateTime in slot 1 unchanged.
        /// </summary>
        public virtual void dtTrxDate_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[1] = dtTrxDate.Value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void dtTrxDate_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void dtTrxDate_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Uses the same as-cast pattern, so the value is recorded only when the sender is
                // a TextBox.
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void dtTrxDate_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores a trimmed copy in slot 2, so "  1001 " is kept as "1001", while the control keeps
        /// the untrimmed text.
        /// </summary>
        public virtual void txtCheckNumber_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[2] = txtCheckNumber.Value.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void txtCheckNumber_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void txtCheckNumber_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Records the check number text on entry, so the matching Leave handler can tell
                // whether it was edited.
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void txtCheckNumber_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the trimmed transaction type in slot 3; the control's own text is left as typed.
        /// </summary>
        public virtual void txtTrxType_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[3] = txtTrxType.Value.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void txtTrxType_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void txtTrxType_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void txtTrxType_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the trimmed description in slot 4, the last string slot of the bundle.
        /// </summary>
        public virtual void TxtDescription_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[4] = txtDescription.Value.Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void txtDescription_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void TxtDescription_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Records the description text on entry and, through the OldValue setter, raises
                // OldValueChanged if it differs from the last recorded value.
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void TxtDescription_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the debit decimal in slot 5 unchanged. The designer sets the field to two decimal
        /// places and disallows negatives.
        /// </summary>
        public virtual void txtDebitAmount_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[5] = txtDebitAmount.Value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void txtDebitAmount_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void txtDebitAmount_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Records the debit text on entry for the Leave comparison.
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void txtDebitAmount_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the credit decimal in slot 6, the highest index that CopyToForm and CopyToBuffer
        /// map.
        /// </summary>
        public virtual void txtCreditAmount_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                this._dataBundle[6] = txtCreditAmount.Value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public virtual void txtCreditAmount_Validating(object sender, CancelEventArgs e)
        {
        }

        public virtual void txtCreditAmount_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }

        public virtual void txtCreditAmount_Leave(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Recording the text again on leaving means that an edit to the credit amount
                // raises OldValueChanged at this point.
                var box = sender as TextBox;
                OldValue = box.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex);
            }
        }
        #endregion Events
    }
}
