/*
 * SQL login settings: server, user and a password held as a SecureString, cloneable and
 * serializable through XDravonix attributes and IXmlSerializable.
 */
using System;
using System.Security;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    public interface ISqlAuthentication : System.ICloneable, IXDravonixSerializable, IXmlSerializable
    {

        #region Objects

        [XDravonixSerialize]
        SecureString Password { get; set; }

        [XDravonixSerialize]
        string Server { get; set; }

        [XDravonixSerialize]
        string User { get; set; }

        #endregion
    }
}
