/*
 * Describes a formula as its text, held in Value, plus a FormulaType. ICalculation holds one
 * formula per calculation.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IFormula : ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        [System.ComponentModel.Description("Used to indicate which dom model compilef to use for the forumula")]
        [Attributez.XDravonixSerialize( "Type", true, "FormulaType" )]
        Common.Descriptor.FormulaTypes FormulaType { get; set; }
        
        /// <summary>
        /// The property is named Value, but it is serialized under the name Text.
        /// </summary>
        [Attributez.XDravonixSerialize( "Text" )]
        string Value { get; set; }

        object ConvertTo( object obj );
    }
}
