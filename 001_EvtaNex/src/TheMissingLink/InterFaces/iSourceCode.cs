/*
 * Contract for a script's source text, with its source code type, include list and parameter list,
 * each serialized under the name given in its attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;

namespace EvtaNex.TheMissingLink.InterFaces {
    public interface ISourceCode : ICloneable, IXDravonixSerializable, IXmlSerializable {
        [XDravonixSerialize("SourceCodeType")]
        SourceCodeTypes SourceCodeType { get; set; }

        /// <summary>
        /// Includes are serialized as a list of strings.
        /// </summary>
        [XDravonixSerialize(CollectionTypes.List, typeof (string), "Includes")]
        IList<string> Includes { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof (IParm), "Parms")]
        IList<IParm> Parms { get; set; }

        [XDravonixSerialize("SourceCode")]
        string SourceCode { get; set; }
    }
}
