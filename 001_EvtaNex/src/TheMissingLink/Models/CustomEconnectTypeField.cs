/*
 * Describes one field of a custom eConnect type: its name, the source it is taken from and a
 * value. Name, srcName and Value carry XDravonixSerialize and pass through the shared serializer
 * in ReadXml and WriteXml, while srcFieldPostion and DataType carry no such attribute. Cloning is
 * only a memberwise copy.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// One field of a custom eConnect type: its element name and the source field (or value) it
    /// is filled from.
    /// </summary>
    [Serializable()]
    public class CustomEconnectTypeField : ICustomEconnectTypeField
    {
        [XDravonixSerialize("Name")]
        public string Name { get; set; }

        [XDravonixSerialize("srcName")]
        public string srcName { get; set; }

        public int srcFieldPostion { get; set; }

        public Type DataType { get; set; }

        [XDravonixSerialize("Value")]
        public object Value { get; set; }

        public object Clone()
        {
            try
            {
                // Value is an object, so the copy shares whatever it references, as it does
                // DataType. Only the strings and the int are independent of the source.
                return ShallowCopy();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Clone");
                // The cause goes to the log, and callers see only CloneException.
                throw new CloneException();
            }
        }

        public int CompareTo(ICustomEconnectTypeField other)
        {
            // All ordering rules are left to Shared.Common.Compare.
            return Shared.Common.Compare(this, other);
        }

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            Serialization.Common.ReadXml<ICustomEconnectTypeField>(this, reader);
        }

        public ICustomEconnectTypeField ShallowCopy()
        {
            return (ICustomEconnectTypeField)MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            XDocument doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
            // Only the root element's text is written, raw, inside the element the writer already
            // has open.
            writer.WriteRaw(doc.Root.ToString());
        }
    }
}
