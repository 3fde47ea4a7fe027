using System;
using System.Net.Mail;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;

namespace EvtaNex.TheMissingLink.InterFaces {
    /// <summary>
    /// Adds an on/off switch and confirmation flags to the base ISmtp settings.
    /// </summary>
    public interface ISmtp : EvtaNex.InterFaces.ISmtp, ICloneable, IXDravonixSerializable, IXmlSerializable,
        EvtaNex.InterFaces.IXDravonixCustomSerializable {
        [XDravonixSerialize("Active")]
        bool Active { get; set; }

        bool SendNegativeConfirmation { get; set; }

        /// <summary>
        /// Positive and negative confirmations are separate flags, so either kind of mail can be
        /// sent without the other.
        /// </summary>
        [XDravonixSerialize("SendPositiveConfirmation")]
        bool SendPositiveConfirmation { get; set; }

        void Smtp();

        /// <summary>
        ///   CopyFrom takes all of the values from another ISmtp to member items of the base ISmtp.
        /// </summary>
        /// <param name="smtp"></param>
        /// <returns>An ISmtp object.</returns>
        ISmtp CopyFrom(EvtaNex.InterFaces.ISmtp smtp);

        /// <summary>
        ///   CopyTo takes all of the values from the base ISmtp to another ISmtp.
        /// </summary>
        /// <param name="smtp"></param>
        /// <returns>An ISmtp object.</returns>
        EvtaNex.InterFaces.ISmtp CopyTo(EvtaNex.InterFaces.ISmtp smtp);
    }
}
