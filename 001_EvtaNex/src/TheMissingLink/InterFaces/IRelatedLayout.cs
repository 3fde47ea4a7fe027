/*
 * Names a related layout and lists the field pairs, each an IRelatedField, that join it to the
 * current layout. ILayout.RelatedLayouts holds these entries.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IRelatedLayout : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "Name" ) ]
        string Name { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IRelatedField ), "RelatedFields" ) ]
        IList<IRelatedField> RelatedFields { get; set; }

        IRelatedLayout ShallowCopy();
    }
}
