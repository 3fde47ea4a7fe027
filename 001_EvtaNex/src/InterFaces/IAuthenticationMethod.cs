/*
 * Chooses how a connection authenticates. An AuthenticationTypes value sits beside SQL login and
 * integrated settings objects. It is cloneable and serializable both through XDravonix attributes
 * and through IXmlSerializable.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface IAuthenticationMethod : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        #region Objects

        [XDravonixSerialize(true)]
        AuthenticationTypes AuthenticationType { get; set; }

        [XDravonixSerialize]
        ISqlAuthentication SqlAuthentication { get; set; }

        /// <summary>
        /// Given the name IntegratedSecurity, which differs from the property name.
        /// </summary>
        [XDravonixSerialize("IntegratedSecurity")]
        IIntegratedAuthentication IntegratedAuthentication { get; set; }

        #endregion

    }
}
