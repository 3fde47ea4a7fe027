/*
 * Checks the error handler's XML log and its report viewer. Each test gets its own log path from
 * NewLog and builds errors with Error, then reads the file back with LINQ to XML. Errors sit under
 * RecordType elements grouped by record type, and the Data attribute of a group comes from its
 * first error.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Handler = EvtaNex.ErrHandler.ErrHandler;

namespace Tests.ErrHandler
{
    [Collection("WinForms")]
    public class ErrHandlerTests
    {
        /// <summary>
        /// A new GUID-named folder per call keeps tests from reading each other's logs; the log
        /// file itself is not created here.
        /// </summary>
        static string NewLog() => Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "errlog" + Guid.NewGuid().ToString("N"))).FullName, "xmlErrorLog.xml");

        /// <summary>
        /// Category, record number and the "C"-plus-number code are fixed, so number 5 gives
        /// ErrCode "C5"; tests vary only type, number, message and data location.
        /// </summary>
        static Handler Error(string log, int recordType, int number, string message, string data = "bank.csv") => new Handler(number, message)
        {
            ErrLogLocation = log, RecordType = recordType, DataLocation = data,
            ErrorCategory = "Import", ErrCode = "C" + number, RecordNumber = 7
        };

        [Fact]
        public void HandleAndWrite_WriteTheErrorLog()
        {
            var log = NewLog();
            var handler = new Handler();
            // GPInit starts an empty log; after handling and writing, the message " Amount missing
            // " is stored trimmed.
            handler.GPInit(log);
            var err = Error(log, 1, 5, " Amount missing ");

            handler.GPHandleError(err);
            handler.GPWrriteError(err);

            var type = XDocument.Load(log).Root.Elements("RecordType").Single();
            Assert.Equal("1", (string)type.Attribute("ID"));
            Assert.Equal("bank.csv", (string)type.Attribute("Data"));
            var e = type.Element("Error");
            Assert.Equal(new[] { "Import", "5", "Amount missing", "C5", "7" }, e.Elements().Select(x => x.Value));
            Assert.Equal(new[] { "ErrorCategory", "ErrorNumber", "ErrMsg", "DataCode", "RecordNumber" }, e.Elements().Select(x => x.Name.LocalName));
        }

        [Fact]
        public void Append_AddsToTheFileUnderItsRecordType_AndInitStartsAfresh()
        {
            var log = NewLog();
            var handler = new Handler();
            handler.GPAppendError(Error(log, 1, 1, "first"));          // no file yet: created
            handler.GPAppendError(Error(log, 1, 2, "second", "other.csv"));
            handler.GPAppendError(Error(log, 2, 3, "third"));

            var types = XDocument.Load(log).Root.Elements("RecordType").ToList();
            Assert.Equal(2, types.Count);
            Assert.Equal("bank.csv", (string)types[0].Attribute("Data"));   // kept from the first error
            Assert.Equal(new[] { "first", "second" }, types[0].Elements("Error").Select(x => x.Element("ErrMsg").Value));

            // GPInit on an existing log drops every RecordType and leaves an empty root.
            handler.GPInit(log);
            Assert.False(XDocument.Load(log).Root.HasElements);
        }

        [Fact]
        public void Append_IntoAFolderNotYetMade_CreatesItAndLogs()
        {
            // The "sub" folder does not exist yet; GPAppendError creates it before writing.
            var log = Path.Combine(Path.GetDirectoryName(NewLog()), "sub", "xmlErrorLog.xml");
            new Handler().GPAppendError(Error(log, 1, 1, "first"));

            Assert.Equal("first", XDocument.Load(log).Root.Element("RecordType").Element("Error").Element("ErrMsg").Value);
        }

        [Fact]
        public void ShowErrorReport_OpensTheViewerWithTheLogData()
        {
            var log = NewLog();
            var handler = new Handler();
            // Error number 0 stays out of the viewer's data, so RecordView holds only the "bad"
            // row.
            handler.GPAppendError(Error(log, 1, 0, "note"));
            handler.GPAppendError(Error(log, 1, 4, "bad"));

            handler.GPShowErrorReport(log, false);

            // The viewer is the last matching open form; the finally block closes it so it does
            // not outlive the test.
            var frm = Application.OpenForms.OfType<EvtaNex.ErrHandler.PAL.DravonixReportViewer>().Last();
            try
            {
                var viewer = frm.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single();
                var report = viewer.LocalReport;
                // The report definition must load as an embedded resource of the handler's
                // assembly.
                Assert.NotNull(typeof(Handler).Assembly.GetManifestResourceStream(report.ReportEmbeddedResource));
                var view = (System.Data.DataTable)report.DataSources.Single(d => d.Name == "RecordView").Value;
                Assert.Equal("bad", view.Rows.Cast<System.Data.DataRow>().Single()["ErrMsg"]);
            }
            finally { frm.Close(); }
        }
    }
}
