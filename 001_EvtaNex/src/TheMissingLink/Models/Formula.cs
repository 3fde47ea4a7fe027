/*
 * Holds a formula's type and text and maps them to and from an element with a Type attribute and a
 * Text child. DeSerialize is the single reading path, used by both ConvertTo and ReadXml.
 * Serialize builds the whole element, and WriteXml borrows its Type attribute while writing into
 * an element the caller has already opened.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using Messages = EvtaNex.Common.Descriptor.Messages;
using FormulaTypes = EvtaNex.Common.Descriptor.FormulaTypes;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// A formula as the configuration writes it: &lt;Formula Type="..."&gt;&lt;Text&gt;text&lt;/Text&gt;&lt;/Formula&gt;,
    /// the type given by its description.
    /// </summary>
    [XDravonixCustomSerialize("")]
    public class Formula : IFormula
    {
        [XDravonixSerialize("Type", true, "FormulaType")]
        public FormulaTypes FormulaType { get; set; }

        [XDravonixSerialize("Text")]
        public string Value { get; set; }

        public object Clone()
        {
            try
            {
                var model = (IFormula)Shared.Common.GetInstance(GetType());
                model.FormulaType = FormulaType;
                model.Value = Value;
                return model;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw new CloneException();
            }
        }

        /// <summary>
        /// Takes the formula from an element (its Type attribute and text) or from any value's text.
        /// </summary>
        public object ConvertTo(object obj)
        {
            // An element is parsed in place. Any other object, including null, replaces only the
            // text and leaves FormulaType as it was.
            if (obj is XElement xml)
            {
                DeSerialize(xml, out _);
            }
            else
            {
                Value = obj?.ToString();
            }
            // Returns this same object, now changed, rather than a new one.
            return this;
        }

        public void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            var type = xml.Attribute(Messages.TagsType);
            // Without a Type attribute, FormulaType keeps its current value.
            if (type != null) FormulaType = type.Value.GetEnumFromDescription<FormulaTypes>();
            // With no Text child the whole element's text is used. A Formula element holding only
            // " a+b " gives a+b after Trim.
            Value = (xml.Element(Messages.TagsText) ?? xml).Value.Trim();
            invoked = true;
        }

        public XElement Serialize()
        {
            // A null text is written as an empty Text element, so after reading it back Value is
            // an empty string, not null.
            return new XElement(Messages.TagsFormula, new XAttribute(Messages.TagsType, FormulaType.GetEnumDescription()), new XElement(Messages.TagsText, Value ?? string.Empty));
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            DeSerialize((XElement)XNode.ReadFrom(reader), out _);
        }

        public void WriteXml(XmlWriter writer)
        {
            var xml = Serialize();
            // The attribute must be written before the Text child, because the writer cannot add
            // attributes once element content has started.
            writer.WriteAttributeString(Messages.TagsType, xml.Attribute(Messages.TagsType).Value);
            writer.WriteElementString(Messages.TagsText, Value ?? string.Empty);
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
