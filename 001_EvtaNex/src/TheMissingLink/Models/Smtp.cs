namespace EvtaNex.TheMissingLink.Models
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using EvtaNex.Attributes;

    using Exceptions;

    using Logging.SeriLog;

    using Serialization;

    using Shared;

    using TheMissingLink.InterFaces;

    using Common.Descriptor;
    using Xml;


    /// <summary>
    /// Summary description for Smtp
    /// </summary>
    [XDravonixCustomSerialize("")]
    [XmlRoot("SmtpConnectionInfo")]
    public class Smtp : SMTP.Smtp, ISmtp
    {
        #region ISmtp
        /// <summary>
        /// Gets or sets a value indicating whether active.
        /// </summary>
        /// <value>True, if active; otherwise, false.</value>
        [XDravonixSerialize("Active")]
        public bool Active
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to send a Negative Confirmation email.
        /// </summary>
        /// <value>True in order to send a Negative Confirmation email; otherwise, false.</value>
        [XDravonixSerialize("SendNegativeConfirmation")]
        public bool SendNegativeConfirmation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to send a Positive Confirmation email.
        /// </summary>
        /// <value>True in order to send a Positive Confirmation email; otherwise, false.</value>
        [XDravonixSerialize("SendPositiveConfirmation")]
        public bool SendPositiveConfirmation
        {
            get;
            set;
        }
        #endregion

        #region Property constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Smtp"/> class.
        /// </summary>
        public Smtp()
        {
        }

        /// <summary>
        /// Implements the Smtp member of the interface.
        /// </summary>
        void ISmtp.Smtp()
        {
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public object Clone()
        {
            try
            {
                //Create an instance of the desired object.
                Type objType = this.GetType();
                // The runtime type is used so derived settings clone as their own type.
                ISmtp dstObj = (ISmtp)Shared.Common.GetInstance(objType);

                //Shallow copy any settings.
                dstObj.Active = this.Active;
                dstObj.SendNegativeConfirmation = this.SendNegativeConfirmation;
                dstObj.SendPositiveConfirmation = this.SendPositiveConfirmation;

                //Shallow copy the Smtp settings to clone the addresses.
                Shared.Common.ForEach<System.Net.Mail.MailAddress>(this.BCToAddresses, a => dstObj.BCToAddresses.Add(a));
                Shared.Common.ForEach<System.Net.Mail.MailAddress>(this.CCToAddresses, a => dstObj.CCToAddresses.Add(a));
                Shared.Common.ForEach<System.Net.Mail.MailAddress>(this.SendToAddresses, a => dstObj.SendToAddresses.Add(a));
                dstObj.EnableSSL = this.EnableSSL;
                dstObj.Password = this.Password;
                dstObj.Port = this.Port;
                dstObj.SentFrom = this.SentFrom;
                dstObj.Server = this.Server;
                dstObj.User = this.User;

                return dstObj;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                // Unlike the other models, the original exception is rethrown here rather than
                // wrapped in CloneException.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Copy from.
        /// </summary>
        /// <param name="smtp">The smtp object to copy from.</param>
        /// <returns>Type: ISmtp<br />
        /// The ISmtp.</returns>
        public ISmtp CopyFrom(EvtaNex.InterFaces.ISmtp smtp)
        {
            // The confirmation flags come from this instance while the connection settings come
            // from smtp, so the result mixes both sources.
            ISmtp dstSmtp = (ISmtp)Shared.Common.GetInstance(this.GetType());

            //Copy any settings.
            dstSmtp.Active = this.Active;
            dstSmtp.SendNegativeConfirmation = this.SendNegativeConfirmation;
            dstSmtp.SendPositiveConfirmation = this.SendPositiveConfirmation;

            //Copy the Smtp settings.
            dstSmtp.BCToAddresses = smtp.BCToAddresses;
            dstSmtp.CCToAddresses = smtp.CCToAddresses;
            dstSmtp.EnableSSL = smtp.EnableSSL;
            dstSmtp.Password = smtp.Password;
            dstSmtp.Port = smtp.Port;
            dstSmtp.SendToAddresses = smtp.SendToAddresses;
            dstSmtp.SentFrom = smtp.SentFrom;
            dstSmtp.Server = smtp.Server;
            dstSmtp.User = smtp.User;

            return dstSmtp;
        }

        /// <summary>
        /// Copy a Smtp object to an ISmtp object.
        /// </summary>
        /// <param name="smtp">Type: ISmtp<br />
        /// Smpt object to copy to.</param>
        /// <returns>Type: ISmtp<br />
        /// The ISmtp.</returns>
        public EvtaNex.InterFaces.ISmtp CopyTo(EvtaNex.InterFaces.ISmtp smtp)
        {
            // Addresses are appended to what smtp already holds, so calling this twice leaves
            // duplicates.
            Shared.Common.ForEach<System.Net.Mail.MailAddress>(this.BCToAddresses, a => smtp.BCToAddresses.Add(a));
            Shared.Common.ForEach<System.Net.Mail.MailAddress>(this.CCToAddresses, a => smtp.CCToAddresses.Add(a));
            Shared.Common.ForEach<System.Net.Mail.MailAddress>(this.SendToAddresses, a => smtp.SendToAddresses.Add(a));
            smtp.EnableSSL = this.EnableSSL;
            smtp.Password = this.Password;
            smtp.Port = this.Port;
            smtp.SentFrom = this.SentFrom;
            smtp.Server = this.Server;
            smtp.User = this.User;

            return smtp;
        }

        #region ICustomSerializable
        /// <summary>
        /// Deserialize XML to an object.
        /// </summary>
        /// <param name="xml">Type: System Xml Linq X element<br />
        /// The XML.</param>
        /// <param name="invoked">Type: bool<br />
        /// The invoked.</param>
        [ExtendedDebug]
        public virtual void DeSerialize(XElement xml, out bool invoked)
        {
            try
            {
                // The base class reads the connection settings first; its invoked flag is ignored,
                // and this method reports success on its own.
                base.DeSerialize(xml, out bool baseInvoked);

                if (!xml.IsNull(Messages.TagsSmtpSendNegativeConfirmation))
                {
                    // The confirmation flags are read from child elements and stay unchanged when
                    // a tag is missing.
                    this.SendNegativeConfirmation = xml.Element(Messages.TagsSmtpSendNegativeConfirmation).Value.ToBool();
                }

                if (!xml.IsNull(Messages.TagsSmtpSendPositiveConfirmation))
                {
                    this.SendPositiveConfirmation = xml.Element(Messages.TagsSmtpSendPositiveConfirmation).Value.ToBool();
                }

                invoked = true;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <returns>XmlSchema.</returns>
        public new XmlSchema GetSchema()
        {
            return base.GetSchema();
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">Type: System xml xml reader<br />
        /// The reader.</param>
        [ExtendedDebug]
        public void ReadXml(XmlReader reader)
        {

            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                Serialization.Common.ReadXml<ISmtp>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }

        /// <summary>
        /// Serialize an object to XML.
        /// </summary>
        /// <returns>Type: System Xml Linq X element<br />
        /// The XML.</returns>
        [ExtendedDebug]
        public XElement Serialize()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // All properties are nested in a single element named by the type, placed under
                // the root.
                XElement xElement = new XElement(Messages.Root);

                // Add Properties of current class to XML
                xElement.Add(serializeProperties(this));

                return xElement;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }

            // Writes each property of an object as an element, descending into non-empty collections.
            XElement serializeProperties(object obj)
            {
                XElement element = new XElement(obj.GetType().Name);

                foreach (PropertyInfo property in obj.GetType().GetProperties())
                {
                    // Indexers are skipped because GetValue needs index arguments for them.
                    if (property.GetIndexParameters().Length != 0)
                    {
                        continue;
                    }

                    // A null property is written as empty text and is never descended into.
                    object value = property.GetValue(obj) ?? string.Empty;

                    element.Add(new XElement(property.Name, value.ToString() ?? string.Empty));

                    // Only non-empty collections that have public properties are descended into,
                    // and the nested element holds the collection's own properties, not its items.
                    if (value.GetType().GetProperties().Length != 0 && value is ICollection collection && collection.Count != 0)
                    {
                        element.Add(serializeProperties(value));
                    }
                }

                return element;
            }
        }
        #endregion
        
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string retVal = string.Empty;

            // Server and Port appear twice in this text; the address lists are added after it, one
            // address per line.
            retVal = $"Smtp:\r\n\tActive: {this.Active}\r\n\tSendNegativeConfirmation: {this.SendNegativeConfirmation}\r\n\tSendPositiveConfirmation: {this.SendPositiveConfirmation}" +
                $"\r\n\tUser: {User}\r\n\tServer: {Server}\r\n\tPort: {Port}" + $"\r\n\tEnableSSL: {this.EnableSSL}\r\n\tServer: {this.Server}\r\n\tPort: {this.Port}\r\n\tSent From: {this.SentFrom}\r\n\tSendToAddresses:";

            foreach (System.Net.Mail.MailAddress addr in this.SendToAddresses)
            {
                retVal += $"\r\n\t\t{addr.Address.ToString()}";
            }

            retVal += "\r\n\tCCToAddresses:";

            foreach (System.Net.Mail.MailAddress addr in this.CCToAddresses)
            {
                retVal += $"\r\n\t\t{addr.Address.ToString()}";
            }

            retVal += "\r\n\tBCToAddress:";
            foreach (System.Net.Mail.MailAddress addr in this.BCToAddresses)
            {
                retVal += $"\r\n\t\t{addr.Address.ToString()}";
            }

            return retVal;
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">Type: System xml xml writer<br />
        /// The writer.</param>
        [ExtendedDebug]
        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                XDocument xDoc = Serialization.Common.SerializeDravonixSerilizableObject(this);

                // The root is written raw and unescaped, so the serializer's output must already
                // be well-formed XML.
                writer.WriteRaw(xDoc.Root.ToString());
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }
    }
}
