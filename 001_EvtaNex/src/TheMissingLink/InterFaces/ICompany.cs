/*
 * Describes a company entry in the processing configuration: whether it is active, its database
 * id, folder and account format, the data connector used for it and any source data connectors.
 * IProcessing.Companies holds these entries.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;
    
    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface ICompany : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "Active" )]
        bool Active { get; set; }

        [Attributez.XDravonixSerialize( "DbID" )]
        string DbID { get; set; }

        [Attributez.XDravonixSerialize( "Folder" )]
        IFolder Folder { get; set; }

        [Attributez.XDravonixSerialize( "AccountFormat" )]
        string AccountFormat { get; set; }

        [Attributez.XDravonixSerialize( "DataConnector" )]
        IDataConnector DataConnector { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IDataConnector ), "SourceDataConnectors" )]
        [System.ComponentModel.Description("Container for all the source data connectors.")]
        IList<IDataConnector> SourceDataConnectors { get; set; }

        /// <summary>
        /// Has the same signature as IDataConnector.ChangeDatabase, including the three flags that
        /// default to true when a caller omits them.
        /// </summary>
        IDataConnector ChangeDatabase( string dbID, bool init = true, bool multiSet = true, bool useSecureConnectionString = true );
    }
}
