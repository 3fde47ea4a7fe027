/*
 * Describes a SQL connection by id, connection string and timeout. ConnClass has no setter, so it
 * changes only through SetConnClass, which takes either a connection string or a ready
 * IConnection.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface ISQLConnector : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "ConnectionString" ) ]
        string ConnectionString { get; set; }

        [Attributez.XDravonixSerialize( "ID" ) ]
        string ID { get; set; }

        [Attributez.XDravonixSerialize( "TimeOut" ) ]
        int TimeOut { get; set; }

        IConnection ConnClass { get; }

        void SetConnClass( string connstr );
        void SetConnClass( IConnection connection );
    }
}
