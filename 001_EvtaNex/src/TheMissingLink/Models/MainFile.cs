/*
 * Describes a main input file's settings and its related files, and moves them to and from XML.
 * There are two routes. Serialize builds the element by hand from FileAttributes plus each related
 * file's own Serialize output. WriteXml, ReadXml and DeSerialize instead go through the shared
 * EvtaNex serializer, which works from the XDravonixSerialize markings on the properties. Clone
 * copies deeply, cloning each related file, whereas the ShallowCopy methods share the RelatedFiles
 * list with the original.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace EvtaNex.TheMissingLink.Models
{
    // Local using
    using EvtaNex.Attributes;
    using CommonDescriptor = EvtaNex.Common.Descriptor;
    using InterFaces = EvtaNex.InterFaces;
    using TheMissingLink = EvtaNex.TheMissingLink.InterFaces;
    using Logging = EvtaNex.Logging.SeriLog.SeriLogLogging;
    using SharedCommon = EvtaNex.Shared.Common;
    using DravonixSerialization = EvtaNex.Serialization.Common;
    using DravonixExceptions = EvtaNex.Exceptions;
    using DravonixXml = EvtaNex.Xml;

    /// <summary>
    /// The two strings match ConvertDelimiterSet and ConvertDelimiterGet below, so renaming either
    /// method means changing this attribute too.
    /// </summary>
    [XDravonixCustomSerialize("ConvertDelimiterSet",
        "ConvertDelimiterGet",
        true, AttributeTargets.Enum)]
    public class MainFile : TheMissingLink.IMainFile
    {
        #region Constructors
        public MainFile()
        {
            // RelatedFiles starts as an empty list, so Clone, which adds to a fresh instance's
            // list, and Serialize, which walks the list, each have one to work on.
            RelatedFiles = new List<TheMissingLink.IRelatedFile>();
        }
        #endregion

        #region Properties
        [XDravonixSerialize("AllowDuplicates",
           true,
           "AllowDuplicates")]
        public bool AllowDuplicates { get; set; }

        private CommonDescriptor.DelimiterTypes _delimiter;
        [XDravonixSerialize(true, "Delimiter")]
        public CommonDescriptor.DelimiterTypes Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }

        [XDravonixSerialize(true, "FileName")]
        public string FileName { get; set; }

        [XDravonixSerialize(true, "HasHeader")]
        public bool HasHeader { get; set; }

        [XDravonixSerialize(true, "LayoutName")]
        public string LayoutName { get; set; }

        [XDravonixSerialize(CommonDescriptor.CollectionTypes.List,
            typeof(TheMissingLink.IRelatedFile), "RelatedFiles")]
        public IList<TheMissingLink.IRelatedFile> RelatedFiles { get; set; }

        [XDravonixSerialize(true, "SearchPattern")]
        public string SearchPattern { get; set; }

        [XDravonixSerialize("SortRecordsByKeyFieldsFirst",
           true,
           "SortByKeyFieldsFirst")]
        public bool SortByKeyFieldsFirst { get; set; }
        #endregion //Properties

        #region Methods
        /// <summary>
        /// GetInstance builds an object of the runtime type, and that object's constructor supplies
        /// the empty RelatedFiles list that the cloned related files are added to. Any failure is
        /// logged and reaches the caller as a new CloneException.
        /// </summary>
        public object Clone()
        {
            try
            {
                Type type = this.GetType();
                TheMissingLink.IMainFile dstObj =
                    (TheMissingLink.IMainFile)SharedCommon.GetInstance(type);

                dstObj.Delimiter = Delimiter;
                dstObj.FileName = FileName;
                dstObj.HasHeader = HasHeader;
                dstObj.LayoutName = LayoutName;
                dstObj.AllowDuplicates = AllowDuplicates;
                dstObj.SortByKeyFieldsFirst = SortByKeyFieldsFirst;
                dstObj.SearchPattern = SearchPattern;
                SharedCommon.ForEach(RelatedFiles, (r) =>
                { dstObj.RelatedFiles.Add((TheMissingLink.IRelatedFile)r.Clone()); });

                return dstObj;
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw new DravonixExceptions.CloneException();
            }
        }

        /// <summary>
        /// Writes the delimiter as its enum description, the same text FileAttributes uses for it.
        /// </summary>
        public string ConvertDelimiterGet()
        { return SharedCommon.GetEnumDescription(Delimiter); }

        /// <summary>
        /// Turns the text back into a DelimiterTypes value through SharedCommon.TryParse and stores
        /// whatever value that leaves in the out variable.
        /// </summary>
        public void ConvertDelimiterSet(string value)
        {
            CommonDescriptor.DelimiterTypes delimiter;

            SharedCommon.TryParse(value, out delimiter);
            Delimiter = delimiter;
        }

        /// <summary>
        /// IXmlSerializable expects null here when no schema is supplied through this method.
        /// </summary>
        public XmlSchema GetSchema()
        { return null; }

        public void ReadXml(XmlReader reader)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {

                DravonixSerialization.ReadXml<TheMissingLink.IMainFile>(this, reader);

            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Fills the file settings through the shared attribute-driven deserializer.
        /// </summary>
        public void DeSerialize(XElement xml, out bool invoked)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                DravonixSerialization.Deserialize<InterFaces.IXDravonixSerializable>(this, xml, false, true);
                // invoked is set only after the shared deserializer returns; on any exception the
                // method rethrows, so the out value never reaches the caller.
                invoked = true;
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public XElement Serialize()
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // The declaration belongs to the document, not to the element, so returning Root
                // drops it and the caller receives only the element named by TagsMainFile.
                XDocument xmlMainFile = new XDocument(
                    new XDeclaration("1.0", "utf-8", "no")
                    );
                XElement xe =
                    new XElement(CommonDescriptor.Messages.TagsMainFile);
                var attributes = FileAttributes(this);

                XElement relatedFilesXml = new XElement(CommonDescriptor
                        .Messages.TagsRelatedFiles);
                SharedCommon.ForEach(RelatedFiles,
                    (r) => { relatedFilesXml.Add(r.Serialize()); });

                // The attributes go on the main element first, and the related-files wrapper
                // becomes its single child, holding one element per related file in list order. An
                // empty list still writes an empty wrapper.
                xe.Add(attributes);
                xe.Add(relatedFilesXml);
                xmlMainFile.Add(xe);

                return xmlMainFile.Root;
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The file settings as the attributes that the config readers read back; related files
        /// write theirs the same way.
        /// </summary>
        internal static XAttribute[] FileAttributes(TheMissingLink.IFile file)
        {
            // XAttribute rejects a null value, so null strings are written as empty text, and
            // booleans become True or False through ToString. AllowDuplicates is stored under the
            // TagsRecordsAreUnique key and SortByKeyFieldsFirst under
            // TagsSortRecordsByKeyFieldsFirst, so readers must use those same keys.
            return new[]
            {
                new XAttribute(CommonDescriptor.Messages.TagsFileName, file.FileName ?? string.Empty),
                new XAttribute(CommonDescriptor.Messages.TagsSearchPatten, file.SearchPattern ?? string.Empty),
                new XAttribute(CommonDescriptor.Messages.TagsHasHeader, file.HasHeader.ToString()),
                new XAttribute(CommonDescriptor.Messages.TagsLayoutName, file.LayoutName ?? string.Empty),
                new XAttribute(CommonDescriptor.Messages.TagsDelimiter, SharedCommon.GetEnumDescription(file.Delimiter)),
                new XAttribute(CommonDescriptor.Messages.TagsRecordsAreUnique, file.AllowDuplicates.ToString()),
                new XAttribute(CommonDescriptor.Messages.TagsSortRecordsByKeyFieldsFirst, file.SortByKeyFieldsFirst.ToString())
            };
        }

        /// <summary>
        /// MemberwiseClone copies field values, so the copy and the original share the same
        /// RelatedFiles list and related-file objects.
        /// </summary>
        public TheMissingLink.IMainFile ShallowCopy()
        { return (TheMissingLink.IMainFile)this.MemberwiseClone(); }

        /// <summary>
        /// Explicit IFile implementation that returns the same kind of shallow copy, typed as
        /// IFile.
        /// </summary>
        TheMissingLink.IFile TheMissingLink.IFile.ShallowCopy()
        { return (TheMissingLink.IFile)this.MemberwiseClone(); }

        public override string ToString()
        { return SharedCommon.PropertiesToString(this); }

        public void WriteXml(XmlWriter writer)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                var n = DravonixSerialization.SerializeDravonixSerilizableObject(this);
                // WriteRaw passes the element text straight into the output without escaping or
                // checking it, so the serializer's output must already be well-formed XML.
                writer.WriteRaw(n.Root.ToString());
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion //Methods
    }
}
