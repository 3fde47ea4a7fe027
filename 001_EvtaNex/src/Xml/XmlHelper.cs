/*
 * Extension methods over LINQ to XML: element lookup and namespace removal passed on to Common, a
 * filter that drops characters XML cannot hold and escapes a few special ones, and readers for the
 * text of named child elements. The readers throw ArgumentException for a null node or an empty
 * name, and return an empty string or array when the element is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using System.Xml.XPath;
using System.ComponentModel;
using System.Xml;

namespace EvtaNex.Xml
{
    public static class XmlHelper
    {
        /// <summary>
        /// &amp; comes first because the other entities contain &amp;, and escaping &amp; after
        /// them would turn &amp;quot; into &amp;amp;quot;. Characters &lt; and &gt; are not
        /// covered.
        /// </summary>
        private static readonly Dictionary<char, string> Entities = new Dictionary<char, string>
        {
            {'&', "&amp;"},
            {'"', "&quot;"},
            {'\'', "&apos;"}
        };


        public static IEnumerable<XElement> ElemantsAnyNS<T>(this IEnumerable<T> source, string localName) where T : XContainer
        {
            return Common.ElemantsAnyNS<T>(source, localName);
        }

        [Obsolete("Use EvtaNex.Xml namespace instead", true)]
        public static XElement RemoveAllNamespaces(this XDocument xDoc, bool defunct = true)
        {
            return Common.RemoveAllNamespaces(xDoc);
        }

        [Description("Used to replace special chars with the proper xml encoding.  Currently only handles &, quotes and back slash.  .net 4 compatible ")]
        public static string RemoveInvalidXmlChars(this string text)
        {
            // IsXmlChar tests single UTF-16 chars and rejects surrogates, so characters outside
            // the Basic Multilingual Plane are dropped along with controls such as U+0001.
            var validXmlChars = new string(text.Where(ch => XmlConvert.IsXmlChar(ch)).ToArray());
            foreach (var kvp in Entities)
            {
                int pos = validXmlChars.IndexOf(kvp.Key);
                // This skips escaping only when a character's first occurrence already begins its
                // entity, which holds for text that is already escaped. If the first & begins
                // "&amp;", no & is escaped. When an escape does happen, it replaces every
                // occurrence, including those that already begin an entity.
                if (pos >= 0 && validXmlChars.IndexOf(kvp.Value) != pos)
                    validXmlChars = validXmlChars.Replace(kvp.Key.ToString(), kvp.Value);
            }
            return validXmlChars;
        }




        #region Extension Methods

        /// <summary>
        /// Checks for one direct child named parm, but returns the untrimmed text of every
        /// descendant with that local name, in any namespace. Example:
        /// &lt;a&gt;&lt;b&gt;1&lt;/b&gt;&lt;c&gt;&lt;b&gt;2&lt;/b&gt;&lt;/c&gt;&lt;/a&gt; gives
        /// ["1", "2"]; with no direct b the result is empty.
        /// </summary>
        public static string[] XmlGetElementsValue(this XElement xele, string parm)
        {
            if (String.IsNullOrEmpty(parm) || xele == null)
            {
                throw new ArgumentException(Messages.ExceptionArgument);
            }
            if (xele.Elements(parm).SingleOrDefault() == null)
                return new string[0];
            return xele.Descendants().OfType<XElement>().Where(x => x.Name.LocalName == parm).Select(x => x.Value).ToArray();
        }

        // Retrieve a single element from XmlDocument
        public static string XmlGetElementValue(this XDocument xdoc, string parent, string parm)
        {
            if (String.IsNullOrEmpty(parent) || String.IsNullOrEmpty(parm) || xdoc == null)
            {
                throw new ArgumentException(Messages.ExceptionArgument);
            }
            // Two matches throw InvalidOperationException; a found value is trimmed.
            if (xdoc.Descendants(parent).Elements(parm).SingleOrDefault() == null)
                return String.Empty;
            return xdoc.Descendants(parent).Elements(parm).SingleOrDefault().Value.Trim();
        }

        /// <summary>
        /// Only direct children count; none gives an empty string, not null.
        /// </summary>
        public static string XmlGetElementValue(this XElement xele, string parm)
        {
            if (String.IsNullOrEmpty(parm) || xele == null)
            {
                throw new ArgumentException(Messages.ExceptionArgument);
            }
            if (xele.Elements(parm).SingleOrDefault() == null)
                return String.Empty;
            return xele.Elements(parm).SingleOrDefault().Value.Trim();
        }
        #endregion
    }
}
