/*
 * Small helpers that build and read an XmlDocument: two append new nodes under a given parent, and
 * two read attribute values, falling back to a caller-supplied default when the attribute is
 * absent or, for booleans, cannot be parsed.
 */
using System.Xml;

namespace EvtaNex.DataModel
{
    class XmlUtilities
    {
        public static void AddAttribute(XmlDocument xDoc, XmlNode xNode, string attributeName, string attributeValue)
        {
            XmlAttribute varAttribute = xDoc.CreateAttribute(attributeName);
            // A null value leaves the attribute with empty text; Append replaces any existing
            // attribute of the same name.
            if (attributeValue != null)
                varAttribute.InnerText = attributeValue;
            xNode.Attributes.Append(varAttribute);
        }

        public static XmlNode AddNode(XmlDocument xDoc, XmlNode parentNode, string nodeName)
        {
            XmlNode xNode;
            xNode = xDoc.CreateElement(nodeName);
            parentNode.AppendChild(xNode);
            return xNode;
        }

        public static bool GetBoolAtt(XmlNode element, string attributeName, bool defaultValue)
        {
            bool returnValue;

            XmlAttribute attribute = element.Attributes[attributeName];

            if (attribute != null)
            {
                // bool.TryParse accepts only true or false in any letter case, so a value such as
                // 1 or yes yields defaultValue.
                if (bool.TryParse(attribute.InnerText, out returnValue))
                {
                    return returnValue;
                }
            }

            return defaultValue;
        }

        public static string GetStringAtt(XmlNode element, string attributeName, string defaultValue)
        {
            XmlAttribute attribute = element.Attributes[attributeName];

            // An attribute that is present but empty returns an empty string, not defaultValue.
            if (attribute == null)
            {
                return defaultValue;
            }

            return attribute.InnerText;
        }
    }
}
