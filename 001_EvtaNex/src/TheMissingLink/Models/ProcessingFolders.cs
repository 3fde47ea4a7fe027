/*
 * Groups the four folders that a bundle's file moves between: a source folder plus processed,
 * error-log and failed folders, each created by the constructor so that none starts null. Clone
 * fully clones the source folder but gives the other three only the source's Location, while
 * ShallowCopy shares all four objects. XML reading and writing hand the whole object to the shared
 * Serialization.Common routines and log any failure before rethrowing it.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Serialization;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// Define a processing default bundle
    /// </summary>
    [Serializable()]
    public class ProcessingFolders : IProcessingFolders
    {
        #region Constructors
        /// <summary>
        /// Default Bundle constructor
        /// </summary>
        /// <created>02-21-2008</created>
        public ProcessingFolders()
        {
            // Every folder starts as an empty instance. Clone depends on the new copy already
            // holding these Folder objects, because it only sets their Location.
            SourceFolder = new EvtaNex.TheMissingLink.Models.SourceFolder();
            ProcessedFolder = new EvtaNex.TheMissingLink.Models.Folder();
            ErrorLogFolder = new EvtaNex.TheMissingLink.Models.Folder();
            FailedFolder = new EvtaNex.TheMissingLink.Models.Folder();
        }
        #endregion Constructors

        #region IFolderBundle Interface

        [XDravonixSerialize("ErrorLogFolder")]
        public IFolder ErrorLogFolder { get; set; }

        [XDravonixSerialize("FailedFolder")]
        public IFolder FailedFolder { get; set; }

        [XDravonixSerialize("ProcessedFolder")]
        public IFolder ProcessedFolder { get; set; }

        [XDravonixSerialize("SourceFolder")]
        public ISourceFolder SourceFolder { get; set; }

        #endregion IFolderBundle Interface

        #region ICloneable Membera
        /// <summary>
        /// Clone operation
        /// </summary>
        public object Clone()
        {
            try
            {
                // GetType keeps a derived folders type when cloning.
                IProcessingFolders folderBundleCopy = (IProcessingFolders)Shared.Common.GetInstance(this.GetType());
                folderBundleCopy.SourceFolder = (ISourceFolder)SourceFolder.Clone();

                // Only Location crosses over for these three folders; any other state on the
                // source Folder objects stays behind.
                folderBundleCopy.ProcessedFolder.Location = ProcessedFolder.Location;
                folderBundleCopy.ErrorLogFolder.Location = ErrorLogFolder.Location;
                folderBundleCopy.FailedFolder.Location = FailedFolder.Location;

                return folderBundleCopy;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Clone");
                throw;
            }
        }
        #endregion ICloneable Membera

        #region IXmlSerializable

        /// <summary>
        /// Returning null is what the IXmlSerializable convention asks of GetSchema.
        /// </summary>
        public XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.ReadXml<IProcessingFolders>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ReadXml");
                throw;
            }
        }
        public IProcessingFolders ShallowCopy()
        {
            // MemberwiseClone copies references, so the copy and the original share all four
            // folder objects, and a change to one's Location shows in both.
            return (IProcessingFolders)this.MemberwiseClone();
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
                // WriteRaw emits the serialized root element verbatim, without escaping, inside
                // the wrapper element the XmlSerializer has already opened.
                writer.WriteRaw(doc.Root.ToString());
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "WriteXml");
                throw;
            }
        }
        #endregion IXmlSerializable
    }
}
