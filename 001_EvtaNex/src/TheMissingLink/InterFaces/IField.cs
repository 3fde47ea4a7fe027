/*
 * Describes one field of a layout: where it sits in the source, how it maps to an eConnect field,
 * and the value it currently holds. The value can be built from a constant, an increment,
 * translations, calculations and pre- and post-scripts. Fields compare against each other so lists
 * of them can be sorted. KeyField and KeyFieldOrder mark the fields that identify a record and set
 * their order among those fields.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;
    
    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IField : ICloneable, IComparable<IField>, IXDravonixSerializable, IXmlSerializable
    {
        IList<ICalculation> Calculations { get; set; }

        string Constant { get; set; }

        Type DataType { get; set; }

        string EconField { get; set; }

        int FieldLength { get; set; }

        string FieldName { get; set; }

        Common.Descriptor.FieldTypes FieldType { get; set; }

        [System.ComponentModel.Description( "If the value of Increment is >0 then the field will be incremented by the value on each record of the data set." )]
        int Increment { get; set; }

        bool KeyField { get; set; }

        int KeyFieldOrder { get; set; }

        string MappingField { get; set; }

        [System.ComponentModel.Description( "Repurposed: Normally the parent data object is copied to the children.  If you don't want a value overriden by the parent copy process, set this to true" )]
        [System.ComponentModel.DefaultValue( false )]
        bool ParentCannotOverrideValue { get; set; }

        IList<IScript> PostScripts { get; set; }

        IList<IScript> PreScripts { get; set; }

        string SourceSet { get; set; }

        int StartPos { get; set; }

        IList<ITranslation> Translations { get; set; }

        object Value { get; set; }

        string XmlPath { get; set; }

        IField ShallowCopy();
    }
}
