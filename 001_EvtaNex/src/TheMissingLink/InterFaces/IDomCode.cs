/*
 * Describes code to run by file name and method name, together with the include names and named
 * parameters it needs. It can be serialized and copied.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;
    
    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IDomCode : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "FileName" )]
        string FileName { get; set; }

        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( string ), "Includes" )]
        IList<string> Includes { get; set; }

        [Attributez.XDravonixSerialize( "MethodName" )]
        string MethodName { get; set; }

        /// <summary>
        /// Each IParm is a name with a string value.
        /// </summary>
        [Attributez.XDravonixSerialize( Common.Descriptor.CollectionTypes.List, typeof( IParm ), "Parms" )]
        IList<IParm> Parms { get; set; }

        IDomCode ShallowCopy();
    }
}
