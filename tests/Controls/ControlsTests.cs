/*
 * Exercises the login control and the account-number mask control on real forms. Each test shows
 * the control inside a Form, sets fields in a chosen order and checks the events, properties and
 * company lists that follow. Company-list tests build an SY01500 table in a GUID-named system
 * database on the test SQL server, so runs never share rows. The registry test adds and then
 * removes its own value under the current user's ODBC data sources key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvtaNex.Authentication;
using EvtaNex.CustomControls;
using Microsoft.Win32;
using Xunit;

namespace Tests.Controls
{
    [Collection("WinForms")]
    public class ControlsTests
    {
        /// <summary>
        /// Showing the form creates the control's handle so its handlers run as for a user; the
        /// caller's using block disposes the form and the control with it.
        /// </summary>
        static DravonixLogin ShownLogin(Form form)
        {
            var login = new DravonixLogin();
            form.Controls.Add(login);
            form.Show();
            return login;
        }

        [Fact]
        public void Login_RaisesLoginEventWithConnectionBuiltFromFields()
        {
            using (var form = new Form())
            {
                var login = ShownLogin(form);
                // The source list is set before user and password, so no sign-in is tried yet.
                login.ddlOdbcDrivers.DataSource = new List<string> { "127.0.0.1,14330" };
                login.txtSystemDatabase.Text = " DYNAMICS ";
                login.txtUserID.Text = "sa";
                login.txtPassword.Text = "secret";
                // Connected and SelectedCompany are set directly, so the click needs no database
                // and the event data is built only from these values and the text boxes.
                login.Connected = true;
                login.SelectedCompany = new Company { CompanyID = 1, CompanyName = "Fabrikam", InterID = "TWO   " };
                LoginEventArgs got = null;
                login.LoginButton_Clicked += (s, e) => got = e;

                login.pbLogin.PerformClick();

                Assert.NotNull(got);
                Assert.True(got.Connected);
                // InterID "TWO   " and " DYNAMICS " come back trimmed, so both are trimmed before
                // the connection is built.
                Assert.Equal("TWO", got.Connection.Database);
                Assert.Equal("DYNAMICS", got.Connection.SysDatabase);
                Assert.Equal("sa", got.Connection.User);
                Assert.Equal("127.0.0.1,14330", got.Connection.Server);
                Assert.Equal("secret", got.Connection.Password.ConvertToUnsecureString());
                Assert.True(got.Connection.IsInitialized);
            }
        }

        [Fact]
        public void Login_WithoutHostBindingFallsBackToDefaultSystemDatabase()
        {
            using (var form = new Form())
            {
                var login = ShownLogin(form);
                // With no host binding the default "DBEvtaNex" is used and also copied into the
                // system-database box.
                Assert.Equal("DBEvtaNex", login.DefaultDatabase);
                Assert.Equal("DBEvtaNex", login.txtSystemDatabase.Text);
            }
        }

        [Fact]
        public void DataSources_ComeFromTheOdbcRegistryKey()
        {
            const string key = @"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources";
            var name = "TestDsn" + Guid.NewGuid().ToString("N");
            // The GUID suffix keeps the value from clashing with an existing data source, and the
            // finally block removes it even when an assertion fails.
            using (var k = Registry.CurrentUser.CreateSubKey(key)) k.SetValue(name, "SQL Server");
            try
            {
                // Both read the same key: GetDataSources yields the names, ListODBCsources maps
                // each name to its driver text.
                Assert.Contains(name, Company.GetDataSources());
                Assert.Equal("SQL Server", Connectivity.ListODBCsources()[name]);
            }
            finally
            {
                using (var k = Registry.CurrentUser.OpenSubKey(key, true)) k.DeleteValue(name);
            }
        }

        [Fact]
        public void CompanyList_IsReadFromTheSystemDatabase()
        {
            var sys = "SYS" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Only the three columns the login reads.
            Tests.Common.SqlStandIn.Execute(sys, "drop table SY01500");
            Tests.Common.SqlStandIn.Execute(sys, "create table SY01500 (CMPANYID smallint, CMPNYNAM char(65), INTERID char(5))");
            // Rows go in as ID 2 then 1, and the expected result lists 1 first, so the list is not
            // returned in insertion order.
            Tests.Common.SqlStandIn.Execute(sys, "insert into SY01500 values (2, @n2, 'TWO05'), (1, @n1, 'TWO')", "@n2", "Second", "@n1", "Fabrikam");
            using (var form = new Form())
            {
                var login = ShownLogin(form);
                login.ddlOdbcDrivers.DataSource = new List<string> { Tests.Common.SqlStandIn.Server };
                login.txtSystemDatabase.Text = sys;
                // Active-only is cleared; this table has no ISFININT column, unlike the one in the
                // active-only test.
                login.cbActiveOnly.Checked = false;
                login.txtUserID.Text = "sa";
                login.txtPassword.Text = "sa";

                // Besides returning the list, FillCompanyList marks the login connected and fills
                // Companies, as checked below.
                var companies = Company.FillCompanyList(login);

                Assert.Equal(new[] { "1 Fabrikam TWO", "2 Second TWO05" }, companies.ConvertAll(c => $"{c.CompanyID} {c.CompanyName.Trim()} {c.InterID.Trim()}"));
                Assert.True(login.Connected);
                Assert.Equal(2, login.Companies.Count);
            }
        }

        [Fact]
        public void ActiveOnly_ListsOnlyTheActiveCompaniesToPickFrom()
        {
            var sys = "SYS" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Tests.Common.SqlStandIn.Execute(sys, "drop table SY01500");
            // ISFININT is 0 for the company expected to stay and 1 for the one expected to drop
            // out once active-only is on.
            Tests.Common.SqlStandIn.Execute(sys, "create table SY01500 (CMPANYID smallint, CMPNYNAM char(65), INTERID char(5), ISFININT tinyint)");
            Tests.Common.SqlStandIn.Execute(sys, "insert into SY01500 values (1, @n1, 'TWO', 0), (2, @n2, 'OLD', 1)", "@n1", "Fabrikam", "@n2", "Closed");
            using (var form = new Form())
            {
                var login = ShownLogin(form);
                login.cbActiveOnly.Checked = false;
                login.txtSystemDatabase.Text = sys;
                login.txtUserID.Text = "sa";
                login.txtPassword.Text = "sa";
                // The source list is set last; with user and password already filled, this change
                // fills ddlCompanies at once, hence the count of 2 right after.
                login.ddlOdbcDrivers.DataSource = new List<string> { Tests.Common.SqlStandIn.Server };
                var companies = (ComboBox)login.Controls.Find("ddlCompanies", true).Single();
                Assert.Equal(2, companies.Items.Count);

                login.cbActiveOnly.Checked = true;
                // After the refilter the last item is the only one, so selecting it checks that
                // SelectedCompany follows the combo box.
                companies.SelectedIndex = companies.Items.Count - 1;

                Assert.Equal(new object[] { "Fabrikam" }, companies.Items.Cast<object>().Select(i => i.ToString().Trim()));
                Assert.Equal("TWO", login.SelectedCompany.InterID.Trim());
            }
        }

        [Fact]
        public void CompanyList_IsNotQueriedWithoutUserAndPassword()
        {
            using (var form = new Form())
            {
                var login = ShownLogin(form);
                // The password stays empty, which is enough for FillCompanyList to return null and
                // leave Connected false.
                login.ddlOdbcDrivers.DataSource = new List<string> { "127.0.0.1,1" };
                login.txtUserID.Text = "sa";
                Assert.Null(Company.FillCompanyList(login));
                Assert.False(login.Connected);
            }
        }

        [Fact]
        public void AccountNumber_AppliesFormatAsMask()
        {
            using (var form = new Form())
            {
                var account = new GPAccountNumber();
                form.Controls.Add(account);
                form.Show();
                Assert.Single(account.Controls);

                // Each "#" in Format is one digit: Value "100200001" shows as 100-2000-01, Value
                // keeps the bare digits and ValueNoPrompts keeps the dashes.
                account.Format = "###-####-##";
                account.Value = "100200001";

                Assert.Equal("100-2000-01", account.Text);
                Assert.Equal("100200001", account.Value);
                Assert.Equal("100-2000-01", account.ValueNoPrompts);
            }
        }

        [Fact]
        public void AccountNumber_SetAccountNumberShowsTheAccountAndRejectsNull()
        {
            using (var account = new GPAccountNumber { Format = "###-####-##" })
            {
                // The dashes and trailing spaces of AccountNumberString are dropped, leaving the
                // nine digits in Value.
                account.SetAccountNumber(new EvtaNex.Models.AccountNumber { AccountNumberString = "100-2000-01  " });
                Assert.True(account.IsAccountPopulated);
                Assert.Equal("100200001", account.Value);
                Assert.Throws<ArgumentNullException>(() => account.SetAccountNumber(null));
            }
        }
    }
}
