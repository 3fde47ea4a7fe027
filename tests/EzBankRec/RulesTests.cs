/*
 * Drives the bank-reconciliation editor's windows as a user would: tests set private designer
 * fields and invoke private button and grid handlers through reflection, then check both the
 * screen and the company database. F and Click reach those private members, and Answering closes
 * message boxes from a timer while an action runs, collecting their texts. ShownEditor gives an
 * editor over a checkbook with the sample CSV imported and fully refreshed. RuledEditor also sets
 * up the Office description type once for the whole run, then applies a rule to the second grid
 * line. Each test uses its own checkbook ID, so its per-checkbook row counts stay apart from the
 * other tests'.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using EvtaNex.Sql;
using EzBankRec.BAL;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.PAL;
using Tests.Common;
using Xunit;

namespace Tests.EzBankRec
{
    /// <summary>The editor's setup and rule jobs, through the windows' own handlers over the database stand-in.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Each call builds a new Criteria object, so per-instance setup such as
        /// InitDescriptionTypeGridViewCells has to be repeated on every one.
        /// </summary>
        static Criteria NewCriteria() => new Criteria { CheckbookID = GpRows.Checkbook, ConnClass = GpRows.Connection(GpRows.Server) };

        /// <summary>A window's own (designer) field.</summary>
        static T F<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>Runs a window's button handler.</summary>
        static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>Runs the action, answering each message box it shows; returns the texts shown.</summary>
        static string Answering(DialogResult answer, Action action)
        {
            // Gains one line per box found on each tick, so two boxes shown in turn give two
            // lines.
            string shown = "";
            // A WinForms Timer ticks only while the UI thread pumps messages, which the modal loop
            // of a box shown inside action does. The using stops and disposes it once action
            // returns.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // Boxes are picked out by type name among the open forms. ToList takes a
                    // snapshot first, because setting DialogResult closes a form and would
                    // otherwise change the collection during the loop.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        // A box titled T that holds controls with texts L and B adds "T: L B" plus
                        // a newline.
                        shown += box.Text + ": " + string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + "\n";
                        // Setting DialogResult on a modal form closes it with that answer, which
                        // lets the blocked action go on.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            // An empty result means no box was seen. Tests assert "" to show nothing prompted, and
            // NotEmpty to show that a refusal was shown.
            return shown;
        }

        /// <summary>What the editor's commander makes of a bank description.</summary>
        static string Filtered(Criteria criteria, string description)
        {
            // Opens its own connection and runs the checkbook's saved filters over the text. As
            // the asserts below rely on, a description with no matching filter comes back
            // unchanged.
            using (var sqlConn = SqlHelper.CreateSqlConnection(criteria.ConnClass, true, false))
            {
                sqlConn.Open();
                return description.GetPreProcessorResults(sqlConn, criteria.ConnClass, criteria.CheckbookID).Value;
            }
        }

        [Fact]
        public void DescriptionFilter_SavesAndDeletes()
        {
            var criteria = NewCriteria();
            using (var form = new PreProcessorForm(criteria))
            {
                form.LoadFilters();
                // An empty description is refused.
                form.SetFields(" ", "CASH");
                // A description of only a space counts as empty, and Save throws instead of
                // storing it.
                Assert.Throws<ArgumentException>(() => form.Save());

                SourceStringChangedEventArgs saved = null, deleted = null;
                form.SavedData += (s, e) => saved = e;
                form.DeletedData += (s, e) => deleted = e;
                form.SetFields("SERVICE FEE", "BANK CHARGES");
                form.Save();
                Assert.Equal("BANK CHARGES", saved.NewSourceString.Value);
                // Checks that the saved filter reaches the commander's path, not just the form's
                // event.
                Assert.Equal("BANK CHARGES", Filtered(criteria, "SERVICE FEE"));

                form.SelectFilter("SERVICE FEE");
                form.Delete();
                Assert.True(deleted.Deleted);
                Assert.Equal("SERVICE FEE", deleted.OldSourceString.Value);
                // With the filter gone, the description passes through unchanged.
                Assert.Equal("SERVICE FEE", Filtered(criteria, "SERVICE FEE"));
                form.SelectFilter("SERVICE FEE");
                // Deleting the same description a second time throws, since no filter is left to
                // delete.
                Assert.Throws<ArgumentException>(() => form.Delete());
            }
        }
    
        [Fact]
        public void DescriptionType_SavesLooksUpAndDeletes()
        {
            var criteria = NewCriteria();
            // Every test that builds a DescriptionTypeSetupForm first calls this on its criteria.
            criteria.InitDescriptionTypeGridViewCells();
            // The mask has the same shape as the account numbers used here, e.g. 000-6150-00.
            using (var form = new DescriptionTypeSetupForm(criteria, null, "###-####-##"))
            {
                F<TextBox>(form, "txtDescription").Text = "Bank fees";
                // An empty description code is refused.
                bool saved = true;
                // saved starts true, so the next assert proves saveRecord itself returned false.
                // The box it shows is answered OK so the call can return.
                Assert.NotEmpty(Answering(DialogResult.OK, () => saved = form.saveRecord()));
                Assert.False(saved);

                F<TextBox>(form, "txtContolField").Text = "BANKFEE";
                Assert.True(form.saveRecord());
                // A description type is keyed by its code together with the transaction type, so
                // the selected type is read back for the lookups below.
                var trxType = (RulesTrxTypes)((DataContainer)F<ComboBox>(form, "ddlTransactionTypes").SelectedItem).Value;
                // Opens a fresh connection on each call, so each check reads the database as it
                // stands at that moment.
                bool Exists()
                {
                    using (var sqlConn = SqlHelper.CreateSqlConnection(criteria.ConnClass, true, false))
                        return EbrRulesTypeSetup.Exists(criteria.ConnClass, sqlConn, "BANKFEE", trxType);
                }
                Assert.True(Exists());

                // The lookup's private grid source must hold the saved code with its description.
                using (var lookup = new DescriptionTypeLookup(criteria, form, "BANKFEE"))
                    Assert.Contains(F<System.Collections.Generic.IEnumerable<DescriptionTypeDataGridViewRecord>>(lookup, "_gridviewDataSource"), r => r.DescrTypeCode == "BANKFEE" && r.Description == "Bank fees");

                // Loads the saved record into the form, so the delete handler has a record to act
                // on.
                form.displayExistingRecord("BANKFEE", trxType);
                // Delete asks for confirmation first; the timer answers Yes.
                Answering(DialogResult.Yes, () => Click(form, "pbDelete_Click"));
                Assert.False(Exists());
            }
        }

        [Fact]
        public void DescriptionType_APastedCodeTakesDigitsAndNoSymbols()
        {
            var criteria = NewCriteria();
            criteria.InitDescriptionTypeGridViewCells();
            using (var form = new DescriptionTypeSetupForm(criteria, null, "###-####-##"))
            {
                var code = F<TextBox>(form, "txtContolField");
                // Puts the text on the clipboard, then sends Ctrl+V to the code box's KeyDown
                // handler; the handler's name differs in spelling from the field's.
                void Paste(string text)
                {
                    Clipboard.SetText(text);
                    form.GetType().GetMethod("txtControlField_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { code, new KeyEventArgs(Keys.Control | Keys.V) });
                }
                Paste("fee2");
                Paste("#.");
                // "fee2" comes in uppercased with its digit, and "#." adds nothing, so the box
                // ends as FEE2.
                Assert.Equal("FEE2", code.Text);
            }
        }

        [Fact]
        public void DescriptionType_WithUpdateTypeAccountNeedsAnAccount()
        {
            var criteria = NewCriteria();
            criteria.InitDescriptionTypeGridViewCells();
            using (var form = new DescriptionTypeSetupForm(criteria, null, "###-####-##"))
            {
                F<TextBox>(form, "txtDescription").Text = "Account fees";
                F<TextBox>(form, "txtContolField").Text = "ACCTFEE";
                var updateType = F<ComboBox>(form, "ddlUpdateType");
                // Single throws unless exactly one update type is Account.
                updateType.SelectedItem = updateType.Items.Cast<DescriptionType>().Single(t => t.UpdateType == UpdateTypes.Account);
                // No account entered: the save is refused.
                bool saved = true;
                Assert.NotEmpty(Answering(DialogResult.OK, () => saved = form.saveRecord()));
                Assert.False(saved);
            }
        }

        [Fact]
        public void Strings_AnOriginalStringOfAGivenTypeIsStoredAndKept()
        {
            // Checkbook inserts the CM00100 row before the editor imports and refreshes.
            using (var form = ShownEditor(Checkbook("STRINGS BANK")))
            {
                form.StringsManager.Set(new SourceString { Value = "WIRE FEE" }, true, SourceStringTypes.TransactionFilter);
                // The ?. makes a missing string fail the assert instead of throwing.
                Assert.Equal("WIRE FEE", form.StringsManager.Get(true)?.Value);
            }
        }

        /// <summary>The editor over a checkbook with sample.csv imported, shown and refreshed as the user sees it.</summary>
        static DataEditorForm ShownEditor(string checkbook)
        {
            var form = GpRows.Editor(checkbook);
            // The import goes into the criteria's checkbook before the window is shown.
            GpRows.ImportCsv(form.Criteria);
            form.Show();
            // Blocks until the async load finishes, so the grids are filled when the form is
            // returned.
            Refresh(form);
            return form;
        }

        /// <summary>
        /// Throws InvalidCastException or NullReferenceException for a row with no bound record.
        /// </summary>
        static BankDataGridViewRecord Row(DataGridView grid, int i) => (BankDataGridViewRecord)grid.Rows[i].DataBoundItem;

        /// <summary>
        /// The table name goes straight into the SQL, so callers pass only fixed names; the
        /// checkbook ID is a parameter.
        /// </summary>
        static int Count(string table, string checkbook)
        {
            using (var conn = new SqlConnection(SqlStandIn.ConnectionString(GpRows.Company)))
            using (var cmd = new SqlCommand($"SELECT COUNT(*) FROM {table} WHERE CheckBookID = @c", conn))
            {
                cmd.Parameters.AddWithValue("@c", checkbook);
                conn.Open();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>A new checkbook for the editor to reserve a recon on.</summary>
        static string Checkbook(string id)
        {
            // The description is the same as the ID; currency and account index are fixed for
            // every checkbook made here.
            SqlStandIn.Execute(GpRows.Company, "INSERT INTO CM00100 (CHEKBKID, DSCRIPTN, CURNCYID, ACTINDX) VALUES (@id, @id, 'Z-US$', 1)", "@id", id);
            return id;
        }

        /// <summary>The editor with the check line's rule applied as the user does it: the Office description type set up first; double-click the line, the type and the line's type, Apply.</summary>
        static readonly Lazy<bool> office = new Lazy<bool>(() =>
        {
            // Lazy runs this once per test run, so every rule test shares one OFFICE type, and a
            // second save of the same code is never tried. The value is saveRecord's result, which
            // RuledEditor asserts.
            var criteria = NewCriteria();
            criteria.InitDescriptionTypeGridViewCells();
            using (var setup = new DescriptionTypeSetupForm(criteria, null, "###-####-##"))
            {
                F<TextBox>(setup, "txtDescription").Text = "Office";
                F<TextBox>(setup, "txtContolField").Text = "OFFICE";
                return setup.saveRecord();
            }
        });

        static DataEditorForm RuledEditor(string checkbook, string account = null)
        {
            // Reading Value runs the Office setup on its first use.
            Assert.True(office.Value);
            var form = ShownEditor(checkbook);
            var grid = F<DataGridView>(form, "dgvBankData");
            // Row 1 is the check line; double-clicking it loads it into the rules panel.
            grid.CurrentCell = grid.Rows[1].Cells["BankDescription"];
            Click(form, "dgvBankData_DoubleClick");
            Assert.Equal("CHECK 1001 OFFICE SUPPLY", form.OrigStringField.Text);
            // Single throws unless exactly one entry matches, so the type and CHK must each be
            // listed once.
            form.DDLDescriptionTypesField.SelectedItem = form.DDLDescriptionTypesField.Items.Cast<object>().Single(i => i.ToString().StartsWith("OFFICE"));
            form.DDLTransactionTypesField.SelectedItem = form.DDLTransactionTypesField.Items.Cast<DataContainer>().Single(d => d.ID == "CHK");
            // Runs the Validated handler as leaving the field would, so the form takes up the
            // account before Apply.
            if (account != null) { form.GPAccountNumberField.Text = account; Click(form, "gpAccountNumber1_Validated"); }
            // Apply stores the rule and puts it on the line.
            Click(form, "pbApplyRule_Click");
            return form;
        }

        [Fact]
        public void Rules_AppliedToABankStringClearedAndDeleted()
        {
            using (var form = RuledEditor("RULES BANK"))
            {
                var grid = F<DataGridView>(form, "dgvBankData");
                void DoubleClick() { grid.CurrentCell = grid.Rows[1].Cells["BankDescription"]; Click(form, "dgvBankData_DoubleClick"); }

                // One master rule and one applied row for this checkbook.
                Assert.Equal(1, Count("SelreRioRulesMaster", "RULES BANK"));
                Assert.Equal(1, Count("SelreRioRulesApplied", "RULES BANK"));
                Assert.Equal("Office", Row(grid, 1).NewString.Value);
                Assert.NotEqual(Guid.Empty, Row(grid, 1).RuleID);
                Assert.Equal(Guid.Empty, Row(grid, 0).RuleID);

                // The rule shows again on a double-click; Clear empties the panel.
                DoubleClick();
                Assert.Equal("Office", form.NewStringField.Text);
                Click(form, "pbClearRule_Click");
                // Joining both texts checks that both are empty with one assert.
                Assert.Equal("", form.OrigStringField.Text + form.NewStringField.Text);

                // Delete takes the rule off the line and out of the tables.
                DoubleClick();
                Click(form, "pbDeleteRule_Click");
                // A sum of zero means none of the three tables keeps a row for this checkbook.
                Assert.Equal(0, Count("SelreRioRulesMaster", "RULES BANK") + Count("SelreRioRulesApplied", "RULES BANK") + Count("SelreRioSnapShotRules", "RULES BANK"));
                Assert.Equal(Guid.Empty, Row(grid, 1).RuleID);
                // With the rule gone, the line's new string goes back to the bank's text.
                Assert.Equal("CHECK 1001 OFFICE SUPPLY", Row(grid, 1).NewString.Value);
            }
        }

        /// <summary>Refreshes the editor as the Refresh button does.</summary>
        static void Refresh(DataEditorForm form)
        {
            // DoEvents pumps messages so the task's continuations on the UI thread can run.
            // Blocking on Wait from the start could stop those continuations from ever running.
            // The closing Wait rethrows any failure as an AggregateException.
            var refresh = form.RefreshAllAsync();
            while (!refresh.IsCompleted) Application.DoEvents();
            refresh.Wait();
        }

        [Fact]
        public void Close_WithABankLinePickedEndsTheEditor()
        {
            // No using here, since the test checks that Close itself disposes the shown form.
            var form = ShownEditor(Checkbook("CLOSE BANK"));
            var grid = F<DataGridView>(form, "dgvBankData");
            grid.CurrentCell = grid.Rows[1].Cells["BankDescription"];
            Click(form, "dgvBankData_DoubleClick");
            // The close runs none of the rules panel's handlers: no box, and it returns.
            Assert.Equal("", Answering(DialogResult.OK, form.Close));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Rules_ShowAfterRefreshAndTheNextStart()
        {
            // The refresh rebuilds the grids from the database, and the current-rules grid must
            // hold exactly one row.
            using (var form = RuledEditor(Checkbook("RELOAD BANK")))
            {
                Refresh(form);
                Assert.Equal("Office", ((CurrentRulesGridViewRecord)F<DataGridView>(form, "dgvCurrentRules").Rows.Cast<DataGridViewRow>().Single().DataBoundItem).NewString.Value);
            }
            // The next start loads the same rule.
            using (var form = GpRows.Editor("RELOAD BANK"))
            {
                form.Show();
                Refresh(form);
                Assert.True(form.Visible);
                // The load and the refresh derive the line's applied rule anew.
                Assert.Equal(1, Count("SelreRioRulesApplied", "RELOAD BANK"));
                Assert.Equal("Office", ((CurrentRulesGridViewRecord)F<DataGridView>(form, "dgvCurrentRules").Rows.Cast<DataGridViewRow>().Single().DataBoundItem).NewString.Value);
                Assert.Equal("Office", Row(F<DataGridView>(form, "dgvBankData"), 1).NewString.Value);
            }
        }

        [Fact]
        public void Publish_AfterARuleWritesEveryLine()
        {
            // The rule has an account (an adjustment is made) and the lines are derived anew before publish.
            using (var form = RuledEditor(Checkbook("RULEPUB BANK"), "000-6150-00"))
            {
                Refresh(form);
                // Exceptions from PublishData arrive wrapped in a TargetInvocationException.
                form.GetType().GetMethod("PublishData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                using (var sqlConn = SqlHelper.CreateSqlConnection(form.Criteria.ConnClass, true, false))
                {
                    var rows = BankRecTrxImportsWork.Get(form.Criteria.ConnClass, sqlConn, "RULEPUB BANK").ToList();
                    // One published row for each of the two imported lines.
                    Assert.Equal(2, rows.Count);
                    // The rule swaps its new text into the document number; the description keeps the bank's.
                    Assert.Contains(rows, r => r.DOCNUMBR.Trim() == "Office" && r.DSCRIPTN.Trim() == "CHECK 1001 OFFICE SUPPLY");
                    Assert.Equal(1, Count("SelreRioAdjustmentsApplied", "RULEPUB BANK"));
                }
            }
        }

        [Fact]
        public void AccountLookup_ListsTheGlAccountsAndReturnsTheChosenOne()
        {
            using (var form = ShownEditor("LOOKUP BANK"))
            {
                var grid = F<DataGridView>(form, "dgvBankData");
                grid.CurrentCell = grid.Rows[0].Cells["BankDescription"];
                Click(form, "dgvBankData_DoubleClick");
                // The handler shows no box and returns with the lookup still open, so it is found
                // among the open forms.
                Assert.Equal("", Answering(DialogResult.OK, () => Click(form, "pbLookupAccount_Click")));
                var lookup = Application.OpenForms.OfType<AccountLookupForm>().Single();
                var accounts = (DataGridView)lookup.Controls.Find("dataGridView1", true).Single();
                // Sorting makes the check independent of grid order; only the two GL accounts are
                // listed.
                Assert.Equal(new[] { "000-1100-00", "000-6150-00" }, accounts.Rows.Cast<DataGridViewRow>().Select(r => ((string)r.Cells["ACTNUMST"].Value).Trim()).OrderBy(n => n));

                // The current cell marks the account that Select returns.
                accounts.CurrentCell = accounts.Rows.Cast<DataGridViewRow>().Single(r => ((string)r.Cells["ACTNUMST"].Value).Trim() == "000-6150-00").Cells["ACTNUMST"];
                ((Button)lookup.Controls.Find("pbSelect", true).Single()).PerformClick();
                Assert.Equal("000-6150-00", form.GPAccountNumberField.Text.Trim());
                // Choosing the account also fills its description.
                Assert.Equal("Bank Charges", F<TextBox>(form, "txtAccountDescription").Text);
            }
        }

        [Fact]
        public void Preview_DeletesTheSelectedRow()
        {
            using (var form = ShownEditor("PREVIEW BANK"))
            {
                var preview = F<DataGridView>(form, "dgvPreviewData");
                // Both imported lines show in the preview.
                Assert.Equal(2, preview.Rows.Count);
                preview.ClearSelection();
                // Selection is cleared first, so the delete acts only on the ACH row.
                preview.Rows.Cast<DataGridViewRow>().Single(r => ((PreviewDataGridViewRecord)r.DataBoundItem).Description.StartsWith("ACH")).Selected = true;
                Click(form, "MnuDelete_Click");
                Assert.Equal("CHECK 1001 OFFICE SUPPLY", ((PreviewDataGridViewRecord)preview.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Description.Trim());
                // The deleted line is gone from the table as well, leaving one.
                Assert.Equal(1, Count("SelreRioBankTransactions", "PREVIEW BANK"));
            }
        }

        [Fact]
        public void Preview_DeletesARuledRow()
        {
            using (var form = RuledEditor(Checkbook("PREVIEWRULE BANK")))
            {
                Refresh(form);
                var preview = F<DataGridView>(form, "dgvPreviewData");
                preview.ClearSelection();
                // Picks the line that has a rule; deleting it shows no box.
                preview.Rows.Cast<DataGridViewRow>().Single(r => ((PreviewDataGridViewRecord)r.DataBoundItem).RuleID != Guid.Empty).Selected = true;
                Assert.Equal("", Answering(DialogResult.OK, () => Click(form, "MnuDelete_Click")));
                Assert.Equal("ACH DEPOSIT ACME CORP", ((PreviewDataGridViewRecord)preview.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Description.Trim());
                Assert.Equal(1, Count("SelreRioBankTransactions", "PREVIEWRULE BANK"));
            }
        }

        [Fact]
        public void Preview_ARuledLinesRecordTakesTheRulesStrings()
        {
            using (var form = RuledEditor(Checkbook("PREVIEWSTR BANK")))
            using (var sqlConn = SqlHelper.CreateSqlConnection(form.Criteria.ConnClass, true, false))
            {
                // The applied rule's BankRowID matches the line's SEQNUMBR, which finds the line
                // it was applied to.
                var applied = EbrRulesApplieds.Get(form.Criteria.ConnClass, sqlConn, "PREVIEWSTR BANK").Single();
                var line = EbrBankTransactionsWork.Get(form.Criteria.ConnClass, sqlConn, "PREVIEWSTR BANK").Single(t => t.SEQNUMBR == applied.BankRowID);
                // Reflection picks the overload by its three parameter types: connection, applied
                // rule and bank transaction.
                var record = (PreviewDataGridViewRecord)typeof(DataEditorForm).GetMethod("CreatePreviewGridViewRecord", BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new[] { typeof(SqlConnection), typeof(SelreRioRulesApplied), typeof(SelreRioBankTransaction) }, null).Invoke(form, new object[] { sqlConn, applied, line });
                // The rule swaps: its new text is the check number, the bank text the description.
                Assert.Equal(("Office", "CHECK 1001 OFFICE SUPPLY"), (record.CheckNumber, record.Description));
            }
        }
    }
}
