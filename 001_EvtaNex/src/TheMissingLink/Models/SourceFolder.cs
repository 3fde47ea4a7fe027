/*
 * Pairs a folder location with a main file and converts the pair to and from XML in two ways.
 * DeSerialize hands an XElement to the shared deserializer and signals success through the invoked
 * flag, while Serialize builds the element by hand, with the location in a nested tag followed by
 * the main file's own element. ReadXml and WriteXml use the shared reader and writer helpers
 * instead. Clone builds a new instance, whereas ShallowCopy shares both objects with this one.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.InterFaces;

using EvtaNex.TheMissingLink.EventArgz;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Serialization;
using IFolder = EvtaNex.TheMissingLink.InterFaces.IFolder;

namespace EvtaNex.TheMissingLink.Models
{
    [XDravonixCustomSerialize("")]
    public class SourceFolder : ISourceFolder
    {
        #region ** Constructor **
        public SourceFolder()
        {
            XDravonixCustomSerialize.IsMethodImplemented(this, ".ctor");

            // Clone sets Location on the new instance's existing folder instead of assigning one,
            // so FolderLocation must be created here.
            this.FolderLocation = new Folder();
            this.MainFile = new MainFile();
        }

        #endregion
        #region ** Properties **
        [XDravonixSerialize("FolderLocation")]
        public IFolder FolderLocation { get; set; }

        [XDravonixSerialize("MainFile")]
        public IMainFile MainFile { get; set; } 

        #endregion

        #region ** Interface, methods **

        #region ** ICloneable **
        public object Clone()
        {
            try
            {
                ISourceFolder model = (ISourceFolder)Shared.Common.GetInstance(this.GetType());
                // The main file is replaced with the result of its own Clone, while the folder
                // object stays the new instance's own and receives only Location.
                model.MainFile = (IMainFile)this.MainFile.Clone();
                model.FolderLocation.Location = this.FolderLocation.Location;

                return model; 
            }
            catch(Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw new CloneException();
            }
        } 
        #endregion

        #region ** IConvertible **
        [ExtendedDebug(true, false)]
        public void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.Deserialize<IXDravonixSerializable>(this, xml, false, true);
                // invoked is set only once the helper returns; on any exception the method exits
                // by throwing, so callers never get a value for it.
                invoked = true;
            }
            catch (SerializationExceptoin serializationException)
            {
                // A critical SerializationExceptoin is logged before the rethrow; a non-critical
                // one is rethrown unlogged and never reaches the general handler below, since
                // catch clauses do not chain.
                if (serializationException.Critical)
                {
                    SeriLogLogging.WriteLineException(serializationException);
                    throw;
                }

                throw;
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }

        public XElement Serialize()
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // The document only hosts the element; its declaration is not part of the root's
                // text.
                XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "no"));

                // FolderLocation is passed as plain content, so unless it is an XML node, string
                // or collection, LINQ to XML stores its ToString text rather than reading
                // Location.
                XElement wrapper = new XElement(Common.Descriptor.Messages.TagsSourceFolder, new XElement(Common.Descriptor.Messages.TagsFolderLocation, FolderLocation));
                // MainFile must be non-null here, and its element is appended after the location
                // element.
                XElement xmlMainFile = this.MainFile.Serialize();

                wrapper.Add(xmlMainFile);
                document.Add(wrapper);

                return document.Root;
            }
            catch(Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }
        #endregion

        #region ** IXmlSerializeable **
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.ReadXml<ISourceFolder>(this, reader);
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument document = Serialization.Common.SerializeDravonixSerilizableObject(this);
                writer.WriteRaw(document.Root.ToString());
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }
        #endregion ** IXmlSerializable **

        #region ** ISourceFolder **
        public ISourceFolder ShallowCopy()
        {
            // MemberwiseClone copies the property references, so the copy and this object share
            // one FolderLocation and one MainFile; changes made through either show in both.
            return (ISourceFolder)this.MemberwiseClone();
        }
        #endregion

        #endregion

        #region ** ToString **
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }  
        #endregion
    }
}
