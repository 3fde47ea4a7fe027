/*
 * Describes a file related to the main file. It carries all the IFile settings plus a relation
 * type, a UseParentFile flag and its own related files. Because of that last list, relations can
 * nest within one another.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;
    
    using System.Xml.Serialization;
    
    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IRelatedFile : IFile, ICloneable, IXDravonixSerializable, IXmlSerializable, IXDravonixCustomSerializable
    {
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IRelatedFile ), "RelatedFiles" )]
        IList<IRelatedFile> RelatedFiles { get; set; }

        [Attributez.XDravonixSerialize( "RelationType" )]
        Common.Descriptor.RelationTypes RelationType { get; set; }

        [Attributez.XDravonixSerialize( "UseParentFile" )]
        bool UseParentFile { get; set; }

        IRelatedFile ShallowCopy();
    }
}
