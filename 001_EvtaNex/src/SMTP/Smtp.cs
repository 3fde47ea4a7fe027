/*
 * Holds SMTP connection settings and three recipient lists, and reads them from XML. DeSerialize
 * copies the incoming element and removes the address-list elements from the copy. It runs the
 * shared attribute-driven deserializer on what remains, then reads server, user, SSL flag and
 * sender directly from the original element. Last, it fills the recipient collections through
 * DeSerializeAddresses. SeparateAddresses builds a collection from a delimited string, and Dispose
 * leaves the collections null and the password cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;
using EvtaNex.Xml;

using Object = System.Object;


// ReSharper disable once CheckNamespace
namespace EvtaNex.SMTP
{
    [XDravonixCustomSerialize("")]
    [XmlRoot("SmtpConnectionInfo")]
    public partial class Smtp : 
        ISmtp, 
        ICloneable,
        IXDravonixSerializable,
        IXmlSerializable,
        IXDravonixCustomSerializable

    {
        #region Public Properties

        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(MailAddressCollection), "BlindCopyEmailAddresses")]
        public MailAddressCollection BCToAddresses { get; set; }

        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(MailAddressCollection), "CarbonCopyEmailAddresses")]
        public MailAddressCollection CCToAddresses { get; set; }

        [XDravonixSerialize("EnableSSL")]
        public bool EnableSSL { get; set; }

        /// <summary>
        /// Clone hands this same SecureString instance to the copy, so disposing either object
        /// clears the password of both.
        /// </summary>
        [XDravonixSerialize("Password")]
        public SecureString Password { get; set; }

        [XDravonixSerialize("Port")]
        public int Port { get; set; }

        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(MailAddressCollection), "SendToEmailAddresses")]
        public MailAddressCollection SendToAddresses { get; set; }

        [XDravonixSerialize("SentFromEmailAddress")]
        public string SentFrom { get; set; }

        [XDravonixSerialize("SmtpServer")]
        public string Server { get; set; }

        [XDravonixSerialize("UserID")]
        public string User { get; set; }
#endregion
        #region Public Constructors
        /// <summary>
        /// Starts with empty collections so DeSerializeAddresses can call Add without null checks;
        /// Dispose sets them back to null.
        /// </summary>
        public Smtp()
        {
            SendToAddresses = new MailAddressCollection();
            CCToAddresses = new MailAddressCollection();
            BCToAddresses = new MailAddressCollection();
        }
        #endregion

        #region Public Methods

        public static MailAddressCollection SeparateAddresses(string addresses, char delimiter = ';')
        {
            var mailAddresses = new MailAddressCollection();

            // Null or empty input yields an empty collection, never null.
            if (string.IsNullOrEmpty(addresses)) return mailAddresses;

            if (addresses.IndexOf(delimiter) > 0)
            {
                var fields = addresses.Split(delimiter);

                foreach (var field in fields.Where(f => !string.IsNullOrWhiteSpace(f)))
                    mailAddresses.Add(field.Trim());
            }
            else
            {
                mailAddresses.Add(addresses.Trim());
            }
            return mailAddresses;
        }
        #endregion

        #region ICloneable Implementation

        /// <inheritdoc />
        public object Clone()
        {
            // Shallow copy: the three collections and the password are shared references, so
            // adding an address through the clone also changes the original.
            return new Smtp
            {
                BCToAddresses = BCToAddresses,

                CCToAddresses = CCToAddresses,

                EnableSSL = EnableSSL,

                Password = Password,

                Port = Port,

                SendToAddresses = SendToAddresses,

                SentFrom = SentFrom,

                Server = Server,

                User = User
            };
        }

        #endregion

        #region ISerialize Implementation

        /// <inheritdoc />
        public virtual void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            try
            {
                SeriLogLogging.WriteLine("Start ==>Running Custom Processing Deserilizer");
                
                try
                {
                    // Works on a copy so removing the address lists does not alter the caller's
                    // element, which is read again below.
                    var xData = new XElement(xml);

                    // The address lists are taken out before the generic pass and filled later by
                    // DeSerializeAddresses from the original element.
                    xData.Elements(Messages.TagsSmtpSendToAddresses).Remove();

                    xData.Elements(Messages.TagsSmtpBlindCopyEmailAddresses).Remove();

                    xData.Elements(Messages.TagsSmtpCarbonCopyEmailAddresses).Remove();

                    // Any failure in this generic pass is swallowed and logged only under extended
                    // debug, so the explicit reads below still run.
                    Serialization.Common.Deserialize<IXDravonixSerializable>(this, xData, false, true);
                }
                catch (Exception ex)
                {
                    if (SeriLogLogging.ExtendedDebug) SeriLogLogging.WriteLineException(ex, "Execution will Continue.");
                }
                
                // These four values are read from the original element whenever present,
                // overriding the generic pass. Port and Password are not read here, so only the
                // generic pass can set them.
                if(!xml.IsNull(Messages.TagsSmtpServer)) Server = xml.Element(Messages.TagsSmtpServer).Value;

                if (!xml.IsNull(Messages.TagsSmtpUserID)) User = xml.Element(Messages.TagsSmtpUserID).Value;

                if (!xml.IsNull(Messages.TagsSmtpEnableSSL)) EnableSSL = xml.Element(Messages.TagsSmtpEnableSSL).Value.ToBool();

                if (!xml.IsNull(Messages.TagsSmtpFromAddress)) SentFrom = xml.Element(Messages.TagsSmtpFromAddress).Value;

                // Addresses are appended to the existing collections, so deserializing twice into
                // one instance duplicates them.
                DeSerializeAddresses(xml);

                SeriLogLogging.WriteLine("End ==>Running Custom Processing Deserilizer");

                // Set only when every step above succeeded; every failure path rethrows instead.
                invoked = true;
            }
            catch (Exceptions.SerializationExceptoin e)
            {

                // Both branches rethrow, but only critical serialization exceptions are logged
                // here.
                if (e.Critical)
                {

                    SeriLogLogging.WriteLineException(e, "DeSerialize");
                    throw;
                }
                throw;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "DeSerialize");
                
                throw;
            }
        }
        [ExtendedDebug(true, false)]
        public virtual void DeSerializeAddresses(XElement xml)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");


            try
            {
                // Only the first element with each tag is used; a missing tag gives null, which
                // the overload treats as nothing to add.
                DeSerializeAddresses(xml.Elements(Messages.TagsSmtpSendToAddresses) .FirstOrDefault(), Common.Descriptor.EmailAddressTypes.SendTo);
                
                DeSerializeAddresses(xml.Elements(Messages.TagsSmtpCarbonCopyEmailAddresses).FirstOrDefault(), Common.Descriptor.EmailAddressTypes.CarbonCopy);
                
                DeSerializeAddresses(xml.Elements(Messages.TagsSmtpBlindCopyEmailAddresses).FirstOrDefault(), Common.Descriptor.EmailAddressTypes.BlindCopy);

            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "DeSerializeAddresses");
                throw;
            }
        }
        [ExtendedDebug(true, false)]
        public virtual void DeSerializeAddresses(XElement xml, Common.Descriptor.EmailAddressTypes addressType)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            try
            {
                // A missing list leaves the matching collection unchanged.
                if(xml == null) return;
                foreach (var xmlElement in xml?.Elements())
                {

                    // Each child must contain an Address element, and children without one are
                    // skipped. SentFrom adds nothing, and any other address type is routed to the
                    // send-to list.
                    switch (addressType)
                    {
                        case Common.Descriptor.EmailAddressTypes.SendTo:
                            if (!xmlElement.IsNull(Messages.TagsAddress, TagTypes.Element)) SendToAddresses.Add(xmlElement.Element(Messages.TagsAddress).Value);
                            break;
                        case Common.Descriptor.EmailAddressTypes.CarbonCopy:
                            if (!xmlElement.IsNull(Messages.TagsAddress, TagTypes.Element)) CCToAddresses.Add(xmlElement.Element(Messages.TagsAddress).Value);
                            break;
                        case Common.Descriptor.EmailAddressTypes.BlindCopy:
                            if (!xmlElement.IsNull(Messages.TagsAddress, TagTypes.Element)) BCToAddresses.Add(xmlElement.Element(Messages.TagsAddress).Value);
                            break;
                        case Common.Descriptor.EmailAddressTypes.SentFrom:
                            break;
                        default:
                            if (!xmlElement.IsNull(Messages.TagsAddress, TagTypes.Element)) SendToAddresses.Add(xmlElement.Element(Messages.TagsAddress).Value);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "DeSerializeAddresses");
                throw;
            }
            
        }
#endregion
        #region Implementation of IDisposable

        /// <summary>
        /// Does not suppress finalization, so the finalizer still runs later and returns at once
        /// through Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion


        #region IXmlSerializable Implementation

        /// <inheritdoc />
        public void ReadXml(System.Xml.XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // Delegates to the shared helper typed on ISmtp, unlike DeSerialize, which uses
                // IXDravonixSerializable and its own address handling.
                Serialization.Common.ReadXml<ISmtp>(this, reader);

            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ReadXml");
                throw;
            }
        }

        public override string ToString()
        {
            var str = $"{GetType().Name.Trim()}:\r\n";

            // Lists every public property by reflection, one tab-indented line each, with nulls
            // shown as empty text. The password appears only as its type name, since SecureString
            // does not override ToString.
            foreach (var p in GetType().GetProperties()) str += $"\t{p.Name.Trim()} - {p.GetValue(this, null) ?? string.Empty}\r\n";

            return str;
        }

        #endregion



        protected virtual void Dispose(bool disposing)
        {
            // The finalizer path does nothing, because other managed objects may already be
            // finalized by then.
            if (!disposing) return;
            SendToAddresses = null;
            CCToAddresses = null;
            BCToAddresses = null;
            // Null-conditional because Password is never set by the constructor.
            Password?.Clear();
        }

        ~Smtp()
        {
            Dispose(false);
        }
    }
}
