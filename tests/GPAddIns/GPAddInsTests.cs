/*
 * Exercises add-in library windows directly against a small throwaway database: an account lookup
 * subclass, a minimal code window built on DexTypeForm, and the connection helper. Conn creates
 * the two GL tables on its first call and keeps the database name in a static field, so every test
 * in the class sees the same three accounts. Parent gives the windows a caller with window-handle
 * slots; the lookup uses slot AccountLookup, and the first test checks that closing clears it. The
 * Collection attribute keeps this class from running in parallel with other classes in the
 * "WinForms" collection.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.GPAddIns;
using EvtaNex.InterFaces;
using Tests.Common;
using Xunit;

namespace Tests.GPAddIns
{
    [Collection("WinForms")]
    public class GPAddInsTests
    {
        /// <summary>
        /// A caller with three handle slots whose setup method does nothing.
        /// </summary>
        class Parent : ICallingForm
        {
            public IntPtr[] ChildFormWindowHandle { get; set; } = new IntPtr[3];
            public void SetupChildrenWindowHandles() { }
        }

        /// <summary>
        /// AccountLookup is 1, the index of the lookup's slot in the caller's handle array.
        /// </summary>
        enum Slot { Other, AccountLookup }

        // The same pass-through window the bank program opens from its account lookup button.
        class Lookup : AccountLookupForm
        {
            public Lookup(IConnection c, ICallingForm p) : base(c, p, "###-####-##", Slot.AccountLookup) { }
            /// <summary>
            /// Single throws unless exactly one control with that name exists anywhere in the
            /// window.
            /// </summary>
            public T Get<T>(string name) where T : Control => (T)Controls.Find(name, true).Single();
            // The row OK takes (the current one); it is also the only one highlighted.
            public string Selected
            {
                get
                {
                    var g = Get<DataGridView>("dataGridView1");
                    // Every read also asserts that the selection matches the current row.
                    Assert.Equal(new[] { g.CurrentRow }, g.SelectedRows.Cast<DataGridViewRow>());
                    return (string)g.CurrentRow.Cells["ACTNUMST"].Value;
                }
            }
        }

        /// <summary>
        /// Null until the first Conn call, which sets it; later calls reuse that database.
        /// </summary>
        static string db;

        static Connection Conn()
        {
            if (db == null)
            {
                // Eight hex characters from a new GUID give each run its own database name.
                db = "GPA" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Only the columns the lookup reads; its SELECT * joins both tables.
                SqlStandIn.Execute(db, "drop table GL00100");
                SqlStandIn.Execute(db, "drop table GL00105");
                SqlStandIn.Execute(db, "create table GL00100 (ACTINDX int, ACTDESCR char(51))");
                SqlStandIn.Execute(db, "create table GL00105 (ACTINDX int, ACTNUMST char(129))");
                // Indexes 1, 2 and 3 pair with the numbers in the next insert, so Sales is
                // 400-1000-00 and Cash is 100-1100-00.
                SqlStandIn.Execute(db, "insert into GL00100 values (1, @a), (2, @b), (3, @c)", "@a", "Accounts Payable", "@b", "Cash", "@c", "Sales");
                SqlStandIn.Execute(db, "insert into GL00105 values (1, @a), (2, @b), (3, @c)", "@a", "200-1000-00", "@b", "100-1100-00", "@c", "400-1000-00");
            }
            return new Connection { Server = SqlStandIn.Server, Database = db, SysDatabase = db, User = "sa", Password = "sa".ConvertToSecureString() };
        }

        [Fact]
        public void AccountLookup_SearchByDescriptionThenOkRaisesTheFoundAccount()
        {
            var parent = new Parent();
            using (var form = new Lookup(Conn(), parent))
            {
                form.Show();
                Assert.Equal(3, form.Get<DataGridView>("dataGridView1").Rows.Count);
                // Registered after Show, once the window has a handle.
                parent.ChildFormWindowHandle[(int)Slot.AccountLookup] = form.Handle;
                EvtaNex.Models.AccountNumber got = null;
                form.AccountSelected += (s, e) => got = e.AccountNumber;

                form.SetSearchCriteria(AccountLookupFindByTypes.Description);
                var search = form.Get<TextBox>("txtDescription");
                // Sales is the only description starting with "sa", ignoring case, so the search
                // moves the current row to 400-1000-00.
                search.Text = "sa";
                // Called directly, as leaving the box would trigger it.
                form.txtDescription_Validated(search, EventArgs.Empty);
                Assert.Equal("400-1000-00", form.Selected);
                // OK raises AccountSelected with the current row's account and closes the window.
                form.Get<Button>("pbSelect").PerformClick();

                Assert.Equal(3, got.AccountIndex);
                Assert.Equal("400-1000-00", got.AccountNumberString);
                // The description column is char(51), so the value comes back padded.
                Assert.Equal("Sales", got.AccountDescription.Trim());
                // Closing frees the caller's slot, so the lookup can be opened again.
                Assert.Equal(IntPtr.Zero, parent.ChildFormWindowHandle[(int)Slot.AccountLookup]);
            }
        }

        [Fact]
        public void AccountLookup_AccountNumberJumpsToTheClosestAndPastTheEndToTheTop()
        {
            using (var form = new Lookup(Conn(), new Parent()))
            {
                form.Show();
                // Without dashes the numbers are 1001100, 2001000 and 4001000. 3000000 lands on
                // 4001000, the first account at or after it, and 9000000 is past them all, so the
                // list goes back to the top, 1001100.
                form.AccountNumberString = "3000000";
                Assert.Equal("400-1000-00", form.Selected);
                form.AccountNumberString = "9000000";
                Assert.Equal("100-1100-00", form.Selected);
            }
        }

        /// <summary>
        /// The smallest concrete criteria over a connection.
        /// </summary>
        class Crit : EvtaNex.Abstracts.Criteria { public Crit(IConnection c) : base(c) { } }

        /// <summary>
        /// A record buffer that holds nothing; Read returns a new T.
        /// </summary>
        public class Buffer : IRecordBuffer
        {
            public string ControlCode { get; set; }
            public string ControlDesc { get; set; }
            public int ControlType { get; set; }
            public int DEX_ROW_ID { get; set; }
            public string ModifiedByUser { get; set; }
            public DateTime ModifedDate { get; set; }
            public void Clear() { }
            public void Load<T>(T table) { }
            public T Read<T>() where T : new() => new T();
        }

        // A code window as an add-in derives it; the data members are not reached before the connection.
        class CodeWindow : DexTypeForm
        {
            /// <summary>
            /// Every override is a no-op or returns a fixed value, so only the base window's own
            /// logic runs.
            /// </summary>
            public CodeWindow(IConnection c) : base(new Crit(c), new Parent(), "", 1, 0, new Buffer()) { }
            public override bool ValidateChanges() => true;
            public override bool changed(object[] args) => false;
            public override void CopyFromForm<T>(T form) { }
            public override void CopyToForm<T>(T form) { }
            public override bool DeleteNotes() => true;
            public override bool SaveLineItems(SqlConnection sqlConn) => true;
            public override void CopyFromTable(object table) { }
            public override object CopyToTable() => null;
            public override void PbFirst_Click(object sender, EventArgs e) { }
            public override void pbPrevious_Click(object sender, EventArgs e) { }
            public override void pbNext_Click(object sender, EventArgs e) { }
            public override void pbLast_Click(object sender, EventArgs e) { }
            public override void PopulateLineItemsGrid(string controlCode, IDexTypeForm frm) { }
            public override void EnableOtherControlObjects(bool enabled) { }
            public override void PbLookupControlField_Click(object sender, EventArgs e) { }
            public override void InitCustomFields(ICriteria criteria) { }
            public override object GetLastRecord() => null;
            public override void SetupChildrenWindowHandles() { }
            public override void SetDropBoxDataSet() { }
            public override void SetToolTipObjects() { }
            public override bool TableDataExists(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType) => false;
            public override object TableDataGet(IConnection connClass, SqlConnection sqlConn, string controlField, int trxType) => null;
            public override void TableDataGetFirst(IConnection connClass, SqlConnection sqlConn) { }
            public override void TableDataGetLast(IConnection connClass, SqlConnection sqlConn) { }
            public override void TableDataGetNext(IConnection connClass, SqlConnection sqlConn) { }
            public override bool TableDataRelatedTablesExists(IConnection connClass, SqlConnection sqlConn, string controlFieldText, int controlTypeText) => false;
            public override void TableDataGetPrevious(IConnection connClass, SqlConnection sqlConn) { }
            public override void TableDeleteRecord(IConnection connClass, SqlConnection sqlConn, object table) { }
            public override void TableDeleteLineItems(IConnection connClass, SqlConnection sqlConn, object table) { }
            public override void TableRelatedDeleteRecord(IConnection connClass, SqlConnection sqlConn, object v) { }
            public override void TableWriteBufferRecord() { }
        }

        [Fact]
        public void CodeWindow_OpensAndStopsAtTheRefusedLicenceCheck()
        {
            using (var form = new CodeWindow(Conn()))
            {
                form.Show();
                // Showing a record stops at the licence check with a SecurityException.
                var ex = Assert.Throws<SecurityException>(() => form.DisplayExistingRecord("CODE1", 1));
                Assert.Equal("Incorrect Password Attempt", ex.Message);
            }
        }

        [Fact]
        public void CodeWindow_TabbingThroughFieldsLeavesItUnchanged()
        {
            using (var form = new CodeWindow(Conn()))
            {
                form.Show();
                TextBox Box(string name) => (TextBox)form.Controls.Find(name, true).Single();
                Box("txtDescription").Text = "Cash";
                Box("txtControlType").Text = "1";
                // Changed is cleared after typing, so only the focus moves below could set it
                // again.
                form.Changed = false;
                form.ActiveControl = Box("txtDescription");
                form.ActiveControl = Box("txtControlType");
                // Moving focus from field to field alone doesn't mark the record as changed.
                Assert.False(form.Changed);
            }
        }

        [Fact]
        public void CodeWindow_PastingACodeTakesWhatTypingTakes()
        {
            using (var form = new CodeWindow(Conn()))
            using (var box = new TextBox())
            {
                // Each paste goes through the code window's field and through a plain TextBox
                // handled by DexTypeFormBase.
                Clipboard.SetText("bank-02");
                form.TxtControlField_KeyDown(form.ControlFieldTextBox, new KeyEventArgs(Keys.Control | Keys.V));
                new DexTypeFormBase().TxtControlField_KeyDown(box, new KeyEventArgs(Keys.Control | Keys.V));
                Clipboard.SetText("A.B");
                form.TxtControlField_KeyDown(form.ControlFieldTextBox, new KeyEventArgs(Keys.Control | Keys.V));
                new DexTypeFormBase().TxtControlField_KeyDown(box, new KeyEventArgs(Keys.Control | Keys.V));
                // "bank-02" comes in uppercased with its hyphen, and "A.B" leaves both boxes
                // unchanged.
                Assert.Equal(new[] { "BANK-02", "BANK-02" }, new[] { form.ControlFieldTextBox.Text, box.Text });
            }
        }

        [Fact]
        public void GPConnection_StopsAtTheRefusedLicenceCheck()
        {
            // Building the add-in connection stops at the same licence check.
            var ex = Assert.Throws<SecurityException>(() => GPConnHelper.BuildGPAddInSqlConnection(Conn()));
            Assert.Equal("Incorrect Password Attempt", ex.Message);
        }
    }
}
