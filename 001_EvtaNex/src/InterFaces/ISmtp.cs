/*
 * SMTP settings for sending mail: server, port, SSL switch, user, SecureString password, sender,
 * and To, CC and BCC address collections. It is cloneable and declares three serialization routes:
 * XDravonix attributes, IXmlSerializable, and the custom Serialize and DeSerialize pair from
 * IXDravonixCustomSerializable.
 */
using System;
using System.Net.Mail;
using System.Security;
using System.Xml.Serialization;
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    /// <summary>
    /// Has both attribute-driven and custom serialization contracts; see
    /// IXDravonixCustomSerializable.
    /// </summary>
    public interface ISmtp : ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {

        #region Properties

        [XDravonixSerialize]
        MailAddressCollection BCToAddresses { get; set; }

        [XDravonixSerialize]
        MailAddressCollection CCToAddresses { get; set; }

        [XDravonixSerialize]
        bool EnableSSL { get; set; }

        [XDravonixSerialize]
        SecureString Password { get; set; }

        [XDravonixSerialize]
        int Port { get; set; }

        [XDravonixSerialize]
        MailAddressCollection SendToAddresses { get; set; }

        [XDravonixSerialize]
        string SentFrom { get; set; }

        [XDravonixSerialize]
        string Server { get; set; }

        [XDravonixSerialize]
        string User { get; set; }

        #endregion

        #region Object Methods
        /// <summary>
        /// Dispose is declared here instead of through IDisposable, so a using statement does not
        /// accept an ISmtp-typed variable.
        /// </summary>
        void Dispose();

        #endregion

    }
}
