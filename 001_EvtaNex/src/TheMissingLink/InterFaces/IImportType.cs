/*
 * Describes one kind of import: whether it is active and whether it runs in batch mode. It also
 * lists the layouts its files are read with, the folders it reads from and moves files to,
 * optional SMTP settings, and an optional list of companies allowed to use it.
 * IDataReader.ReadFiles takes an import type together with a company and processing folders, and
 * IProcessing.ImportTypes holds the list of import types.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IImportType : ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        [Attributez.XDravonixSerialize( "Active" )]
        bool Active { get; set; }

        [Attributez.XDravonixSerialize( "BatchMode" )]
        [System.ComponentModel.Description("Indicates if the entire file will be processed as a unit or each group will be processed as a unit.")]
        bool BatchMode { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IImportTypeCompany), "Companies")]
        [System.ComponentModel.Description("If populated, then the processor will see if the company requesting is in the list.  If not the processor will not attempt to process this ImportType.")]
        IList<IImportTypeCompany> Companies { get; set; }

        /// <summary>
        /// The property is named Layouts, but its serialize name is the singular Layout.
        /// </summary>
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( ILayout ), "Layout" )]
        IList<ILayout> Layouts { get; set; }

        [Attributez.XDravonixSerialize( "Name" )]
        string Name { get; set; }

        [Attributez.XDravonixSerialize( "ProcessingFolders" )]
        [System.ComponentModel.Description("Contains the source files as well as the destination, error and processing folders.")]
        IProcessingFolders ProcessingFolders { get; set; }

        [Attributez.XDravonixSerialize( "SmtpConnectionInfo" )]
        [System.ComponentModel.Description("Allows the users to selectively send positive or negative emails based on the import type")]
        ISmtp Smtp { get; set; }

        IImportType ShallowCopy();
    }
}
