/*
 * Tests of the EzBankRec bank reconciliation program against the server that SqlStandIn starts.
 * GpRows seeds the system and company rows and the program's own tables once per run, behind a
 * Lazy. It also offers helpers: a Connection, the file formatter configuration from the program's
 * data folder, sample file paths, a CSV import and an editor form with a reserved recon. The tests
 * cover format detection and import of OFX and CSV files, the editor's refresh and publish,
 * deleting a process run, LF files, linking, deleting a recon, cleaning up after a closed recon,
 * and two setup forms. Most tests use a checkbook ID of their own, which keeps their rows apart in
 * the one shared database.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Sql;
using EzBankRec.BAL;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.DAL;
using EzBankRec.DataModel.Models;
using EzBankRec.FileReader;
using EzBankRec.FileReader.BAL;
using EzBankRec.FileReader.Configuration;
using EzBankRec.PAL;
using Tests.Common;
using Xunit;

namespace Tests.EzBankRec
{
    /// <summary>
    /// The accounting system's rows a run of the bank-file formatter needs (company, checkbook,
    /// account format, accounts), and the program's own tables made by its table checkers.
    /// Also used by the README's start (through Mono's csharp shell).
    /// </summary>
    public static class GpRows
    {
        /// <summary>
        /// The company database, the system database, and the checkbook that tests without a
        /// checkbook of their own use.
        /// </summary>
        public const string Company = "TWO05", System = "DYN15", Checkbook = "UPTOWN TRUST";

        public static Connection Connection(string server) => new Connection
        {
            Server = server, Database = Company, SysDatabase = System, User = "sa",
            Password = Security.ConvertToSecureString("<password>")
        };

        public static void Seed(string server)
        {
            // Opens a new connection for each statement and binds parameters given as name/value
            // pairs, as SqlStandIn.Execute does, but on the server passed in.
            void Run(string db, string sql, params object[] args)
            {
                using (var conn = new SqlConnection($"Data Source={server};Initial Catalog={db};User ID=sa;Password=sa;"))
                using (var cmd = new SqlCommand(sql, conn))
                {
                    for (int i = 0; i + 1 < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }

            // Lists the company in the system database with INTERID set to the company database's
            // name.
            Run(System, "INSERT INTO SY01500 (INTERID, CMPANYID, CMPNYNAM, NOTEINDX) VALUES (@db, 1, @name, 100)", "@db", Company, "@name", "Fabrikam Two");
            // The account segment separator is '-'.
            Run(System, "INSERT INTO SY00300 (ACSEGSEP) VALUES ('-')");
            // Three segments of lengths 3, 4 and 2, so a full account number such as 000-1100-00
            // is 3+1+4+1+2 = 11 characters.
            foreach (var (n, name, len) in new[] { (1, "Main", 3), (2, "Account", 4), (3, "Division", 2) })
                Run(Company, "INSERT INTO SY00302 (SGMTNUMB, SGMTNAME, LOFSGMNT) VALUES (@n, @name, @len)", "@n", n, "@name", name, "@len", len);
            // One checkbook row for each checkbook ID the tests use, all with the same currency
            // and account index 1.
            foreach (var id in new[] { Checkbook, "REFRESH BANK", "DELETE BANK", "PUBLISH BANK", "RULES BANK", "PREVIEW BANK", "LOOKUP BANK" })
                Run(Company, "INSERT INTO CM00100 (CHEKBKID, DSCRIPTN, CURNCYID, ACTINDX) VALUES (@id, @id, 'Z-US$', 1)", "@id", id);
            foreach (var (index, number, description) in new[] { (1, "000-1100-00", "Cash"), (2, "000-6150-00", "Bank Charges") })
            {
                // The substrings cut "000-1100-00" into "000", "1100" and "00", skipping the
                // separators at positions 3 and 8. GL00105 keeps the full string.
                Run(Company, "INSERT INTO GL00100 (ACTINDX, ACTNUMBR_1, ACTNUMBR_2, ACTNUMBR_3, ACTDESCR, ACTIVE) VALUES (@i, @a, @b, @c, @d, 1)",
                    "@i", index, "@a", number.Substring(0, 3), "@b", number.Substring(4, 4), "@c", number.Substring(9, 2), "@d", description);
                Run(Company, "INSERT INTO GL00105 (ACTINDX, ACTNUMST) VALUES (@i, @n)", "@i", index, "@n", number);
            }

            Run(Company, "INSERT INTO CM40100 (CMRECNUM, NXTNUM, CMHISTORY, USRDFPR1, USRDRPR2, CHEKBKID) VALUES (1, 1, 1, '', '', '')");
            foreach (var (type, name, abbreviation) in new[] { (102, "Other Income", "OIN"), (103, "Other Expense", "OEX") })
                Run(Company, "INSERT INTO CM40101 (CMSortType, CMTrxType, DOCTYNAM, DOCABREV) VALUES (@t, @t, @n, @a)", "@t", type, "@n", name, "@a", abbreviation);

            // The program's table checkers then create its own tables through the program's
            // connection. The third argument is true for both.
            var connClass = Connection(server);
            using (var sqlConn = connClass.CreateSqlConnection(false, false))
            {
                new TableCheckerBankReconciliation(Company, System).CreateTables(connClass, sqlConn, true);
                new TableCheckerDataEditor(Company, System).CreateTables(connClass, sqlConn, true);
            }
        }

        /// <summary>
        /// The first read of Server seeds the database and every later read returns the cached
        /// name. A Lazy in its default mode caches an exception, so a failed seed fails every later
        /// read the same way.
        /// </summary>
        private static readonly Lazy<string> seeded = new Lazy<string>(() => { Seed(SqlStandIn.Server); return SqlStandIn.Server; });

        /// <summary>The stand-in's server name, seeded once per test run.</summary>
        public static string Server => seeded.Value;

        /// <summary>
        /// The root is three folders above the test binaries, the same root SqlStandIn uses; the
        /// given parts are appended to it.
        /// </summary>
        public static string File(params string[] path) => Path.Combine(new[] { Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..")) }.Concat(path).ToArray());

        public static FileFormatterConfigData Config()
        {
            // The processor is disposed once Read has returned the configuration, so callers get
            // only the data.
            using (var cp = new ConfigProcessorFileFormatter(Messages.ConfigEzBankFileFormatterFileName, Messages.ConfigEzBankFileFormatterClient, Messages.ConfigEzBankFileFormatterVersion, true))
            {
                cp.Load(File("010_EzBankRec", "Data", Messages.ConfigEzBankFileFormatterFileName));
                return (FileFormatterConfigData)cp.Read();
            }
        }

        public static string Sample(string name) => File("tests", "EzBankRec", "Data", name);

        /// <summary>Imports sample.csv into the checkbook as the editor's ImportFile does; returns the run's process ID.</summary>
        public static Guid ImportCsv(Criteria criteria)
        {
            // The format is chosen from the configuration and the sample itself, and then the
            // formatter writes the file's rows for the checkbook.
            using (var writer = new TextFormatter(criteria.ConnClass, criteria.CheckbookID) { FileFormat = FormatHelper.FormatHandler(Config(), Sample("sample.csv")) })
                writer.Process(Sample("sample.csv"), CalledByWindowTypes.ICalledByForm);
            // The run's process ID is read from the first work row of the checkbook.
            using (var sqlConn = criteria.ConnClass.CreateSqlConnection(false, false))
                return EbrBankTransactionsWork.Get(criteria.ConnClass, sqlConn, criteria.CheckbookID).First().ProcessID;
        }

        /// <summary>The editor over the checkbook, with its recon reserved as Program.Main does.</summary>
        public static DataEditorForm Editor(string checkbook)
        {
            var criteria = new Criteria { CheckbookID = checkbook, ConnClass = Connection(Server) };
            // ReserveRecon must run before the form is built, because the form's constructor needs
            // the reserved recon.
            using (var dm = new DataManager(criteria.ConnClass))
                criteria.ReconClass = dm.ReserveRecon(criteria.CheckbookID, DateTime.Today);
            return new DataEditorForm(criteria, new TransactionEntry());
        }
    }

    public class EzBankRecTests
    {
        [Fact]
        public void Start_ReservesTheReconTheEditorNeeds()
        {
            var criteria = new Criteria { CheckbookID = GpRows.Checkbook, ConnClass = GpRows.Connection(GpRows.Server) };
            // Without a reserved recon the editor refuses to open.
            Assert.Throws<ArgumentNullException>(() => new DataEditorForm(criteria, new TransactionEntry()));

            using (var dm = new DataManager(criteria.ConnClass))
                criteria.ReconClass = dm.ReserveRecon(criteria.CheckbookID, DateTime.Today);

            // A reserved recon has a positive number, and the form keeps the same Criteria object
            // it was given.
            Assert.True(criteria.ReconClass.ReconNumber > 0);
            using (var form = new DataEditorForm(criteria, new TransactionEntry()))
                Assert.Same(criteria, form.Criteria);
        }

        [Fact]
        public void Import_DetectsTheFormatAndWritesTheRows()
        {
            var config = GpRows.Config();
            // The same configuration must tell the OFX sample from the CSV one.
            var ofx = FormatHelper.FormatHandler(config, GpRows.Sample("sample.ofx"));
            var csv = FormatHelper.FormatHandler(config, GpRows.Sample("sample.csv"));
            Assert.Equal(ImportFileTypes.OFX, ofx.FileType);
            Assert.Equal(ImportFileTypes.CSV, csv.FileType);
            // A file no format matches is refused.
            Assert.ThrowsAny<Exception>(() => FormatHelper.FormatHandler(config, GpRows.Sample("unknown.txt")));

            var connClass = GpRows.Connection(GpRows.Server);
            var records = OfxController.OfxReader(ofx, GpRows.Sample("sample.ofx"));
            // Both writers return the number of rows written, which is two for each sample.
            Assert.Equal(2, OfxController.OFXDepWriter(connClass, ofx, GpRows.Sample("sample.ofx"), GpRows.Checkbook, records));
            using (var writer = new TextFormatter(connClass, GpRows.Checkbook) { FileFormat = csv })
                Assert.Equal(2, writer.Process(GpRows.Sample("sample.csv"), CalledByWindowTypes.ICalledByForm));

            using (var sqlConn = connClass.CreateSqlConnection(false, false))
            {
                // FileName keeps the source file, so each description can be tied to the file it
                // came from.
                var rows = EbrBankTransactionsWork.Get(connClass, sqlConn, GpRows.Checkbook).ToList();
                Assert.Contains(rows, r => r.Descripton.Contains("ACH DEPOSIT ACME CORP") && r.FileName.EndsWith("sample.ofx"));
                Assert.Contains(rows, r => r.Descripton.Contains("CHECK 1001 OFFICE SUPPLY") && r.FileName.EndsWith("sample.csv"));
            }
        }

        [Fact]
        public void OfxImport_RelaysTheWritersProgress()
        {
            var ofx = FormatHelper.FormatHandler(GpRows.Config(), GpRows.Sample("sample.ofx"));
            var records = OfxController.OfxReader(ofx, GpRows.Sample("sample.ofx"));
            var heard = new System.Collections.Generic.List<string>();
            EventHandler<ProgressEventArgs> listen = (s, e) => heard.Add(e.Message);
            // ProgressEvent is static, so the handler is removed in finally. Otherwise later tests
            // would keep adding to this list.
            OfxController.ProgressEvent += listen;
            try
            {
                Assert.Equal(2, OfxController.OFXDepWriter(GpRows.Connection(GpRows.Server), ofx, GpRows.Sample("sample.ofx"), "OFXPROGRESS BANK", records));
            }
            finally
            {
                OfxController.ProgressEvent -= listen;
            }
            // One report per transaction written.
            Assert.Equal(2, heard.Count);
            Assert.All(heard, m => Assert.StartsWith("Writing - ", m));
        }

        [Fact]
        public void Refresh_LoadsTheImportedRowsIntoTheBankGrid()
        {
            using (var form = GpRows.Editor("REFRESH BANK"))
            {
                GpRows.ImportCsv(form.Criteria);
                form.Show(); // Load reads the grids' sources, Shown lays the grids out
                // Showing the form installs a Windows Forms synchronization context, so the task's
                // continuations can only run while messages are pumped. The DoEvents loop pumps
                // them, and Wait afterwards rethrows any failure.
                var refresh = form.RefreshAllAsync();
                while (!refresh.IsCompleted) System.Windows.Forms.Application.DoEvents();
                refresh.Wait();
                // The grid is searched through all nested controls, and exactly one must match.
                var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("dgvBankData", true).Single();
                // The two descriptions appear in the order the sample file lists them.
                Assert.Equal(new[] { "ACH DEPOSIT ACME CORP", "CHECK 1001 OFFICE SUPPLY" }, grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => r.Cells["BankDescription"].FormattedValue));
            }
        }

        [Fact]
        public void DeleteProcessRun_RemovesTheRunsRows()
        {
            using (var form = GpRows.Editor("DELETE BANK"))
            {
                // The import returns the process ID of its run, which is what RemoveRelatedData
                // takes.
                var processID = GpRows.ImportCsv(form.Criteria);
                // What the editor's RemoveProcessRun does before it refreshes.
                ReconciliationHandler.RemoveRelatedData(form.Criteria.ConnClass, processID);
                using (var sqlConn = form.Criteria.ConnClass.CreateSqlConnection(false, false))
                    Assert.Empty(EbrBankTransactionsWork.Get(form.Criteria.ConnClass, sqlConn, form.Criteria.CheckbookID));
            }
        }

        [Fact]
        public void Publish_MovesTheBankRowsToTheImportsWorkTable()
        {
            using (var form = GpRows.Editor("PUBLISH BANK"))
            {
                GpRows.ImportCsv(form.Criteria);
                // PublishData is private and takes no arguments, so it is reached through
                // reflection and invoked with null.
                form.GetType().GetMethod("PublishData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
                using (var sqlConn = form.Criteria.ConnClass.CreateSqlConnection(false, false))
                {
                    var rows = BankRecTrxImportsWork.Get(form.Criteria.ConnClass, sqlConn, form.Criteria.CheckbookID).ToList();
                    // Both imported rows are published to the imports work table of the checkbook.
                    Assert.Equal(2, rows.Count);
                    Assert.Contains(rows, r => r.DSCRIPTN.Trim() == "CHECK 1001 OFFICE SUPPLY" && r.TRXAMNT == 250m);
                    // A CSV deposit (type DEP) publishes as a deposit, as an OFX one does.
                    Assert.Contains(rows, r => r.DSCRIPTN.Trim() == "ACH DEPOSIT ACME CORP" && r.DepAmt == 1500m);
                }
            }
        }

        [Fact]
        public void Import_ReadsEveryLineOfAnLfFile()
        {
            // LF line ends, and the last line has none.
            var connClass = GpRows.Connection(GpRows.Server);
            // Process must count both lines, including the last line that has no line end.
            using (var writer = new TextFormatter(connClass, "LF BANK") { FileFormat = FormatHelper.FormatHandler(GpRows.Config(), GpRows.Sample("lf.csv")) })
                Assert.Equal(2, writer.Process(GpRows.Sample("lf.csv"), CalledByWindowTypes.ICalledByForm));
            using (var sqlConn = connClass.CreateSqlConnection(false, false))
                Assert.Contains(EbrBankTransactionsWork.Get(connClass, sqlConn, "LF BANK"), r => r.Descripton == "CHECK 1002 RENT" && r.CreditAmount == 975.50m);
        }

        [Fact]
        public void LinkRecords_StoresTheReconciledStatusOfTheLinkedBankRows()
        {
            const string bank = "LINK BANK";
            var connClass = GpRows.Connection(GpRows.Server);
            // Builds a bank list row as the linking code receives it. The item text is the
            // CheckbookID subitem, followed by named subitems for type, amounts, bank sequence and
            // BTXLID.
            ListViewItem Item(int seq, decimal deposit, decimal payment)
            {
                var item = new ListViewItem(string.Empty);
                item.SubItems[0].Name = ColumnHeaderNames.CheckbookID.ToString();
                foreach (var (name, text) in new[] { (ColumnHeaderNames.TrxType, ""), (ColumnHeaderNames.GPAmount, deposit.ToString()), (ColumnHeaderNames.ChkAmount, payment.ToString()), (ColumnHeaderNames.BKSeqNum, seq.ToString()), (ColumnHeaderNames.BTXLID, "0") })
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, text) { Name = name.ToString() });
                return item;
            }

            using (var sqlConn = connClass.CreateSqlConnection(true))
            {
                // Bank row 1 is a deposit of 100 and bank row 2 a check of 100.
                BankRecTrxImportsWork.Write(connClass, sqlConn, new TWO_BankTrxImports_WORK { Import_ID = "LINK", CHEKBKID = bank, SEQNUMBR = 1, DOCNUMBR = "", TRXTYPESTRING = "DEP", DSCRIPTN = "DEPOSIT", TRXDATE = DateTime.Today, DepAmt = 100m });
                BankRecTrxImportsWork.Write(connClass, sqlConn, new TWO_BankTrxImports_WORK { Import_ID = "LINK", CHEKBKID = bank, SEQNUMBR = 2, DOCNUMBR = "", TRXTYPESTRING = "CHK", DSCRIPTN = "CHECK", TRXDATE = DateTime.Today, TRXAMNT = 100m });

                // A deposit and a check of the same amount, linked on the bank list: the link nets to zero.
                using (var linking = new Linking(connClass, sqlConn, bank, new Reconciliation { ReconNumber = 1, StatementDate = DateTime.Today }, "XXX-XXXX-XX"))
                    linking.LinkRecords(new ListViewItem[0], new[] { Item(1, 100m, 0m), Item(2, 0m, 100m) }, false);
            }

            // After the link both bank rows must hold LinkID 1, ReconStat 1 and RANKINGVALUE 5.
            using (var sqlConn = connClass.CreateSqlConnection(true))
                Assert.All(BankRecTrxImportsWork.Get(connClass, sqlConn, bank), r => Assert.Equal((1, (short)1, 5m), (r.LinkID, r.ReconStat, r.RANKINGVALUE)));
        }

        [Fact]
        public void DeleteRecon_RemovesItsRecordsLinksUnderAnotherReconNumber()
        {
            // Two new checkbooks, so this test's recons and links meet no others.
            const string bank = "DELRECON BANK", other = "KEEPRECON BANK";
            foreach (var id in new[] { bank, other })
                SqlStandIn.Execute(GpRows.Company, "INSERT INTO CM00100 (CHEKBKID, DSCRIPTN, CURNCYID, ACTINDX) VALUES (@id, @id, 'Z-US$', 1)", "@id", id);
            int recon, otherRecon;
            using (var dm = new DataManager(GpRows.Connection(GpRows.Server)))
            {
                recon = dm.ReserveRecon(bank, DateTime.Today).ReconNumber;
                otherRecon = dm.ReserveRecon(other, DateTime.Today).ReconNumber;
            }
            // A recon number other than otherRecon, under which the deleted checkbook's work rows
            // are stored.
            int earlierRecon = otherRecon + 1000;

            var connClass = GpRows.Connection(GpRows.Server);
            using (var sqlConn = connClass.CreateSqlConnection(true))
            {
                // A GP row and a bank row of the checkbook, linked as link 1 under a recon number other than the one deleted.
                BankRecTrxsWork.Write(connClass, sqlConn, new TWO_BankTrxRec_WORK { Import_ID = "DELRECON", RECONUM = earlierRecon, CMRECNUM = 501, SEQNUMBR = 1, CHEKBKID = bank, DOCNUMBR = "", TRXDATE = DateTime.Today, DSCRIPTN = "DEPOSIT", DepAmt = 100m, clearedate = DateTime.Today, LinkID = 1 });
                BankRecTrxImportsWork.Write(connClass, sqlConn, new TWO_BankTrxImports_WORK { Import_ID = "DELRECON", CHEKBKID = bank, SEQNUMBR = 1, DOCNUMBR = "", TRXTYPESTRING = "DEP", DSCRIPTN = "DEPOSIT", TRXDATE = DateTime.Today, DepAmt = 100m, LinkID = 1 });
                // The same link 1 is written under three recon numbers. Only the otherRecon row
                // belongs to the other checkbook.
                foreach (var r in new[] { recon, earlierRecon, otherRecon })
                    BankRecTrxMatchingTemp.Write(connClass, sqlConn, new TWO_BankTrxMatching_TEMP { LinkID = 1, RECONUM = r, RCRDTYPE = 3, GPSequenceNumber = 501, BankSequenceNumber = 1 });
            }

            // DeleteRecon is disposed once Delete returns.
            using (var delete = new DeleteRecon(GpRows.Connection(GpRows.Server), bank, recon))
                delete.Delete();

            using (var sqlConn = connClass.CreateSqlConnection(true))
            {
                // The deleted recon's link and the checkbook's link stored under earlierRecon both
                // go.
                Assert.Empty(BankRecTrxMatchingTemp.Get(connClass, sqlConn, recon));
                Assert.Empty(BankRecTrxMatchingTemp.Get(connClass, sqlConn, earlierRecon));
                // The other checkbook's link 1 is its own and stays.
                Assert.Single(BankRecTrxMatchingTemp.Get(connClass, sqlConn, otherRecon));
            }
        }

        [Fact]
        public void CleanUp_RemovesAClosedReconsLinkWithItsOwnWorkRows()
        {
            // Two new checkbooks: the link to clean up lives in the first, and the second holds
            // rows that must survive.
            const string bank = "CLEANUP BANK", other = "CLEANKEEP BANK";
            foreach (var id in new[] { bank, other })
                SqlStandIn.Execute(GpRows.Company, "INSERT INTO CM00100 (CHEKBKID, DSCRIPTN, CURNCYID, ACTINDX) VALUES (@id, @id, 'Z-US$', 1)", "@id", id);
            var connClass = GpRows.Connection(GpRows.Server);
            int closed, recon, otherRecon;
            using (var dm = new DataManager(connClass))
            {
                closed = dm.ReserveRecon(bank, DateTime.Today).ReconNumber;
                // Setting Recond to 1 in CM20500 marks the first recon as closed before the next
                // one is reserved.
                SqlStandIn.Execute(GpRows.Company, "UPDATE CM20500 SET Recond = 1 WHERE RECONUM = @r", "@r", closed);
                recon = dm.ReserveRecon(bank, DateTime.Today).ReconNumber;
                otherRecon = dm.ReserveRecon(other, DateTime.Today).ReconNumber;
            }

            using (var sqlConn = connClass.CreateSqlConnection(true))
            {
                // Link 7 of the closed recon: the GP row whose CM number equals the other checkbook's recon number, and bank row 2.
                BankRecTrxsWork.Write(connClass, sqlConn, new TWO_BankTrxRec_WORK { Import_ID = "CLEANUP", RECONUM = recon, CMRECNUM = otherRecon, SEQNUMBR = 1, CHEKBKID = bank, DOCNUMBR = "", TRXDATE = DateTime.Today, DSCRIPTN = "DEPOSIT", DepAmt = 100m, clearedate = DateTime.Today, LinkID = 7 });
                BankRecTrxImportsWork.Write(connClass, sqlConn, new TWO_BankTrxImports_WORK { Import_ID = "CLEANUP", CHEKBKID = bank, SEQNUMBR = 2, DOCNUMBR = "", TRXTYPESTRING = "DEP", DSCRIPTN = "DEPOSIT", TRXDATE = DateTime.Today, DepAmt = 100m, LinkID = 7 });
                // Bank row 7 is in link 3, and the other checkbook has a GP row in its own recon.
                BankRecTrxImportsWork.Write(connClass, sqlConn, new TWO_BankTrxImports_WORK { Import_ID = "CLEANUP", CHEKBKID = bank, SEQNUMBR = 7, DOCNUMBR = "", TRXTYPESTRING = "CHK", DSCRIPTN = "CHECK", TRXDATE = DateTime.Today, TRXAMNT = 50m, LinkID = 3 });
                BankRecTrxsWork.Write(connClass, sqlConn, new TWO_BankTrxRec_WORK { Import_ID = "CLEANUP", RECONUM = otherRecon, CMRECNUM = otherRecon + 1000, SEQNUMBR = 1, CHEKBKID = other, DOCNUMBR = "", TRXDATE = DateTime.Today, DSCRIPTN = "OTHER", DepAmt = 10m, clearedate = DateTime.Today });
                // The matching row ties link 7 of the closed recon to GP number otherRecon and
                // bank row 2. Bank row 7 and the other checkbook's recon share these numbers, so
                // clean-up has to select by link and checkbook rather than by the bare numbers.
                BankRecTrxMatchingTemp.Write(connClass, sqlConn, new TWO_BankTrxMatching_TEMP { LinkID = 7, RECONUM = closed, RCRDTYPE = 3, GPSequenceNumber = otherRecon, BankSequenceNumber = 2 });
            }

            // The checkbook's GP rows of link 7.
            using (var dm = new DataManager(connClass))
                Assert.Equal(new[] { (decimal)otherRecon }, dm.GetGPBankTrxsWork(bank, 7).Select(r => r.CMRECNUM));

            // CleanUpOldData must report success for the checkbook and its current recon.
            using (var ebr = new MainEbrForm(connClass, bank))
                Assert.True(ebr.CleanUpOldData(bank, recon));

            using (var sqlConn = connClass.CreateSqlConnection(true))
            {
                // The closed recon's matching row is removed.
                Assert.Empty(BankRecTrxMatchingTemp.Get(connClass, sqlConn, closed));
                // The link's GP row goes; the other checkbook's row, in a recon of the link's GP number, stays.
                Assert.Empty(BankRecTrxsWork.Get(connClass, sqlConn, bank));
                Assert.Single(BankRecTrxsWork.Get(connClass, sqlConn, other));
                // The link's own bank row is unlinked; bank row 7 keeps its link.
                Assert.Equal(new[] { (2, 0), (7, 3) }, BankRecTrxImportsWork.Get(connClass, sqlConn, bank).Select(r => (r.SEQNUMBR, r.LinkID)).OrderBy(r => r));
            }
        }

        [Fact]
        public void DescriptionTypeSetup_OpensAgainAfterItCloses()
        {
            using (var form = GpRows.Editor(GpRows.Checkbook))
            {
                form.Show();
                // The menu handler runs twice. Each pass must find exactly one setup form open and
                // then close it, so the second pass shows the form opens again after a close.
                for (int i = 0; i < 2; i++)
                {
                    typeof(DataEditorForm).GetMethod("DescriptionTypeSetupToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    Application.OpenForms.OfType<DescriptionTypeSetupForm>().Single().Close();
                }
            }
        }

        [Fact]
        public void DescriptionFilterList_ShowsEachFilterOnce()
        {
            // Saving a filter through the form's own fields adds it to the list box.
            using (var form = new PreProcessorForm(new Criteria { CheckbookID = GpRows.Checkbook, ConnClass = GpRows.Connection(GpRows.Server) }))
            {
                form.SetFields("LISTED ONCE", "ONCE");
                form.Save();
                // lstFilters is a private field and is read through reflection.
                var list = (ListBox)typeof(PreProcessorForm).GetField("lstFilters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Exactly one entry may start with the saved description.
                Assert.Single(list.Items.Cast<string>(), s => s.StartsWith("LISTED ONCE"));
            }
        }
    }
}
