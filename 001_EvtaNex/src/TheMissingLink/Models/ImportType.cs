/*
 * Model of one import job: an active flag, a batch-mode flag, the companies allowed to use it, its
 * layouts, its folder settings and SMTP settings. The constructor creates every collection and
 * sub-object, so an instance is usable before XML is read into it. ReadXml and WriteXml move the
 * XDravonixSerialize-marked properties to and from XML, logging and rethrowing errors. Clone
 * produces a copy whose lists and folders are independent, whereas ShallowCopy shares every
 * reference.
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
using IImportType = EvtaNex.TheMissingLink.InterFaces.IImportType;
using ILayout = EvtaNex.TheMissingLink.InterFaces.ILayout;
using ISmtp = EvtaNex.TheMissingLink.InterFaces.ISmtp;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Models
{
    public partial class ImportType : IImportType
    {
        #region Public Properties
        [XDravonixSerialize(true)]
        public bool Active { get; set; }

        [Description("Indicates if the entire file will be processed as a unit or each group will be processed as a unit.")]
        [XDravonixSerialize(true)]
        public bool BatchMode { get; set; }

        [Description("If populated, then the processor will see if the company requesting is in the list.  If not the processor will not attempt to process this ImportType.")]
        [XDravonixSerialize(CollectionTypes.List, typeof(IImportTypeCompany))]
        public IList<IImportTypeCompany> Companies { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(ILayout))]
        public IList<ILayout> Layouts { get; set; }

        [XDravonixSerialize(true)]
        public string Name { get; set; }

        [Description("Contains the source files as well as the destination, error and processing folders.")]
        [XDravonixSerialize("Folders", false)]
        public IProcessingFolders ProcessingFolders { get; set; }

        [Description("Optionally, An import can contain it's own SMTP connection information")]
        [XDravonixSerialize("SmtpConnectionInfo")]
        public ISmtp Smtp { get; set; }
        #endregion Public Properties

        #region Public Constructors
        public ImportType()
        {
            // Non-null defaults let Clone append to Companies and Layouts on a fresh instance, and
            // let callers read ProcessingFolders and Smtp without null checks.
            Companies               = new List<IImportTypeCompany>();
            ProcessingFolders   = new ProcessingFolders();
            Layouts                 = new List<ILayout>();
            Smtp                    = new Smtp();
        }
        #endregion

        #region Public Methods
        public Object Clone()
        {
            try
            {
                var gType = GetType();
                var dstObj = (IImportType)Shared.Common.GetInstance(gType);
                dstObj.Active 				= Active;
                dstObj.BatchMode 			= BatchMode;
                dstObj.Name 				= Name;
                // ProcessingFolders is cloned, so a null ProcessingFolders throws here and the
                // whole Clone fails with CloneException.
                dstObj.ProcessingFolders 	= (IProcessingFolders)ProcessingFolders.Clone();
                // Smtp is assigned as is rather than cloned, unlike ProcessingFolders and the
                // lists, so both objects end up holding the same Smtp reference.
                dstObj.Smtp 				= Smtp;
                // Companies and Layouts are deep-copied item by item into the empty lists that the
                // new instance's constructor created.
                Shared.Common.ForEach(Companies, (r => dstObj.Companies.Add((IImportTypeCompany)r.Clone())));
                Shared.Common.ForEach(Layouts, (r => dstObj.Layouts.Add((ILayout)r.Clone())));
                return dstObj;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // The original exception is logged here and replaced, so callers see only
                // CloneException.
                throw new CloneException();
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Fills this existing instance from the reader, driven by the XDravonixSerialize
        /// attributes. Errors are logged and rethrown unchanged.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            //
            // This is so that the configuration file can be pre-configured.
            //
            SeriLogLogging.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.ReadXml<IImportType>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public IImportType ShallowCopy()
        {
            // MemberwiseClone copies only references, so the copy shares Companies, Layouts,
            // ProcessingFolders and Smtp with this instance, and changing a list through either
            // object affects both.
            return (IImportType)MemberwiseClone();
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
                // The serialized root element is written raw and unescaped; a failure is logged
                // and rethrown unchanged, unlike Clone, which wraps its errors.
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
