/*
 * Serialize turns the mail settings into one XElement: server, port, user, SSL flag and sender,
 * then three address lists for To, CC and BCC. WriteXml implements IXmlSerializable by writing
 * that element's children into the serializer's root. Both log their start, and log and rethrow
 * any exception.
 */
using System;
using System.Net.Mail;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;

// ReSharper disable once CheckNamespace
namespace EvtaNex.SMTP
{
    /// <summary>
    /// Writing half of Smtp: the XML that DeSerialize reads back.
    /// </summary>
    public partial class Smtp
    {
        #region ISerialize Implementation

        /// <inheritdoc />
        /// <remarks>The password is not written.</remarks>
        public virtual XElement Serialize()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            try
            {
                // Null texts become empty elements, so every tag is always present. Port and
                // EnableSSL are formatted by XElement as XML values, for example true as "true".
                return new XElement(Messages.TagsSmtp,
                    new XElement(Messages.TagsSmtpServer, Server ?? string.Empty),
                    new XElement(Messages.TagsSmtpPort, Port),
                    new XElement(Messages.TagsSmtpUserID, User ?? string.Empty),
                    new XElement(Messages.TagsSmtpEnableSSL, EnableSSL),
                    new XElement(Messages.TagsSmtpFromAddress, SentFrom ?? string.Empty),
                    SerializeAddresses(Messages.TagsSmtpSendToAddresses, Messages.TagsSmtpSentToaddress, SendToAddresses),
                    SerializeAddresses(Messages.TagsSmtpCarbonCopyEmailAddresses, Messages.TagsSmtpCarbonCopyEmailAddress, CCToAddresses),
                    SerializeAddresses(Messages.TagsSmtpBlindCopyEmailAddresses, Messages.TagsSmtpBlindCopyEmailAddress, BCToAddresses));
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the caller still sees the failure.
                SeriLogLogging.WriteLineException(ex, "Serialize");
                throw;
            }
        }

        /// <summary>
        /// Each address becomes an item element that wraps a TagsAddress element holding only
        /// address.Address, so display names are not written. For example, two recipients give a
        /// list element with two items.
        /// </summary>
        private static XElement SerializeAddresses(string listTag, string itemTag, MailAddressCollection addresses)
        {
            var xList = new XElement(listTag);

            // A null collection still gives an empty list element, so the list tag is always
            // written.
            if (addresses == null) return xList;

            foreach (var address in addresses)
                xList.Add(new XElement(itemTag, new XElement(Messages.TagsAddress, address.Address)));

            return xList;
        }

        #endregion

        #region IXmlSerializable Implementation

        /// <inheritdoc />
        public XmlSchema GetSchema()
        {
            // Null is the usual return for IXmlSerializable.GetSchema.
            return null;
        }

        /// <inheritdoc />
        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // The serializer has written the root element already; only its content is written.
                foreach (var xElement in Serialize().Elements())
                    xElement.WriteTo(writer);
            }
            catch (Exception ex)
            {
                // The failure is logged here and rethrown to the XmlSerializer that called
                // WriteXml.
                SeriLogLogging.WriteLineException(ex, "WriteXml");
                throw;
            }
        }

        #endregion
    }
}
