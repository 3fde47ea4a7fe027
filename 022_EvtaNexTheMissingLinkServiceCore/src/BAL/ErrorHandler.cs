/*
 * Turns processing failures into per-file XML error logs in the error-log folder, and sends
 * notification mail through the SMTP helper. The two SendFile overloads differ only in whether
 * processing bundles go into the ProcessingErrors record. Each input path gets its own log, named
 * from the file name and written in append mode with namespaces stripped. Every method logs its
 * entry, and any failure inside its try is logged and then rethrown, so callers still see the
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.SMTP;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Service.DataModel.Models;
using EvtaNex.Xml;
using ISmtp = EvtaNex.InterFaces.ISmtp;

namespace EvtaNex.TheMissingLink.Service.Core.BAL
{
    public static class ErrorHandler
    {
        /// <summary>
        /// The argument checks run before the try, so a null folder set or file list throws
        /// ArgumentNullException without reaching the exception logger. errorMessage,
        /// processingBundles and failDate are passed through as given.
        /// </summary>
        public static void SendFile(IProcessingFolders processingFolders, List<string> files, string errorMessage,
            IList<IProcessingBundle> processingBundles, DateTime? failDate)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}" + 
                $"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            if (processingFolders == null) throw new ArgumentNullException("processingFolders");
            if (files == null) throw new ArgumentNullException("files");
            try
            {
                // An empty list writes nothing. If one file fails, the logs for earlier files stay
                // written and the remaining files are skipped.
                foreach (var file in files)
                {
                    // Only the file name is kept, so C:\in\orders.xml gives ErrorLog_orders.xml.
                    // Same-named inputs from different directories therefore share a base name
                    // before GetNextFileName is applied.
                    string fileName = "ErrorLog_" + Path.GetFileName(file);
                    string destination = EvtaNex.Shared.Common.GetNextFileName(Path.Combine(processingFolders.ErrorLogFolder.Location, fileName));
                    XElement xml = ProcessingErrors.GetElement(new ProcessingErrors(file, errorMessage, processingBundles, failDate));
                    using (ErrorLogWriter fileU = new ErrorLogWriter(destination))
                    {
                        // The using block disposes the writer after each file is written.
                        fileU.Write(xml.RemoveAllNamespaces(), FileMode.Append);
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "SendFile");
                throw;
            }
        }

        /// <summary>
        /// This follows the same flow as the overload above, but builds the ProcessingErrors record
        /// without processing bundles.
        /// </summary>
        public static void SendFile(IProcessingFolders processingFolders, List<string> files, string errorMessage, DateTime? failDate)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}" +
                $"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            if (processingFolders == null) throw new ArgumentNullException("processingFolders");
            if (files == null) throw new ArgumentNullException("files");
            try
            {
                foreach (var file in files)
                {
                    string fileName = "ErrorLog_" + Path.GetFileName(file);
                    string destination = EvtaNex.Shared.Common.GetNextFileName(Path.Combine(processingFolders.ErrorLogFolder.Location, fileName));
                    XElement xml = ProcessingErrors.GetElement(new ProcessingErrors(file, errorMessage, failDate));
                    using (ErrorLogWriter fileU = new ErrorLogWriter(destination))
                    {
                        fileU.Write(xml.RemoveAllNamespaces(), FileMode.Append);
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "SendFile");
                throw;
            }
        }

        public static void SendMail(ISmtp smtp, string body, string subject, List<string> files, MailPriority priority, bool deleteAfterSend = false)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}" +
                $"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            SeriLogLogging.WriteLine("ImportType Smtp:\r\n " + smtp);
            try
            {
                // With no attachment list there is nothing to delete, so the flag is cleared
                // before the helper sees it.
                if (files == null) deleteAfterSend = false;
                SmtpHlpr.SendMail(smtp, files, priority, body, deleteAfterSend, subject);
                SeriLogLogging.WriteLine("Sent Email Success");
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged as text, then the exception is rethrown
                // unchanged.
                SeriLogLogging.WriteLine(string.Format("Email Error {0} \r\nStack Trace {1}", ex.Message, ex.StackTrace));
                throw;
            }
        }
    }
}
