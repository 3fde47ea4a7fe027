/*
 * Carries the settings for sending a report by email: subject, message, recipient lists, sender
 * and reply-to, client type, product, behaviour flags and the values used in file name
 * replacement. The constructor logs its start and fills defaults. ToString renders the properties
 * through the shared PropertiesToString helper.
 */
namespace ECR.DataModel.Models
{
    using ECR.Common.Descriptor;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using EvtaNex.Common.Descriptor;
    using EvtaNex.Logging;
    using EvtaNex.Shared;
    using Messages = EvtaNex.Common.Descriptor.Messages;

    public class EmailOptions
    {
        public string EmailSubject { get; set; }
        public string EmailMessage { get; set; }
        public string EmailRecipients { get; set; }
        public string EmailCCRecipients { get; set; }
        public string EmailBCRecipients { get; set; }
        public string EmailSentFrom { get; set; }
        public string EmailReplyTo { get; set; }
        public EmailClientTypes EmailClient { get; set; }
        public string EmailSendLogLocation { get; set; }
        [Description("Batch number value to be used in filename variable relacement")]
        public string BatchNumber { get; set; }
        [Description("Control number value to be used in filename variable relacement")]
        public string ControlID { get; set; }
        [Description("Document number value to be used in filename variable relacement")]
        public string DocumentID { get; set; }
        public ProductNameTypes ProductID { get; set; }
        public bool AutoSendEmail { get; set; }
        public bool SaveToFile { get; set; }
        public bool SaveEmailAsDraft { get; set; }
        public bool DeleteFileOnExit { get; set; }
        public bool DebugFakeSend { get; set; }

        /// <summary>
        /// Marked obsolete with error set to true, so any code that reads or writes it fails to
        /// compile; EmailSendLogLocation takes its place.
        /// </summary>
        [Obsolete("Use the EmailSendLogLocation instead", true)]
        public string EmailLogLocation { get; set; }

        public EmailOptions()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), ".ctor");

            try
            {
                // Defaults the send log to a fixed file name in the temp folder, e.g. a temp path
                // of C:\Temp\ gives C:\Temp\CommandLineCrystalSendMail.Log.
                this.EmailSendLogLocation = Path.Combine(Path.GetTempPath(), "CommandLineCrystalSendMail.Log");
                // These text values start empty rather than null; the recipient, CC, BCC and
                // sender strings are left null and every flag false.
                this.BatchNumber = string.Empty;
                this.DocumentID = string.Empty;
                this.ControlID = string.Empty;
                this.EmailSubject = string.Empty;
                this.EmailMessage = string.Empty;
                this.EmailReplyTo = string.Empty;
            }
            catch (Exception ex)
            {
                // Any failure is logged and then rethrown with its original stack trace.
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }
        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
