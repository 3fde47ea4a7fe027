/*
 * A folder location string, cloneable and serializable through XDravonix attributes and
 * IXmlSerializable.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    public interface IFolder : System.ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        string Location { get; set; }
    }
}
