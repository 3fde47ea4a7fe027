/*
 * Describes the main source file of an import: all the IFile settings plus a list of related
 * files. Those related files can hold related files of their own.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IMainFile : IFile, ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IRelatedFile ), "RelatedFiles" )]
        IList<IRelatedFile> RelatedFiles { get; set; }

        IMainFile ShallowCopy();
    }
}
