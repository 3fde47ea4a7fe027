/*
 * Describes one field of a record layout. It gives the name and .NET type, a fixed-width start
 * position and length, and the value. It maps to eConnect and mapping field names and has a
 * key-field flag with ordering. A field type, an XML path, calculations and related layouts
 * complete it.
 */
using System;
using System.Collections.Generic;
using EvtaNex.ConfigProcessing.InterFaces;

namespace EvtaNex.InterFaces
{
    public interface ILayout
    {

        string FieldName { get; set; }

        Type DataType { get; set; }

        int StartPos { get; set; }

        int FieldLength { get; set; }

        object Value { get; set; }

        string EconField { get; set; }

        string MappingField { get; set; }

        string SourceSet { get; set; }

        bool UpdateGpObject { get; set; }

        bool KeyField { get; set; }

        int KeyFieldOrder { get; set; }

        EvtaNex.Common.Descriptor.FieldTypes FieldType { get; set; }

        string XmlPath { get; set; }

        /// <summary>
        /// Calculations is a concrete List while RelatedLayouts is an IList, so the setters accept
        /// different types.
        /// </summary>
        List<ICalculation> Calculations { get; set; }

        IList<IProcessingRelatedLayout> RelatedLayouts { get; set; }

        ILayout ShallowCopy();
    }
}
