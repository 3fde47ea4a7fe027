/*
 * Pairs a formula with the name of the field that receives its result. It can be cloned,
 * shallow-copied and serialized in both formats.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface ICalculation : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        IFormula Formula { get; set; }

        [System.ComponentModel.Description( "Used to set the value of a field in the current data row" )]
        string MappingField { get; set; }

        ICalculation ShallowCopy();
    }
}
