/*
 * Runs the report jobs end to end against the test SQL server, a local SmtpListener and folders
 * named by environment variables. CmdLineCrystal exports a layout file to disk and mails it by
 * SMTP or through EmailClientTypes.Outlook, and CrystalInvoiceHelper prints the invoices of a
 * batch. Setup creates the report tables, writes one layout row and the SMTP setup row, then reads
 * the layout back through CrystalReportsMaster so a test drives the job from stored values;
 * SmtpSetup reads the SMTP row the same way. Every file goes under one GUID-named temp folder
 * shared by the class.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using ECR.Common.Descriptor;
using ECR.DataModel;
using ECR.DataModel.Controllers;
using ECR.DataModel.Models;
using ECRViewer2018.BAL;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Shared;
using EvtaNex.SMTP;
using EvtaNex.Sql;
using Tests.Common;
using Xunit;

namespace Tests.Reports
{
    /// <summary>The report jobs (export to file, e-mail by SMTP or Outlook, batch invoices) over the report, mail and database stand-ins.</summary>
    public class ReportsTests
    {
        /// <summary>
        /// Created once, when the class is first used; tests only add files under it.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Each call builds and initialises a new Connection to database TWO and system database
        /// DYNAMICS on the server SqlStandIn started.
        /// </summary>
        static Connection Conn()
        {
            var conn = new Connection { Server = SqlStandIn.Server, Database = "TWO", SysDatabase = "DYNAMICS", User = "sa", Password = "sa".ConvertToSecureString() };
            conn.Init();
            return conn;
        }

        /// <summary>A report layout file with one table and the rows given.</summary>
        static string Layout(params string[] rows)
        {
            var path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".rpt");
            // A layout is a Title line, a Table line giving the table and its two columns split by
            // "|", and one Row line per row: Layout("STDINV1|AARON") adds "Row=STDINV1|AARON".
            File.WriteAllLines(path, new[] { "Title=Invoices", "Table=SOP10100|SOPNUMBE|CUSTNMBR" }.Concat(rows.Select(r => "Row=" + r)));
            return path;
        }

        /// <summary>Creates the report tables from their mapping and writes one layout row (TWO04905) and the SMTP setup (TWO04900).</summary>
        static TWO04905 Setup(string card, string source, short format, string destination, int smtpPort)
        {
            var conn = Conn();
            using (var sqlConn = conn.CreateSqlConnection(true))
            using (var dc = new CompanyDataClassesDataContext(sqlConn))
            {
                foreach (var t in new[] { typeof(TWO04905), typeof(TWO04900), typeof(TWO_SOP_CrystalBatch) }) dc.CreateTable(t);
            }
            // Clearing the SMTP table leaves the SETUPKEY 1 row inserted next as the only one; the
            // port goes in as text.
            SqlStandIn.Execute("TWO", "DELETE FROM TWO04900");
            SqlStandIn.Execute("TWO", "INSERT INTO TWO04900 (SETUPKEY, CB_UseSMTP, SMTP_eMailAddress, SMTP_EnableSSL, SMTP_Password1, SMTP_PortID, SMTP_ServerID, SMTP_UserID, RG_eInvoiceBilling) VALUES (1, 1, 'reports@example.com', 0, '', @port, '127.0.0.1', 'reports', 0)",
                "@port", smtpPort.ToString());
            // Tests pass distinct card IDs, and the Single below expects exactly one stored row
            // for the card, report type, name "Invoices" and dictionary ID 7096.
            SqlStandIn.Execute("TWO", "INSERT INTO TWO04905 (EmailDictionaryID, EmailFromAddress, EmailCardID, RPRTNAME, Default_Report, DSCRIPTN, Email_Document, EmailDocumentFormat, EmailMessageID, Auto_Send_Email, Auto_Export, Crystal_Report_Type, Crystal_Source_File, Crystal_Destination_File, EmailToAddress, EmailBccAddress, EmailCcAddress) " +
                "VALUES (7096, '', @card, 'Invoices', 1, '', 1, @format, '', 1, 1, 1, @source, @dest, 'ann@example.com', '', '')",
                "@card", card, "@format", format, "@source", source, "@dest", destination);
            using (var sqlConn = conn.CreateSqlConnection(true))
                return CrystalReportsMaster.Get(conn, sqlConn, card, CrystalReportTypes.SopInvoice, "Invoices", 7096).Single();
        }

        /// <summary>The SMTP setup row read as the mail sender takes it.</summary>
        static Smtp SmtpSetup()
        {
            var conn = Conn();
            using (var sqlConn = conn.CreateSqlConnection(true))
            {
                var row = CrystalReportsSetup.Get(conn, sqlConn, 1).Single();
                // The port text is parsed with ToInt; the password is set to "x" rather than read,
                // and the listener answers 250 to any login.
                return new Smtp { Server = row.SMTP_ServerID.Trim(), Port = row.SMTP_PortID.ToInt(), SentFrom = row.SMTP_eMailAddress.Trim(), User = row.SMTP_UserID.Trim(), Password = "x".ConvertToSecureString() };
            }
        }

        /// <summary>
        /// Recipients come from the stored layout row; with no log path given, sends are logged to
        /// send.log in the shared folder.
        /// </summary>
        static EmailOptions Mail(TWO04905 layout, EmailClientTypes client, string log = null) => new EmailOptions
        {
            EmailRecipients = layout.EmailToAddress, EmailSubject = "Invoice", EmailMessage = "Attached.",
            AutoSendEmail = true, EmailClient = client, EmailSendLogLocation = log ?? Path.Combine(Dir, "send.log")
        };

        [Fact]
        public void JobC_ExportsTheReportToTheFileItNames()
        {
            // Type "6" exports as Text and "{%ID%}" is replaced by "AARON", giving
            // out/INV-AARON.txt, though the "out" folder is not made beforehand.
            using (var job = new CmdLineCrystal(Conn(), Layout("STDINV1|AARON"), "6", (int)DestinationTypes.File, Path.Combine(Dir, "out", "INV-{%ID%}.txt"), "AARON", "STDINV1", DateTime.Today))
                Assert.Equal(0, job.RunReport(new Smtp()).ErrNumber);

            var text = File.ReadAllText(Path.Combine(Dir, "out", "INV-AARON.txt"));
            Assert.Contains("Format: Text", text);
            Assert.Contains("STDINV1\tAARON", text);
        }

        /// <summary>The README example: layout and SMTP setup from the database, export, mail to a local listener.</summary>
        [Fact]
        public void JobC_ExportsAndMailsBySmtpFromTheStoredSetup()
        {
            using (var listener = new SmtpListener())
            using (new DialogCloser())
            {
                // Code 4 is the PDF export, as the theory below maps it, and the listener's port
                // is stored in the SMTP setup row.
                var layout = Setup("SMTPCUST", Layout("STDINV2|SMTPCUST"), 4, Path.Combine(Dir, "INV2.pdf"), listener.Port);
                using (var job = new CmdLineCrystal(Conn(), layout.Crystal_Source_File.Trim(), layout.EmailDocumentFormat.ToString(), (int)DestinationTypes.Email,
                    layout.Crystal_Destination_File.Trim(), "SMTPCUST", "STDINV2", DateTime.Today, Mail(layout, EmailClientTypes.Smtp)))
                    Assert.Equal(0, job.RunReport(SmtpSetup()).ErrNumber);

                // Exactly one message arrives, addressed to the layout's EmailToAddress and naming
                // the exported file.
                var message = Assert.Single(listener.Messages);
                Assert.Contains("To: ann@example.com", message);
                Assert.Contains("INV2.pdf", message);
            }
        }

        [Fact]
        public void JobB_ExportsAndHandsTheMailToOutlook()
        {
            var folder = Path.Combine(Dir, "outlook");
            // The handed-off mail lands in the folder named by this process-wide variable, where
            // the test reads it back.
            Environment.SetEnvironmentVariable("OutlookStandInFolder", folder);
            var layout = Setup("OUTLOOK", Layout("STDINV3|OUTLOOK"), 8, Path.Combine(Dir, "INV3.xml"), 25);
            var doc = new ReportDocument();
            doc.Load(layout.Crystal_Source_File.Trim());

            // This constructor takes a loaded ReportDocument and the stored layout row instead of
            // paths and codes; ExportReport both exports and passes on the mail.
            using (var job = new CmdLineCrystal(Conn(), doc, new CompanyClass(), new System.Collections.Generic.Dictionary<string, object>(), null, layout, true,
                DestinationTypes.Email, false, Mail(layout, EmailClientTypes.Outlook)))
                job.ExportReport(null);

            // The folder can hold other .txt files; the mail is the one with a "State:" line.
            var sent = File.ReadAllText(Directory.GetFiles(folder, "*.txt").Single(f => File.ReadAllText(f).Contains("State:")));
            Assert.Contains("To: ann@example.com", sent);
            Assert.Contains("INV3.xml", sent);
        }

        [Fact]
        public void BatchInvoicesPrintTheDefaultReportForTheBatchCustomers()
        {
            var prints = Path.Combine(Dir, "prints");
            Environment.SetEnvironmentVariable("CrystalStandInPrintFolder", prints);
            // Stored under card "*" with an empty destination; the test expects it to be printed
            // for the batch's customer BATCHCUST.
            var layout = Setup("*", Layout("STDINV4|BATCHCUST"), 6, "", 25);
            // One document of type 3 in BATCH1 from "Sales Entry"; PrintBatchInvoices gets type
            // "3" so it is picked up.
            SqlStandIn.Execute("TWO", "INSERT INTO SOP10100 (SOPTYPE, SOPNUMBE, BACHNUMB, BCHSOURC, CUSTNMBR) VALUES (3, 'STDINV4', 'BATCH1', 'Sales Entry', 'BATCHCUST')");

            var helper = new CrystalInvoiceHelper { ConnClass = Conn(), ReportTitle = "Invoices", BatchNumber = "BATCH1", BatchSource = "Sales Entry",
                DictID = 7096, ReportType = CrystalReportTypes.SopInvoice, TableName = "SOP10100", PrintToScreen = false };

            // The print goes to the folder in CrystalStandInPrintFolder, and the one file there
            // records the report path and the selection formulas used.
            Assert.Equal(0, helper.PrintBatchInvoices(new[] { "3" }).ErrNumber);
            var printed = File.ReadAllText(Directory.GetFiles(prints).Single());
            Assert.Contains("Report: " + layout.Crystal_Source_File.TrimEnd(), printed);
            Assert.Contains("{SOP10100.BACHNUMB} = 'BATCH1'", printed);
            Assert.Contains("{TWO_SOP_CrystalBatch.DTAPTHNM} = '" + layout.Crystal_Source_File.Trim() + "'", printed);
            var conn = Conn();
            using (var sqlConn = conn.CreateSqlConnection(true))
                Assert.Equal(new[] { "BATCHCUST" }, SqlHelper.SqlExecuteQuery(sqlConn, sqlConn.State, "TWO", "SELECT CUSTNMBR FROM TWO_SOP_CrystalBatch", 30).Select(r => r[0].ToString().Trim()));
        }

        /// <summary>
        /// Each code maps to the format named beside it; the quoted text in the row checks that
        /// quotes in a row do not stop the export.
        /// </summary>
        [Theory]
        [InlineData("1", "CrystalReport")]
        [InlineData("4", "PortableDocFormat")]
        [InlineData("9", "TabSeperatedText")]
        [InlineData("10", "CharacterSeparatedValues")]
        public void OutputTypeCodesMapToTheExportFormat(string code, string format)
        {
            var file = Path.Combine(Dir, "map" + code + ".out");
            using (var job = new CmdLineCrystal(Conn(), Layout("A \"quoted\"|B"), code, (int)DestinationTypes.File, file, "C", "D", DateTime.Today))
                job.RunReport(new Smtp());

            Assert.Contains("Format: " + format, File.ReadAllText(file));
        }

        [Fact]
        public void AnOutputTypeOutsideOneToTenIsRefused()
        {
            // Only codes 1 to 10 are accepted; "12" is refused in the constructor, naming
            // outputType.
            var ex = Assert.Throws<ArgumentOutOfRangeException>(() => new CmdLineCrystal(Conn(), Layout("A|B"), "12", (int)DestinationTypes.File, Path.Combine(Dir, "map12.out"), "C", "D", DateTime.Today));
            Assert.Equal("outputType", ex.ParamName);
        }

        [Fact]
        public void AMissingReportFileIsReportedAsNotRun()
        {
            var file = Path.Combine(Dir, "missing.txt");
            // A missing .rpt gives CouldNotRunReport instead of an exception, and nothing is
            // written at the destination.
            using (var job = new CmdLineCrystal(Conn(), Path.Combine(Dir, "nosuch.rpt"), "6", (int)DestinationTypes.File, file, "C", "D", DateTime.Today))
                Assert.Equal(ErrorNumbers.CouldNotRunReport, job.RunReport(new Smtp()).ErrNumber);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void EverySendLeavesOneLineInTheSendLog()
        {
            var log = Path.Combine(Dir, "log-" + Guid.NewGuid().ToString("N") + ".txt");
            // Layout() with no rows only supplies an existing file to attach.
            var options = new SendMailOptions { RecipientList = "ann@example.com", Subject = "s", MailBodyMessage = "b", EmailSendLogLocation = log, ControlID = "CTRL1",
                DiskOptions = new CrystalDecisions.Shared.DiskFileDestinationOptions { DiskFileName = Layout() } };
            using (var listener = new SmtpListener())
                CmdLineCrystal.SendMailOutSMTP(options, new Smtp { Server = "127.0.0.1", Port = listener.Port, SentFrom = "r@example.com", User = "u", Password = "p".ConvertToSecureString() });
            // A default Smtp has no server, so this send throws, yet it still adds a failure line
            // to the log.
            Assert.ThrowsAny<Exception>(() => CmdLineCrystal.SendMailOutSMTP(options, new Smtp()));

            // One line per attempt, success then failure, each worded differently.
            Assert.Equal(new[] { "eMail sent for # CTRL1 was sent to: ann@example.com.", "eMail for CTRL1 failed to be sent to: ann@example.com." }, File.ReadAllLines(log));
        }

        [Fact]
        public void AReportWithoutRecordsIsNeitherExportedNorMailed()
        {
            using (var listener = new SmtpListener())
            {
                // A layout with no rows gives a report without records: the job still returns 0
                // but writes no file and sends no mail.
                var layout = Setup("NORECS", Layout(), 4, Path.Combine(Dir, "none.pdf"), listener.Port);
                using (var job = new CmdLineCrystal(Conn(), layout.Crystal_Source_File.Trim(), "4", (int)DestinationTypes.Email, layout.Crystal_Destination_File.Trim(), "NORECS", "X", DateTime.Today, Mail(layout, EmailClientTypes.Smtp)))
                    Assert.Equal(0, job.RunReport(SmtpSetup()).ErrNumber);

                Assert.False(File.Exists(Path.Combine(Dir, "none.pdf")));
                Assert.Empty(listener.Messages);
            }
        }
    }

    /// <summary>Closes the message boxes the mail senders show, so a test on the UI thread does not wait for a click.</summary>
    sealed class DialogCloser : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, so it can close a dialog
        /// while that thread runs the dialog's message loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 200 };

        public DialogCloser()
        {
            // Every 200 ms all open modal forms are closed; the list is copied first because
            // closing a form changes OpenForms.
            _timer.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
            _timer.Start();
        }

        public void Dispose() => _timer.Dispose();
    }
}
