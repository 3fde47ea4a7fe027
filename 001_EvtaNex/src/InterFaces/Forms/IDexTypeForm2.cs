/*
 * Contract for a WinForms record window keyed by a control field string and an int control type.
 * It merges the callable and calling form roles and the raw control set of IDexTypeFormControls.
 * It then declares buttons, change-tracking state, click and field handlers, and table methods
 * that read, write and delete records through an IConnection and a SqlConnection. Three events
 * announce deleted data, saved data and a changed old value.
 */
using System.Windows.Forms;
using EvtaNex.Forms;
using System.Drawing;
using System;
using System.Data.SqlClient;

namespace EvtaNex.InterFaces.Forms
{
    public interface IDexTypeForm2 : ICallableForm, ICallingForm, IDexTypeFormControls
    {
        event EventHandler DeletedData;
        event EventHandler OldValueChanged;
        event EventHandler SavedData;

        Button Cancel_Button { get; set; }
        bool Changed { get; set; }
        Button Clear_Button { get; set; }
        Label ControlFieldLabel { get; set; }
        /// <summary>
        /// ControlFieldText and ControlTypeText match the string and int parameters named
        /// controlFieldText and controlTypeText in TableDataRelatedTablesExists.
        /// </summary>
        string ControlFieldText { get; }
        TextBox ControlFieldTextBox { get; set; }
        int ControlTypeText { get; }
        ICriteria Criteria { get; set; }

        Button Delete_Button { get; set; }
        Label DescriptionFieldLabel { get; set; }
        TextBox DescriptionTextBox { get; set; }
        bool DisplayExisting { get; set; }
        ErrorProvider ErrorProvider { get; set; }
        Size FormSize { get; set; }
        GroupBox GBHiddenFields { get; set; }
        bool GridDataChanged { get; set; }
        bool Handled { get; }

        /// <summary>
        /// LastRecord is read-only here, and GetLastRecord also returns an object, so both are
        /// declared separately.
        /// </summary>
        object LastRecord { get; }

        Button LookupButton { get; set; }

        object OldValue { get; set; }

        object RecordBuffer { get; set; }
        Button Save_Button { get; set; }

        string TempControlNumber { get; set; }

        string Title { get; set; }

        TableLayoutPanel TabControl { get; set; }
        
        Button VcrButtonFirst { get; set; }
        Button VcrButtonLast { get; set; }
        Button VcrButtonNext { get; set; }
        Button VcrButtonPrev { get; set; }

        short WindowHandleType { get; }

        /// <summary>
        /// changed(object[]) differs from the Changed property only by case; C# treats them as
        /// distinct members, so each must be implemented.
        /// </summary>
        bool changed(object[] args);

        void ClearChanges();

