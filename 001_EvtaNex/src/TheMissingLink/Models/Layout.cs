/*
 * Model of one file layout: document and node types, file type, fields, related layouts, two
 * script lists, and flags for a required file and a custom node type. The constructor creates all
 * four lists so that Clone can append to a fresh instance. ReadXml fills this instance in place,
 * and WriteXml emits the XDravonixSerialize-marked properties as raw XML; both log and rethrow
 * errors. Clone deep-copies every list item by item, whereas ShallowCopy leaves the lists shared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Shared;
using ILayout = EvtaNex.TheMissingLink.InterFaces.ILayout;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Models
{
    public class Layout : ILayout
    {
        #region Public Properties
        [Description("Currently Supported Import Document types.  To Keep people from trying to run ragged with the utility.")]
        [XDravonixSerialize]
        public EconnectImportTypes EconnectDocumentType { get; set; }

        [XDravonixSerialize]
        public string EconnectNodeType { get; set; }

        [XDravonixSerialize]
        public string EconnectParentNodeType { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IField))]
        public IList<IField> Fields { get; set; }

        [XDravonixSerialize]
        public string LayoutName { get; set; }

        [XDravonixSerialize]
        public FileTypes LayoutType { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IScript))]
        public IList<IScript> PostScripts { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IScript))]
        public IList<IScript> PreScripts { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IRelatedLayout))]
        public IList<IRelatedLayout> RelatedLayouts { get; set; }

        /// <summary>
        /// If the file is not required, no error will be thrown if the file is missing.
        /// </summary>
        [XDravonixSerialize]
        [Description("If the file is not required, no error will be thrown if the file is missing.")]
        [DefaultValue(false)]
        public bool RequiredFile { get; set; }

        /// <summary>
        /// If the EconnectNodeType is a custom eConnect Type, you MUST indicate true and create a CustomEconnectType in the config file.
        /// </summary>
        [XDravonixSerialize]
        [Description("If the EconnectNodeType is a custom eConnect Type, you MUST indicate true and create a CustomEconnectType in the config file.")]
        [DefaultValue(false)]
        public bool CustomEconnectType { get; set; }
        #endregion

        #region Public Constructors
        public Layout()
        {
            // All four lists start empty, never null, which Clone depends on when it appends
            // cloned items to a new instance.
            Fields          = new List<IField>();
            RelatedLayouts  = new List<IRelatedLayout>();
            PreScripts      = new List<IScript>();
            PostScripts     = new List<IScript>();
        }
        #endregion

        #region Public Methods
        public Object Clone()
        {
            try
            {
                var gType               = GetType();
                var dstObj              = (ILayout)Shared.Common.GetInstance(gType);

                // Enum values and strings are copied by plain assignment before the lists are
                // filled.
                dstObj.LayoutName           = LayoutName;
                dstObj.LayoutType           = LayoutType;
                dstObj.EconnectDocumentType = EconnectDocumentType;
                dstObj.EconnectParentNodeType = EconnectParentNodeType;
                dstObj.EconnectNodeType     = EconnectNodeType;
                dstObj.RequiredFile         = RequiredFile;

                // Each field, related layout and script is cloned individually, so editing the
                // copy's items leaves this layout's items unchanged; a single failing item clone
                // aborts the whole Clone.
                Shared.Common.ForEach(Fields, (r => dstObj.Fields.Add((IField)r.Clone())));
                Shared.Common.ForEach(RelatedLayouts, (r => dstObj.RelatedLayouts.Add((IRelatedLayout)r.Clone())));
                Shared.Common.ForEach(PreScripts, (r => dstObj.PreScripts.Add((IScript)r.Clone())));
                Shared.Common.ForEach(PostScripts, (r => dstObj.PostScripts.Add((IScript)r.Clone())));
                // CustomEconnectType here is the boolean property, not the model class of the same
                // name, and it is set last, after the lists.
                dstObj.CustomEconnectType = Shared.Common.Clone(CustomEconnectType);

                return dstObj;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // The inner exception is only logged; callers receive a bare CloneException.
                throw new CloneException();
            }
        }

        public XmlSchema GetSchema()
        {
            // Null is the expected IXmlSerializable answer; no schema is offered.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            //
            // This is so that the configuration file can be pre-configured.
            //
            SeriLogLogging.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Reads into this existing instance, whose constructor has already set up the
                // empty lists.
                Serialization.Common.ReadXml<ILayout>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public ILayout ShallowCopy()
        {
            // MemberwiseClone copies references only, so Fields, RelatedLayouts, PreScripts and
            // PostScripts stay shared with the original.
            return (ILayout)MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var xDoc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // The serialized root is written raw, without escaping, and any failure is logged
                // and rethrown unchanged.
                writer.WriteRaw(xDoc.Root.ToString());
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion
    }
}
