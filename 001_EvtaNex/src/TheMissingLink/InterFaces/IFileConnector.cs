/*
 * Describes a file data source: its name or file mask, whether it is fixed length or split by
 * delimiters, and whether it has a header row. IDataConnector.FileConnector holds one.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    
    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IFileConnector : IXDravonixSerializable, IXmlSerializable, ICloneable
    {
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.Array, typeof( string ), null )]
        string[] Delimiters { get; set; }

        [Attributez.XDravonixSerialize( "FileName" )]
        string FileName { get; set; }

        [Attributez.XDravonixSerialize( "FixedLength" )]
        bool FixedLength { get; set; }

        [Attributez.XDravonixSerialize( "HasHeaderRow" )]
        bool HasHeaderRow { get; set; }

        [Attributez.XDravonixSerialize( "FileMask" )]
        string FileMask { get; set; }
    }
}
