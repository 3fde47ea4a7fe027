/*
 * Contract for one translation pair, mapping an original string to a replacement, which can be
 * cloned and serialized.
 */
using System;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;

namespace EvtaNex.TheMissingLink.InterFaces {
    public interface ITranslation : ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable {
        [XDravonixSerialize("Original")]
        string Original { get; set; }

        /// <summary>
        /// NewValue is serialized under the name Translate, not under its property name.
        /// </summary>
        [XDravonixSerialize("Translate")]
        string NewValue { get; set; }

        ITranslation ShallowCopy();
    }
}
