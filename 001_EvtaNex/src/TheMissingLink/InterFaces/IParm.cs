/*
 * A named parameter with a string value, as listed in IDomCode.Parms. It can be cloned,
 * shallow-copied and serialized.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IParm : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "Name" )]
        string Name { get; set; }

        [Attributez.XDravonixSerialize( "Value" )]
        string Value { get; set; }

        IParm ShallowCopy();
    }
}
