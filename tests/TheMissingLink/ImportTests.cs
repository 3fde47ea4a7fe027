using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EvtaNex.TheMissingLink.Service.Core;
using Tests.Common;
using Xunit;

namespace Tests.TheMissingLink
{
    /// <summary>
    /// The import service's jobs, each through ImportUtility.MainEntryPoint as the timer calls it:
    /// files dropped in the import folder of the sample config (paths, SMTP port and eConnect
    /// stand-in folder pointed at a temp folder), then the rules the jobs rest on.
    /// </summary>
    [Collection("TheMissingLink")]
    public class ImportTests : IDisposable
    {
        private const string Header = "JE,Date,Reference,Account,Debit,Credit";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "tml_" + Guid.NewGuid().ToString("N"));
        private readonly SmtpListener _smtp = new SmtpListener();
        private readonly EventLog _eventLog = new EventLog("Application") { Source = "TheMissingLinkTests" };
        private readonly string _lockFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Activity.Lck");

        public ImportTests()
        {
            foreach (var folder in new[] { "Import", "Processed", "Failed", "ErrorLog", "eConnect" })
                Directory.CreateDirectory(Path.Combine(_root, folder));
            Environment.SetEnvironmentVariable("ECONNECT_STANDIN_FOLDER", Path.Combine(_root, "eConnect"));
            // The processor loads the eConnect document classes from Libraries beside the program (the test output folder).
            var library = Path.Combine(Path.GetDirectoryName(typeof(ImportUtility).Assembly.Location), "Libraries", "Microsoft.Dynamics.GP.eConnect.Serialization.Reference.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(library));
            File.Copy(typeof(Microsoft.Dynamics.GP.eConnect.Serialization.eConnectType).Assembly.Location, library, true);
            File.Delete(_lockFile);
        }

        public void Dispose()
        {
            _smtp.Dispose();
            _eventLog.Dispose();
            Directory.Delete(_root, true);
        }

        /// <summary>Writes the sample config with this test's folders and changes, drops the file and runs one import.</summary>
        private void Run(string csv, Action<XElement> change = null, string fileName = "je.csv")
        {
            var config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TheMissingLink.Config.xml"));
            foreach (var location in config.Descendants("Location"))
                location.Value = Path.Combine(_root, location.Value.Substring(2));
            config.Root.Element("SmtpConnectionInfo").Element("Port").Value = _smtp.Port.ToString();
            change?.Invoke(config.Root);
            config.Save(Path.Combine(_root, "TheMissingLink.Config.xml"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TheMissingLink.Config.xsd"), Path.Combine(_root, "TheMissingLink.Config.xsd"), true);
            File.WriteAllText(Path.Combine(_root, "Import", fileName), Header + "\r\n" + csv);
            ImportUtility.MainEntryPoint(new[] { "/C" + Path.Combine(_root, "TheMissingLink.Config.xml"), "/DFalse", "/EFalse" }, _eventLog);
        }

        private string[] Files(string folder) => Directory.GetFiles(Path.Combine(_root, folder));

        /// <summary>The documents the eConnect stand-in accepted, oldest first.</summary>
        private XElement[] Documents() => Directory.GetFiles(Path.Combine(_root, "eConnect"), "*_*.xml").OrderBy(f => f).Select(f => XElement.Load(f)).ToArray();

        private static XElement Layout(XElement config, string name) => config.Descendants("Layout").Single(l => (string)l.Element("LayoutName") == name);

        private static XElement Field(XElement config, string layout, string field) => Layout(config, layout).Descendants("Field").Single(f => (string)f.Element("FieldName") == field);

        private const string TwoEntries = "1,2024-01-05,Rent,000-6100-00,100.00,0\r\n1,2024-01-05,Rent,000-1100-00,0,100.00\r\n"
                                        + "2,2024-01-06,Fee,000-6200-00,5.00,0\r\n2,2024-01-06,Fee,000-1100-00,0,5.00";

        [Fact]
        public void GoodFileIsImportedAndMovedToProcessed()
        {
            Run(TwoEntries);

            var headers = Documents().SelectMany(d => d.Descendants("taGLTransactionHeaderInsert")).ToArray();
            Assert.Equal(new[] { "1", "2" }, headers.Select(h => (string)h.Element("JRNENTRY")));
            Assert.Equal(new[] { "TML", "TML" }, headers.Select(h => (string)h.Element("BACHNUMB")));
            Assert.Equal(2, Documents().Single().Descendants("GLTransactionType").Single(t => (string)t.Element("taGLTransactionHeaderInsert").Element("REFRENCE") == "Rent").Descendants("taGLTransactionLineInsert").Count());
            Assert.Equal("je.csv", Path.GetFileName(Files("Processed").Single()));
            Assert.Empty(Files("Import"));
            Assert.Empty(Files("ErrorLog"));
        }

        [Fact]
        public void BadFileMovesToFailedWithErrorLogAndMail()
        {
            Run("1,2024-01-05,Rent,,100.00,0\r\n1,2024-01-05,Rent,000-1100-00,0,100.00");

            Assert.Empty(Documents());
            Assert.Equal("je.csv", Path.GetFileName(Files("Failed").Single()));
            var errorLog = XElement.Load(Files("ErrorLog").Single(f => Path.GetFileName(f).StartsWith("ErrorLog_je")));
            Assert.Contains("ACTNUMST", errorLog.ToString());
            Assert.Contains("ACTNUMST", _smtp.Messages.Single());
            Assert.Contains("To: accounting@localhost", _smtp.Messages.Single());
        }

        [Fact]
        public void ActivityLockKeepsRunsApart()
        {
            File.WriteAllText(_lockFile, "Processing started by another run");
            try
            {
                Run(TwoEntries);
                Assert.Single(Files("Import"));
                Assert.Empty(Documents());
            }
            finally
            {
                File.Delete(_lockFile);
            }
        }

        [Fact]
        public void SingleModeSendsEachEntryAlone()
        {
            Run(TwoEntries, c => c.Descendants("ImportType").Single().SetAttributeValue("BatchMode", "false"));

            Assert.Equal(new[] { 1, 1 }, Documents().Select(d => d.Elements("GLTransactionType").Count()));
        }

        [Fact]
        public void TranslationsAndConstantsApplyToFields()
        {
            Run("1,2024-01-05,Rent,RENT,100.00,0\r\n1,2024-01-05,Rent,CASH,0,100.00", c =>
            {
                Field(c, "GLLines", "Account").Add(new XElement("Translations",
                    new XElement("Translation", new XAttribute("Original", "RENT"), "000-6100-00"),
                    new XElement("Translation", new XAttribute("Original", "CASH"), "000-1100-00")));
                Field(c, "GLHeader", "Reference").Add(new XElement("Constant", "Imported"));
            });

            var document = Documents().Single();
            Assert.Equal(new[] { "000-6100-00", "000-1100-00" }, document.Descendants("ACTNUMST").Select(a => a.Value));
            Assert.Equal("Imported", (string)document.Descendants("REFRENCE").Single());
        }

        [Fact]
        public void SummaryCalculationSumsTheEntry()
        {
            Run(TwoEntries, c => Layout(c, "GLLines").Element("Field").Add(XElement.Parse(
                "<Field><FieldName>Total</FieldName><DataType>Decimal</DataType><FieldType>Summary</FieldType>"
                + "<Calculations><Calculation><Formula Type=\"LINQ\"><Text>SUM($Debit$)</Text></Formula></Calculation></Calculations></Field>")));

            Assert.Equal(new[] { 100m, 100m, 5m, 5m }, Documents().Single().Descendants("DEBITAMT").Select(d => (decimal)d));
        }

        [Fact]
        public void SingleModeStopsAfterTenErrors()
        {
            var bad = string.Concat(Enumerable.Range(1, 10).Select(i => $"{i},2024-01-05,Bad,,1.00,0\r\n"));
            Run(bad + "11,2024-01-05,Good,000-6100-00,1.00,0", c => c.Descendants("ImportType").Single().SetAttributeValue("BatchMode", "false"));

            Assert.Empty(Documents());
            Assert.Single(Files("Failed"));
        }
    }
}
