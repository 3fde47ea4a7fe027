/*
 * Describes a data source as a connector type plus either a connection object or a file connector.
 * It can be switched to another database by id.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IDataConnector : IXDravonixSerializable, IXmlSerializable, ICloneable
    {
        [Attributez.XDravonixSerialize( "ConnectorType" ) ]
        Common.Descriptor.ConnectorTypes ConnectorType { get; set; }

        [Attributez.XDravonixSerialize( "ConnClass" ) ]
        IConnection ConnClass { get; set; }

        [Attributez.XDravonixSerialize( "FileConnector" ) ]
        IFileConnector FileConnector { get; set; }

        /// <summary>
        /// The init, multiSet and useSecureConnectionString flags all default to true.
        /// ICompany.ChangeDatabase declares the same signature.
        /// </summary>
        IDataConnector ChangeDatabase(string dbID, bool init = true, bool multiSet = true, bool useSecureConnectionString = true);
    }
}
