/*
 * Holds a scheduling setting: an optional fixed time and a repeat interval in minutes, both marked
 * for the shared attribute-driven XML serializer. ReadXml and WriteXml pass the whole object to
 * Serialization.Common, log any exception and rethrow it. ToString lists the property values.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// Defines the parameters for processing interval and user location.
    /// </summary>
    [Serializable()]
    public class Processor : IProcessor
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Processor"/> class.
        /// </summary>
        public Processor()
        {
        }
        #endregion Constructors

        #region IProcess Membera
        /// <summary>
        /// nameof ties the attribute's name argument to the property name, so renaming the property
        /// updates it too. Null means no scheduled time is set.
        /// </summary>
        [XDravonixSerialize(nameof(ScheduledTime))]
        public DateTime? ScheduledTime { get; set; }

        /// <summary>
        /// Defaults to zero when nothing sets it. The value counts minutes, so 90 means an hour and
        /// a half.
        /// </summary>
        [XDravonixSerialize(nameof(TimerInterval))]
        [Description(@"In Minutes")]
        public int TimerInterval { get; set; }

        #endregion IProcess Membera

        #region IXmlSerializable

        public XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Populates this existing instance from the reader rather than returning a new
                // object.
                Serialization.Common.ReadXml<IProcessor>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ReadXml");
                throw;
            }
        }
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // The serialized root element is written as raw, unescaped markup into the element
                // the XmlSerializer has already opened for this object.
                writer.WriteRaw(doc.Root.ToString());
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "WriteXml");
                throw;
            }
        }
        #endregion IXmlSerializable
    }
}
