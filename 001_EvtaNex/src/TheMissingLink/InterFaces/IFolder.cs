/*
 * Describes a folder by its location. ConvertTo takes and returns object, so callers must cast the
 * result.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IFolder : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        string Location { get; set; }

        object ConvertTo( object obj );
    }
}
