/*
 * Groups the folders an import uses: where source files are found, where processed and failed
 * files go, and where error logs are written. IImportType and IProcessingBundle each carry one.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IProcessingFolders : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "SourceFolder" ) ]
        ISourceFolder SourceFolder { get; set; }

        [Attributez.XDravonixSerialize( "ProcessedFolder" ) ]
        IFolder ProcessedFolder { get; set; }
        
        [Attributez.XDravonixSerialize( "FailedFolder" ) ]
        IFolder FailedFolder { get; set; }

        [Attributez.XDravonixSerialize( "ErrorLogFolder" ) ]
        IFolder ErrorLogFolder { get; set; }

        IProcessingFolders ShallowCopy();
    }
}
