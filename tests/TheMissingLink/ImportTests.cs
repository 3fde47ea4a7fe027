/*
 * Exercises the import service end to end. Each test writes the sample config with its own edits,
 * drops a CSV into Import and runs ImportUtility.MainEntryPoint once. It then checks the XML
 * documents in the eConnect folder, where the source file moved, the error logs and the captured
 * SMTP mail. The constructor builds a fresh temp tree, points ECONNECT_STANDIN_FOLDER at it,
 * copies the serialization assembly into Libraries and clears the activity lock; Dispose deletes
 * the tree. Some tests call models directly: serialization round trips, argument parsing, error
 * file contents and the timer's first interval.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.TheMissingLink.Service;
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
        /// <summary>
        /// Column names used by every CSV unless a test passes its own header; Run puts this line
        /// before the rows.
        /// </summary>
        private const string Header = "JE,Date,Reference,Account,Debit,Credit";
        /// <summary>
        /// A new folder per test instance, so runs don't share files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "tml_" + Guid.NewGuid().ToString("N"));
        private readonly SmtpListener _smtp = new SmtpListener();
        private readonly EventLog _eventLog = new EventLog("Application") { Source = "TheMissingLinkTests" };
        /// <summary>
        /// The lock file sits beside the program and is shared by every test. The constructor
        /// deletes it so a leftover lock can't stop the imports.
        /// </summary>
        private readonly string _lockFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Activity.Lck");

        public ImportTests()
        {
            // These are the folders that the rewritten Location entries of the config point into.
            foreach (var folder in new[] { "Import", "Processed", "Failed", "ErrorLog", "eConnect" })
                Directory.CreateDirectory(Path.Combine(_root, folder));
            Environment.SetEnvironmentVariable("ECONNECT_STANDIN_FOLDER", Path.Combine(_root, "eConnect"));
            // The processor loads the eConnect document classes from Libraries beside the program (the test output folder).
            var library = Path.Combine(Path.GetDirectoryName(typeof(ImportUtility).Assembly.Location), "Libraries", "Microsoft.Dynamics.GP.eConnect.Serialization.Reference.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(library));
            // Overwrite is on because every test instance copies the same file to the same place.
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
        private void Run(string csv, Action<XElement> change = null, string fileName = "je.csv", string header = Header)
        {
            // The sample is read from disk each time and saved under _root, so one test's edits
            // never reach another.
            var config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TheMissingLink.Config.xml"));
            foreach (var location in config.Descendants("Location"))
                location.Value = Path.Combine(_root, location.Value.Substring(2));
            // Mail goes to the listener's port, which is how tests read the messages sent.
            config.Root.Element("SmtpConnectionInfo").Element("Port").Value = _smtp.Port.ToString();
            // Test edits run after the shared rewrites, so a change can still override a location
            // or the port.
            change?.Invoke(config.Root);
            config.Save(Path.Combine(_root, "TheMissingLink.Config.xml"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TheMissingLink.Config.xsd"), Path.Combine(_root, "TheMissingLink.Config.xsd"), true);
            // CRLF joins the header to the rows, matching the breaks inside the row strings.
            File.WriteAllText(Path.Combine(_root, "Import", fileName), header + "\r\n" + csv);
            ImportUtility.MainEntryPoint(new[] { "/C" + Path.Combine(_root, "TheMissingLink.Config.xml"), "/DFalse", "/EFalse" }, _eventLog);
        }

        private string[] Files(string folder) => Directory.GetFiles(Path.Combine(_root, folder));

        /// <summary>The documents the eConnect stand-in accepted, oldest first.</summary>
        private XElement[] Documents() => Directory.GetFiles(Path.Combine(_root, "eConnect"), "*_*.xml").OrderBy(f => f).Select(f => XElement.Load(f)).ToArray();

        /// <summary>
        /// Single throws unless exactly one layout has that name, so a misspelled name fails the
        /// test at once.
        /// </summary>
        private static XElement Layout(XElement config, string name) => config.Descendants("Layout").Single(l => (string)l.Element("LayoutName") == name);

        private static XElement Field(XElement config, string layout, string field) => Layout(config, layout).Descendants("Field").Single(f => (string)f.Element("FieldName") == field);

        /// <summary>
        /// Turns the sample's header and line layouts into another document kind. A field is
        /// Name[:EconField[:Constant]]; JE stays the key that relates the two.
        /// </summary>
        private static void Kind(XElement config, string kind, string header, string headerFields, string lines, string lineFields)
        {
            // For example, "Type:IVDOCTYP:1" becomes field Type with EconField IVDOCTYP, FieldType
            // Virtual and Constant 1. "Item" alone gets only a FieldName, and a field named JE
            // also gets KeyField with Order 1.
            foreach (var (name, node, fields) in new[] { ("GLHeader", header, headerFields), ("GLLines", lines, lineFields) })
            {
                var layout = Layout(config, name);
                layout.Element("EconnectDocumentType").Value = kind;
                layout.Element("EconnectNodeType").Value = node;
                // Only a layout that already has EconnectParentNodeType gets the header node as
                // its parent; the null check skips the others.
                layout.Element("EconnectParentNodeType")?.SetValue(header);
                // The layout's first Field child holds the field definitions. ReplaceNodes swaps
                // all of them out, so only the listed fields remain.
                layout.Element("Field").ReplaceNodes(fields.Split(',').Select(f => f.Split(':')).Select(f => new XElement("Field", new XElement("FieldName", f[0]),
                    f[0] == "JE" ? new XElement("KeyField", new XAttribute("Order", 1), true) : null,
                    f.Length > 1 ? new XElement("EconField", f[1]) : null,
                    f.Length > 2 ? new[] { new XElement("FieldType", "Virtual"), new XElement("Constant", f[2]) } : null)));
            }
        }

        /// <summary>
        /// Two balanced entries: JE 1 for 100.00 and JE 2 for 5.00, each with a debit line and a
        /// credit line on one date.
        /// </summary>
        private const string TwoEntries = "1,2024-01-05,Rent,000-6100-00,100.00,0\r\n1,2024-01-05,Rent,000-1100-00,0,100.00\r\n"
                                        + "2,2024-01-06,Fee,000-6200-00,5.00,0\r\n2,2024-01-06,Fee,000-1100-00,0,5.00";

        [Fact]
        public void GoodFileIsImportedAndMovedToProcessed()
        {
            Run(TwoEntries);

            // Both entries arrive in one document with batch TML, in file order.
            var headers = Documents().SelectMany(d => d.Descendants("taGLTransactionHeaderInsert")).ToArray();
            Assert.Equal(new[] { "1", "2" }, headers.Select(h => (string)h.Element("JRNENTRY")));
            Assert.Equal(new[] { "TML", "TML" }, headers.Select(h => (string)h.Element("BACHNUMB")));
            // The Rent entry keeps its two lines in file order, debit first.
            var rent = Documents().Single().Descendants("GLTransactionType").Single(t => (string)t.Element("taGLTransactionHeaderInsert").Element("REFRENCE") == "Rent").Descendants("taGLTransactionLineInsert");
            Assert.Equal(new[] { "000-6100-00", "000-1100-00" }, rent.Select(l => (string)l.Element("ACTNUMST")));
            Assert.Equal(new[] { 100m, 0m }, rent.Select(l => (decimal)l.Element("DEBITAMT")));
            Assert.Equal(new[] { 0m, 100m }, rent.Select(l => (decimal)l.Element("CRDTAMNT")));
            Assert.Equal("je.csv", Path.GetFileName(Files("Processed").Single()));
            Assert.Empty(Files("Import"));
            Assert.Empty(Files("ErrorLog"));
        }

        [Fact]
        public void BadFileMovesToFailedWithErrorLogAndMail()
        {
            // The first line has an empty account, which is reported under ACTNUMST. Nothing is
            // sent, not even the entry's valid line.
            Run("1,2024-01-05,Rent,,100.00,0\r\n1,2024-01-05,Rent,000-1100-00,0,100.00");

            Assert.Empty(Documents());
            Assert.Equal("je.csv", Path.GetFileName(Files("Failed").Single()));
            var errorLog = XElement.Load(Files("ErrorLog").Single(f => Path.GetFileName(f).StartsWith("ErrorLog_je")));
            Assert.Contains("ACTNUMST", errorLog.ToString());
            Assert.Contains("ACTNUMST", _smtp.Messages.Single());
            Assert.Contains("To: accounting@localhost", _smtp.Messages.Single());
        }

        [Fact]
        public void ErrorFileHoldsTheSourceBundleOfItsBundle()
        {
            // The outer bundle wraps another in Data; the error file must serialize the inner one,
            // whose User is "source".
            var bundle = new EvtaNex.TheMissingLink.Models.ProcessingBundle { User = "clerk", Data = new EvtaNex.TheMissingLink.Models.ProcessingBundle { User = "source" } };

            var error = new EvtaNex.TheMissingLink.Service.DataModel.Models.ErrorFile("je.csv", "Import failed", bundle, null);

            Assert.Equal("source", (string)XElement.Parse(error.SourceData).Element("User"));
        }

        [Fact]
        public void KeyFieldsOrderedUnlikeTheLayoutKeepEachEntryTogether()
        {
            // Date becomes the first key and JE the second, the reverse of layout order. The
            // entries still come out as 1 and 2, each with both lines.
            Run(TwoEntries, c =>
            {
                foreach (var layout in new[] { "GLHeader", "GLLines" })
                {
                    Field(c, layout, "JE").Element("KeyField").SetAttributeValue("Order", 2);
                    Field(c, layout, "Date").Element("FieldName").AddAfterSelf(new XElement("KeyField", new XAttribute("Order", 1), true));
                }
            });

            var entries = Documents().Single().Elements("GLTransactionType").ToArray();
            Assert.Equal(new[] { "1", "2" }, entries.Select(e => (string)e.Element("taGLTransactionHeaderInsert").Element("JRNENTRY")));
            Assert.Equal(new[] { 2, 2 }, entries.Select(e => e.Descendants("taGLTransactionLineInsert").Count()));
        }

        [Fact]
        public void ProcessingSmtpConnectionInfoIsReadWithTheConfig()
        {
            // A second SmtpConnectionInfo under Processing must not break reading the config. The
            // file still imports, and GetConfigData exposes the entry as Processing.Smtp.
            Run(TwoEntries, c => c.Element("Processing").Add(new XElement("SmtpConnectionInfo", new XElement("Active", true))));

            Assert.Equal("je.csv", Path.GetFileName(Files("Processed").Single()));
            Assert.True(EvtaNex.TheMissingLink.Service.Core.BAL.Configuration.GetConfigData(Path.Combine(_root, "TheMissingLink.Config.xml")).Processing.Smtp.Active);
        }

        [Fact]
        public void MainFileWithARelatedFileIsWrittenAndReadBack()
        {
            var mainFile = new EvtaNex.TheMissingLink.Models.MainFile { LayoutName = "GLHeader", SearchPattern = "*.csv", Delimiter = EvtaNex.Common.Descriptor.DelimiterTypes.Pipe, HasHeader = true };
            mainFile.RelatedFiles.Add(new EvtaNex.TheMissingLink.Models.RelatedFile { LayoutName = "GLLines", Delimiter = EvtaNex.Common.Descriptor.DelimiterTypes.Tab, HasHeader = true, UseParentFile = true });
            var read = new EvtaNex.TheMissingLink.Models.MainFile();

            read.DeSerialize(mainFile.Serialize(), out _);

            Assert.Equal("GLHeader *.csv Pipe True", $"{read.LayoutName} {read.SearchPattern} {read.Delimiter} {read.HasHeader}");
            Assert.Equal(new[] { "GLLines Tab True True" }, read.RelatedFiles.Select(r => $"{r.LayoutName} {r.Delimiter} {r.HasHeader} {r.UseParentFile}"));
        }

        [Fact]
        public void ProcessorIsWrittenAndReadBack()
        {
            string RoundTrip(EvtaNex.TheMissingLink.Models.Processor processor)
            {
                var xml = new System.Text.StringBuilder();
                // Fragment conformance lets WriteXml write its elements without a single document
                // root.
                using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { ConformanceLevel = System.Xml.ConformanceLevel.Fragment }))
                    processor.WriteXml(writer);
                var read = new EvtaNex.TheMissingLink.Models.Processor();
                read.ReadXml(System.Xml.XmlReader.Create(new StringReader(xml.ToString())));
                return $"{read.TimerInterval} {read.ScheduledTime:yyyy-MM-dd HH:mm}";
            }

            Assert.Equal("15 2024-01-05 02:00", RoundTrip(new EvtaNex.TheMissingLink.Models.Processor { TimerInterval = 15, ScheduledTime = new DateTime(2024, 1, 5, 2, 0, 0) }));
            // With no scheduled time the value reads back as null, not a default date, so the
            // interpolated date is empty.
            Assert.Equal("15 ", RoundTrip(new EvtaNex.TheMissingLink.Models.Processor { TimerInterval = 15 }));
        }

        [Fact]
        public void QuotedConfigPathFollowedByASwitchStaysTwoServiceArguments()
        {
            // The quotes around a path with a space are dropped while the switch letter stays
            // attached. The next switch stays a separate argument.
            var args = new[] { "/C\"C:\\Import Files\\TheMissingLink.Config.xml\"", "/DFalse" }.CommandPromptToEnumberable();

            Assert.Equal(new[] { "/CC:\\Import Files\\TheMissingLink.Config.xml", "/DFalse" }, args);
        }

        [Fact]
        public void ActivityLockKeepsRunsApart()
        {
            // An existing lock makes the run do nothing: the CSV stays in Import and no document
            // is sent.
            File.WriteAllText(_lockFile, "Processing started by another run");
            try
            {
                Run(TwoEntries);
                Assert.Single(Files("Import"));
                Assert.Empty(Documents());
            }
            finally
            {
                // Deleting in finally keeps the lock from blocking later tests when an assertion
                // fails.
                File.Delete(_lockFile);
            }
        }

        [Fact]
        public void LinesFileRelatedUnderTheLinesFileIsImported()
        {
            // The stand-in schema has one list per document kind, so the nested file is the lines file again.
            Run(TwoEntries, c => c.Descendants("RelatedFile").Single().Add(new XElement("RelatedFiles", new XElement("RelatedFile",
                new XAttribute("LayoutName", "GLLines"), new XAttribute("UseParentFile", "true"), new XAttribute("Delimiter", "Comma"), new XAttribute("HasHeader", "true")))));

            var document = Documents().Single();
            Assert.Equal(new[] { "1", "2" }, document.Descendants("taGLTransactionHeaderInsert").Select(h => (string)h.Element("JRNENTRY")));
            // Each line carries its entry's JRNENTRY, two lines per entry.
            Assert.Equal(new[] { "1", "1", "2", "2" }, document.Descendants("taGLTransactionLineInsert").Select(l => (string)l.Element("JRNENTRY")));
            Assert.Equal("je.csv", Path.GetFileName(Files("Processed").Single()));
        }

        [Fact]
        public void SingleModeSendsEachEntryAlone()
        {
            // With BatchMode false, each entry is sent as its own document holding one
            // GLTransactionType.
            Run(TwoEntries, c => c.Descendants("ImportType").Single().SetAttributeValue("BatchMode", "false"));

            Assert.Equal(new[] { 1, 1 }, Documents().Select(d => d.Elements("GLTransactionType").Count()));
        }

        [Fact]
        public void TranslationsAndConstantsApplyToFields()
        {
            Run("1,2024-01-05,Rent,RENT,100.00,0\r\n1,2024-01-05,Rent,CASH,0,100.00", c =>
            {
                // A value equal to Original is replaced by the element's text.
                Field(c, "GLLines", "Account").Add(new XElement("Translations",
                    new XElement("Translation", new XAttribute("Original", "RENT"), "000-6100-00"),
                    new XElement("Translation", new XAttribute("Original", "CASH"), "000-1100-00")));
                // The constant replaces the header's Reference, whatever the file holds.
                Field(c, "GLHeader", "Reference").Add(new XElement("Constant", "Imported"));
            });

            var document = Documents().Single();
            Assert.Equal(new[] { "000-6100-00", "000-1100-00" }, document.Descendants("ACTNUMST").Select(a => a.Value));
            Assert.Equal("Imported", (string)document.Descendants("REFRENCE").Single());
        }

        [Fact]
        public void SummaryCalculationSumsTheEntry()
        {
            // Total is a Summary field over the entry. The expected DEBITAMT is the entry's debit
            // sum on every line (100 + 0 = 100, then 5 + 0 = 5), where the file had 100, 0, 5, 0.
            Run(TwoEntries, c => Layout(c, "GLLines").Element("Field").Add(XElement.Parse(
                "<Field><FieldName>Total</FieldName><DataType>Decimal</DataType><FieldType>Summary</FieldType>"
                + "<Calculations><Calculation><Formula Type=\"LINQ\"><Text>SUM($Debit$)</Text></Formula></Calculation></Calculations></Field>")));

            Assert.Equal(new[] { 100m, 100m, 5m, 5m }, Documents().Single().Descendants("DEBITAMT").Select(d => (decimal)d));
        }

        [Fact]
        public void SingleModeStopsAfterTenErrors()
        {
            // Ten entries have no account, then a valid eleventh follows. Nothing at all is sent
            // and the file fails, so the good entry is not imported.
            var bad = string.Concat(Enumerable.Range(1, 10).Select(i => $"{i},2024-01-05,Bad,,1.00,0\r\n"));
            Run(bad + "11,2024-01-05,Good,000-6100-00,1.00,0", c => c.Descendants("ImportType").Single().SetAttributeValue("BatchMode", "false"));

            Assert.Empty(Documents());
            Assert.Single(Files("Failed"));
        }
    
        [Fact]
        public void CSharpFormulaSetsEachLinesValue()
        {
            // The formula runs on each line's own value, so 100, 0, 5, 0 become 200, 0, 10, 0.
            Run(TwoEntries, c => Field(c, "GLLines", "Debit").Add(XElement.Parse(
                "<Calculations><Calculation><Formula Type=\"cSharp\"><Text>$Debit$ * 2</Text></Formula></Calculation></Calculations>")));

            Assert.Equal(new[] { 200m, 0m, 10m, 0m }, Documents().Single().Descendants("DEBITAMT").Select(d => (decimal)d));
        }

        [Fact]
        public void FormulaThatDoesNotCompileFailsTheFile()
        {
            // A formula cut off after the operator does not compile. The whole file fails and the
            // mail names the field.
            Run(TwoEntries, c => Field(c, "GLLines", "Debit").Add(XElement.Parse(
                "<Calculations><Calculation><Formula Type=\"cSharp\"><Text>$Debit$ *</Text></Formula></Calculation></Calculations>")));

            Assert.Empty(Documents());
            Assert.Single(Files("Failed"));
            Assert.Contains("Formula of field Debit", _smtp.Messages.Single());
        }

        [Fact]
        public void SqlFormulaTakesAFieldValueWithAQuote()
        {
            // The value has an apostrophe that lands inside the SQL string literal, and the
            // expected result keeps it.
            Run("1,2024-01-05,Smith's rent,000-6100-00,100.00,0\r\n1,2024-01-05,Smith's rent,000-1100-00,0,100.00", c =>
            {
                c.Element("Connectivity").Descendants("Server").Single().Value = SqlStandIn.Server;
                Field(c, "GLHeader", "Reference").Add(XElement.Parse(
                    "<Calculations><Calculation><Formula Type=\"SQL\"><Text>SELECT UPPER('$Reference$')</Text></Formula><MappingField>Reference</MappingField></Calculation></Calculations>"));
            });

            Assert.Equal("SMITH'S RENT", (string)Documents().Single().Descendants("REFRENCE").Single());
        }

        [Fact]
        public void ScheduledStartWaitsForTheScheduledTime()
        {
            // The scheduled start is one hour ahead and the regular interval is 60000 ms. The
            // timer is stopped before its interval is read.
            using (var controller = new ProcessorController(new EvtaNex.TheMissingLink.Service.DataModel.Models.ConfigData(), _eventLog, DateTime.Now.AddHours(1), 60000))
            {
                controller.StopTimer();
                // The first interval is the time left until the scheduled start, about 3,600,000
                // ms, with ten seconds allowed for construction.
                Assert.InRange(controller.Timer1.Interval, 3590000, 3600000);
            }
        }

        [Fact]
        public void InventoryAdjustmentIsOneDocumentWithItsLines()
        {
            // The header's Type and Batch are constants 1 and TML; the CSV holds no document
            // number.
            Run("1,2024-02-01,WIDGET,5,2.50\r\n1,2024-02-01,GADGET,-2,4.00", c => Kind(c, "IV",
                "taIVTransactionHeaderInsert", "JE,Date:DOCDATE,Item,Qty,Cost,Type:IVDOCTYP:1,Batch:BACHNUMB:TML",
                "taIVTransactionLineInsert_Items", "JE,Date,Item:ITEMNMBR,Qty:TRXQTY,Cost:UNITCOST"), header: "JE,Date,Item,Qty,Cost");

            var document = Documents().Single().Elements("IVInventoryTransactionType").Single();
            // IV00000001 is generated for the header and repeated on each line.
            Assert.Equal("IV00000001", (string)document.Element("taIVTransactionHeaderInsert").Element("IVDOCNBR"));
            var lines = document.Descendants("taIVTransactionLineInsert").ToArray();
            Assert.Equal(new[] { "IV00000001", "IV00000001" }, lines.Select(l => (string)l.Element("IVDOCNBR")));
            Assert.Equal(new[] { "WIDGET", "GADGET" }, lines.Select(l => (string)l.Element("ITEMNMBR")));
            Assert.Equal(new[] { 5m, -2m }, lines.Select(l => (decimal)l.Element("TRXQTY")));
            Assert.Equal(new[] { 2.5m, 4m }, lines.Select(l => (decimal)l.Element("UNITCOST")));
        }

        [Theory]
        [InlineData("true")]
        [InlineData("false")]
        public void CustomersWithoutKeyFieldsAreSentAsMasterRecords(string batchMode)
        {
            // The layouts have no JE field, so Kind adds no key field, and the related files are
            // removed. In both batch modes, each customer must reach a CreateEntity file.
            Run("C100,Acme\r\nC200,Bolt", c =>
            {
                Kind(c, "CustomerMaster", "taUpdateCreateCustomerRcd", "Customer:CUSTNMBR,Name:CUSTNAME", "taCreateCustomerAddress_Items", "Customer,Name");
                c.Descendants("RelatedFiles").Remove();
                c.Descendants("RelatedLayout").Remove();
                c.Descendants("ImportType").Single().SetAttributeValue("BatchMode", batchMode);
            }, header: "Customer,Name");

            var sent = Directory.GetFiles(Path.Combine(_root, "eConnect"), "*_CreateEntity.xml").OrderBy(f => f).Select(f => XElement.Load(f));
            Assert.Equal(new[] { "C100", "C200" }, sent.SelectMany(d => d.Elements("RMCustomerMasterType")).Select(d => (string)d.Element("taUpdateCreateCustomerRcd").Element("CUSTNMBR")));
            Assert.Equal("je.csv", Path.GetFileName(Files("Processed").Single()));
        }

        [Fact]
        public void CustomEconnectTypeIsMergedIntoTheDocument()
        {
            // Both rows share receipt PMT1 and apply it to two invoices.
            Run("PMT1,2024-03-01,AARON,100.00,INV100,60.00\r\nPMT1,2024-03-01,AARON,100.00,INV101,40.00", c =>
            {
                Kind(c, "RMOpenCashReceipt", "taRMCashReceiptInsert", "JE:DOCNUMBR,Date:DOCDATE,Customer:CUSTNMBR,Total:ORTRXAMT,Invoice,Amount",
                    "taApplyToInvoice", "JE,Date,Customer,Total,Invoice,Amount");
                // The lines layout is marked custom, and each custom Field maps an eConnect Name
                // to a source column srcName.
                Layout(c, "GLLines").Add(new XElement("CustomEconnectType", true));
                c.Element("Processing").Add(XElement.Parse("<CustomEconnectTypes><CustomEconnectType><Name>taApplyToInvoice</Name><Fields>"
                    + "<Field><Name>CUSTNMBR</Name><srcName>Customer</srcName></Field><Field><Name>APFRDCNM</Name><srcName>JE</srcName></Field>"
                    + "<Field><Name>APTODCNM</Name><srcName>Invoice</srcName></Field><Field><Name>APPTOAMT</Name><srcName>Amount</srcName></Field>"
                    + "</Fields></CustomEconnectType></CustomEconnectTypes>"));
            }, header: "JE,Date,Customer,Total,Invoice,Amount");

            var receipt = Documents().Single().Elements("RMCashReceiptsType").Single();
            Assert.Equal("PMT1", (string)receipt.Element("taRMCashReceiptInsert").Element("DOCNUMBR"));
            // Each row becomes a taApplyToInvoice under the receipt, in file order, with amounts
            // as written in the file.
            Assert.Equal(new[] { "INV100", "INV101" }, receipt.Elements("taApplyToInvoice").Select(a => (string)a.Element("APTODCNM")));
            Assert.Equal(new[] { "60.00", "40.00" }, receipt.Elements("taApplyToInvoice").Select(a => (string)a.Element("APPTOAMT")));
        }

        [Fact]
        public void CustomEconnectTypeWithNoFieldOfTheRelatedKeyIsMerged()
        {
            // APFRDCNM is taken from Ref, and JE, the key relating the layouts, is in no custom
            // field; the row must still be merged.
            Run("PMT1,2024-03-01,AARON,100.00,PMT1,INV100,60.00", c =>
            {
                Kind(c, "RMOpenCashReceipt", "taRMCashReceiptInsert", "JE:DOCNUMBR,Date:DOCDATE,Customer:CUSTNMBR,Total:ORTRXAMT,Ref,Invoice,Amount",
                    "taApplyToInvoice", "JE,Date,Customer,Total,Ref,Invoice,Amount");
                Layout(c, "GLLines").Add(new XElement("CustomEconnectType", true));
                c.Element("Processing").Add(XElement.Parse("<CustomEconnectTypes><CustomEconnectType><Name>taApplyToInvoice</Name><Fields>"
                    + "<Field><Name>CUSTNMBR</Name><srcName>Customer</srcName></Field><Field><Name>APFRDCNM</Name><srcName>Ref</srcName></Field>"
                    + "<Field><Name>APTODCNM</Name><srcName>Invoice</srcName></Field></Fields></CustomEconnectType></CustomEconnectTypes>"));
            }, header: "JE,Date,Customer,Total,Ref,Invoice,Amount");

            var receipt = Documents().Single().Elements("RMCashReceiptsType").Single();
            Assert.Equal("INV100", (string)receipt.Element("taApplyToInvoice").Element("APTODCNM"));
        }
    }
}
