/*
 * Connection settings made of an authentication method and company and system database names,
 * cloneable and serializable two ways.
 */
using System;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface IConnectivity : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [XDravonixSerialize]
        IAuthenticationMethod AuthenticationMethod { get; set; }

        [XDravonixSerialize]
        string CompanyDatabase { get; set; }

        /// <summary>
        /// Given the name SysDatabase rather than the property name.
        /// </summary>
        [XDravonixSerialize("SysDatabase")]
        string SystemDatabase { get; set; }
    }
}