        void ClearControlErrorProvider(Control c);
        void ClearErrorProviderObjects();
        void ClearForm(Control parent);
        void Close();
        void ControlCodeSelectedRecord(object sender, EvtaNex.EventArgz.ControlCodeSelectedEventArgs e);
        /// <summary>
        /// The generic copies take another form of any type T, while the table copies use object,
        /// with CopyToTable returning the built table.
        /// </summary>
        void CopyFromForm<T>(T form);
        void CopyFromTable(object table);
        void CopyToForm<T>(T form);
        object CopyToTable();
        bool DeleteNotes();
        void DexTypeForm_FormClosed(object sender, FormClosedEventArgs e);
        void DexTypeForm_FormClosing(object sender, FormClosingEventArgs e);
        /// <summary>
        /// Loads a record by the same string code and int type pair that the TableData lookups
        /// take.
        /// </summary>
        void DisplayExistingRecord(string controlCode, int trxType);
        void EnableDisableControlField(bool enabled);
        void EnableOtherControlObjects(bool enabled);
        void Field_OnEnter(object value);
        object GetLastRecord();
        bool HandleChanges();
        void HandleCtrlL(object sender, EvtaNex.EventArgz.LookupButtonEventArgs e);
        void Init();
        void InitCustomFields(ICriteria criteria);
        void LookupControlCodeSelected(object sender, EvtaNex.EventArgz.LookupSelectedEventArgs e);
        void OnOldValueChanged(object sender, EventArgs e);
        void PbCancel_Click(object sender, EventArgs e);
        void PbClear_Click(object sender, EventArgs e);
        void PbDelete_Click(object sender, EventArgs e);
        /// <summary>
        /// The first and save handlers start with Pb, but pbLast_Click, pbNext_Click and
        /// pbPrevious_Click are lowercase; implementations must match each name exactly.
        /// </summary>
        void PbFirst_Click(object sender, EventArgs e);
        void pbLast_Click(object sender, EventArgs e);
        void PbLookupContolField_KeyDown(object sender, KeyEventArgs e);
        void PbLookupControlField_Click(object sender, EventArgs e);
        void pbNext_Click(object sender, EventArgs e);
        void pbPrevious_Click(object sender, EventArgs e);
        void PbSave_Click(object sender, EventArgs e);
        /// <summary>
        /// The form being filled is passed in as IDexTypeForm2, not taken from this.
        /// </summary>
        void PopulateLineItemsGrid(string controlCode, IDexTypeForm2 frm);
        void PopulateWindow();
        bool Required();
        void RestartForm();
        bool SaveLineItems(SqlConnection sqlConn);
        bool SaveRecord();
        void SetColors();
        void SetDefaults();
        void SetDropBoxDataSet();
        void SetToolTipObjects();
        void SetToolTips();

        // EVERYTHING TABLE RELATED *****
        bool TableDataExists(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType);
        /// <summary>
        /// Each table method receives both the IConnection object and a SqlConnection from its
        /// caller rather than taking them from form state.
        /// </summary>
        object TableDataGet(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType);
        /// <summary>
        /// The four navigation reads return nothing, so whatever record they find has to reach the
        /// form through its own members.
        /// </summary>
        void TableDataGetFirst(IConnection connClass, SqlConnection sqlConn);
        void TableDataGetLast(IConnection connClass, SqlConnection sqlConn);
        void TableDataGetNext(IConnection connClass, SqlConnection sqlConn);
        void TableDataGetPrevious(IConnection connClass, SqlConnection sqlConn);
        bool TableDataRelatedTablesExists(IConnection connClass, SqlConnection sqlConn, string controlFieldText, int controlTypeText);
        /// <summary>
        /// The delete methods take the table or related record as an untyped object, such as the
        /// one CopyToTable returns.
        /// </summary>
        void TableDeleteLineItems(IConnection connClass, SqlConnection sqlConn, object table);
        void TableDeleteRecord(IConnection connClass, SqlConnection sqlConn, object table);
        void TableRelatedDeleteRecord(IConnection connClass, SqlConnection sqlConn, object v);
        void TableWriteBufferRecord();
        void TempControlNumber_Changed(object sender, EvtaNex.EventArgz.TempControl2EventArgs e);
        /// <summary>
        /// Several field handlers keep the spelling Contol, while TxtControlField_Enter and
        /// TxtControlField_KeyDown do not; each name has to be matched exactly.
        /// </summary>
        void TxtContolField_KeyPress(object sender, KeyPressEventArgs e);
        void TxtContolField_Leave(object sender, EventArgs e);
        void TxtContolField_Validated(object sender, EventArgs e);
        void TxtContolField_Validating(object sender, System.ComponentModel.CancelEventArgs e);
        void TxtControlField_Enter(object sender, EventArgs e);
        void TxtControlField_KeyDown(object sender, KeyEventArgs e);
        void TxtDescription_Enter(object sender, EventArgs e);
        void TxtDescription_Leave(object sender, EventArgs e);
        void TxtDescription_Validated(object sender, EventArgs e);
        /// <summary>
        /// Starts with a lowercase t, unlike the other TxtDescription handlers.
        /// </summary>
        void txtDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e);
        bool ValidateChanges();
        bool ValidateCoreFields();
    }
}
