/*
 * Describes one field of a custom eConnect type: its target name, where its source value comes
 * from by name or by position, its data type and the value it holds. Because it compares against
 * its peers, a list of these fields can be sorted.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface ICustomEconnectTypeField : ICloneable, IComparable<ICustomEconnectTypeField>, IXDravonixSerializable, IXmlSerializable
    {
        string Name { get; set; }

        [System.ComponentModel.Description("The name of the field for the source data")]
        string srcName { get; set; }

        [System.ComponentModel.Description("The position of the field for the source data.  Postion of the field takes precedence")]
        int srcFieldPostion { get; set; }

        [System.ComponentModel.Description("Not really necessary at this time, but denotes the data type the srcField is.")]
        Type DataType { get; set; }

        [Attributez.XDravonixSerialize( "Value" )]
        object Value { get; set; }

        ICustomEconnectTypeField ShallowCopy();
    }
}
