/*
 * Edits setup records read and written through EbrRulesTypeSetup, each keyed by a description code
 * plus a transaction type. The dialog can load, save, delete and step through these records, and
 * it opens lookup windows for codes and accounts. The constructor stores the caller's criteria and
 * account format and builds the controls; InitComponent then fills the dropdowns and buffers and
 * finally clears the change flag that this setup raises. Enter and Leave handlers feed OldValue,
 * whose setter sets Changed and, through OldValueChanged, clears error icons; that flag decides
 * whether closing or navigating first asks to save. Loading runs through displayExistingRecord and
 * copyFromTable into the controls, and saving runs through ValidateChanges, copyToTable and
 * EbrRulesTypeSetup.Write. ChildFormWindowHandle keeps one handle per lookup window, so a second
 * click brings the open window to the front instead of opening another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Exceptions;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.Properties;

using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Data;
using EvtaNex.Exceptions;
using EvtaNex.GPAddIns;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

using Resources = EzBankRec.Properties.Resources;
using Criteria = EzBankRec.DataModel.Models.Criteria;
using RequiredProperties = EvtaNex.Common.RequiredProperties;
using CommonHelper = EvtaNex.Shared.Common;
using DataCommon = EvtaNex.Data.Common;
using CustomControls = EvtaNex.CustomControls;

namespace EzBankRec.PAL
{
  public partial class DescriptionTypeSetupForm : Form, ICallingForm
  {
    #region Private Fields

    /// <summary>
    /// Set by each navigation button to the fetched record's code and passed as the sender argument
    /// of TempControlNumber_Changed.
    /// </summary>
    private string _tempControlNumber = string.Empty;
    /// <summary>
    /// Created in CreateBindingSource with _formBuffer as its DataSource.
    /// </summary>
    private BindingSource _dataBindingSource;

    /// <summary>
    /// The record most recently copied into the controls by copyFromTable.
    /// </summary>
    private SelreRioRulesTypeSetup _recordBuffer;
    /// <summary>
    /// Trimmed snapshot of the loaded record's code, description, selected dropdown items, swap
    /// flag, row id and account, written by copyFromTable.
    /// </summary>
    private FormBuffer _formBuffer;
    /// <summary>
    /// Read by pbSave_Click: when true, a successful save closes the form; when false, the form is
    /// reset for a new entry. EnableDisableControlField assigns false in both of its branches.
    /// </summary>
    private bool _closeOnSave;
    /// <summary>
    /// Last text captured by an Enter or Leave handler. One value is shared by the code,
    /// description and account fields.
    /// </summary>
    private object _oldValue;
    /// <summary>
    /// Result of the last handleChanges prompt. It is true when the record was saved or the user
    /// chose not to save; FormClosing and TempControlNumber_Changed stop when it is false.
    /// </summary>
    private bool _handled;
    /// <summary>
    /// Backing field of Changed; clearChanges, restartForm and ClearForm reset it.
    /// </summary>
    private bool _changed;
    /// <summary>
    /// Set to true when the user answers Cancel in the save prompt.
    /// </summary>
    private bool _abortClose;
    /// <summary>
    /// True after displayExistingRecord found and loaded the requested record, false when the key
    /// was not found; pbDelete_Click reads it.
    /// </summary>
    private bool _displayExistingRecord;
    /// <summary>
    /// Key of the record now on screen. EbrRulesTypeSetup.Get receives it as the starting point for
    /// First, Previous, Next and Last. InitComponent and ClearForm reset it to an empty code with
    /// TrxType 0, and displayExistingRecord loads it from the fetched record.
    /// </summary>
    private LastRecord recordbuffer;

    #endregion Private Fields

    #region Events

    /// <summary>
    /// Raised by saveRecord only after EbrRulesTypeSetup.Write returned without throwing.
    /// </summary>
    public event EventHandler SavedData;
    /// <summary>
    /// Raised by pbDelete_Click after the delete, before the form is reset.
    /// </summary>
    public event EventHandler DeletedData;
    /// <summary>
    /// Raised each time Changed is set to true; InitComponent subscribes OnChanged, which clears
    /// the error icons. FormClosed removes every subscriber.
    /// </summary>
    public event EventHandler OldValueChanged;

    #endregion Events

    #region Properties

    /// <summary>
    /// Supplies ConnClass for every database connection and CheckbookID for the check that guards
    /// deletion.
    /// </summary>
    public Criteria Criteria { get; set; }

    /// <summary>
    /// The form that opened this one. On FormClosed its handle slot 1 is reset to zero.
    /// </summary>
    public ICallingForm ParentFormObject { get; set; }

    /// <summary>
    /// Slot 0 holds the account lookup window's handle and slot 1 the description lookup's.
    /// IntPtr.Zero in a slot means the lookup has to be opened anew.
    /// </summary>
    public IntPtr[] ChildFormWindowHandle { get; set; }

    /// <summary>
    /// Setting true raises OldValueChanged every time, even when the flag was already true. Setting
    /// false raises nothing.
    /// </summary>
    public bool Changed
    {
      get { return this._changed; }
      set
      {
        this._changed = value;
        if (value)
        {
          if (this.OldValueChanged != null) this.OldValueChanged(this, new EventArgs());
        }
      }
    }

    /// <summary>
    /// Each assignment compares the new value with the previous one before storing it. With text
    /// "ABC" captured on Enter and "ABD" on Leave, the second assignment sets Changed. Because the
    /// value is shared across fields, moving focus from a field holding "A" into one holding "B"
    /// also sets Changed.
    /// </summary>
    public object OldValue
    {
      get { return this._oldValue; }
      set
      {
        // Equals is called on the new value, so the previous value may be null, as it is before
        // the first capture; that first capture then counts as a change.
        if (!value.Equals(this._oldValue)) this.Changed = true;
        this._oldValue = value;
      }
    }

    /// <summary>
    /// The account format with every '#' replaced by a space, e.g. "####-####" becomes "    -    ".
    /// InitAccountField writes it into the account field.
    /// </summary>
    private string _blankAccount;
    /// <summary>
    /// Account layout supplied by the caller, in which '#' marks a character position. It is turned
    /// into the control's Format ('#' to '9'), the blank account ('#' to space) and the default
    /// stored mask ('#' to '?').
    /// </summary>
    private readonly string _accountFormat;
    /// <summary>
    /// The account resolved for the current record. copyFromTable replaces it,
    /// frmAccountSelectedRecord copies a lookup selection into it, and its AccountIndex decides
    /// what copyFromTable shows in the account field.
    /// </summary>
    private AccountNumber _currentAccountNumber;

    #endregion Properties

    #region Constructors

 
    /// <summary>
    /// Fields are stored before InitializeComponent and InitComponent because InitComponent reads
    /// _accountFormat and the created controls.
    /// </summary>
    public DescriptionTypeSetupForm(Criteria criteria, ICallingForm parentFormObject, string accountFormat) 
    {
      this.Criteria = criteria;
      ParentFormObject = parentFormObject;
      this._accountFormat = accountFormat;
      InitializeComponent();

      InitComponent();

      // Centres the form in the primary screen's working area: a 1920-pixel-wide area and a
      // 600-pixel-wide form give x = (1920 - 600) / 2 = 660.
      Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
    }

    #endregion Constructors

    #region Internal Methods

  

    /// <summary>
    /// The order matters. OldValueChanged is subscribed before anything sets Changed,
    /// CreateBindingSource creates _formBuffer before copyFromTable writes into it, and SetDefaults
    /// selects the first dropdown items. That selection fires SelectedIndexChanged, which sets
    /// Changed, so clearChanges at the end brings the form up unchanged.
    /// </summary>
    public void InitComponent()
    {
      // Two slots, matching the indexes used by the account lookup (0) and the description lookup
      // (1).
      ChildFormWindowHandle = new IntPtr[2];

      
      this.OldValueChanged += this.OnChanged;
      CreateBindingSource();
      this._displayExistingRecord = false;
      // Each tag states whether the field is required and which control shows the error icon. An
      // empty code puts its icon on the lookup button next to it.
      this.txtContolField.Tag = new Tags { RequiredObj = new RequiredProperties {Required = true, ErrorProviderControl = this.pbLookupContolField}};
      this.txtDescription.Tag = new Tags { RequiredObj = new RequiredProperties {Required = true, ErrorProviderControl = this.txtDescription}};
      // required() only inspects controls whose names begin with "txt", so this tag is not read
      // there. ValidateChanges instead requires the account when the update type is Account.
      this.gpAccountNumber2.Tag = new Tags { RequiredObj = new RequiredProperties {Required = false, ErrorProviderControl = this.pbLookupAccount }};
      // The control's Format uses '9' where the caller's format uses '#', e.g. "####-####" becomes
      // "9999-9999".
      this.gpAccountNumber2.Format = this._accountFormat.Replace("#", "9");
      this.gpAccountNumber2.Value = string.Empty;
      SetDefaults();
      this._blankAccount = this._accountFormat.Replace('#', ' ');
      this._currentAccountNumber = new AccountNumber();
      recordbuffer = new LastRecord
      {
        ControlCode = string.Empty,
        ControlDesc = string.Empty,
        TrxType = 0
      };

      // Resets the Changed flag raised while SetDefaults selected the initial dropdown items.
      clearChanges();

    }

    /// <summary>
    /// Returns true only when every check passes. All checks run, so each missing field gets its
    /// icon in one pass, and earlier icons are wiped first. An empty code is flagged here and again
    /// by required(), both times on the same lookup button.
    /// </summary>
    internal bool ValidateChanges()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        bool hasError = false;
        this.errorProvider1.Clear();

        this.clearErrorProviderObjects();
        if (string.IsNullOrEmpty(this.txtContolField.Text))
        {
          this.errorProvider1.SetError(this.pbLookupContolField, Messages.RequiredFields);
          hasError = true;
        }

        // SelectedIndex is checked first because SelectedItem is cast to DescriptionType. An
        // account is demanded only when the selected update type is Account and the field holds
        // nothing but whitespace.
        if (this.ddlUpdateType.SelectedIndex != -1 && ((DescriptionType)this.ddlUpdateType.SelectedItem).UpdateType == UpdateTypes.Account && string.IsNullOrWhiteSpace(this.gpAccountNumber2.Value))
        {
          this.errorProvider1.SetError(this.pbLookupAccount, Messages.RequiredFields);
          hasError = true;
        }

        // Adds an icon for each empty required text box without stopping at the first one.
        if (!required())
        {
          hasError = true;
        }

        return !hasError;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        throw;
      }
    }

    /// <summary>
    /// Called before validation, by ClearForm, by OnChanged whenever Changed turns true, and after
    /// a record is reloaded in txtContolField_Validated.
    /// </summary>
    internal void clearErrorProviderObjects()
    {
      // Only direct children of the form are cleared. Controls inside gpHiddenFields are not
      // visited.
      // A snapshot of the children: Mono's ErrorProvider adds its icon to the parent's controls.
      foreach (Control link in Controls.Cast<Control>().ToList())
        this.errorProvider1.SetError(link, string.Empty);
    }

    /// <summary>
    /// Returns false if any direct child named "txt…" carries a Tags object whose RequiredObj is
    /// marked required and has empty text, e.g. an empty txtDescription puts the icon on
    /// txtDescription itself. Every such control is marked, not only the first.
    /// </summary>
    internal bool required()
    {
      bool retVar = true;
      foreach (Control link in Controls)
      {
        if (link.Name.StartsWith("txt") && link.Tag != null && link.Tag.GetType() == typeof(Tags) && ((Tags)link.Tag).RequiredObj != null && ((Tags)link.Tag).RequiredObj.Required && string.IsNullOrEmpty(link.Text))
        {
          if (((Tags)link.Tag).RequiredObj.ErrorProviderControl != null)
          {
            this.errorProvider1.SetError(((Tags)link.Tag).RequiredObj.ErrorProviderControl, Messages.RequiredFields);
          }

          retVar = false;
        }
      }

      return retVar;
    }

    /// <summary>
    /// Decides whether the screen differs from what is stored. When a record with the current code
    /// and transaction type exists, the stored record and the one built from the controls are
    /// compared field by field, ignoring the row id and the modified-by and modified-date fields.
    /// When it does not exist, the Changed flag decides.
    /// </summary>
    internal bool changed()
    {
      var retval = false;
      using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
      {
        // Precondition: the transaction type dropdown has a selected DataContainer item, which
        // SetTransactionTypeDDL ensures by selecting index 0.
        RulesTrxTypes trxType = (RulesTrxTypes)((DataContainer)this.ddlTransactionTypes.SelectedItem).Value;
        if (EbrRulesTypeSetup.Exists(this.Criteria.ConnClass, sqlConnect, this.txtContolField.Text, trxType))
        {
          List<string> ignoreFields = new List<string>()
                                        {
                                          Messages.FieldDexRowID,
                                          Messages.FieldModifiedByUser,
                                          Messages.FieldModifiedDate
                                        };

          // SingleOrDefault throws if the key matches more than one row.
          SelreRioRulesTypeSetup targetCurrent = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, this.txtContolField.Text, trxType).SingleOrDefault();
          SelreRioRulesTypeSetup targetProposed = copyToTable();
          // Brings the stored mask into the same form copyToTable produces, where '_' becomes '?'.
          // An empty stored mask is compared as the account format with every '#' turned into '?',
          // e.g. "####-####" becomes "????-????".
          targetCurrent.AccountNumberMask = string.IsNullOrEmpty(targetCurrent.AccountNumberMask) ? this._accountFormat.Replace("#", "?") : targetCurrent.AccountNumberMask.Replace("_", "?");
          
          if (!DataCommon.CompareData(targetProposed, targetCurrent, ignoreFields))
          {
            retval = true;
          }
        }

        else if (this.Changed)
        {
          retval = true;
        }

        return retval;
      }
    }

    /// <summary>
    /// Setting false raises no OldValueChanged event.
    /// </summary>
    internal void clearChanges()
    {
      this.Changed = false;
    }

    /// <summary>
    /// When the key exists, it copies the record into the controls, refreshes the dependent
    /// display, remembers the key for navigation and clears the change flag raised by the dropdown
    /// assignments in copyFromTable. In both cases the transaction type dropdown, code box and code
    /// lookup button are then disabled, so the key cannot be edited until ClearForm re-enables
    /// them.
    /// </summary>
    internal void displayExistingRecord(string descSetupTypeCode, RulesTrxTypes trxType)
    {
      Logger.WriteLine(
        Messages.LogStartMethod, 
        MethodInfo.GetCurrentMethod().Name, 
        MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          if (EbrRulesTypeSetup.Exists(this.Criteria.ConnClass, sqlConnect, descSetupTypeCode, trxType))
          {
            SelreRioRulesTypeSetup target = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, descSetupTypeCode, trxType).SingleOrDefault();
            copyFromTable(target);
            // Refreshes the account description for the account text just written.
            PopulateWindow();

            this._displayExistingRecord = true;
            this.recordbuffer.Load(target);
            this.clearChanges();
          }
          else
          {
            this._displayExistingRecord = false;
          }
          
          this.ddlTransactionTypes.Enabled = false;
          this.txtContolField.Enabled = false;
          this.pbLookupContolField.Enabled = false;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "displayExistingRecord");
        throw;
      }
    }

    /// <summary>
    /// Asks whether to save and records the outcome in _handled. Yes sets it true only if
    /// saveRecord succeeds, No sets it true without saving, and Cancel sets it false and also sets
    /// _abortClose. Closing the message box without choosing returns Cancel for a Yes/No/Cancel
    /// box.
    /// </summary>
    internal void handleChanges()
    {
      var retVal = MessageBox.Show(Messages.SaveRecord, Messages.CaptionSave, MessageBoxButtons.YesNoCancel,
                                   MessageBoxIcon.Question);

      if (retVal == DialogResult.Yes)
      {
        // A failed save leaves _handled false, so a pending close or navigation is not carried
        // out.
        if (saveRecord())
        {
          this._handled = true;
        }
        else
        {
          this._handled = false;
          this.pbSave.Focus();
        }
      }
      else if (retVal == DialogResult.No)
      {
        this._handled = true;
      }
      else if (retVal == DialogResult.Cancel)
      {
        this.pbSave.Focus();
        this._handled = false;
        this._abortClose = true;
      }
    }

    /// <summary>
    /// Returns true after the record has been written. A validation failure shows a warning and
    /// returns false with focus on Save. A database failure is shown in a message box and also
    /// returns false. Exceptions from outside the inner block are logged and rethrown.
    /// </summary>
    internal bool saveRecord()
    {
      Logger.WriteLine(
        Messages.LogStartMethod,
        MethodInfo.GetCurrentMethod().Name,
        MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (!ValidateChanges())
        {
          var response = MessageBox.Show(Messages.RequiredFields, Messages.CaptionWarning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

          if (response == DialogResult.OK)
          {
            this.pbSave.Focus();
            return false;
          }
        }

        else if (string.IsNullOrEmpty(this.txtContolField.Text))
        {
          ValidateChanges();
          this.pbSave.Focus();
          return false;
        }
        try
        {
          
          // When the screen differs from the stored record, Changed is cleared before the write,
          // so a later close does not ask to save the same data again.
          if (changed())
          {
            this.Changed = false;
          }

          
          using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
          {
            // The record carries the row id from the hidden field, which is 0 when the field is
            // empty.
            SelreRioRulesTypeSetup target = copyToTable();
            EbrRulesTypeSetup.Write(this.Criteria.ConnClass, sqlConnect, target);
          }

          // Raised only when Write returned without throwing.
          this.SavedData?.Invoke(this, new EventArgs());
          
        }

        catch (Exception ex)
        {
          // After a failed write, the code field's validation runs again; with Changed still set
          // and the key on file, it reloads the stored record. Changed is cleared afterwards and
          // the error text is shown.
          this.txtContolField_Validated(this.txtContolField, new EventArgs());
          this.clearChanges();
          MessageBox.Show(
            ex.Message, 
            Messages.CaptionErrorOccured, 
            MessageBoxButtons.OK, 
            MessageBoxIcon.Error);
          return false;
        }

        return true;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "saveRecord");
        throw;
      }
    }

    /// <summary>
    /// Clears the controls and reselects the first dropdown entries. That reselection sets Changed
    /// through SelectedIndexChanged, which is why Changed is reset last.
    /// </summary>
    internal void restartForm()
    {
      ClearForm(this);
      SetDropBoxDataSet();
      this.Changed = false;
    }

    /// <summary>
    /// Resets the navigation key, the error icons and the direct children of parent. txtDexRowID
    /// and txtTransactionType sit inside gpHiddenFields, so clearing the form's own children does
    /// not reach them.
    /// </summary>
    internal void ClearForm(Control parent)
    {
      try
      {
        this.recordbuffer = new LastRecord
        {
          ControlCode = string.Empty,
          ControlDesc = string.Empty,
          TrxType = 0
        };

        this.clearErrorProviderObjects();

        foreach (Control link in parent.Controls)
        {
          // Matches exact Button instances whose name contains "Lookup", i.e. the code and account
          // lookup buttons. They stop triggering validation of the field being left and are
          // skipped by Tab.
          if (link.GetType() == typeof(Button) && link.Name.Contains("Lookup"))
          {
            link.CausesValidation = false;
            link.TabStop = false;
          }
        }

        foreach (Control link in parent.Controls)
        {
          // Exact type checks, so labels and subclasses of TextBox are not cleared. The read-only
          // account description is cleared along with the editable fields.
          if (link.GetType() == typeof(TextBox) || link.GetType() == typeof(CustomControls.GPAccountNumber))
            link.Text = string.Empty;
        }

        foreach (Control link in parent.Controls)
        {
          // Re-enables what displayExistingRecord and DisplayAccountField disabled, including the
          // key fields and navigation buttons.
          if (link.GetType() == typeof(CustomControls.GPAccountNumber) || link.GetType() == typeof(TextBox) || link.GetType() == typeof(Button) || link.GetType() == typeof(ComboBox))
          {
            link.Enabled = true;
          }
        }

        // Assigning Text directly raises no Enter or Leave, so the only change flag to undo is one
        // set earlier.
        this.Changed = false;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "ClearForm");
        throw;
      }
    }

    /// <summary>
    /// Copies a stored record into the controls and the buffers; a null record changes nothing. If
    /// the stored mask names an existing account, that account is loaded; otherwise an empty
    /// AccountNumber is used.
    /// </summary>
    internal void copyFromTable(SelreRioRulesTypeSetup table)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (table != null)
        {
          DescriptionTypeSetupForm frm = this;
          AccountNumber accountNumber = new AccountNumber();
          // ExistsAccountObject throws on an empty string, so the emptiness test has to come
          // first.
          if (!string.IsNullOrEmpty(table.AccountNumberMask) && this.ExistsAccountObject(table.AccountNumberMask))
          {
            accountNumber = this.GetAccountObject(table.AccountNumberMask);
          }
          // Picks the update type item whose UpdateType equals the stored number. If none matches,
          // DefaultIfEmpty falls back to the first item; two matches would make SingleOrDefault
          // throw.
          DescriptionType selectedItemDdlUpdateType = frm.ddlUpdateType.Items.Cast<DescriptionType>().Where(r => r.UpdateType == table.UpdateType.ToEnumValue<UpdateTypes, int>()).DefaultIfEmpty(frm.ddlUpdateType.Items[0] as DescriptionType).SingleOrDefault();
          DataContainer selectedItemDdlTransactionTypes = frm.ddlTransactionTypes.Items.Cast<DataContainer>().Where(r => ((RulesTrxTypes)r.Value) == table.TransactionType.ToEnumValue<RulesTrxTypes, byte>()).DefaultIfEmpty(frm.ddlTransactionTypes.Items[0] as DataContainer).SingleOrDefault();
          // Both assignments fire SelectedIndexChanged. The update type handler may reset the
          // account field to the blank format and the transaction type handler rewrites
          // txtTransactionType, so both fields are written again afterwards from the record.
          frm.ddlTransactionTypes.SelectedItem = selectedItemDdlTransactionTypes;
          frm.ddlUpdateType.SelectedItem = selectedItemDdlUpdateType;
          this.txtContolField.Text = table.DescrTypeCode;
          this.txtDescription.Text = table.Description;
          this.txtDexRowID.Text = table.DEX_ROW_ID.ToString();
          this._currentAccountNumber = accountNumber;
          this.txtTransactionType.Text = table.TransactionType.ToString();
          // A resolved account (AccountIndex not 0) shows its account string. Otherwise the stored
          // mask is shown with '?' turned back into '_', e.g. "12??-????" becomes "12__-____".
          this.gpAccountNumber2.Text = (this._currentAccountNumber.AccountIndex != 0) ? this._currentAccountNumber.AccountNumberString : table.AccountNumberMask.Replace("?", "_");
          this.txtAccountDescription.Text = this._currentAccountNumber.AccountDescription;
          this.cbSwap.Checked = table.SwapValues;

          this._recordBuffer = table;
          this._formBuffer.ControlField = table.DescrTypeCode.Trim();
          this._formBuffer.DDLTransactionTypes = selectedItemDdlTransactionTypes;
          this._formBuffer.DDLUpdateTypes = selectedItemDdlUpdateType;
          this._formBuffer.SwapValues = table.SwapValues;
          this._formBuffer.Description = table.Description.Trim();
          this._formBuffer.DEX_ROW_ID = table.DEX_ROW_ID;
          this._formBuffer.AccountNumber = accountNumber;
          this._formBuffer.AccountNumber.AccountNumberMask = table.AccountNumberMask;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        throw;
      }
    }


    /// <summary>
    /// Builds a record from the controls; the swap flag comes from the hidden check box. UpdateType
    /// is the selected item's Value string, e.g. "1" becomes 1. The account mask turns '_' into
    /// '?', and empty hidden fields become 0, e.g. txtTransactionType "2" gives 2 and an empty
    /// txtDexRowID gives 0. Requires a selected update type item.
    /// </summary>
    internal SelreRioRulesTypeSetup copyToTable()
    {
      return new SelreRioRulesTypeSetup
        {
          SwapValues = this.cbSwap.Checked,
          DescrTypeCode = this.txtContolField.Text,
          Description = this.txtDescription.Text,
          UpdateType = CommonHelper.ToInt(((DescriptionType)this.ddlUpdateType.SelectedItem).Value),
          AccountNumberMask = this.gpAccountNumber2.Text.Replace("_", "?"),
          TransactionType = String.IsNullOrEmpty(this.txtTransactionType.Text) ?  (byte)0 : this.txtTransactionType.Text.ToByte(),
          DEX_ROW_ID = String.IsNullOrEmpty(this.txtDexRowID.Text) ? 0 : this.txtDexRowID.Text.ToInt()
        };
    }

    /// <summary>
    /// Common path for the navigation buttons. If the screen differs from the stored record, the
    /// save prompt appears, and when the user cancels or the save fails, the current record stays
    /// on screen. Otherwise the requested record is displayed.
    /// </summary>
    internal void TempControlNumber_Changed(object sender, TempControlEventArgs e)
    {
      DescriptionTypeSetupForm frm = e.Form;
      TextBox txtDescription = frm.txtDescription;
      ComboBox ddlTransactionTypes = frm.ddlTransactionTypes;
      if (e.ControlField == txtDescription.Text.Trim() && e.TrxType == (RulesTrxTypes)((DataContainer)ddlTransactionTypes.SelectedItem).Value)
        return;

      if (changed())
      {
        handleChanges();
        if (!e.Form._handled)
          return;
      }

      displayExistingRecord(e.ControlField, e.TrxType);
    }
    #endregion Internal Methods

    #region Private Methods

    #region Record Navigation

    /// <summary>
    /// Fetches the first record, relative to the navigation key, and displays it through
    /// TempControlNumber_Changed. No record or an EndOfFileException plays the Asterisk sound; any
    /// other error is shown in a message box.
    /// </summary>
    private void pbFirst_Click(object sender, EventArgs e)
    {
      try
      {
        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          SelreRioRulesTypeSetup target = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, this.recordbuffer, string.Empty, 0, VcrButtonTypes.First);
          if (target == null)
          {
            SystemSounds.Asterisk.Play();
            return;
          }

          this._tempControlNumber = target.DescrTypeCode;
          this.TempControlNumber_Changed(this._tempControlNumber, new TempControlEventArgs
          {
            Form = this,
            ControlField = target.DescrTypeCode,
            TrxType = target.TransactionType.ToEnumValue<RulesTrxTypes, byte>()
          });
        }
      }

      catch (EndOfFileException)
      {
        SystemSounds.Asterisk.Play();
      }

      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Passes the current code and selected transaction type as the position to step back from. A
    /// null result plays Beep, while an EndOfFileException plays Asterisk.
    /// </summary>
    private void pbPrevious_Click(object sender, EventArgs e)
    {
      try
      {
        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          SelreRioRulesTypeSetup target = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, this.recordbuffer, this.txtContolField.Text, this.GetTrxTypeFromDdl(this.ddlTransactionTypes, this.ddlTransactionTypes.SelectedIndex), VcrButtonTypes.Previous);
          if (target == null)
          {
            SystemSounds.Beep.Play();
            return;
          }

          this._tempControlNumber = target.DescrTypeCode;
          this.TempControlNumber_Changed(this._tempControlNumber, new TempControlEventArgs
          {
            Form = this,
            ControlField = target.DescrTypeCode,
            TrxType = target.TransactionType.ToEnumValue<RulesTrxTypes, byte>()
          });
        }
      }

      catch (EndOfFileException)
      {
        SystemSounds.Asterisk.Play();
      }

      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Steps forward from the current code and transaction type, with the same sounds and error
    /// handling as Previous.
    /// </summary>
    private void pbNext_Click(object sender, EventArgs e)
    {
      try
      {
        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          SelreRioRulesTypeSetup target = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, this.recordbuffer, this.txtContolField.Text, this.GetTrxTypeFromDdl(this.ddlTransactionTypes, this.ddlTransactionTypes.SelectedIndex), VcrButtonTypes.Next);
          if (target == null)
          {
            SystemSounds.Beep.Play();
            return;
          }

          this._tempControlNumber = target.DescrTypeCode;
          this.TempControlNumber_Changed(this._tempControlNumber, new TempControlEventArgs
          {
            Form = this,
            ControlField = target.DescrTypeCode,
            TrxType = target.TransactionType.ToEnumValue<RulesTrxTypes, byte>()
          });
        }
      }

      catch (EndOfFileException)
      {
        SystemSounds.Asterisk.Play();
      }

      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Like First, but asks for the last record; the code and type arguments are empty and 0.
    /// </summary>
    private void pbLast_Click(object sender, EventArgs e)
    {
      try
      {
        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          SelreRioRulesTypeSetup target = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, this.recordbuffer, string.Empty, 0, VcrButtonTypes.Last);
          if (target == null)
          {
            SystemSounds.Asterisk.Play();
            return;
          }

          this._tempControlNumber = target.DescrTypeCode;
          this.TempControlNumber_Changed(this._tempControlNumber, new TempControlEventArgs
          {
            Form = this,
            ControlField = target.DescrTypeCode,
            TrxType = target.TransactionType.ToEnumValue<RulesTrxTypes, byte>()
          });
        }
      }

      catch (EndOfFileException)
      {
        SystemSounds.Asterisk.Play();
      }

      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    #endregion Record Navigation

    /// <summary>
    /// Runs four of the field handlers directly to refresh what depends on the loaded values. Of
    /// these, only gpAccountNumber1_Validated alters the window, by filling or clearing the account
    /// description; the other three are empty or only log.
    /// </summary>
    private void PopulateWindow()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.txtDescription_Validated(this.txtDescription, new CancelEventArgs());
        this.ddlUpdateType_Validating(this.ddlUpdateType, new CancelEventArgs());
        this.gpAccountNumber1_Validated(this.gpAccountNumber2, new CancelEventArgs());
        this.ddlTransactionsTypes_Validating(this.ddlTransactionTypes, new CancelEventArgs());
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        throw;
      }
    }

    /// <summary>
    /// Locks or unlocks the record key (transaction type, update type and code with its lookup)
    /// together with the four navigation buttons. Both branches set _closeOnSave to false.
    /// </summary>
    internal void EnableDisableControlField(bool enabled)
    {
      if (enabled)
      {
        this.ddlTransactionTypes.Enabled = true;
        this.ddlUpdateType.Enabled = true;
        this._closeOnSave = false;
        this.txtContolField.ReadOnly = false;
        this.txtContolField.Enabled = true;
        this.pbLookupContolField.Enabled = true;
        this.pbNext.Enabled = true;
        this.pbPrevious.Enabled = true;
        this.pbFirst.Enabled = true;
        this.pbLast.Enabled = true;
      }
      else
      {
        this.ddlTransactionTypes.Enabled = false;
        this.ddlUpdateType.Enabled = false;
        this._closeOnSave = false;
        this.txtContolField.ReadOnly = true;
        this.txtContolField.Enabled = false;
        this.pbLookupContolField.Enabled = false;
        this.pbNext.Enabled = false;
        this.pbPrevious.Enabled = false;
        this.pbFirst.Enabled = false;
        this.pbLast.Enabled = false;
      }
    }

    //Control Event Handlers###########################################

    private void txtContolField_Validating(object sender, CancelEventArgs e)
    {
    }

    /// <summary>
    /// Loads the stored record when a code has been typed and Changed is set. Nothing happens for
    /// an empty code, which is the case after save and delete reset the form, or when the key is
    /// not on file. The selected transaction type is read first, so a missing selection raises an
    /// exception that is shown in a message box.
    /// </summary>
    private void txtContolField_Validated(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        RulesTrxTypes selectedTrxType = (RulesTrxTypes)((DataContainer)this.ddlTransactionTypes.SelectedItem).Value;
        if (string.IsNullOrEmpty(this.txtContolField.Text))
          return;

        if (this.Changed)
        {
          using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
          {
            if (EbrRulesTypeSetup.Exists(this.Criteria.ConnClass, sqlConnect, this.txtContolField.Text, selectedTrxType))
            {
              SelreRioRulesTypeSetup target = EbrRulesTypeSetup.Get(this.Criteria.ConnClass, sqlConnect, this.txtContolField.Text, selectedTrxType).SingleOrDefault();
              this.copyFromTable(target);
              // displayExistingRecord copies the record again, disables the key fields and updates
              // the navigation key; the following steps reset the flag and icons it leaves behind.
              this.displayExistingRecord(this.txtContolField.Text, selectedTrxType);
              this.PopulateWindow();
              this.clearChanges();
              this.clearErrorProviderObjects();
            }
          }
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        MessageBox.Show(
          ex.Message, 
          Messages.CaptionErrorOccured, 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Captures the code field's text; see OldValue for how that can set Changed.
    /// </summary>
    private void txtControlField_Enter(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisTextBox = sender as TextBox;
        this.OldValue = thisTextBox.Text;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "txtControlField_Enter");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// A Leave with text different from what Enter captured sets Changed through OldValue.
    /// </summary>
    private void txtContolField_Leave(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisTextBox = sender as TextBox;
        this.OldValue = thisTextBox.Text;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "txtContolField_Leave");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Ctrl+L clicks the code lookup button, passing the trimmed text as lookup criteria. The paste
    /// handler receives a pattern allowing letters, digits, '_', '-' and space, and a length of 30.
    /// </summary>
    private void txtControlField_KeyDown(object sender, KeyEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.HandleCtrlL(sender, new LookupButtonEventArgs { KeyEventArgs = e, LookupButton = this.pbLookupContolField, LookupCriteria = ((TextBox)sender).Text.Trim() });
        CommonHelper.HandleCopyPaste(sender, e, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true, 30);
        CommonHelper.HandleSelectAll(sender, e);
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "txtControlField_KeyDown");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void txtContolField_KeyPress(object sender, KeyPressEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        // Typed characters go through the same 30-character length and the same character pattern
        // as pasted text.
        CommonHelper.HandleGPTextField(sender, e, 30, new Regex(@"^[0-9a-zA-Z_\- ]+$"), true);
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "txtContolField_KeyPress");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void txtDescription_Validated(object sender, EventArgs e)
    {
    }

    private void txtDescription_Validating(object sender, CancelEventArgs e)
    {
    }

    /// <summary>
    /// Captures the description text for the change check in OldValue.
    /// </summary>
    private void txtDescription_Enter(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisTextBox = sender as TextBox;
        this.OldValue = thisTextBox.Text;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "txtDescription_Enter");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }


    /// <summary>
    /// Marks the form changed when the description now differs from the captured value.
    /// </summary>
    private void txtDescription_Leave(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        TextBox thisTextBox = sender as TextBox;
        this.OldValue = thisTextBox.Text;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "txtDescription_Leave");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }


    /// <summary>
    /// No selection (-1) is ignored. Choosing Account enables the account field and resets it to
    /// the blank format; any other type disables the field and its lookup while leaving the text as
    /// it is. Changed is set even when the selection is made in code, which is why loaders and
    /// restartForm clear it afterwards.
    /// </summary>
    private void ddlUpdateType_SelectedIndexChanged(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisComboBox = sender as ComboBox;
        if (thisComboBox.SelectedIndex == -1)
          return;

        if (((DescriptionType)thisComboBox.SelectedItem).UpdateType == UpdateTypes.Account)
        {
          this.InitAccountField(true);
        }
        else
        {
          this.DisplayAccountField(false);
        }

        this.Changed = true;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "ddlUpdateType_SelectedIndexChanged");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void ddlUpdateType_Validated(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
    }

    private void ddlUpdateType_Validating(object sender, CancelEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// Mirrors the numeric value of the chosen transaction type into the hidden txtTransactionType,
    /// which copyToTable reads, e.g. a value of 2 becomes "2". Changed is set as well.
    /// </summary>
    private void ddlTransactionType_SelectedIndexChanged(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisComboBox = sender as ComboBox;
        if (thisComboBox.SelectedIndex == -1)
          return;

        RulesTrxTypes trxType = (RulesTrxTypes)((DataContainer)thisComboBox.SelectedItem).Value;
        this.txtTransactionType.Text = ((byte)trxType).ToString();
        this.Changed = true;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "ddlTransactionType_SelectedIndexChanged");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void ddlTransactionsTypes_Validating(object sender, CancelEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// An unchanged form closes without a prompt. A changed one asks to save, and the close is
    /// cancelled unless the answer was No or the save succeeded. An exception is shown but does not
    /// cancel the close.
    /// </summary>
    private void DescriptionTypeSetupForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (this.Changed)
        {
          this.handleChanges();
        }

        else
        {
          return;
        }

        if (!this._handled)
        {
          e.Cancel = true;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "DescriptionTypeSetupForm_FormClosing");
        MessageBox.Show(
          ex.Message, 
          Messages.CaptionError, 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Drops every subscriber of the three events and resets the parent's slot 1, so the parent can
    /// open this kind of window again.
    /// </summary>
    private void DescriptionTypeSetupForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (this.SavedData != null) this.SavedData = null;
        if (this.DeletedData != null) this.DeletedData = null;
        if (this.OldValueChanged != null) this.OldValueChanged = null;
        if (this.ParentFormObject != null && this.ParentFormObject.ChildFormWindowHandle[1] != IntPtr.Zero)
        {
          this.ParentFormObject.ChildFormWindowHandle[1] = IntPtr.Zero;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "DescriptionTypeSetupForm_FormClosed");
        MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Captures the account text for the change check in OldValue.
    /// </summary>
    private void gpAccountNumber2_Enter(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisGPTextBox = sender as CustomControls.GPAccountNumber;
        this.OldValue = thisGPTextBox.Text;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "gpAccountNumber2_Enter");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Marks the form changed when the account text differs from the captured value.
    /// </summary>
    private void gpAccountNumber2_Leave(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var thisGPTextBox = sender as CustomControls.GPAccountNumber;
        this.OldValue = thisGPTextBox.Text;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "gpAccountNumber2_Leave");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Ctrl+L clicks the account lookup button. The paste pattern here also allows '.', '!', '@',
    /// '#', '$', '&amp;', parentheses, '*', ',', '&lt;' and '&gt;'.
    /// </summary>
    private void gpAccountNumber2_KeyDown(object sender, KeyEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        CustomControls.GPAccountNumber thisGPTextBox = sender as CustomControls.GPAccountNumber;
        this.HandleCtrlL(sender, new LookupButtonEventArgs { KeyEventArgs = e, LookupButton = this.pbLookupAccount, LookupCriteria = thisGPTextBox.Text.Trim() });
        CommonHelper.HandleCopyPaste(sender, e, new Regex(@"^[a-zA-Z0-9._!@#$&()*,<> \-]+$"), true, 30);
        CommonHelper.HandleSelectAll(sender, e);
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "gpAccountNumber2_KeyDown");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Wired to the account control's Validated event and called by PopulateWindow. It shows the
    /// trimmed description of the account named by the field, or clears the description when no
    /// such account exists.
    /// </summary>
    private void gpAccountNumber1_Validated(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (this.ExistsAccountObject(this.gpAccountNumber2.Text))
        {
          this.txtAccountDescription.Text = this.GetAccountObject(this.gpAccountNumber2.Text).AccountDescription.Trim();
        }

        else
        {
          this.txtAccountDescription.Text = string.Empty;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        MessageBox.Show(
          ex.Message, 
          Messages.CaptionError, 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Lets Ctrl+L also work while focus sits on the lookup button itself.
    /// </summary>
    private void pbLookupContolField_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (e.KeyData == (Keys.L | Keys.Control))
        {
          pbLookupControlField_Click(this.pbLookupContolField, new KeyEventArgs(e.KeyData));
        }
      }

      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Opens the code lookup only when slot 1 is zero. The window is seeded with the current code,
    /// its selection is wired to frmControlCodeSelectedRecord, and its handle is stored. While the
    /// slot holds a handle, a click just brings that window to the front.
    /// </summary>
    private void pbLookupControlField_Click(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if ((int)this.ChildFormWindowHandle[1] == 0)
        {
          DescriptionTypeLookup lookupGrid = new DescriptionTypeLookup(this.Criteria, this, this.txtContolField.Text);
          lookupGrid.DescriptionLookupSelected += this.frmControlCodeSelectedRecord;
          lookupGrid.Show();

          this.ChildFormWindowHandle[1] = lookupGrid.Handle;
        }
        else
        {
          CommonHelper.SetForegroundWindow(ChildFormWindowHandle[1]);
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        MessageBox.Show(
          ex.Message, 
          "Error", 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Same pattern with slot 0 for the account lookup. The current account value is handed over
    /// after Show, and frmAccountSelectedRecord receives the choice.
    /// </summary>
    private void pbLookupAccountNumber_Click(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (this.ChildFormWindowHandle[0] == IntPtr.Zero)
        {
          AccountLookupForm lookupGrid = new AccountLookupForm(this.Criteria.ConnClass, this, this._accountFormat, DescriptionTypeSetupWindowHandleTypes.AccountLookup);
          lookupGrid.AccountSelected += this.frmAccountSelectedRecord;
          lookupGrid.Show();
          lookupGrid.AccountNumberString = this.gpAccountNumber2.Value.Trim();

          this.ChildFormWindowHandle[0] = lookupGrid.Handle;
        }

        else
        {
          CommonHelper.SetForegroundWindow(this.ChildFormWindowHandle[0]);
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        MessageBox.Show(
          ex.Message, 
          "Error", 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// After a successful save, the form either closes or is reset for a new entry. The trailing
    /// validation call returns at once because the reset code field is empty.
    /// </summary>
    private void pbSave_Click(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (this.saveRecord())
        {
          if (this._closeOnSave)
          {
            this.Close();
          }

          else
          {
            this.restartForm();
            this.txtContolField_Validated(this.txtContolField, new EventArgs());
          }
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "pbSave_Click");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// restartForm clears Changed first, so the close that follows does not ask to save; unsaved
    /// edits are dropped.
    /// </summary>
    private void pbCancel_Click(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.restartForm();
        this.Close();
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "pbCancel_Click");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// With an empty code and no change flag, it only clears the form. Otherwise, after
    /// confirmation, the record is deleted unless EbrRulesMaster holds an entry for the checkbook
    /// and this code; in that case an exception with an abort message ends in the message box. On
    /// success, DeletedData is raised and the form is reset.
    /// </summary>
    private void pbDelete_Click(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (string.IsNullOrEmpty(this.txtContolField.Text) && !this.Changed)
        {
          this.ClearForm(this);
          return;
        }

        if (MessageBox.Show(string.Format("{0} ", Messages.AreYouSureDelete), Messages.CaptionResponseRequired, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          using (SqlConnection sqlConnect = SqlHelper.CreateSqlConnection(this.Criteria.ConnClass, true, false))
          {
            if (!
                 EbrRulesMaster.Exists(this.Criteria.ConnClass, sqlConnect, this.Criteria.CheckbookID, this.txtContolField.Text))
            {
              EbrRulesTypeSetup.Delete(this.Criteria.ConnClass, sqlConnect, this.copyToTable());
            }
            else
            {
              throw new Exception(
                string.Format(
                  Messages.ExceptionDeleteAbortedParm1, 
                  Messages.DueToExistingData));
            }
          }

          if (!string.IsNullOrEmpty(this.txtContolField.Text) && this._displayExistingRecord)
          {
            using (SqlConnection sqlConnect = SqlHelper.CreateSqlConnection(this.Criteria.ConnClass, true, false))
            {
              EbrRulesTypeSetup.Delete(this.Criteria.ConnClass, sqlConnect, this.copyToTable());
            }
          }

          this.DeletedData?.Invoke(this, new EventArgs());
          this.restartForm();
          this.txtContolField_Validated(this.txtContolField, new EventArgs());
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, MethodInfo.GetCurrentMethod().Name);
        MessageBox.Show(
          ex.Message, 
          Messages.CaptionErrorOccured, 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Clears the controls without a save prompt and without touching the database.
    /// </summary>
    private void pbClear_Click(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.ClearForm(this);
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "pbClear_Click");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #region Display Controls

    /// <summary>
    /// Enables the account field and its lookup and fills the field with the blank format, e.g.
    /// "####-####" becomes "    -    ".
    /// </summary>
    private void InitAccountField(bool show)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.DisplayAccountField(show);
        this.gpAccountNumber2.Text = this._blankAccount;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "InitAccountField");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Changes only the Enabled state of the field and its lookup button; the text is left as it
    /// is.
    /// </summary>
    private void DisplayAccountField(bool show)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.gpAccountNumber2.Enabled = show;
        this.pbLookupAccount.Enabled = show;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "DisplayAccountField");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Retrieve AccountNumber
    /// </summary>
    /// <param name="accountIndex">Account Index</param>
    /// <returns>Populated AccountNumber Object</returns>
    /// <exception cref="ArgumentNullException">Thrown if the account index is invalid</exception>
    /// <exception cref="AccountFormatException">Invalid Account Number</exception>
    private AccountNumber GetAccountObject(int accountIndex)
    {
      // Index 0 is rejected at once. Otherwise _currentAccountNumber is reset, the index row is
      // fetched and resolved to its account record, and an unknown index raises
      // AccountFormatException carrying the account field's text.
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (accountIndex == 0)
        {
          throw new ArgumentNullException("accountIndex");
        }

        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          this._currentAccountNumber = new AccountNumber();

          if (accountIndex != 0 && AccountIndexMaster.Exists(this.Criteria.ConnClass, sqlConnect, accountIndex))
          {
            return
              AccountNumberMaster.Get(
                  this.Criteria.ConnClass,
                  sqlConnect,
                  AccountIndexMaster.Get(this.Criteria.ConnClass, sqlConnect, accountIndex).SingleOrDefault())
                .SingleOrDefault();
          }

          throw new AccountFormatException(this.gpAccountNumber2.Text);
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "GetAccountObject");
        throw;
      }
    }

    /// <summary>
    /// Retrieve AccountNumber
    /// </summary>
    /// <param name="accountNumber">Account Number to lookup</param>
    /// <returns>Populated AccountNumber Object</returns>
    /// <exception cref="ArgumentNullException">Thrown if account number is null or empty</exception>
    /// <exception cref="DataSetEmptyException">Account Number does not exist</exception>
    private AccountNumber GetAccountObject(string accountNumber)
    {
      // Two steps: the account string is turned into an index row with its number segments, and
      // the description is then read by that index. SingleOrDefault yields null when the string
      // matches no row, and the AccountIndex access then throws, so copyFromTable checks
      // ExistsAccountObject before calling this.
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (string.IsNullOrEmpty(accountNumber))
        {
          throw new ArgumentNullException("accountNumber");
        }

        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          AccountNumber accountObject = new AccountNumber();

          // Convert an Acount String to an AccountIndex
          accountObject = AccountIndexMaster.Get(this.Criteria.ConnClass, sqlConnect, accountNumber)
                                            .Select(r => new AccountNumber
                                            {
                                              AccountIndex = r.ACTINDX,
                                              AccountNumberString = r.ACTNUMST,
                                              AccountSegment = new string[]
                                                {
                                                  r.ACTNUMBR_1,
                                                  r.ACTNUMBR_2,
                                                  r.ACTNUMBR_3,
                                                  r.ACTNUMBR_4,
                                                  r.ACTNUMBR_5
                                                }
                                            })
                                            .SingleOrDefault();

          
          if (AccountNumberMaster.Exists(this.Criteria.ConnClass, sqlConnect, accountObject.AccountIndex))
          {
            accountObject.AccountDescription =
              AccountNumberMaster.Get(this.Criteria.ConnClass, sqlConnect, accountObject.AccountIndex).SingleOrDefault().
                ACTDESCR.Trim();
            
            return accountObject;
          }

          // Reached when the index row exists but no account description record does.
          throw new DataSetEmptyException(typeof(GL00100).Name);
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "GetAccountObject");
        throw;
      }
    }

    /// <summary>
    /// An empty string throws instead of returning false, so callers test for emptiness before
    /// calling.
    /// </summary>
    private bool ExistsAccountObject(string accountNumber)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (string.IsNullOrEmpty(accountNumber))
        {
          throw new ArgumentNullException("accountNumber");
        }

        using (SqlConnection sqlConnect = Connectivity.BuildSqlConnection(this.Criteria.ConnClass, true, false))
        {
          return AccountIndexMaster.Exists(this.Criteria.ConnClass, sqlConnect, accountNumber);
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "ExistsAccountObject");
        throw;
      }
    }

    /// <summary>
    /// Replaces the handle array with one sized to the number of
    /// DescriptionTypeSetupWindowHandleTypes values; any stored handles are lost.
    /// </summary>
    public void SetupChildrenWindowHandles()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.ChildFormWindowHandle = new IntPtr[Enum.GetValues(typeof(DescriptionTypeSetupWindowHandleTypes)).Cast<Enum>().Count()];
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetupChildrenWindowHandles");
        throw;
      }
    }


    /// <summary>
    /// Runs once from InitComponent, before _blankAccount is set. The swap check box is hidden,
    /// disabled and checked, so a new record is written with SwapValues true; only copyFromTable
    /// sets it from a stored record.
    /// </summary>
    private void SetDefaults()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.SetToolTips();
        this.SetColors();
        this.SetDropBoxDataSet();
        this.cbSwap.Visible = false;
        this.cbSwap.Enabled = false;
        this.cbSwap.Checked = true;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetDefaults");
        throw;
      }
    }


    /// <summary>
    /// Delays are in milliseconds: a tip appears after 1 s, stays 5 s, and reappears 0.5 s after
    /// moving between controls. The only tip is on the swap check box.
    /// </summary>
    private void SetToolTips()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.toolTip1.AutoPopDelay = 5000;
        this.toolTip1.InitialDelay = 1000;
        this.toolTip1.ReshowDelay = 500;
        this.toolTip1.ShowAlways = true;
        this.toolTip1.SetToolTip(this.cbSwap, Messages.SwapValues);
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetToolTips");
        throw;
      }
    }

    private void SetColors()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.BackColor = Themes.FormBackGroundColor;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetColors");
        throw;
      }
    }

    /// <summary>
    /// Fills both dropdowns on the first call; later calls, such as from restartForm, only reselect
    /// their first entries.
    /// </summary>
    private void SetDropBoxDataSet()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.SetUpdateTypeDDL();
        this.SetTransactionTypeDDL();
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetDropBoxDataSet");
        throw;
      }
    }


    /// <summary>
    /// On the first call, one item is added per UpdateTypes value: Key is the value's description,
    /// Value its number as text, and UpdateType the enum value. For example, a value of 1 gets
    /// Value "1", which copyToTable turns back into 1. Selecting index 0 fires SelectedIndexChanged
    /// on both the first and later calls.
    /// </summary>
    private void SetUpdateTypeDDL()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (this.ddlUpdateType.Items.Count == 0)
        {
          this.ddlUpdateType.Items.Clear();

          foreach (int e in Enum.GetValues(typeof(UpdateTypes)))
          {
            DescriptionType DDL = new DescriptionType
              {
                Key = CommonHelper.GetEnumDescription(e.ToEnumValue<UpdateTypes, int>()), 
                Value = e.ToString(), 
                UpdateType = e.ToEnumValue<UpdateTypes, int>(), 
                AccountNumberMask = string.Empty
              };

            this.ddlUpdateType.Items.Add(DDL);
          }

          this.ddlUpdateType.DisplayMember = Messages.Key;
          this.ddlUpdateType.ValueMember = Messages.Value;
          this.ddlUpdateType.SelectedIndex = 0;
        }
        else
        {
          this.ddlUpdateType.SelectedIndex = 0;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetUpdateTypeDDL");
        throw;
      }
    }

    /// <summary>
    /// Fills the transaction types once, in ascending numeric order and showing each value's enum
    /// name. Later calls only reselect the first entry.
    /// </summary>
    private void SetTransactionTypeDDL()
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        ComboBox ddl = this.ddlTransactionTypes;
        if (ddl.Items.Count == 0)
        {
          ddl.Items.Clear();

          foreach (int e in Enum.GetValues(typeof(RulesTrxTypes)).Cast<int>().Distinct().OrderBy(r => r)) // one item per value: ALL has other names too
          {
            DataContainer dataContainer = new DataContainer { ID = e.ToEnumValue<RulesTrxTypes, int>().ToString(), Value = e };
            this.ddlTransactionTypes.Items.Add(dataContainer);
          }

          ddl.DisplayMember = Messages.ID;
          ddl.ValueMember = Messages.Value;
          ddl.SelectedIndex = 0;
        }
        else
        {
          ddl.SelectedIndex = 0;
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "SetTransactionTypeDDL");
        throw;
      }
    }


    /// <summary>
    /// Creates _formBuffer; InitComponent calls this before anything writes into the buffer.
    /// </summary>
    private void CreateBindingSource()
    {
      this._dataBindingSource = new BindingSource();
      this._formBuffer = new FormBuffer();
      this._dataBindingSource.DataSource = this._formBuffer;
    }

    /// <summary>
    /// Returns the index of the first DataContainer item whose trimmed ID and Value both match the
    /// search item. It returns -1 for an empty list, a search item that is not a DataContainer, or
    /// no match.
    /// </summary>
    private int FindIndexByItem(ComboBox ddl, object searchItem)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        int retVal = -1;
        if (ddl.Items.Count == 0)
        {
          return retVal;
        }

        if (searchItem is DataContainer)
        {
          DataContainer searchContainer = searchItem as DataContainer;

          foreach (object item in ddl.Items)
          {
            if (item is DataContainer)
            {
              DataContainer container = item as DataContainer;

              if (container.ID.Trim() == searchContainer.ID.Trim() && container.Value == searchContainer.Value)
              {
                return ddl.Items.IndexOf(item);
              }
            }
          }
        }

        return retVal;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "FindIndexByItem");
        throw;
      }
    }


    /// <summary>
    /// Returns the index of the first item whose Value, cast to RulesTrxTypes, equals the search
    /// value, or -1 when the list is empty, the argument is not a RulesTrxTypes, or nothing
    /// matches.
    /// </summary>
    private int FindIndexByValue(ComboBox ddl, object searchItem)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        int retVal = -1;
        if (ddl.Items.Count == 0)
        {
          return retVal;
        }

        if (searchItem is RulesTrxTypes)
        {
          RulesTrxTypes searchType = (RulesTrxTypes)searchItem;

          foreach (object item in ddl.Items)
          {
            if (item is DataContainer && (RulesTrxTypes)((DataContainer)item).Value == searchType)
            {
              return ddl.Items.IndexOf(item);
            }
          }
        }

        return retVal;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "FindIndexByValue");
        throw;
      }
    }

    /// <summary>
    /// An empty list gives transaction type 0; otherwise the value of SelectedItem is returned, so
    /// a list with no selection throws.
    /// </summary>
    private RulesTrxTypes GetTrxTypeFromDdl(ComboBox ddl, int index)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (ddl.Items.Count == 0)
        {
          return (RulesTrxTypes)0;
        }

        return (RulesTrxTypes)((DataContainer)ddl.SelectedItem).Value;
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "GetTrxTypeFromDdl");
        throw;
      }
    }

    #endregion Display Controls

    #region Event Handlers

    /// <summary>
    /// Handles an account picked in the account lookup. The picked account is copied into
    /// _currentAccountNumber, and a non-empty result from CopyTo is treated as failure and thrown.
    /// The account string and description are then shown trimmed, and exceptions are rethrown to
    /// the lookup that raised the event.
    /// </summary>
    private void frmAccountSelectedRecord(object sender, AccountNumberSelectedEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        var accountNumber = e.AccountNumber;
                                                    
        if (
            DataCommon.CopyTo(
                accountNumber, this._currentAccountNumber, null).Count() != 0)
        {
          throw new CopyToObjectException(accountNumber.GetType(), this._currentAccountNumber.GetType(),
                                          DataCommon.CopyTo(accountNumber, this._currentAccountNumber, null));
        }

        this.gpAccountNumber2.Text = accountNumber.AccountNumberString.Trim();
        this.txtAccountDescription.Text = accountNumber.AccountDescription.Trim();
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "frmAccountSelectedRecord");
        throw;
      }
    }



    /// <summary>
    /// Handles a code picked in the description lookup. It finds the dropdown entry with the same
    /// numeric transaction type and loads that record. This path calls displayExistingRecord
    /// directly, without the save prompt the navigation buttons go through.
    /// </summary>
    private void frmControlCodeSelectedRecord(object sender, DescriptionTypeSelectedEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {

        var v =
            this.ddlTransactionTypes.Items.Cast<DataContainer>().Where(
                r => (int)r.Value == (int)e.TransactionType).SingleOrDefault();

        this.displayExistingRecord(e.ID, ((object)v.Value).ToString().ToEnumValue<RulesTrxTypes, string>());
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "frmControlCodeSelectedRecord");
        throw;
      }
    }

    #endregion Event Handlers

    #region Common Event Handlers

    /// <summary>
    /// KeyData must equal Ctrl+L exactly, so Ctrl+Shift+L or a bare L does not open the lookup.
    /// </summary>
    private void HandleCtrlL(object sender, LookupButtonEventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        if (e.KeyEventArgs.KeyData == (Keys.L | Keys.Control))
        {
          e.LookupButton.PerformClick();
        }
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "HandleCtrlL");
        throw;
      }
    }

    /// <summary>
    /// Subscribed to OldValueChanged, so every time Changed is set true the error icons from an
    /// earlier validation are removed.
    /// </summary>
    private void OnChanged(object sender, EventArgs e)
    {
      Logger.WriteLine(Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType);
      try
      {
        this.clearErrorProviderObjects();
      }

      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "OnChanged");
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #endregion Common Event Handlers

    #endregion Private Methods
  }
}
