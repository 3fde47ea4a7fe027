/*
 * Folder model holding only a Location string, with cloning, conversion into the Folder model, and
 * IXmlSerializable reading and writing through the shared helpers. Unlike SourceCodeModel,
 * SourceFolder and Translation, its Clone rethrows the original exception after logging instead of
 * replacing it with a CloneException.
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
    public class StandardFolder : IFolder 
    {
        #region ** Constructor **
        public StandardFolder()
        { 
        } 
        #endregion
        #region ** Properties **
        [XDravonixSerialize("Location")]  
        public string Location { get; set; }
        #endregion

        #region ** Interface, methods **

        #region ** ICloneable **
        public object Clone()
        {
            try
            {
                // The copy is made from the runtime type, and Location, a string, is the only
                // state copied.
                IFolder model = (IFolder)Shared.Common.GetInstance(this.GetType());
                model.Location = this.Location;

                return model;
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        } 
        #endregion

        #region ** IFolder **
        public object ConvertTo(object obj)
        {
            // Null gives null; any other object becomes a Folder built from its ToString text, so
            // passing a StandardFolder uses its Shared.Common.PropertiesToString output, not its
            // Location.
            if (obj == null)
                return null;

            return new Folder(obj.ToString());
        }
        #endregion

        #region ** Serialization **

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
                // Fills this instance in place; failures are logged and rethrown with their
                // original stack trace.
                Serialization.Common.ReadXml<IFolder>(this, reader);
            }
            catch(Exception exception)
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
                // Only the raw root element reaches the writer, so no second XML declaration is
                // written and the text is not escaped again.
                writer.WriteRaw(document.Root.ToString());
            }
            catch(Exception exception)
            {
                SeriLogLogging.WriteLineException(exception);
                throw;
            }
        }
        #endregion ** IXmlSerializable **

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
