using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;
using System.Reflection;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// This class contains the fields for determining the master level header and the relationship between the master level and the sequenced fields
    /// ie@      document
    /// ie@      file:line
    /// Its Parent file contains the one that has the LineNumber (MasterKeyField) and the SourceKeyField is the LineNumber, so both the MasterKeyField and
    ///          SourceFiled are the same field name on  a line by line basis..
    /// Its Child file (lower than than document) contains the MasterKeyField field, and the SourceKeyField are on sequential lines.
    /// </summary>
    [Serializable()]
    public class RelatedKeyField : IRelatedKeyField
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedKeyField" /> class.
        /// </summary>
        public RelatedKeyField()
        {
            // Both key fields start as empty KeyField instances so callers can set their members
            // without null checks.
            SourceKeyField = new KeyField();
            DestKeyField = new KeyField();
        }
        #endregion Constructors

        #region IRelatedKeyField Members

        public IKeyField DestKeyField { get; set; }

        public IKeyField SourceKeyField { get; set; }
        #endregion IRelatedKeyField Members

        #region ICloneable Members
        /// <summary>
        /// Clone operation
        /// </summary>
        public object Clone()
        {
            try
            {
                IRelatedKeyField dstObj = (IRelatedKeyField)Shared.Common.GetInstance(this.GetType());
                // Only the references are copied, so the clone shares its KeyField objects with
                // the original; changing a key field through either one changes both.
                dstObj.SourceKeyField = this.SourceKeyField;
                dstObj.DestKeyField = this.DestKeyField;
                return dstObj;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Clone");
                throw;
            }
        }
        #endregion ICloneable Members

        #region IXmlSerializable

        public XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Reading populates this existing instance in place, so it overwrites the key
                // fields created by the constructor only when the reader supplies them.
                Serialization.Common.ReadXml<IRelatedKeyField>(this, reader);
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
                // The serialized form depends on the serializer finding these properties; unlike
                // the other models, neither property carries an XDravonixSerialize attribute here.
                var doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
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
