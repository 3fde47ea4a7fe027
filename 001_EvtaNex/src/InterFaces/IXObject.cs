/*
 * A named object with arbitrary data and a Terminator flag.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common;

namespace EvtaNex.InterFaces
{
    public interface IXObject
    {
        string Name { get; set; }
        object Data { get; set; }
        bool Terminator { get; set; }
    }
}
