/*
 * Describes the layout of one source file and how its records map into eConnect. It covers the
 * document type and node names, the list of fields, the file type, the scripts run before and
 * after, related layouts joined by field names, and flags for required files and custom eConnect
 * types. Layouts are listed on IImportType, passed to IDataReader.Read and ILayoutSchema.Init, and
 * carried on IProcessingBundle.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface ILayout : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "EconnectDocumentType" )]
        [System.ComponentModel.Description("Currently Supported Import Document types.  To Keep people from trying to run ragged with the utility.")]
        Common.Descriptor.EconnectImportTypes EconnectDocumentType { get; set; }

        [Attributez.XDravonixSerialize( "EconnectNodeType" )]
        string EconnectNodeType { get; set; }

        /// <summary>
        /// Pairs with EconnectNodeType. IProcessingBundle carries the matching EconnectNode and
        /// EconnectParentNode values.
        /// </summary>
        [Attributez.XDravonixSerialize( "EconnectParentNodeType" )]
        string EconnectParentNodeType { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IField ), "Fields" )]
        IList<IField> Fields { get; set; }

        [Attributez.XDravonixSerialize( "LayoutName" )]
        string LayoutName { get; set; }

        [Attributez.XDravonixSerialize( "LayoutType" ) ]
        Common.Descriptor.FileTypes LayoutType { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IScript ), "PostScripts" ) ]
        IList<IScript> PostScripts { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IScript ), "PreScripts" ) ]
        IList<IScript> PreScripts { get; set; }

        /// <summary>
        /// Each related layout names another layout and lists the field pairs, ThisFieldName to
        /// RelatedFieldName, that link its records to this layout's records.
        /// </summary>
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IRelatedLayout ), "RelatedLayouts" ) ]
        IList<IRelatedLayout> RelatedLayouts { get; set; }

        [Attributez.XDravonixSerialize( "RequiredFile" ) ]
        [System.ComponentModel.Description("If the file is not required, no error will be thrown if the file is missing.  Not fully implimented yet.")]
        [System.ComponentModel.DefaultValue( false )]
        bool RequiredFile { get; set; }

        /// <summary>
        /// The custom type definitions this flag refers to are held in
        /// IProcessing.CustomEconnectTypes.
        /// </summary>
        [Attributez.XDravonixSerialize( "CustomEconnectType" ) ]
        [System.ComponentModel.Description( "If the EconnectNodeType is a custom eConnect Type, you MUST indicate true and create a CustomEconnectType in the config file." )]
        [System.ComponentModel.DefaultValue( false )]
        bool CustomEconnectType { get; set; }

        ILayout ShallowCopy();
    }
}
