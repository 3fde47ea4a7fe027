/*
 * Wraps a single folder path, Location, with copy, conversion and XML read/write support. The path
 * is set either through the property or through the one-argument constructor, which rejects null
 * or empty input. Clone and ConvertTo both produce new objects that carry a path string. ReadXml
 * and WriteXml pass the object to the shared serialization helpers. Both log on entry, and both
 * log any exception before rethrowing it, so failures still reach the caller.
 */
using System;
using System.Xml;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.Abstracts
{
    [Serializable]
    public class Folder
        : IFolder
    {
        /// <summary>
        /// Location is kept exactly as passed in; nothing here trims or normalises it.
        /// </summary>
        [XDravonixSerialize("Location" )]
        public string Location { get; set; }

        public Folder()
        {
        }

        public Folder(string folder)
            : this()
        {
            // An empty string also throws ArgumentNullException rather than ArgumentException, so
            // callers that catch one type see both cases.
            if (String.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }
            this.Location = folder;
        }

        public object Clone()
        {
            try
            {
                // Creating from GetType() instead of new Folder() keeps the runtime type, so a
                // derived class clones as itself. Only Location is copied; any other state is
                // whatever GetInstance produces.
                var myClass = (IFolder) Shared.Common.GetInstance(GetType());
                myClass.Location = Location;
                return myClass;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "Clone");
                throw;
            }
        }

        public object ConvertTo(object obj)
        {
            // Any non-null object becomes a path through ToString(), e.g. the string "C:\Data"
            // yields a Folder with that Location. An object whose ToString() is empty makes the
            // constructor throw.
            if (obj != null)
                return new Folder(obj.ToString());
            else
                return null;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            // No schema is supplied.
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                Serialization.Common.ReadXml<IFolder>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ReadXml");
                throw;
            }
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The object is serialized to a document and only the root element's text is
                // written raw into the caller's writer, so the writer adds no escaping to that
                // markup.
                var doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // ReSharper disable once PossibleNullReferenceException
                writer.WriteRaw(doc.Root.ToString());
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "WriteXml");
                throw;
            }
        }
    }
}
