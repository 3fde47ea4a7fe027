/*
 * Declares what a record-maintenance Windows Forms window built around a control code field must
 * expose: its buttons, text boxes, labels and error provider, its change flags, and the handlers
 * wired to clicks, keys, focus and validation. Records travel as plain object values through
 * RecordBuffer, LastRecord, CopyToTable, CopyFromTable and TableDataGet, so each implementer picks
 * the concrete row type. The Table members other than TableWriteBufferRecord take an IConnection
 * and a SqlConnection from the caller. Three events announce saved data, deleted data and a
 * changed OldValue.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using EvtaNex;
using EvtaNex.EventArgz;

#endregion

namespace EvtaNex.InterFaces
{
    /// <summary>
    /// Dex Type form interface object.
    /// </summary>
    public interface IDexTypeForm
    {
        System.Windows.Forms.Button Cancel_Button
        {
            get;
            set;
        }

        bool Changed
        {
            get;
            set;
        }

        IntPtr[] ChildFormWindowHandle
        {
            get;
            set;
        }

        System.Windows.Forms.Button Clear_Button
        {
            get;
            set;
        }

        System.Windows.Forms.Label ControlFieldLable
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only through the interface; this string and the int from ControlTypeText have the
        /// same types as the controlField and trxType arguments of DisplayExistingRecord,
        /// TableDataExists and TableDataGet.
        /// </summary>
        string ControlFieldText
        {
            get;
        }

        System.Windows.Forms.TextBox ControlFieldTextBox
        {
            get;
            set;
        }

        int ControlTypeText
        {
            get;
        }

        ICriteria Criteria
        {
            get;
            set;
        }

        System.Windows.Forms.Button Delete_Button
        {
            get;
            set;
        }

        System.Windows.Forms.Label DescriptionFieldLabel
        {
            get;
            set;
        }

        System.Windows.Forms.TextBox DescriptionTextBox
        {
            get;
            set;
        }

        bool DisplayExisting
        {
            get;
            set;
        }

        System.Windows.Forms.ErrorProvider ErrorProvider
        {
            get;
            set;
        }

        System.Drawing.Size FormSize
        {
            get;
            set;
        }

        System.Windows.Forms.GroupBox GBHiddenFields
        {
            get;
            set;
        }

        bool GridDataChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Handled and LastRecord offer getters only, so code holding the interface can read but
        /// never assign them; GetLastRecord is a separate method that also returns object.
        /// </summary>
        bool Handled
        {
            get;
        }

        object LastRecord
        {
            get;
        }

        System.Windows.Forms.Button LookupButton
        {
            get;
            set;
        }

        /// <summary>
        /// Object-typed, so a value type stored here is boxed, and comparisons need Equals because
        /// == on object checks reference identity.
        /// </summary>
        object OldValue
        {
            get;
            set;
        }

        ICallingForm ParentFormObject
        {
            get;
            set;
        }

        object RecordBuffer
        {
            get;
            set;
        }

        System.Windows.Forms.Button Save_Button
        {
            get;
            set;
        }

        string TempControlNumber
        {
            get;
            set;
        }

        string Title
        {
            get;
            set;
        }

        System.Windows.Forms.Button VcrButtonFirst
        {
            get;
            set;
        }

        System.Windows.Forms.Button VcrButtonLast
        {
            get;
            set;
        }

        System.Windows.Forms.Button VcrButtonNext
        {
            get;
            set;
        }

        System.Windows.Forms.Button VcrButtonPrev
        {
            get;
            set;
        }

        short WindowHandleType
        {
            get;
        }

        /// <summary>
        /// All three events use the plain EventHandler type, so anything beyond the sender reaches
        /// subscribers only through the EventArgs instance the implementer passes.
        /// </summary>
        event EventHandler DeletedData;

        event EventHandler OldValueChanged;

        event EventHandler SavedData;

        /// <summary>
        /// Differs from the Changed property only in letter case and in taking an object array, so
        /// C# callers tell the two apart by case.
        /// </summary>
        bool changed( object[] args );

        void ClearChanges();

        void ClearControlErrorProvider( Control c );

        void ClearErrorProviderObjects();

        void ClearForm( Control parent );

        void ControlCodeSelectedRecord( object sender, ControlCodeSelectedEventArgs e );

        /// <summary>
        /// T is unconstrained, so the compiler accepts any type here, value types included, and the
        /// implementer must cope with whatever arrives.
        /// </summary>
        void CopyFromForm<T>( T form );

        void CopyFromTable( object table );

        void CopyToForm<T>( T form );

        object CopyToTable();

        bool DeleteNotes();

        /// <summary>
        /// FormClosed runs after the close has gone ahead, while the FormClosing handler below can
        /// stop it by setting Cancel on its FormClosingEventArgs.
        /// </summary>
        void DexTypeForm_FormClosed( object sender, FormClosedEventArgs e );

        void DexTypeForm_FormClosing( object sender, FormClosingEventArgs e );

        void DisplayExistingRecord( string controlCode, int trxType );

        void EnableDisableControlField( bool enabled );

        void EnableOtherControlObjects( bool enabled );

        void Field_OnEnter( object value );

        object GetLastRecord();

        bool HandleChanges();

        void HandleClose();

        void HandleCtrlL( object sender, LookupButtonEventArgs e );

        void InitComponent();

        void InitCustomFields( ICriteria criteria );

        void LookupControlCodeSelected( object sender, LookupSelectedEventArgs e );

        /// <summary>
        /// Has the EventHandler shape, so it can be subscribed directly to OldValueChanged or to
        /// any other EventHandler event.
        /// </summary>
        void OnOldValueChanged( object sender, EventArgs e );

        /// <summary>
        /// The Pb and pb click handlers share the EventHandler shape, so each can be attached to a
        /// Button's Click event.
        /// </summary>
        void PbCancel_Click( object sender, EventArgs e );

        void PbClear_Click( object sender, EventArgs e );

        void PbDelete_Click( object sender, EventArgs e );

        void PbFirst_Click( object sender, EventArgs e );

        void pbLast_Click( object sender, EventArgs e );

        /// <summary>
        /// KeyDown handlers get KeyEventArgs with key codes and modifiers, unlike the
        /// KeyPressEventArgs character that TxtContolField_KeyPress receives.
        /// </summary>
        void PbLookupContolField_KeyDown( object sender, KeyEventArgs e );

        void PbLookupControlField_Click( object sender, EventArgs e );

        void pbNext_Click( object sender, EventArgs e );

        void pbPrevious_Click( object sender, EventArgs e );

        void PbSave_Click( object sender, EventArgs e );

        void PopulateLineItemsGrid( string controlCode, IDexTypeForm frm );

        void PopulateWindow();

        bool Required();

        void RestartForm();

        bool SaveLineItems( SqlConnection sqlConn );

        bool SaveRecord();

        void SetColors();

        void SetDefaults();

        void SetDropBoxDataSet();

        void SetToolTipObjects();

        void SetToolTips();

        void SetupChildrenWindowHandles();

        /// <summary>
        /// Answers with a bool whether a record exists, while TableDataGet returns the record as an
        /// object for the same arguments.
        /// </summary>
        bool TableDataExists( IConnection connClass, SqlConnection sqlConn, string controlField, int trxType );

        object TableDataGet( IConnection connClass, SqlConnection sqlConn, string controlField, int trxType );

        /// <summary>
        /// The four navigation members return nothing, unlike TableDataGet, so a caller gets no
        /// record back from them directly.
        /// </summary>
        void TableDataGetFirst( IConnection connClass, SqlConnection sqlConn );

        void TableDataGetLast( IConnection connClass, SqlConnection sqlConn );

        void TableDataGetNext( IConnection connClass, SqlConnection sqlConn );

        void TableDataGetPrevious( IConnection connClass, SqlConnection sqlConn );

        bool TableDataRelatedTablesExists( IConnection connClass, SqlConnection sqlConn, string controlFieldText, int controlTypeText );

        void TableDeleteLineItems( IConnection connClass, SqlConnection sqlConn, object table );

        void TableDeleteRecord( IConnection connClass, SqlConnection sqlConn, object table );

        void TableRelatedDeleteRecord( IConnection connClass, SqlConnection sqlConn, object v );

        void TableWriteBufferRecord();

        void TempControlNumber_Changed( object sender, EvtaNex.GPAddIns.TempControlEventArgs e );

        void TxtContolField_KeyPress( object sender, KeyPressEventArgs e );

        void TxtContolField_Leave( object sender, EventArgs e );

        void TxtContolField_Validated( object sender, EventArgs e );

        /// <summary>
        /// In WinForms validation a Validating handler that sets e.Cancel to true keeps focus in
        /// the field and suppresses the Validated event that would follow.
        /// </summary>
        void TxtContolField_Validating( object sender, CancelEventArgs e );

        void TxtControlField_Enter( object sender, EventArgs e );

        void TxtControlField_KeyDown( object sender, KeyEventArgs e );

        void TxtDescription_Enter( object sender, EventArgs e );

        void TxtDescription_Leave( object sender, EventArgs e );

        void TxtDescription_Validated( object sender, EventArgs e );

        void txtDescription_Validating( object sender, CancelEventArgs e );

        bool ValidateChanges();

        bool ValidateCoreFields();

    }

}
