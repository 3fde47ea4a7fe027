/*
 * Holds the file-system location of a group of related files and moves it in and out of XML
 * through the shared attribute-driven serializer, in the same way as Field. A Folder can be built
 * empty, from a non-empty path, or from any object's text through ConvertTo. Clone copies the
 * location into a new instance of the runtime type.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    ///     Encapsulates the locatin of a group of related files.
    /// </summary>
    public class Folder : IFolder
    {
        #region Properties

        /// <summary>
        ///     Physical location on the file system.
        /// </summary>
        [XDravonixSerialize("Location")]
        public string Location { get; set; }

        #endregion

        #region Object Constructors

        public Folder()
        {
        }

        /// <summary>
        /// Rejects null or empty paths, so a Folder built this way always has a location; the
        /// default constructor leaves Location null.
        /// </summary>
        public Folder(string folder) : this()
        {
            if (string.IsNullOrEmpty(folder)) throw new ArgumentNullException("folder");
            Location = folder;
        }

        #endregion

        #region IClonable

        public object Clone()
        {
            try
            {
                var dst = (IFolder)Shared.Common.GetInstance(GetType());
                dst.Location = Location;
                return dst;
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                // Unlike Field and File, errors here are rethrown unchanged rather than replaced
                // by a CloneException.
                throw;
            }
        }
        #endregion

        #region IConvertable
        public object ConvertTo(object obj)
        {
            // Null maps to null. For any other object its ToString becomes the location, so
            // ConvertTo("./Data") yields a Folder at "./Data". An object whose text is empty makes
            // the constructor throw.
            return obj == null ? null : new Folder(obj.ToString());
        }
        #endregion

        #region IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                Serialization.Common.ReadXml<IFolder>(this, reader);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
        }

        #endregion

        #region General Methods

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                var doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // Written raw, as in Field, so the serialized element is not escaped a second
                // time.
                writer.WriteRaw(doc.Root.ToString());
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
        }
        #endregion
    }
}
