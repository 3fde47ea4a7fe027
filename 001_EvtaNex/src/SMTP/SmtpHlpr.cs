/*
 * Sends one mail message built from an ISmtp: the sender, the To, CC and BCC lists and any
 * existing files as attachments. It goes through an SmtpClient with the configured server, port
 * and SSL flag, with credentials only when a user is set. After a successful send the files are
 * deleted on request. Any failure inside the send is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using EvtaNex.Authentication;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.SMTP
{
    /// <summary>
    /// Sends mail through System.Net.Mail with the server, credentials and addresses of an ISmtp.
    /// </summary>
    public static class SmtpHlpr
    {
        /// <summary>
        /// Sends body with the files attached; the attached files are deleted after a successful
        /// send when deleteAfterSend is set.
        /// </summary>
        public static void SendMail(ISmtp smtp, List<string> files, MailPriority priority, string body, bool deleteAfterSend, string subject)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            // This check sits outside the try, so a null smtp is thrown without being logged as a
            // send failure.
            if (smtp == null) throw new ArgumentNullException(nameof(smtp));

            try
            {
                // A null or malformed SentFrom makes MailAddress throw, which is logged and
                // rethrown.
                using (var message = new MailMessage { From = new MailAddress(smtp.SentFrom), Subject = subject ?? string.Empty, Body = body ?? string.Empty, Priority = priority })
                {
                    // Null address collections count as empty.
                    foreach (var address in smtp.SendToAddresses ?? new MailAddressCollection()) message.To.Add(address);
                    foreach (var address in smtp.CCToAddresses ?? new MailAddressCollection()) message.CC.Add(address);
                    foreach (var address in smtp.BCToAddresses ?? new MailAddressCollection()) message.Bcc.Add(address);

                    // Listed files that do not exist are skipped rather than failing the send.
                    foreach (var file in (files ?? new List<string>()).Where(File.Exists)) message.Attachments.Add(new Attachment(file));

                    using (var client = new SmtpClient(smtp.Server, smtp.Port) { EnableSsl = smtp.EnableSSL })
                    {
                        // Without a user no credentials are set; with a user but no password, an
                        // empty password is sent.
                        if (!string.IsNullOrEmpty(smtp.User))
                        {
                            client.Credentials = new NetworkCredential(smtp.User, smtp.Password == null ? string.Empty : smtp.Password.ConvertToUnsecureString());
                        }

                        client.Send(message);
                    }
                }

                // This runs only after the using blocks have disposed the message and its
                // attachments, which releases the files. A failed send throws before this point,
                // so the files are kept.
                if (deleteAfterSend && files != null)
                {
                    foreach (var file in files.Where(File.Exists)) File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                // Nothing is retried; the caller receives the original exception.
                SeriLogLogging.WriteLineException(ex, "SendMail");
                throw;
            }
        }
    }
}
