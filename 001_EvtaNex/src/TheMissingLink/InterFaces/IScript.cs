using System;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;

namespace EvtaNex.TheMissingLink.InterFaces {
    /// <summary>
    /// The string in each XDravonixSerialize attribute is the name the property is serialized
    /// under, so renaming it changes how stored scripts are read and written.
    /// </summary>
    public interface IScript : ICloneable, EvtaNex.InterFaces.IXDravonixSerializable, IXmlSerializable, EvtaNex.InterFaces.IXDravonixCustomSerializable {
        [XDravonixSerialize("Active")]
        bool Active { get; set; }

        [XDravonixSerialize("CodeType")]
        FormulaTypes CodeType { get; set; }

        [XDravonixSerialize("DomCode")]
        IDomCode DomCode { get; set; }

        [XDravonixSerialize("MappingField")]
        string MappingField { get; set; }

        [XDravonixSerialize("ScriptModelType")]
        ScriptModelTypes ScriptModelType { get; set; }

        [XDravonixSerialize("SourceCode")]
        ISourceCode SourceCode { get; set; }

        /// <summary>
        /// Unlike Clone, a shallow copy can share DomCode and SourceCode with the original.
        /// </summary>
        IScript ShallowCopy();
    }
}
