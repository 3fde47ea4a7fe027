/*
 * Pairs a field name in one file with the name of a field in another file, as two plain strings.
 * Clone builds a new instance of the runtime type and copies both names. Because strings are
 * immutable, ShallowCopy gives an equivalent result by member copy. XML reading and writing hand
 * the object to the shared Serialization.Common routines, logging any failure before rethrowing
 * it.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// Defines the an relationship between 2 fields in different files.
    /// </summary>
    [Serializable()]
    public class RelatedField : IRelatedField
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedField" /> class.
        /// </summary>
        public RelatedField()
        {
        }
        #endregion Constructors
        #region IRelatedFile Interface


        [XDravonixSerialize("RelatedFieldName")]
        public string RelatedFieldName { get; set; }

        [XDravonixSerialize("ThisFieldName")]
        public string ThisFieldName { get; set; }
        #endregion IRelatedFile Interface

        #region ICloneable Membera

        public object Clone()
        {
            try
            {
                // Using GetType rather than a fixed type means a subclass is copied as that
                // subclass, though only these two properties are carried over.
                IRelatedField dstObj = (IRelatedField)Shared.Common.GetInstance(GetType());
                dstObj.ThisFieldName = ThisFieldName;
                dstObj.RelatedFieldName = RelatedFieldName;
                return dstObj;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Clone");
                // The original exception is logged above but not passed to CloneException, so
                // callers see only that cloning failed and must look in the log for the cause.
                throw new CloneException();
            }
        }

        #endregion ICloneable Membera

        #region IXmlSerializable

        public XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Fills this instance in place from the reader.
                Serialization.Common.ReadXml<IRelatedField>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ReadXml");
                throw;
            }
        }
        public IRelatedField ShallowCopy()
        {
            // Both properties are strings, so the member copy shares nothing mutable with the
            // original.
            return (IRelatedField)this.MemberwiseClone();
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
                // WriteRaw puts out the serialized element without escaping, inside the wrapper
                // element the caller has started.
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
