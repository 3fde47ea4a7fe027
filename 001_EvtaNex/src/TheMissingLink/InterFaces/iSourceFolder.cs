/*
 * Contract naming a source folder's location and main file; Clone returns an object, while
 * ShallowCopy returns a typed copy.
 */
using System;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;

namespace EvtaNex.TheMissingLink.InterFaces {
    public interface ISourceFolder : ICloneable, IXDravonixSerializable, IXmlSerializable {
        IFolder FolderLocation { get; set; }
        IMainFile MainFile { get; set; }
        object Clone();
        ISourceFolder ShallowCopy();
    }
}
