/*
 * Extension helpers for LINQ to XML that turn lists of XElement into relative XPath strings, using
 * each element's local name as a step and skipping any step named rootof. They also create missing
 * elements along an XPath, convert between XmlDocument/XmlElement, XDocument/XElement and JSON,
 * strip namespaces and validate a document against an XSD. Absolute paths come from GetXPath,
 * which joins one GetNodeXPath step for each ancestor and for the element itself; each step
 * carries the one-based sibling index that IndexPosition finds. Most lookup helpers log any
 * exception through SeriLogLogging and then rethrow it, so callers still see the failure.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

using EvtaNex.Common.Descriptor;

using EvtaNex.Common;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Models;
using EvtaNex.Shared;


namespace EvtaNex.Xml
{
    public static class Common
    {
        /// <summary>
        /// The XML Schema namespace URI; DravonixConfigSchema uses it to qualify the root name it
        /// returns.
        /// </summary>
        public const string ns = "http://www.w3.org/2001/XMLSchema";
        /// <summary>
        /// Every helper that builds a path from a list leaves out steps with this name, compared
        /// after ToLower, so a list can begin with a placeholder root without adding a step.
        /// </summary>
        public const string RootOfElement = "rootof";
        /// <summary>
        /// Returns a new list made of a bare element named after xml's own last path segment,
        /// followed by the given steps; xPath itself is not changed. xml must have a parent,
        /// because Parent.Name is read before the path is parsed.
        /// </summary>
        public static List<XElement> AddParent(this XElement xml, List<XElement> xPath)
        {
            var tmp = new List<XElement>();
            var xp = xml.GetXPath().ToString();
            var parentName = xml.Parent.Name.LocalName;
            // GetXPath always starts with a slash, so the name read from the parent is replaced by
            // the text after the last slash, e.g. "item[2]" from "/r[1]/item[2]".
            var pos = xp.LastIndexOf('/');
            if (pos != -1)
            {
                parentName = xp.Substring(pos + 1, xp.Length - pos - 1);
            }
            if (parentName.IndexOf('[') != -1 && parentName.IndexOf(']') != -1)
            {
                // Drops the sibling index, so "item[2]" becomes "item".
                parentName = parentName.Substring(0, parentName.LastIndexOf('['));
            }
            tmp.Add(new XElement(parentName));
            foreach (var item in xPath) { tmp.Add(item); }
            return tmp;
        }

        /// <summary>
        /// Walks the XPath one step at a time from document.Root, either moving into an element
        /// that already exists or appending a new one, and returns the same document after changing
        /// it in place. Each growing prefix is run through XPathSelectElement; a prefix that starts
        /// with a slash selects from the document node. For example, with root &lt;r&gt; and
        /// "/r/a", the first step finds r and the second appends &lt;a&gt; under it if no such
        /// element exists.
        /// </summary>
        public static XDocument CreateElement(this XDocument document, string xpath)
        {
            if (string.IsNullOrEmpty(xpath))
            {
                throw new InvalidOperationException("Xpath must not be empty");
            }

            // Splits the path into slash-led steps, e.g. "/r/a[@id=1]" gives "/r" and "/a[@id=1]".
            // A path with no slash gives no steps and throws below.
            var xpathSteps = Regex.Matches(xpath, @"\/[^\/]+").Cast<Match>().Select(it => it.Value).ToList();
            if (!xpathSteps.Any())
            {
                throw new InvalidOperationException("Invalid xPath");
            }

            var parent = document.Root;
            var newXpath = "";
            foreach (var step in xpathSteps)
            {
                newXpath += step;
                // The element name is the text after the slash up to the first '[', e.g. "a".
                var elementName = Regex.Match(step, @"(?<=\/)[^\[]+").Value;
                var tmp = parent.XPathSelectElement(newXpath);
                if (tmp != null)
                {
                    parent = tmp;
                }
                else
                {
                    // Each "@key=value" predicate becomes an attribute on the new element, e.g.
                    // "[@id=1]" gives id with value 1.
                    var attribues = Regex.Matches(step, @"(?<=@)([^=]+)\=([^]]+)").Cast<Match>().Select(it =>
                    {
                        var matchGroups = it.Groups.Cast<Group>().ToList();
                        return new { Key = matchGroups[1].Value, Value = matchGroups[2].Value };
                    });

                    parent.Add(new XElement(elementName,
                        attribues.Select(it => new XAttribute(it.Key, it.Value)).ToArray()));
                    // The new element is the last child of parent and has no children, so it is
                    // the last descendant in document order; parent moves down to it.
                    parent = parent.Descendants().Last();
                }
            }
            return document;
        }

        /// <summary>
        /// Matches child elements by local name only, so elements in any namespace or in none are
        /// returned.
        /// </summary>
        public static IEnumerable<XElement> ElemantsAnyNS<T>(this IEnumerable<T> source, string localName) where T : XContainer
        {
            return source.Elements().Where(e => e.Name.LocalName == localName);
        }

        /// <summary>
        /// Builds "." followed by "/name" for each step, e.g. steps rootof, a, b give "./a/b", then
        /// reads the attribute on the first match. If no element matches, the Attribute call throws
        /// NullReferenceException, which is logged and rethrown.
        /// </summary>
        public static XAttribute GetXAttribute(this XElement xElement, IList<XElement> xPathDesired, string attribute)
        {
            try
            {
                var sb = new StringBuilder(".");
                foreach (var item in xPathDesired)
                {
                    if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
                }
                return xElement.XPathSelectElement(sb.ToString()).Attribute(attribute);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "GetXAttribute");
                throw;
            }
        }
        /// <summary>
        /// Returns the named attribute, or null if it is absent. A null xElement throws
        /// ArgumentNullException, which is logged and rethrown.
        /// </summary>
        public static XAttribute GetXAttribute(this XElement xElement, string attribute)
        {
            try
            {
                try
                {
                    if (xElement == null) { throw new ArgumentNullException(nameof(xElement)); }
                    return xElement.Attribute(attribute);
                }
                catch (Exception eX)
                {
                    SeriLogLogging.WriteLineException(eX, "GetXAttribute");
                    throw;
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "GetXAttribute");
                throw;
            }
        }
        /// <summary>
        /// Uses the same relative path as the list overload of GetXAttribute and returns the first
        /// match, or null if nothing matches.
        /// </summary>
        public static XElement GetXElement(this XElement xElement, IList<XElement> xPathDesired)
        {
            try
            {
                var sb = new StringBuilder(".");
                foreach (var item in xPathDesired)
                {
                    if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
                }
                return xElement.XPathSelectElement(sb.ToString());
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "GetXElement");
                throw;
            }
        }
        public static XElement GetXElement(this XElement xElement, string xPathDesired)
        {
            try
            {
                // A null element gives null instead of throwing.
                if (xElement == null) { return null; }
                return xElement.XPathSelectElement(xPathDesired);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "GetXElement");
                throw;
            }
        }
        public static IEnumerable<XElement> GetXElements(this XElement xElement, string xPathDesired)
        {
            try
            {
                // Returns null here, whereas the list overload below returns an empty list for a
                // null element.
                if (xElement == null) { return null; }
                return xElement.XPathSelectElements(xPathDesired);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "GetXElements");
                throw;
            }
        }
        /// <summary>
        /// Returns every match of the relative path built from the steps, in document order.
        /// </summary>
        public static IEnumerable<XElement> GetXElements(this XElement xElement, IList<XElement> xPathDesired)
        {
            try
            {
                if (xElement == null) { return new List<XElement>(); }
                var sb = new StringBuilder(".");
                foreach (var item in xPathDesired)
                {
                    if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
                }
                return xElement.XPathSelectElements(sb.ToString());
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "GetXElements");
                throw;
            }
        }
        /// <summary>
        /// Wraps each name in a placeholder element for the list overload of GetXElements. As an
        /// iterator, it does no work until it is enumerated, and a name that is not a valid XML
        /// name throws at that point.
        /// </summary>
        public static IEnumerable<XElement> GetXmlLoop(this XElement xml, IList<string> eles)
        {
            IList<XElement> tmp = new List<XElement>();
            foreach (var item in eles) { tmp.Add(new XElement(item)); }
            foreach (var item in xml.GetXElements(tmp)) { yield return item; }
        }

        /// <summary>
        /// Builds an absolute path that has an index on every step except the root, e.g.
        /// "/r/a[2]/b[1]". The root gets no index because IndexPosition returns -1 for an element
        /// with no parent.
        /// </summary>
        public static string GetXPath(this XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Ancestors come nearest first, so they are reversed to put the root first.
            string ancestorPath = string.Concat(element.Ancestors()
                .Select(e => GetNodeXPath(e)).Reverse().ToArray());
            return ancestorPath + GetNodeXPath(element);
        }

        /// <summary>
        /// Adds the list steps, without rootof, to the element's absolute path.
        /// </summary>
        public static string GetXPath(this XElement element, List<XElement> xPath)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            var sb = new StringBuilder();
            foreach (var item in xPath)
            {
                if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
            }
            // The list part starts with its own slash, so it is joined directly, e.g.
            // "/r/a" plus "/b" gives "/r/a/b".
            return element.GetXPath() + sb.ToString();
        }
        /// <summary>
        /// Returns the one-based position among siblings with the same name, so the second
        /// &lt;a&gt; under a parent gives 2 even when other tags come between. A root element gives
        /// -1.
        /// </summary>
        public static int IndexPosition(this XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Parent == null)
            {
                return -1;
            }

            int i = 1;
            foreach (var sibling in element.Parent.Elements(element.Name))
            {
                if (sibling == element)
                {
                    return i;
                }

                i++;
            }

            // Reached only when the parent no longer lists the element.
            throw new InvalidOperationException("element has been removed from its parent.");
        }
        /// <summary>
        /// Returns true when the path finds no element, or when the element it finds lacks the
        /// attribute.
        /// </summary>
        public static bool IsNull(this XElement xElement, List<XElement> xPathDesired, string attribute)
        {
            try
            {
                var sb = new StringBuilder(".");
                foreach (var item in xPathDesired)
                {
                    if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
                }
                if (xElement.XPathSelectElement(sb.ToString()) == null) { return true; }
                if (xElement.XPathSelectElement(sb.ToString()).Attribute(attribute) == null) { return true; }
                return false;
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "IsNull");
                throw;
            }
        }
        public static bool IsNull(this XElement xElement, string attribute)
        {
            try
            {
                if (xElement == null) { throw new ArgumentNullException(nameof(xElement)); }
                // HasAttributes is checked first, so an element with no attributes returns true
                // without a lookup.
                if (!xElement.HasAttributes || xElement.Attribute(attribute) == null) { return true; }
                return false;
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "IsNull");
                throw;
            }
        }
        public static bool IsNull(this XElement xElement, List<XElement> xPathDesired)
        {
            try
            {
                var sb = new StringBuilder(".");
                foreach (var item in xPathDesired)
                {
                    if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
                }
                if (xElement.XPathSelectElement(sb.ToString()) == null) { return true; }
                return false;
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "IsNull");
                throw;
            }
        }
        /// <summary>
        /// Checks only the kind that tagType selects. With silent set to false, a missing tag
        /// throws ConfigTagMissingException instead of returning true. Any other TagTypes value
        /// returns false.
        /// </summary>
        public static bool IsNull(this XElement ele, string tag, TagTypes tagType, bool silent = true)
        {
            if (tagType == TagTypes.Attribute && ele.Attribute(tag) == null)
            {
                if (!silent) { throw new ConfigTagMissingException(tag, tagType); }
                return true;
            }
            if (tagType == TagTypes.Element && ele.Element(tag) == null)
            {
                if (!silent) { throw new ConfigTagMissingException(tag, tagType); }
                return true;
            }
            return false;
        }
        public static XElement RemoveAllNamespaces(this XDocument xDoc)
        {
            // Works on a parsed copy of the document's text, so xDoc is not modified.
            return RemoveAllNamespaces(XElement.Parse(xDoc.ToString()));
        }


        /// <summary>
        /// Rebuilds the tree recursively, using local names only. A leaf copies its value and
        /// attributes; an element with children is rebuilt from its converted child elements.
        /// </summary>
        public static XElement RemoveAllNamespaces(this XElement xmlDocument)
        {
            if (!xmlDocument.HasElements)
            {
                var xElement = new XElement(xmlDocument.Name.LocalName);
                xElement.Value = xmlDocument.Value;

                foreach (var attribute in xmlDocument.Attributes())
                    xElement.Add(attribute);

                return xElement;
            }
            return new XElement(xmlDocument.Name.LocalName, xmlDocument.Elements().Select(r => RemoveAllNamespaces(r)));
        }

        public static string ToJson(this XmlDocument xDoc)
        {
            // Converted by Json.NET, which maps attributes and elements to JSON properties.
            return JsonConvert.SerializeXmlNode(xDoc);
        }
        public static XDocument ToXDocument(this XmlDocument document)
        {
            return ToXDocument(document, LoadOptions.None);
        }

        public static XDocument ToXDocument(this XmlDocument document, LoadOptions options)
        {
            // The reader is disposed once the load has finished, and the load does not depend on
            // it afterwards.
            using var xmlReader = new XmlNodeReader(document);
            return XDocument.Load(xmlReader, options);
        }
        public static XElement ToXElement(this XmlElement xmlElement)
        {
            // Loads only this element's subtree through an XPath navigator.
            return XElement.Load(xmlElement.CreateNavigator().ReadSubtree());
        }

        public static XmlDocument ToXmlDocument(this XDocument xDoc, LoadOptions options)
        {
            // Makes the copy by writing the document to text and parsing it again.
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xDoc.ToString());
            return xmlDoc;
        }
        public static XmlElement ToXmlElement(this XElement xml)
        {
            // The result is the root of a new XmlDocument, so it belongs to that document and not
            // to any other.
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(xml.CreateReader());
            return xmlDoc.DocumentElement;
        }
        public static XmlElement ToXmlElement(this string json)
        {
            // Json.NET needs the JSON to have a single top-level property, which becomes the
            // document element.
            return JsonConvert.DeserializeXmlNode(json).DocumentElement;
        }
        /// <summary>
        /// Uses the same step building as the path helpers but with no leading ".", e.g. rootof, a,
        /// b give "/a/b"; an empty list gives an empty string.
        /// </summary>
        public static string ToXpathString(this List<XElement> xpath)
        {
            var sb = new StringBuilder();
            foreach (var item in xpath)
            {
                if (item.Name.LocalName.ToLower() != RootOfElement) { sb.Append("/" + item.Name.LocalName); }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Reads the XSD at schemaFileName into an XmlSchema, adds it to xs with a URL resolver for
        /// includes and imports, and returns rootName qualified with the XML Schema namespace.
        /// </summary>
        public static XmlQualifiedName DravonixConfigSchema(this XmlSchemaSet xs, string schemaFileName, string rootName)
        {
            var xmlSerializer = new XmlSerializer(typeof(XmlSchema));
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var schema = (XmlSchema)xmlSerializer.Deserialize(new XmlTextReader(schemaFileName));
            xs.XmlResolver = new XmlUrlResolver();
            xs.Add(schema);
            XmlQualifiedName rootElement = new XmlQualifiedName(rootName, ns);
            return rootElement;
        }

        /// <summary>
        /// Logs the start, creates an XMLValidator for the document and schema file, subscribes the
        /// error handler, and returns its Valid flag. The validator is disposed when the method
        /// returns.
        /// </summary>
        public static bool Validate(this XDocument xdoc, string xsdSchemaFilename)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}",
                DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                using var validator = new EvtaNex.TheMissingLink.Models.XMLValidator(xdoc, xsdSchemaFilename);
                validator.OnErrorFound += Validator_OnErrorFound;
                return validator.Valid;
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "Validate");
                throw;
            }
        }
        /// <summary>
        /// Throws the event's exception inside a try; the catch logs it and passes it to
        /// StandardErrorMessage with false, so it does not propagate out of the handler.
        /// </summary>
        private static void Validator_OnErrorFound(object sender, ValidationEventArgs e)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}",
                DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                throw (e.Exception);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc, "Validator_OnErrorFound");
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }

        /// <summary>
        /// Builds one step, "/name" for a root element or "/name[n]" otherwise, using the local
        /// name so that namespace prefixes never appear.
        /// </summary>
        internal static string GetNodeXPath(XElement e)
        {
            var position = e.IndexPosition();
            var tagName = e.Name.LocalName;
            var result = string.Format("/{0}", tagName);

            if (position != -1)
            {
                result = string.Format("/{0}[{1}]", tagName, position.ToString());
            }
            return result;
        }
    }
}
