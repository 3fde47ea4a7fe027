/*
 * Keeps an XML error log on disk and turns it into a report. The helpers work on an ErrHandler
 * that carries one error's fields, the in-memory MyXml document and the ErrLogLocation path.
 * AppendError loads the file into MyXml, HandleError files the error under a record-type element
 * keyed by RecordType, and WriteLog saves the document, with CreateTempDir making the folder
 * first. Init starts a fresh log and is the fallback when the file is missing. ShowErrorReport
 * reads a saved log into a DataSet, flattens record types and errors into one table and shows it
 * in a local report viewer.
 */
namespace EvtaNex.ErrHandler.BAL
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Common.Descriptor;
    using Exceptions;
    using Logging;
    using PAL;
    using Shared;
    using Msg = TWO.ErrHandler.Descriptor.Messages;

    /// <summary>
    /// The class holds no state of its own; between calls the document and path live on the
    /// caller's ErrHandler.
    /// </summary>
    static class ErrHelper
    {
        #region Methods

        /// <summary>
        /// Initialize the stuff to get things rolling
        /// </summary>
        /// <param name="logFile"></param>
        internal static void Init(string logFile)
        {
            // logFile needs a folder part, because the folder from Path.GetDirectoryName is
            // created here when absent.
            if (!Directory.Exists(Path.GetDirectoryName(logFile)))
                Directory.CreateDirectory(Path.GetDirectoryName(logFile));
            // Any existing log is deleted, so each Init call discards earlier entries.
            if (File.Exists(logFile))
                File.Delete(logFile);
            // A throwaway ErrHandler carries the path, so Init never touches a caller's MyXml;
            // setting the internal field directly makes its ErrLogLocation return logFile.
            ErrHandler myErr = new ErrHandler();
            myErr.errorLogLocation = logFile;
            ErrHelper.MyXmlCreateXmlIfXmlIsNull(ref myErr);  //  First Root
            ErrHelper.WriteLog(myErr);  // Add Data
        }
        /// <summary>
        /// A null document or null root raises NullReferenceException, which is caught, and a root
        /// with no child elements is also replaced by a new document with an empty root; a root
        /// that has children is kept as is.
        /// </summary>
        internal static void MyXmlCreateXmlIfXmlIsNull(ref ErrHandler myErr)
        {
            try
            {
                if (!myErr.MyXml.Root.HasElements)
                    myErr.MyXml =
                        new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
                            new XElement("root"));
            }
            catch (NullReferenceException ex)
            {
                myErr.MyXml =
                    new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
                        new XElement("root"));
            }
        }

        /// <summary>
        /// Makes sure the log's folder exists and returns the path when the file exists or the
        /// folder could be made, otherwise the exception message.
        /// </summary>
        internal static string CreateTempDir(ref ErrHandler myErr)
        {
            string myResults;

            // CreateDirectory does no harm when the folder already exists, so a missing file is
            // reason enough to call it.
            if (!File.Exists(myErr.ErrLogLocation))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(myErr.ErrLogLocation));
                    myResults = myErr.ErrLogLocation;
                }
                catch (System.Exception e)
                {
                    myResults = e.Message;
                }
            }
            else
            {
                return myErr.ErrLogLocation;
            }

            return myResults;
        }
        /// <summary>
        /// Adds the current error to MyXml in memory only; nothing is saved here. Entries are
        /// grouped under a record-type element whose ID attribute matches RecordType, created on
        /// first use with DataLocation as its data attribute.
        /// </summary>
        internal static void HandleError(ref ErrHandler myErr)
        {
            try
            {
                try
                { // Just a check to see if there are any errors - Error Handled
                    if (!myErr.MyXml.Root.HasElements)
                    {
                        MyXmlCreateXmlIfXmlIsNull(ref myErr);
                    }
                }
                catch (System.NullReferenceException)
                {
                    MyXmlCreateXmlIfXmlIsNull(ref myErr);
                }
                int recordType = myErr.RecordType;

                // Every existing record-type element needs an ID attribute, or reading its Value
                // throws NullReferenceException. Example: with RecordType 3 and only an element
                // with ID "1" present, the count is 0, so a new element with ID "3" is added to
                // the root.
                if (myErr.MyXml.Descendants(Msg.TagRecordType).Where(r => r.Attribute(Msg.TagID).Value == recordType.ToString()).Count() == 0)
                {
                    myErr.MyXml.Root.Add(new XElement(Msg.TagRecordType,
                        new XAttribute(Msg.TagID, recordType.ToString()),
                        new XAttribute(Msg.TagData, Shared.Common.IsNull(myErr.DataLocation, string.Empty))
                    ));
                }

                // The message and code are trimmed, the error number is stored as text, and the
                // record number is added as a further child after these.
                XElement MyErrorEntry = new XElement(Msg.TagError,
                    new XElement(Msg.TagErrorCategory,
                        Shared.Common.IsNull(myErr.ErrorCategory, string.Empty)),
                    new XElement(Msg.TagErrorNumber,
                        myErr.ErrNumber.ToString()),
                    new XElement(Msg.TagErrMsg,
                        Shared.Common.IsNull(myErr.ErrMsg, string.Empty).Trim()),
                    new XElement(Msg.TagDataCode,
                        Shared.Common.IsNull(myErr.ErrCode, string.Empty).Trim()));
                MyErrorEntry.Add(new XElement(Msg.TagRecordNumber, myErr.RecordNumber));

                // If several record-type elements share the ID, each receives the entry; LINQ to
                // XML copies an element that already has a parent instead of moving it.
                foreach (XElement n in myErr.MyXml.Descendants(Msg.TagRecordType).Where(r => r.Attribute(Msg.TagID).Value == recordType.ToString()))
                {
                    n.Add(MyErrorEntry);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the saved log into MyXml, so whatever MyXml held is replaced by the file's
        /// contents, then files the error and saves. Only a missing file is retried: Init writes an
        /// empty log, the error is filed into the document MyXml held before the load, and WriteLog
        /// writes that over the new file.
        /// </summary>
        internal static string AppendError(ref ErrHandler myErr)
        {
            try
            {
                if (!myErr.MyXml.Root.HasElements)
                {
                    MyXmlCreateXmlIfXmlIsNull(ref myErr);
                }
            }
            catch (NullReferenceException ex)
            {
                MyXmlCreateXmlIfXmlIsNull(ref myErr);
            }

            // Creating the folder before the load means a missing folder surfaces as
            // FileNotFoundException rather than DirectoryNotFoundException, so it reaches the Init
            // fallback.
            CreateTempDir(ref myErr);
            try
            {
                myErr.MyXml = XDocument.Load(myErr.ErrLogLocation);
                HandleError(ref myErr);
                WriteLog(myErr);

                return string.Empty;
            }
            catch (FileNotFoundException ex)
            {
                try
                {
                    Init(myErr.ErrLogLocation);
                    HandleError(ref myErr);
                    WriteLog(myErr);

                    return string.Empty;
                }
                catch (Exception ex1)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same flow as the one-argument overload, but the error is filed only when handleError is
        /// true; with false the log is just reloaded and saved, or created when missing. A call
        /// with one argument binds to the other overload, since C# prefers the candidate that needs
        /// no default arguments.
        /// </summary>
        internal static string AppendError(ref ErrHandler myErr,bool handleError = false)
        {
            try
            {
                if (!myErr.MyXml.Root.HasElements)
                {
                    MyXmlCreateXmlIfXmlIsNull(ref myErr);
                }
            }
            catch (NullReferenceException ex)
            {
                MyXmlCreateXmlIfXmlIsNull(ref myErr);
            }

            CreateTempDir(ref myErr);
            try
            {
                myErr.MyXml = XDocument.Load(myErr.ErrLogLocation);
                if (handleError) HandleError(ref myErr);
                WriteLog(myErr);

                return string.Empty;
            }
            catch (FileNotFoundException ex)
            {
                try
                {
                    Init(myErr.ErrLogLocation);
                    MyXmlCreateXmlIfXmlIsNull(ref myErr);
                    if (handleError) HandleError(ref myErr);
                    WriteLog(myErr);

                    return string.Empty;
                }
                catch (Exception ex1)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends a timestamped message entry under the root of logFile, apart from ErrLogLocation
        /// and record types. Every path ends in a throw, so no Exception is returned: after a
        /// successful save the thrown exception's message is "Success", and other failures are
        /// rethrown.
        /// </summary>
        internal static Exception DebugLogWrite(ref ErrHandler myErr, string msg, string logFile)
        {
            try
            {
                // Only a missing file falls through to building a new document; msg must not be
                // null because it is trimmed.
                myErr.MyXml = XDocument.Load(logFile);
                XElement ele = new XElement(Msg.TagError,
                    new XElement(Msg.TagErrMsg, msg.Trim()),
                    new XElement("Time", DateTime.Now.TimeOfDay.ToString()),
                    new XElement("Date", DateTime.Now.ToString()));
                myErr.MyXml.Root.Add(ele);
                myErr.MyXml.Save(logFile);

                throw new Exception("Success");
            }
            catch (FileNotFoundException)
            {
                try
                {
                    myErr.MyXml = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
                        new XElement("root"));
                    XElement ele = new XElement(Msg.TagError,
                        new XElement(Msg.TagErrMsg, msg.Trim()),
                        new XElement("Time", DateTime.Now.TimeOfDay.ToString()),
                        new XElement("Date", DateTime.Now.ToString()));
                    myErr.MyXml.Root.Add(ele);
                    myErr.MyXml.Save(logFile);

                    throw new Exception("Success");
                }
                catch (Exception exceptiion)
                {
                    throw;
                }
            }
            catch (Exception exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns a copy from Shared.Common.Clone with the new number and message; myErr itself is
        /// neither changed nor reassigned despite the ref.
        /// </summary>
        internal static ErrHandler SetErrStatus(ref ErrHandler myErr, int errNumber, string errMsg)
        {
            ErrHandler innerErr = Shared.Common.Clone(myErr); // No need to change the value in the called go after this method
            innerErr.ErrNumber = errNumber;
            innerErr.ErrMsg = errMsg;

            return innerErr;
        }
        /// <summary>
        /// Saves MyXml to ErrLogLocation, replacing the file. When creating the folder fails,
        /// CreateTempDir returns the exception message instead of the path, and a non-empty message
        /// still lets Save run, whose own exception then propagates.
        /// </summary>
        internal static void WriteLog(ErrHandler myErr)
        {
            string theValue = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(ErrHelper.CreateTempDir(ref myErr)))
                {
                    myErr.MyXml.Save(myErr.ErrLogLocation);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Hands the log path to Process.Start, which opens it with the program associated with the
        /// file; a null or empty path does nothing.
        /// </summary>
        static internal void OpenErrorLog(ErrHandler myErr)
        {
            if (!string.IsNullOrEmpty(myErr.ErrLogLocation))
                System.Diagnostics.Process.Start(myErr.ErrLogLocation);
        }
        /// <summary>
        /// Shows a saved log in a non-modal viewer window. It fails with FileNotFoundException when
        /// the file is absent, DataSetEmptyException when no record-type table was read, and a
        /// plain Exception when that table has no rows; each is logged and rethrown.
        /// </summary>
        static internal void ShowErrorReport(string xmlDataLocation, bool showNonErrors = true)
        {
            Logger.WriteLine("Error Log Location: " + xmlDataLocation + ".", "ShowErrorReport");

            try
            {
                // No point going furthur if data is not present
                if (!File.Exists(xmlDataLocation)) throw new FileNotFoundException("xmlDataLocation", xmlDataLocation.Trim());
                DataSet ds = new DataSet();
                // ReadXml infers one table per repeated element and links nested elements through
                // a parent-child relation and a generated key column; the Msg names used for that
                // relation and key column must match what inference produces.
                ds.ReadXml(xmlDataLocation);
                if (!ds.Tables.Contains(Msg.TagRecordType))
                {
                    throw new DataSetEmptyException(Msg.TagRecordType);
                }
                if (ds.Tables[Msg.TagRecordType].AsEnumerable().Count() == 0)
                {
                    throw new Exception("No data found in error file.  Yet error report was invoked.");
                }

                #region view to show
                // The BindingSource points at the whole DataSet and becomes the report's main data
                // source.
                BindingSource v = new BindingSource();
                v.DataSource = ds;

                // The view table flattens each error together with its parent record type, one row
                // per error; its column order matches the object arrays added below.
                ds.Tables.Add(new DataTable(Msg.TagRecordView));  // Create the View
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagRecordType_ID, typeof(Int32)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagID, typeof(string)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagData, typeof(string)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagRecordNumber, typeof(string)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagErrorCategory, typeof(string)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagErrMsg, typeof(string)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagDataCode, typeof(string)));
                ds.Tables[Msg.TagRecordView].Columns.Add(new DataColumn(Msg.TagErrorNumber, typeof(string)));

                // Example: with showNonErrors false, errors numbered 0 and 1012 under one record
                // type give a single view row, for 1012; with true both rows are added.
                foreach (DataRow dataRowRecord in ds.Tables[Msg.TagRecordType].Rows)       // Populate the View

                    foreach (DataRow item in dataRowRecord.GetChildRows(Msg.TagRecordType_Error))
                    {
                        // Error numbers must fit in a 64-bit value and be numeric, or
                        // Convert.ToInt64 throws.
                        if (showNonErrors || Convert.ToInt64(item[Msg.TagErrorNumber]) != 0)
                            ds.Tables[Msg.TagRecordView].Rows.Add(new object[] {
                                dataRowRecord[Msg.TagRecordType_ID],
                                dataRowRecord[Msg.TagID],
                                dataRowRecord[Msg.TagData],
                                item[Msg.TagRecordNumber],
                                item[Msg.TagErrorCategory],
                                item[Msg.TagErrMsg],
                                item[Msg.TagDataCode],
                                item[Msg.TagErrorNumber]
                                 });
                    }
                #endregion

                // The layout comes from an embedded RDLC resource processed locally; the data
                // source names registered below must match the dataset names that layout uses.
                DravonixReportViewer frm = new PAL.DravonixReportViewer();
                frm.reportViewer1.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;
                frm.reportViewer1.LocalReport.ReportEmbeddedResource = "TWO.ErrHandler.RAL.XmlErrorLog.rdlc";

                Microsoft.Reporting.WinForms.ReportDataSource rds;
                rds = new Microsoft.Reporting.WinForms.ReportDataSource(Msg.TagXmlErrorDataSet, v);
                // Clearing first leaves exactly the four sources added here.
                frm.reportViewer1.LocalReport.DataSources.Clear();
                frm.reportViewer1.LocalReport.DataSources.Add(rds);
                frm.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Msg.TagError, ds.Tables[Msg.TagError]));
                frm.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Msg.TagRecordType, ds.Tables[Msg.TagRecordType]));
                frm.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Msg.TagRecordView, ds.Tables[Msg.TagRecordView]));

                frm.reportViewer1.RefreshReport();

                // Show returns at once, so the viewer stays open after this method ends.
                frm.Show();

            }
            catch (DataSetEmptyException ex)
            {
                // Rethrown unchanged so GPShowErrorReport can turn it into an information message.
                Logger.WriteLineException(ex, "ShowErrorReport");

                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ShowErrorReport");

                throw;
            }
        }



        #endregion
    }
}
