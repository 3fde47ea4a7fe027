/*
 * Maps an original value to a new value, with two separate XML routes. Serialize and DeSerialize
 * share a hand-written layout, while ReadXml and WriteXml pass this object to the shared helpers,
 * where the XDravonixSerialize attributes tag NewValue as Translate and Original as Original.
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
using EvtaNex.InterFaces;

using EvtaNex.TheMissingLink.EventArgz;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Serialization;

using EvtaNex.Xml;

namespace EvtaNex.TheMissingLink.Models
{
    [XDravonixCustomSerialize("")]
    public class Translation : ITranslation 
    {
        #region ** Constructor **
        public Translation()
        {
        }

        public Translation(string origValue, string newValue) : this()
        {
            // Both values are required here, though the parameterless constructor and the setters
            // still allow null.
            if (origValue == null) throw new ArgumentNullException("origValue");
            if (newValue == null) throw new ArgumentNullException("newValue");

            this.Original = origValue;
            this.NewValue = newValue;
        } 
        #endregion
        #region ** Properties **
        [XDravonixSerialize("Translate")]  
        public string NewValue { get; set; }

        [XDravonixSerialize("Original")]
        public string Original { get; set; }
        #endregion

        #region ** Interface, methods **

        #region ** ICloneable **
        public object Clone()
        {
            try
            {
                // A new instance of the runtime type gets both strings; strings are immutable, so
                // the two objects share no changeable state through these properties.
                ITranslation model = (ITranslation)Shared.Common.GetInstance(this.GetType());
                model.NewValue = this.NewValue;
                model.Original = this.Original;

                return model;
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw new CloneException();
            }
        } 
        #endregion

        #region ** IConvertible **
        [ExtendedDebug(true, false)]
        public void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            try
            {
                // A null element leaves NewValue as it was. XElement.Value joins all descendant
                // text, so for an element with text b and the original attribute set to a,
                // NewValue becomes b; nested child elements would merge their text in.
                if (xml != null)
                    this.NewValue = xml.Value;

                // Original is copied only when the helper check returns false; otherwise it keeps
                // its earlier value, so a reused instance can carry an old Original over.
                if (Xml.Common.IsNull(xml, Common.Descriptor.Messages.TagsOriginal, TagTypes.Attribute, true) == false)
                    this.Original = xml.Attribute(Common.Descriptor.Messages.TagsOriginal).Value;

                // invoked is set only after both reads; on an exception the method exits by
                // throwing.
                invoked = true;
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// The element text is the new value and the original value is an attribute, as DeSerialize reads them.
        /// </summary>
        public XElement Serialize()
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            try
            {
                // Nulls are written as empty strings, so a Serialize then DeSerialize round trip
                // turns a null NewValue into an empty string. The element name follows the runtime
                // type, so a subclass writes a differently named element.
                return new XElement(GetType().Name, NewValue ?? string.Empty,
                    new XAttribute(Common.Descriptor.Messages.TagsOriginal, Original ?? string.Empty));
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }
        #endregion

        #region ** ITranslation **
        public ITranslation ShallowCopy()
        {
            // Both properties are strings, so for them this shallow copy is as independent as
            // Clone.
            return (ITranslation)this.MemberwiseClone();
        } 
        #endregion

        #region ** Serialization **

        #region ** IXmlSerializeable **
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.ReadXml<ITranslation>(this, reader);
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument document = Serialization.Common.SerializeDravonixSerilizableObject(this);
                writer.WriteRaw(document.Root.ToString());
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }
        #endregion ** IXmlSerializable **

        #endregion

        #endregion

        #region ** ToString **
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this); 
        }
        #endregion
    }
}
