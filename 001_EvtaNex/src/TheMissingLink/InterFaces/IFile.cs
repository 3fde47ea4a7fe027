/*
 * Describes how one source file is found and parsed: its name or search pattern, its delimiter,
 * whether it has a header row, and the layout it uses. It also sets whether duplicates are allowed
 * and whether records sort by key fields first. IMainFile and IRelatedFile extend it, so main and
 * related files share these settings.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IFile : ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        [Attributez.XDravonixSerialize( "AllowDuplicates", true, "AllowDuplicates" )]
        bool AllowDuplicates { get; set; }

        [System.ComponentModel.Description( "Descriptor.Enums.DelimiterTypes" )]
        [Attributez.XDravonixSerialize( true, "Delimiter" )]
        Common.Descriptor.DelimiterTypes Delimiter { get; set; }

        [Attributez.XDravonixSerialize( true, "FileName" )]
        string FileName { get; set; }

        [Attributez.XDravonixSerialize( true, "HasHeader" )]
        bool HasHeader { get; set; }

        [Attributez.XDravonixSerialize( true, "LayoutName" )]
        string LayoutName { get; set; }

        [Attributez.XDravonixSerialize( true, "SearchPattern" )]
        string SearchPattern { get; set; }

        [Attributez.XDravonixSerialize( true, "SortByKeyFieldsFirst" )]
        bool SortByKeyFieldsFirst { get; set; }

        /// <summary>
        /// IMainFile and IRelatedFile each redeclare ShallowCopy with their own return type.
        /// </summary>
        IFile ShallowCopy();
    }
}
