/*
 * Holds a key flag and an order number for one key field and moves them between objects, XML and
 * loose values. Serialize writes an element whose text is the flag and whose order attribute is
 * the number, and DeSerialize reads the same element text and attribute name back, so the two form
 * a round trip. ConvertTo fills one property from a loose value, Clone copies both properties into
 * a new instance of the runtime type, and the XML reader and writer methods delegate to the shared
 * serialization helpers, logging and rethrowing errors.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using static EvtaNex.Serialization.Common;

namespace EvtaNex.Common.Models.TheMissingLink
{
    /// <summary>
    /// KEYFIELD OBJECT
    /// </summary>
    [XDravonixCustomSerialize("")]
    public class KeyFieldField : IKeyFieldField
    {
        #region Properties

        public bool IsKey { get; set; }
        public int Order { get; set; }

        #endregion Properties

        /// <summary>
        /// KEYFIELD OBJECT
        /// </summary>
        public KeyFieldField() : base()
        {
        }

        /// <summary>
        /// CLONE
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            try
            {
                IKeyFieldField values = (IKeyFieldField)Shared.Common.GetInstance(this.GetType()); 

                values.IsKey = this.IsKey;
                values.Order = this.Order;

                return values;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public object ConvertTo(object obj)
        {
            if (obj != null)
            {
                // A value whose text parses as an int sets only Order, e.g. "3" sets Order to 3;
                // anything else, such as "true", goes to ToBool and sets only IsKey.
                if (int.TryParse(obj.ToString(), out int result))
                {
                    this.Order = result;
                }
                else
                {
                    try
                    {
                        this.IsKey = Shared.Common.ToBool(obj.ToString());
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                return this;
            }

            // A null input changes nothing and returns null, while any other input returns this
            // same instance.
            return null;
        }

        [ExtendedDebug(true, false)]
        public void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // A null element leaves IsKey false through the ?? default.
                this.IsKey = xml?.Value.ToBool() ?? default;
                // With no attributes at all Order keeps its current value; with attributes but no
                // order attribute it becomes 0.
                if (xml?.HasAttributes == true)
                {
                    this.Order = xml.Attribute(Messages.TagsKeyFieldOrder)?.Value.ToInt() ?? default;
                }
                // Assigned only after both reads succeed; on an exception the method rethrows
                // instead of returning.
                invoked = true;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EvtaNex.Serialization.Common.ReadXml<IKeyFieldField>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// SERIALIZE
        /// </summary>
        /// <returns></returns>
        public XElement Serialize()
        {
            // bool.ToString writes "True" or "False" as the element text, e.g. Order 2 and IsKey
            // true give an element with order attribute 2 and text True.
            return new XElement(Messages.TagsKeyField, new XAttribute(Messages.TagsKeyFieldOrder, this.Order), this.IsKey.ToString());
        }

        /// <summary>
        /// TO STRING
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument serializedObject = EvtaNex.Serialization.Common.SerializeDravonixSerilizableObject(this);
                writer.WriteRaw(serializedObject.Root.ToString());
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
    }
}
