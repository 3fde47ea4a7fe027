/*
 * Model pairing a Name with a list of field definitions that can be read from and written to XML
 * through the IXmlSerializable members. ReadXml fills the current instance in place, and WriteXml
 * emits markup built from the XDravonixSerialize-marked properties, so only those properties
 * travel through XML. Clone makes an independent copy by cloning each field, while ShallowCopy
 * keeps sharing the same Fields list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Shared;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Models
{
    public class CustomEconnectType : ICustomEconnectType
    {
        [XDravonixSerialize(CollectionTypes.List, typeof(ICustomEconnectTypeField), nameof(Fields))]
        public IList<ICustomEconnectTypeField> Fields { get; set; }

        [Description("The name of the Custom eConnect Proc.")]
        [XDravonixSerialize]
        public string Name { get; set; }

        public CustomEconnectType()
        {
            // Starts with an empty list rather than null, so Clone can append fields to a freshly
            // created instance.
            Fields = new List<ICustomEconnectTypeField>();
        }

        public Object Clone()
        {
            try
            {
                var gType       = GetType();
                var dstObj      = (ICustomEconnectType)Shared.Common.GetInstance(gType);

                dstObj.Name     = Name;

                // Each field is cloned, not shared, and added to the new instance's Fields list,
                // which must already exist as the constructor provides; any failure here is logged
                // and reaches callers only as CloneException.
                Shared.Common.ForEach(Fields, (r => dstObj.Fields.Add((ICustomEconnectTypeField)r.Clone())));

                return dstObj;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw new CloneException();
            }
        }

        public XmlSchema GetSchema()
        {
            // Returning null follows the IXmlSerializable convention; no schema is supplied.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            //
            // This is so that the configuration file can be pre-configured.
            //
            SeriLogLogging.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.ReadXml<ICustomEconnectType>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public ICustomEconnectType ShallowCopy()
        {
            return (ICustomEconnectType)MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var xDoc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // WriteRaw inserts the serialized root element verbatim, so the writer neither
                // escapes nor checks it; a failure is logged and rethrown unchanged.
                writer.WriteRaw(xDoc.Root.ToString());
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
    }
}
