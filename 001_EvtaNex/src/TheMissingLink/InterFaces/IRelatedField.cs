/*
 * Pairs a field name in this layout with a field name in a related layout, forming one link in
 * IRelatedLayout.RelatedFields.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IRelatedField : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        string ThisFieldName { get; set; }
        string RelatedFieldName { get; set; }

        IRelatedField ShallowCopy();
    }
}
