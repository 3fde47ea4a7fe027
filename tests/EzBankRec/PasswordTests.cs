/*
 * Tests password setup by writing a temporary EzBankRec config whose Security section is given,
 * then reading it back through ConfigProcessorEzBankRecon. SecurityManager sets and writes the
 * passwords, and a fresh read confirms what came back along with the required flags. The
 * PasswordManagement form is driven by reflection through its private text box and handlers.
 * PasswordVerificationForm is driven through its PasswordEntry control, with a timer closing the
 * message box that a wrong entry raises.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

using EvtaNex.Authentication;
using EvtaNex.PAL;
using EzBankRec.BankReconciliation.Configuration;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Models;
using EzBankRec.PAL;
using Xunit;

namespace Tests.EzBankRec
{
    /// <summary>Setup › Password Setup: the master password and the three action passwords.</summary>
    public class PasswordTests
    {
        /// <summary>The program's own config file (EzBankRec.xml) in a fresh folder, with the Security section given.</summary>
        static string ConfigFile(string security)
        {
            // The folder is unique per call, while the file name, client and version come from
            // Messages so the processor accepts the file.
            string dir = Path.Combine(Path.GetTempPath(), "ebr-pw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, Messages.ConfigEzBankRecFileName);
            File.WriteAllText(file, $"<Config Client=\"{Messages.ConfigEzBankRecClient}\" Version=\"{Messages.ConfigEzBankRecVersion}\">{security}</Config>");
            return file;
        }

        static BankReconciliationConfigData Read(string file)
        {
            // Load must come before Read, and the processor is disposed before the settings are
            // used.
            using (var cp = new ConfigProcessorEzBankRecon(Messages.ConfigEzBankRecFileName, Messages.ConfigEzBankRecClient, Messages.ConfigEzBankRecVersion, true))
            {
                cp.Load(file);
                return (BankReconciliationConfigData)cp.Read();
            }
        }

        static SecureString S(string s) => s.ConvertToSecureString();

        [Fact]
        public void Passwords_SavedTheWayUpdateDoesAndReadBackByTheirRequiredFlag()
        {
            // The empty MasterPassword element starts the config with no master password.
            string file = ConfigFile("<Security><MasterPassword /></Security>");
            using (var sm = new global::EzBankRec.SecurityManager.SecurityManager(Read(file)))
            {
                // A blank master password is refused and the stored one kept.
                Assert.Throws<ArgumentNullException>(() => sm.SetMasterPassword(new SecureString()));
                // The failed call leaves the stored master password at length 0.
                Assert.Equal(0, sm.MasterPassword.Length);

                // As PasswordManagement's Update button calls it.
                sm.SetMasterPassword(S("Master-1"));
                sm.SetPassword(S("del"), PasswordTypes.PreviewDelete, true);
                sm.SetPassword(S("edit"), PasswordTypes.PreviewModify, false);
                sm.SetPassword(S("hist"), PasswordTypes.HistoricalRuleDelete, false);
                // WritePasswords saves to the same file that was read, and the asserts after the
                // block check this.
                sm.WritePasswords();
            }

            // Nothing is kept in plain text; a password not required is encrypted twice and still reads back.
            Assert.DoesNotContain("Master-1", File.ReadAllText(file));
            var back = Read(file).ProcessSettings.SecuritySettings;
            Assert.Equal("Master-1", back.MasterPassword.ConvertToUnsecureString());
            Assert.Equal(("del", true), (back.PreviewDataDeletePassword.ConvertToUnsecureString(), back.PreviewPasswordRequired));
            Assert.Equal(("edit", false), (back.PreviewEditPassword.ConvertToUnsecureString(), back.PreviewEditPasswordRequired));
            Assert.Equal(("hist", false), (back.HistoricalRulesDeletePassword.ConvertToUnsecureString(), back.HistoricalPasswordRequired));

            // A value encrypted under another key is refused when the config is read.
            File.WriteAllText(file, File.ReadAllText(file).Replace(back.MasterPassword.ReturnEncryptedPassword(), "AAAAAAAAAAAAAAAAAAAAAA=="));
            Assert.ThrowsAny<Exception>(() => Read(file));
        }

        [Fact]
        public void Config_WithACommentAmongTheCheckbookAndColumnSettingsIsRead()
        {
            // XML comments sit among the checkbook and column elements. The checkbook ID is
            // written in lowercase.
            var settings = Read(ConfigFile("<Security><MasterPassword /></Security>"
                + "<CheckBookSettings><!-- one per checkbook --><CheckBook ID=\"uptown trust\"><GenericAutoMatch>true</GenericAutoMatch></CheckBook></CheckBookSettings>"
                + "<ColumnSettings><GPColumns><!-- column, size --><Column Size=\"30\">5</Column></GPColumns><BankColumns><Column Size=\"20\">2</Column><!-- last --></BankColumns></ColumnSettings>")).ProcessSettings;
            // The lowercase ID is found under UPTOWN TRUST, so checkbook keys are upper-cased when
            // read.
            Assert.True(settings.CheckbookSettings["UPTOWN TRUST"].UseGenericAutomatch);
            // Each Column element's text is the column number and its Size attribute is the width.
            Assert.Equal((short)30, settings.ColumnSettings.GPColumnSizes[5]);
            Assert.Equal((short)20, settings.ColumnSettings.BankColumnSizes[2]);
        }

        [Fact]
        public void PasswordManagement_RefusesABlankMasterPassword()
        {
            // With a blank master password the form does not open.
            using (var form = new PasswordManagement(Read(ConfigFile("<Security><MasterPassword /></Security>"))))
                Assert.False(form.IsOpen);
        }

        [Fact]
        public void PasswordManagement_UpdateKeepsTheStoredPasswordsNotEdited()
        {
            // All three action passwords start out required, so a lost flag would show up after
            // Update.
            string file = ConfigFile("<Security><MasterPassword /></Security>");
            using (var sm = new global::EzBankRec.SecurityManager.SecurityManager(Read(file)))
            {
                sm.SetMasterPassword(S("Master-1"));
                sm.SetPassword(S("del"), PasswordTypes.PreviewDelete, true);
                sm.SetPassword(S("edit"), PasswordTypes.PreviewModify, true);
                sm.SetPassword(S("hist"), PasswordTypes.HistoricalRuleDelete, true);
                sm.WritePasswords();
            }

            using (var form = new PasswordManagement(Read(file)))
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // The master password is set on the form before any edit.
                form.MasterPassword = S("Master-1");
                // Only the preview delete password is changed, then Update.
                var box = (TextBox)typeof(PasswordManagement).GetField("txtPreviewPassword", flags).GetValue(form);
                box.Text = "del-2";
                typeof(PasswordManagement).GetMethod("txtPreviewPassword_Validate", flags).Invoke(form, new object[] { box, EventArgs.Empty });
                typeof(PasswordManagement).GetMethod("pbUpdate_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
            }

            var back = Read(file).ProcessSettings.SecuritySettings;
            // Only the edited password changes, and the passwords that were not touched keep their
            // values and their required flags.
            Assert.Equal(("del-2", true), (back.PreviewDataDeletePassword.ConvertToUnsecureString(), back.PreviewPasswordRequired));
            Assert.Equal(("edit", true), (back.PreviewEditPassword.ConvertToUnsecureString(), back.PreviewEditPasswordRequired));
            Assert.Equal(("hist", true), (back.HistoricalRulesDeletePassword.ConvertToUnsecureString(), back.HistoricalPasswordRequired));
        }

        [Fact]
        public void MasterPasswordCheck_AWrongPasswordKeepsTheDialogOpenAndUnverified()
        {
            using (var form = new PasswordVerificationForm(S("Master-1")))
            {
                form.Show();
                var entry = (PasswordEntry)form.Controls.Find("passwordEntryUC", true).Single();
                // Only the confirm box takes input, because the password box is disabled.
                Assert.False(entry.txtPassword.Enabled);

                // The entry differs from the master password only in case.
                entry.txtConfirm.Text = "master-1";
                // The refusal is shown in a message box while the window is open; it is answered here.
                string shown = null;
                // The click blocks while the message box is open, so the timer ticks during that
                // wait, records the box's caption and closes it.
                using (var answer = new Timer { Interval = 300 })
                {
                    answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { shown = f.Text; f.Close(); });
                    answer.Start();
                    entry.pbAccept.PerformClick();
                }
                // The message box was shown, the password stays unverified, and the dialog stays
                // visible.
                Assert.NotNull(shown);
                Assert.False(form.PasswordVerified);
                Assert.True(form.Visible);

                entry.txtConfirm.Text = "Master-1";
                entry.pbAccept.PerformClick();
                Assert.True(form.PasswordVerified);
                // With the exact case the password is accepted, and the form returns it.
                Assert.Equal("Master-1", form.Password.ConvertToUnsecureString());
            }
        }
    }
}
