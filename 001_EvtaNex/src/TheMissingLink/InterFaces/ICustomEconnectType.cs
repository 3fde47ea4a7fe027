/*
 * Describes a custom eConnect type by its name and its list of fields.
 * IProcessing.CustomEconnectTypes holds these definitions.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface ICustomEconnectType : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(ICustomEconnectTypeField), "Fields")]
        IList<ICustomEconnectTypeField> Fields { get; set; }

        [Attributez.XDravonixSerialize("Name")]
        [System.ComponentModel.Description("The name of the Custom eConnect Proc.")]
        string Name { get; set; }

        /// <summary>
        /// Returns the interface type, so callers need no cast from the object that
        /// ICloneable.Clone returns.
        /// </summary>
        ICustomEconnectType ShallowCopy();
    }
}
