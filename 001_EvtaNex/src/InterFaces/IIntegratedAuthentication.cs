/*
 * Integrated-security settings that keep the connection string as a SecureString instead of a
 * string; cloneable and serializable two ways.
 */
using System;
using System.Security;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    public interface IIntegratedAuthentication : System.ICloneable, IXDravonixSerializable, IXmlSerializable
    {

        [XDravonixSerialize]
        SecureString ConnectionString { get; set; }
    }
}
