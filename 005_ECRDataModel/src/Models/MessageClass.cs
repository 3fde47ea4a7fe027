/*
 * Holds one email to send: connection, addresses, subject and body, the series and document IDs,
 * and the email source text. The constructor logs its start and sets defaults.
 */
namespace ECR.DataModel.Models
{
    using System;
    using System.Reflection;
    using EvtaNex;
    using EvtaNex.Common.Descriptor;
    using EvtaNex.Logging;

    public class MessageClass
    {
        public Connection ConnClass { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string ReplyTo { get; set; }
        public string Body { get; set; }
        public string Subject { get; set; }
        public int DocumentID { get; set; }
        public int SeriesID { get; set; }
        public string EmailSource { get; set; }

        public MessageClass()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), ".ctor");

            try
            {
                // All text fields start as empty strings rather than null; ConnClass stays null
                // and both IDs stay zero until assigned.
                this.To = string.Empty;
                this.From = string.Empty;
                this.ReplyTo = string.Empty;
                this.Body = string.Empty;
                this.Subject = string.Empty;
                this.EmailSource = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }
    }
}
