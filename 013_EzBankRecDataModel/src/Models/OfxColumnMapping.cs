/*
 * Maps one EBR field name to an ordered list of OFX fields whose values are joined into that
 * field, built either from a pair of names or from an XML element. In the XML form, the element's
 * local name becomes the EBR field and the text of each child element names an OFX field, with
 * optional StartPos and EndPos attributes kept alongside it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class OfxColumnMapping
    {
        public string EbrFieldName { get; set; }

        [System.ComponentModel.Description("Allows you to concatenate the ofx fields into one ebrfieldname in the order of the list")]
        public IList<OfxFieldProperties> OfxFieldNames { get; set; }

        public OfxColumnMapping()
        {
            this.OfxFieldNames = new List<OfxFieldProperties>();
        }

        /// <summary>
        /// A null or empty name throws ArgumentNullException. Both names are trimmed, and the list
        /// created by this() is replaced with a single entry whose positions stay 0.
        /// </summary>
        public OfxColumnMapping(string ebrFieldName, string ofxFieldName) : this()
        {
            if (String.IsNullOrEmpty(ebrFieldName))
            {
                throw new ArgumentNullException("ebrFieldName");
            }
            if (String.IsNullOrEmpty(ofxFieldName))
            {
                throw new ArgumentNullException("ofxFieldName");
            }
            this.EbrFieldName = ebrFieldName.Trim();
            this.OfxFieldNames = new List<OfxFieldProperties>() { new OfxFieldProperties(ofxFieldName.Trim()) };
        }

        public OfxColumnMapping(XElement xmlOfxColumnMappings) : this()
        {
            if (xmlOfxColumnMappings is null)
            {
                throw new ArgumentNullException("xmlOfxColumnMappings");
            }

            if (xmlOfxColumnMappings.Value == null)
            {
                throw new ArgumentException("The root of the xml does not contain a value for the ofxColumnMapping: " + xmlOfxColumnMappings.ToString(), "xmlOfxColumnMappings");
            }

            this.EbrFieldName = xmlOfxColumnMappings.Name.LocalName.Trim();

            foreach (XElement item in xmlOfxColumnMappings.Elements())
            {
                // -1 marks a position whose attribute is absent. Attribute names are matched
                // exactly, so a StartPos with different casing or in a namespace is ignored.
                short startPos = -1;
                short endPos = -1;

                if (item.HasAttributes)
                {
                    foreach (var attribute in item.Attributes())
                    {
                        if (attribute.Name == "StartPos")
                        {
                            startPos = EvtaNex.Shared.Common.ToShort(attribute.Value);
                        }
                        if (attribute.Name == "EndPos")
                        {
                            endPos = EvtaNex.Shared.Common.ToShort(attribute.Value);
                        }
                    }
                }
                // A child element with empty text adds nothing, so the list can end up shorter
                // than the number of children, or empty.
                if (item.Value != null && !String.IsNullOrEmpty(item.Value))
                {
                    this.OfxFieldNames.Add(new OfxFieldProperties(item.Value, startPos, endPos));
                }
            }

        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

    }
}
