using System;
using System.Linq;
using System.Reflection;
using ECR.Common.Descriptor;
using ECR.DataModel.Controllers;
using ECR.DataModel.Models;
using EvtaNex;
using EvtaNex.ErrHandler;
using EvtaNex.Logging;
using EvtaNex.Sql;

namespace ECRViewer2018.BAL
{
    /// <summary>
    /// Reads an e-mail message template (SY04901) of the company database into MessageClass.
    /// </summary>
    public class MessageHelper2018
    {
        public IConnection ConnClass { get; set; }

        /// <summary>Card the message is for (the report layout's EmailCardID).</summary>
        public string ControlID { get; set; }

        /// <summary>Dictionary (product) the message template belongs to.</summary>
        public int DictID { get; set; }

        public bool OpenDoc { get; set; }

        public MessageClass MessageClass { get; private set; }

        /// <summary>
        /// Fills MessageClass from the template with the given ID and this DictID. Returns
        /// MessagesClassNull when there is no such template, GetMessageFailed on an error, else 0.
        /// To stays null: the template holds no recipients.
        /// </summary>
        public ErrHandler GetMessage(string messageID)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                MessageClass = null;
                using (var sqlConn = SqlHelper.CreateSqlConnection(ConnClass, true))
                {
                    var template = EmailMessagesSETP.Get(ConnClass, sqlConn, messageID)
                        .FirstOrDefault(r => r.EmailDictionaryID == DictID);
                    if (template == null)
                        return new ErrHandler(ErrorNumbers.MessagesClassNull, ErrorNumbers.GetErrorMessage(ErrorNumbers.MessagesClassNull));

                    MessageClass = new MessageClass
                    {
                        To = null,
                        From = template.EmailMessageFrom,
                        ReplyTo = template.EmailReplyToAddress,
                        Subject = template.EmailMessageSubject,
                        Body = template.EmailMessageBody,
                        DocumentID = template.EmailDocumentID,
                        SeriesID = template.EmailSeriesID,
                        EmailSource = ControlID
                    };
                }
                return new ErrHandler(0, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                return new ErrHandler(ErrorNumbers.GetMessageFailed, ex.Message);
            }
        }
    }
}
