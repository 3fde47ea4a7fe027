/*
 * Holds the description of one input file: its path, header flag, layout name, delimiter, folder
 * search pattern, and duplicate and sort flags. It has two XML forms. WriteXml writes each public
 * property as a child element, and ReadXml reads those elements back by reflection, pairing
 * element names with their text. Serialize builds a single element that carries the values as
 * attributes instead. Clone and ShallowCopy copy the same plain values, so neither shares anything
 * that can be changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models.TheMissingLink;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    ///      Defines the file to be used
    /// </summary>
    public class File : IFile
    {
        #region Properties

        ///<inheritdoc/>
        [XDravonixSerialize("AllowDuplicates", true, "AllowDuplicates")]
        public bool AllowDuplicates { get; set; }

        /// <summary>
        /// Backing field for Delimiter; the property adds no logic around it.
        /// </summary>
        DelimiterTypes _delimiter;

        /// <summary>
        ///     Delimiter used to parse tokens in lines
        /// </summary>
        [Description("Descriptor.Enums.DelimiterTypes")]
        [XDravonixSerialize("Delimiter")]
        public DelimiterTypes Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }

        /// <summary>
        ///     Name of file, usually names are prefixed with a folder. Ex.: "./Data/FileName.csv"
        /// </summary>
        [XDravonixSerialize(true)]
        public string FileName { get; set; }

        /// <summary>
        ///     File Contains the first line with the file columns listed
        /// </summary>
        [XDravonixSerialize(true)]
        public bool HasHeader { get; set; }

        /// <summary>
        ///     Name of the file layout
        /// </summary>
        [XDravonixSerialize(true)]
        public string LayoutName { get; set; }

        /// <summary>
        ///     When file layout is defined for a directory (folder)
        /// </summary>
        [XDravonixSerialize(true)]
        public string SearchPattern { get; set; }

        /// <inheritdoc/>
        [XDravonixSerialize(true)]
        public bool SortByKeyFieldsFirst { get; set; }
        #endregion

        #region Object Constructors

        public File()
        {
        }

        #endregion

        #region IClonable

        /// <remarks>this is not a deep copy</remarks>
        public object Clone()
        {
            try
            {
                // Every File property is copied here. They are all strings, bools or the enum, so
                // the copy shares nothing that can be changed.
                var dstObj = (IFile)Shared.Common.GetInstance(GetType());
                dstObj.Delimiter = this.Delimiter;
                dstObj.FileName = this.FileName;
                dstObj.HasHeader = this.HasHeader;
                dstObj.LayoutName = this.LayoutName;
                dstObj.AllowDuplicates = this.AllowDuplicates;
                dstObj.SearchPattern = this.SearchPattern;
                dstObj.SortByKeyFieldsFirst = this.SortByKeyFieldsFirst;
                return dstObj;
            }
            catch (Exception exc)
            {
                // Failures are logged and replaced by a CloneException.
                SeriLogLogging.WriteLineException(exc);
                throw new CloneException();
            }
        }

        #endregion

        #region IXDravonixCustomSerializable Members

        ///<inheritdoc/>
        [ExtendedDebug(true)]
        public void DeSerialize(XElement xml,out bool invoked)
        {
            invoked = true;
            throw new NotSupportedException();
        }

        ///<inheritdoc/>
        public XElement Serialize()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The declaration is created but only doc.Root is returned, so callers get the
                // bare element without it. In this form Delimiter is written as its enum
                // description, while WriteXml writes the enum name.
                var doc = new XDocument(new XDeclaration("1.0", "utf-8", "no"));
                // Each attribute takes its property value; SearchPattern or LayoutName is often
                // null and is then written as an empty string.
                var xFields = new XElement(Messages.TagsFiles
                                           , new XAttribute(Messages.TagsFileName, FileName)
                                           , new XAttribute(Messages.TagsSearchPatten, SearchPattern ?? string.Empty)
                                           , new XAttribute(Messages.TagsHasHeader, HasHeader.ToString())
                                           , new XAttribute(Messages.TagsLayout, LayoutName ?? string.Empty)
                                           , new XAttribute(Messages.TagsDelimiter, Delimiter.GetEnumDescription())
                                           , new XAttribute(Messages.TagsRecordsAreUnique, (AllowDuplicates.ToString()))
                                           , new XAttribute(Messages.TagsSortRecordsByKeyFieldsFirst, SortByKeyFieldsFirst.ToString()));
                // Adding the element makes it the document root, and that root is what the method
                // returns.
                doc.Add(xFields);
               return doc.Root;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
            
        }

        #endregion

        #region IXmlSerializale

        ///<inheritdoc/>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        ///     Reads the serialzed layout
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // A self-closing element has no children, so the object is left unchanged.
                if (reader.IsEmptyElement)
                    return;
                var layout = this;
                // Only an element named File is read; on any other name the method returns without
                // moving the reader.
                if (reader.Name != typeof(File).Name)
                    return;
                // Depth of the File start element, used to recognise its matching end tag.
                var depth = reader.Depth;
                reader.Read();
                // An element name and the text after it are paired in order; once both queues hold
                // one item, they are taken as a name/value pair. An element with no text is given
                // an empty value.
                var names = new Queue<string>();
                var values = new Queue<object>();
                while (!reader.EOF)
                {
                    // An end tag at the starting depth closes File, so all of its children have
                    // been read.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth)
                    {
                        reader.Read();
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (string.IsNullOrEmpty(reader.Name))
                        {
                            throw new ArgumentNullException("Name");
                        }
                        names.Enqueue(reader.Name);
                        if (reader.IsEmptyElement)
                            values.Enqueue(string.Empty);
                    }
                    else if (reader.NodeType == XmlNodeType.Text)
                        values.Enqueue(reader.Value);
                    else if (reader.NodeType == XmlNodeType.EndElement && names.Count > values.Count)
                        values.Enqueue(string.Empty);
                    // For example, with <HasHeader>true</HasHeader> the Element step queues the
                    // name and the next Text step queues "true". The pair then sets HasHeader to
                    // true through Convert.ChangeType. <SearchPattern></SearchPattern> gets its
                    // empty value from the EndElement branch, and <SearchPattern /> gets it in the
                    // Element step.
                    if (names.Count == values.Count && names.Count > 0)
                        {
                        string nm = names.Dequeue();
                        object vlu = values.Dequeue();
                        // Element names must match the public property names of the runtime type
                        // exactly, as WriteXml produces them; an unknown name throws.
                        var pi = this.GetType().GetProperty(nm);
                        if (pi == null)
                            throw new NullReferenceException("Custom Deserialzation of " + reader.Name + " could not find a property in object " + this.GetType().Name + ".");
                        if (pi.Name == "Delimiter")
                        {
                            // Delimiter text holds the enum name, as WriteXml writes it, so it is
                            // parsed with Enum.Parse instead of being converted with
                            // Convert.ChangeType.
                            DelimiterTypes e = (DelimiterTypes)Enum.Parse(typeof(DelimiterTypes), vlu.ToString());
                            pi.SetValue(layout, Convert.ChangeType(e, pi.PropertyType));
                        }
                        else
                            pi.SetValue(layout, Convert.ChangeType(vlu, pi.PropertyType));
                    }
                    // Reading stops after the closing File element.
                    reader.Read();
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Memberwise copy; because File holds only value and string properties, the result matches
        /// Clone.
        /// </summary>
        public IFile ShallowCopy()
        {
            return (IFile)MemberwiseClone();
        }

       /// <inheritdoc/>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        ///     Saves the file
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Every public property is written as a child element named after it, in the order
                // reflection returns them. ReadXml matches elements by name, so that order does
                // not matter when the object is read back.
                PropertyInfo[] props = GetType().GetProperties();
                foreach (PropertyInfo pis in props)
                {
                    if (pis.Name == "Delimiter")
                    {
                        writer.WriteStartElement(pis.Name);
                        // The enum's name is written as text, which matches the Enum.Parse call in
                        // ReadXml.
                        writer.WriteValue(pis.GetValue(this).ToString());
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement(pis.Name);
                        // A null string is written as an empty element, which ReadXml turns back
                        // into an empty string, not null. Bools and ints go through WriteValue's
                        // XML formatting, such as "true", which Convert.ChangeType reads back.
                        writer.WriteValue(pis.GetValue(this) ?? string.Empty);
                        writer.WriteEndElement();
                    }
                }
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
        }

       
    }
}
