/*
 * Root of the import instructions held in IConfigData.Processing. It lists the companies, the
 * custom eConnect type definitions, the data connectors and the import types. It also holds the
 * debug settings and the default SMTP details. Several list properties use singular serialize
 * names, such as Company and ImportType.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System.Collections.Generic;
    
    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IProcessing : IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( ICompany ), "Company" )]
        IList<ICompany> Companies { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( ICustomEconnectType ), "CustomEconnectTypes" )]
        IList<ICustomEconnectType> CustomEconnectTypes { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IDataConnector ), "DataConnector" )]
        IList<IDataConnector> DataConnectors { get; set; }

        [Attributez.XDravonixSerialize( "DebugFileName" )]
        string DebugFileName { get; set; }

        [Attributez.XDravonixSerialize( "DebugMode" )]
        bool DebugMode { get; set; }

        [Attributez.XDravonixSerialize( "ExtendedDebug" )]
        bool ExtendedDebug { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IImportType ), "ImportType" )]
        IList<IImportType> ImportTypes { get; set; }

        /// <summary>
        /// IImportType and IProcessingBundle can each carry their own SMTP settings besides this
        /// one.
        /// </summary>
        [Attributez.XDravonixSerialize( "SmtpConnectionInfo" )]
        ISmtp Smtp { get; set; }
    }
}
