/*
 * Read-only serialization metadata: XML name, attribute or element form, data type, convert method
 * name and collection kind.
 */
using System;
using System.ComponentModel;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface  IXDravonixSerialize
    {
        CollectionTypes CollectionType { get; }
        string ConvertMethodName { get; }
        Type DataType { get; }
        bool IsACollection { get; }
        [Description("Indicates if the Serialized value is an attribute or element")]
        bool IsAttribute { get; }
        string XmlName { get; }
    }
}
