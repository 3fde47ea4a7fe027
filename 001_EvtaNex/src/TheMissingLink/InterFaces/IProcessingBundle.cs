/*
 * Carries the data read for one import, together with what is needed to send it to eConnect and to
 * track the file. That includes the company database, layout, target document and node names,
 * batch mode, status, exceptions and folders. Bundles nest through RelatedBundles, and
 * RelatedKeyFields link a child's key fields to its parent's, so one bundle can hold a parent
 * document and its related data. IDataReader returns bundles, and IProcessingEventArgs reports
 * them when processing completes.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IProcessingBundle : ICloneable
    {
        [System.ComponentModel.Description("Should the file be processed in eConnect as one batch or independent transactions.")]
        Common.Descriptor.ProcessingModeTypes BatchMode { get; set; }
        
        /// <summary>
        /// Typed as the base Enum rather than a specific enum, so a value of any enum type can be
        /// assigned here.
        /// </summary>
        [System.ComponentModel.Description( "Common.Descriptor.BundleTypes" )]
        Enum BundleType { get; set; }

        string CompanyDatabase { get; set; }

        /// <summary>
        /// Typed as object, so consumers must cast it to the shape the reader produced.
        /// </summary>
        [System.ComponentModel.Description( "Generally contains the Import Data for the Import Type" )]
        object Data { get; set; }

        [System.ComponentModel.Description( "Should be the econnect documentType to host the Data" )]
        Common.Descriptor.EconnectImportTypes ParentEconnectObject { get; set; }

        [System.ComponentModel.Description( "Should be the econnect parent node to be populated with if this bundle is a related bundle of the parent bundle." )]
        string EconnectParentNode { get; set; }

        [System.ComponentModel.Description( "Should be the econnect node to be populated for the Data" )]
        string EconnectNode { get; set; }

        IList<System.Exception> Exceptions { get; set; }

        [System.ComponentModel.Description( "True if you do not want this bundle Processed for eConnect." )]
        bool IgnoreThis { get; set; }

        [Attributez.XDravonixSerialize( "Layout" ) ]
        [System.ComponentModel.Description("The Layout that this bundle is created from.  Used for Custom eConnect Types currently.")]
        ILayout Layout { get; set; }

        [System.ComponentModel.Description("This is the file that is being processed.  As the file moves, this property should be updated with its current location.")]
        string ProcessingFile { get; set; }

        [System.ComponentModel.Description( "The processing folders for this bundle.  Should have full paths for company folders if applicable." )]
        IProcessingFolders ProcessingFolders { get; set; }

        [Attributez.XDravonixSerialize( "User" ) ]
        string User { get; set; }

        [System.ComponentModel.Description( "EvtaNex.Common.Descriptor.ProcessingStatusTypes" )]
        EvtaNex.Common.Descriptor.ProcessingStatusTypes Status { get; set; }

        /// <summary>
        /// Gives the bundle as text for error reporting, alongside the Exceptions collected for it.
        /// </summary>
        string ToErrorString();

        [System.ComponentModel.Description("Add any related data as an IProcessingBundle so the data can be transported as a single bundle of bundles.")]
        IList<IProcessingBundle> RelatedBundles { get; set; }

        [System.ComponentModel.Description("Optionally, An import can contain it's own SMTP connection information")]
        ISmtp SmtpConnectionType { get; set; }

        /// <summary>
        /// Each entry pairs a SourceKeyField with a DestKeyField.
        /// </summary>
        [System.ComponentModel.Description( "Store the releated KeyFields for the related fields between the parent and child layout" )]
        IList<IRelatedKeyField> RelatedKeyFields { get; set; }
    }
}
