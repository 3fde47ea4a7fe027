using System;
using System.Linq;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using EvtaNex.Authentication;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.Models
{
    /// <summary>
    /// Tag of a config editor tree node: where the XML node lives (XPath with an index on every
    /// step), its value and what the editor may do with it. An element's value is its text when it
    /// has no child elements, otherwise its child elements.
    /// </summary>
    public class TreeviewTag : ICloneable
    {
        public string XPath { get; set; }

        public object Value { get; set; }

        public bool AddAllowed { get; set; }

        public bool DeleteAllowed { get; set; }

        /// <summary>
        /// True when the node's value is stored encrypted.
        /// </summary>
        public bool EncryptedAllowed { get; set; }

        public XmlNodeType TagType { get; set; }

        public TreeviewTag(XElement element)
        {
            TagType = XmlNodeType.Element;
            XPath = GetXPath(element);
            Value = element.HasElements ? (object)element.Elements().ToList() : element.Value;
            AddAllowed = IsSet(element, Descriptor.XmlControlTagTypes.AddAllowed);
            DeleteAllowed = IsSet(element, Descriptor.XmlControlTagTypes.DeleteAllowed);
            EncryptedAllowed = IsSet(element, Descriptor.XmlControlTagTypes.EncryptedAllowed);
        }

        public TreeviewTag(XAttribute attribute)
        {
            TagType = XmlNodeType.Attribute;
            XPath = $"{GetXPath(attribute.Parent)}/@{attribute.Name.LocalName}";
            Value = attribute.Value;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        private static bool IsSet(XElement element, Descriptor.XmlControlTagTypes tagType)
        {
            var attribute = element.Attribute(tagType.ToString());
            return attribute != null && bool.TryParse(attribute.Value.Trim(), out bool result) && result;
        }

        private static string GetXPath(XElement element)
        {
            if (element == null) return string.Empty;

            int index = element.ElementsBeforeSelf(element.Name).Count() + 1;
            return $"{GetXPath(element.Parent)}/{element.Name.LocalName}[{index}]";
        }
    }

    /// <summary>
    /// Value conversions between the editor's text box and the stored form of a node.
    /// </summary>
    public static class TreeviewTagExtensions
    {
        /// <summary>
        /// The stored form of text typed for the node: encrypted when the node is marked so.
        /// </summary>
        public static string Encrypt(this string value, TreeviewTag tag)
        {
            return tag != null && tag.EncryptedAllowed ? value.ConvertToSecureString().ReturnEncryptedPassword() : value;
        }

        /// <summary>
        /// The plain value of a stored value, decrypted when the node is marked so.
        /// </summary>
        public static SecureString Decrypt(this string value, TreeviewTag tag)
        {
            return tag != null && tag.EncryptedAllowed && !string.IsNullOrEmpty(value) ? value.ReturnDecryptedPassword() : (value ?? string.Empty).ConvertToSecureString();
        }
    }
}
