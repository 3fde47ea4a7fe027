/*
 * Holds a field's key settings, IsKey and Order. ConvertTo takes and returns object.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IKeyFieldField : ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        bool IsKey { get; set; }

        int Order { get; set; }

        object ConvertTo( object obj );
    }
}
