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
using Xunit;

namespace Tests.EzBankRec
{
    /// <summary>The editor's setup and rule jobs, through the windows' own handlers over the database stand-in.</summary>
    public class RulesTests
    {
        static Criteria NewCriteria() => new Criteria { CheckbookID = GpRows.Checkbook, ConnClass = GpRows.Connection(GpRows.Server) };

        /// <summary>A window's own (designer) field.</summary>
        static T F<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>Runs a window's button handler.</summary>
        static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>Runs the action, answering each message box it shows; returns the texts shown.</summary>
        static string Answering(DialogResult answer, Action action)
        {
            string shown = "";
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        shown += box.Text + ": " + string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + "\n";
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>What the editor's commander makes of a bank description.</summary>
        static string Filtered(Criteria criteria, string description)
        {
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
                Assert.Throws<ArgumentException>(() => form.Save());

                SourceStringChangedEventArgs saved = null, deleted = null;
                form.SavedData += (s, e) => saved = e;
                form.DeletedData += (s, e) => deleted = e;
                form.SetFields("SERVICE FEE", "BANK CHARGES");
                form.Save();
                Assert.Equal("BANK CHARGES", saved.NewSourceString.Value);
                Assert.Equal("BANK CHARGES", Filtered(criteria, "SERVICE FEE"));

                form.SelectFilter("SERVICE FEE");
                form.Delete();
                Assert.True(deleted.Deleted);
                Assert.Equal("SERVICE FEE", deleted.OldSourceString.Value);
                Assert.Equal("SERVICE FEE", Filtered(criteria, "SERVICE FEE"));
                form.SelectFilter("SERVICE FEE");
                Assert.Throws<ArgumentException>(() => form.Delete());
            }
        }
    
        [Fact]
        public void DescriptionType_SavesLooksUpAndDeletes()
        {
            var criteria = NewCriteria();
            criteria.InitDescriptionTypeGridViewCells();
            using (var form = new DescriptionTypeSetupForm(criteria, null, "###-####-##"))
            {
                F<TextBox>(form, "txtDescription").Text = "Bank fees";
                // An empty description code is refused.
                bool saved = true;
                Assert.NotEmpty(Answering(DialogResult.OK, () => saved = form.saveRecord()));
                Assert.False(saved);

                F<TextBox>(form, "txtContolField").Text = "BANKFEE";
                Assert.True(form.saveRecord());
                var trxType = (RulesTrxTypes)((DataContainer)F<ComboBox>(form, "ddlTransactionTypes").SelectedItem).Value;
                bool Exists()
                {
                    using (var sqlConn = SqlHelper.CreateSqlConnection(criteria.ConnClass, true, false))
                        return EbrRulesTypeSetup.Exists(criteria.ConnClass, sqlConn, "BANKFEE", trxType);
                }
                Assert.True(Exists());

                using (var lookup = new DescriptionTypeLookup(criteria, form, "BANKFEE"))
                    Assert.Contains(F<System.Collections.Generic.IEnumerable<DescriptionTypeDataGridViewRecord>>(lookup, "_gridviewDataSource"), r => r.DescrTypeCode == "BANKFEE" && r.Description == "Bank fees");

                form.displayExistingRecord("BANKFEE", trxType);
                Answering(DialogResult.Yes, () => Click(form, "pbDelete_Click"));
                Assert.False(Exists());
            }
        }
    }
}
