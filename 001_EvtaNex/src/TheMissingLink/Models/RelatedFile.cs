/*
 * Describes how one imported file is found and parsed (name, search pattern, delimiter, header,
 * layout, duplicate and sort rules) and how it relates to another file. Child RelatedFile entries
 * can nest in RelatedFiles to any depth. Clone copies the settings and recursively clones every
 * child, so the copy owns its own tree. Two methods named in the class attribute convert Delimiter
 * to and from text. Serialize builds a RelatedFile element by hand, while ReadXml and WriteXml use
 * the shared Serialization.Common routines.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.InterFaces;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// Defines the basic process properties for a file that is being imported.
    /// </summary>
    [Serializable()]
    [XDravonixCustomSerialize("ConvertDelimiterSet", "ConvertDelimiterGet", true, AttributeTargets.Enum)]
    public class RelatedFile : IRelatedFile
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedFile" /> class.
        /// </summary>
        public RelatedFile()
        {
            // RelatedFiles starts empty so that Clone can add children directly to a new instance.
            RelatedFiles = new List<IRelatedFile>();
        }
        #endregion Constructors

        #region IFile Interface

        private DelimiterTypes _delimiter;

        [XDravonixSerialize("AllowDuplicates")]
        public bool AllowDuplicates { get; set; }

        [XDravonixSerialize("Delimiter")]
        public DelimiterTypes Delimiter { get => _delimiter; set => _delimiter = value; }

        [XDravonixSerialize("FileName")]
        public string FileName { get; set; }

        [XDravonixSerialize("HasHeader")]
        public bool HasHeader { get; set; }

        [XDravonixSerialize("LayoutName")]
        public string LayoutName { get; set; }

        /// <summary>
        /// Contains a list of Related files for parsing and concatenating the related information into one file.
        /// </summary>
        [XDravonixSerialize(CollectionTypes.List, typeof(IRelatedFile), "RelatedFiles")]
        public IList<IRelatedFile> RelatedFiles { get; set; }

        [XDravonixSerialize("RelationType")]
        public RelationTypes RelationType { get; set; }

        [XDravonixSerialize("SearchPattern")]
        public string SearchPattern { get; set; }

        /// <summary>
        /// Unlike the other properties here, the attribute's name string differs from the property
        /// name.
        /// </summary>
        [XDravonixSerialize("SortRecordsByKeyFieldsFirst")]
        public bool SortByKeyFieldsFirst { get; set; }

        [XDravonixSerialize("UseParentFile")]
        public bool UseParentFile { get; set; }
        #endregion IFile Interface

        #region ICloneable Member
        /// <summary>
        /// Clone operation
        /// </summary>
        public object Clone()
        {
            try
            {
                // The copy takes this instance's runtime type. Every setting listed below is
                // assigned, and the children are handled after them.
                Type type = this.GetType();
                IRelatedFile dstObj = (IRelatedFile)Shared.Common.GetInstance(type);
                dstObj.Delimiter = this.Delimiter;
                dstObj.FileName = this.FileName;
                dstObj.HasHeader = this.HasHeader;
                dstObj.LayoutName = this.LayoutName;
                dstObj.AllowDuplicates = AllowDuplicates;
                dstObj.SortByKeyFieldsFirst = SortByKeyFieldsFirst;
                dstObj.RelationType = RelationType;
                dstObj.SearchPattern = SearchPattern;
                dstObj.UseParentFile = UseParentFile;
                // When a child is a RelatedFile, its Clone is this same method, so the whole
                // nested tree is copied. For example, a file with two children, one of which has
                // three of its own, produces six new objects.
                Shared.Common.ForEach<IRelatedFile>(RelatedFiles, (r) =>
                {
                    dstObj.RelatedFiles.Add((IRelatedFile)r.Clone());
                });

                return dstObj;
            }
            catch (Exception e)
            {
                // A failure deep in the tree is logged at its own level and again at each parent,
                // since each parent catches the child's CloneException and throws a new one.
                SeriLogLogging.WriteLineException(e, "Clone");
                throw new EvtaNex.Exceptions.CloneException();
            }
        }

        public string ConvertDelimiterGet()
        {
            // The text form of Delimiter comes from Shared.Common.GetEnumDescription;
            // ConvertDelimiterSet is the reverse path.
            return Shared.Common.GetEnumDescription(Delimiter);
        }

        /// <summary>
        /// Custom method of property Delimiter that parses the serialized delimiter value into the Delimiter enum.
        /// </summary>
        /// <seealso cref="EvtaNex.Common.Descriptor.DelimiterTypes"/>
        public void ConvertDelimiterSet(string value)
        {
            DelimiterTypes delType;
            // The result of TryParse is not checked, so Delimiter receives whatever delType holds
            // afterwards, whether or not value parsed.
            Shared.Common.TryParse(value, out delType);
            Delimiter = delType;
        }

        public void DeSerialize(XElement xml, out bool invoked)
        {
            invoked = true;
            throw new NotImplementedException();
        }
        public XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.ReadXml<IRelatedFile>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ReadXml");
                throw;
            }
        }

        public XElement Serialize()
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "no"));
                // UseParentFile is written through bool.ToString, as True or False, and
                // RelationType as its enum description. The file attributes from
                // MainFile.FileAttributes are appended after these two child elements.
                XElement retVal = new XElement(Messages.TagsRelatedFile, new XElement(Messages.TagsUseParentFile, UseParentFile.ToString()),
                    new XElement(Messages.TagsRelationType, Shared.Common.GetEnumDescription(RelationType)));
                var retAtts = MainFile.FileAttributes(this);
                retVal.Add(retAtts);
                // xDoc was created without a root element, so retVal is returned directly.
                return retVal;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Serialize");
                throw;
            }
        }

        public IRelatedFile ShallowCopy()
        {
            // The copy shares the same RelatedFiles list object, so adding a child to either one
            // affects both; Clone gives an independent tree.
            return (IRelatedFile)this.MemberwiseClone();
        }

        /// <summary>
        /// IFile declares its own ShallowCopy returning IFile. This explicit implementation gives
        /// the same member copy under that interface.
        /// </summary>
        IFile IFile.ShallowCopy()
        {
            return (IFile)this.MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // This is the path IXmlSerializable uses, not Serialize. WriteRaw outputs the
                // element unescaped inside the wrapper element the XmlSerializer opens.
                writer.WriteRaw(doc.Root.ToString());
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "WriteXml");
                throw;
            }
        }
        #endregion ICloneable Member
    }
}
