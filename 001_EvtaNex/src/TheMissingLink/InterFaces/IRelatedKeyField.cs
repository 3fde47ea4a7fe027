/*
 * Links a key field in the source layout to the matching key field in the destination layout.
 * IProcessingBundle.RelatedKeyFields holds these links.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IRelatedKeyField : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        IKeyField DestKeyField { get; set; }
        IKeyField SourceKeyField { get; set; }
    }
}
