/*
 * Names a code file, the method in it to call, the includes it needs and its parameters. Clone
 * gives the copy its own lists, filled with the same strings and the same IParm objects, while
 * ShallowCopy hands out the very same lists. Reading and writing XML go through the shared
 * serializer driven by the XDravonixSerialize attributes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// A script kept in a file: the file, the method to call, its includes and parameters.
    /// </summary>
    public class DomCode : IDomCode
    {
        public DomCode()
        {
            // Both lists exist from construction. Clone relies on this, because it adds into the
            // new object's lists rather than assigning new ones.
            Includes = new List<string>();
            Parms = new List<IParm>();
        }

        [XDravonixSerialize("FileName")]
        public string FileName { get; set; }

        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(string), "Includes")]
        public IList<string> Includes { get; set; }

        [XDravonixSerialize("MethodName")]
        public string MethodName { get; set; }

        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(IParm), "Parms")]
        public IList<IParm> Parms { get; set; }

        /// <summary>
        /// The lists are new; the parameter objects are shared.
        /// </summary>
        public object Clone()
        {
            try
            {
                var model = (IDomCode)Shared.Common.GetInstance(GetType());
                model.FileName = FileName;
                model.MethodName = MethodName;
                Shared.Common.ForEach(Includes, r => model.Includes.Add(r));
                // Adding r keeps the reference, so editing a parameter of the copy also edits the
                // original's. Removing a parameter from the copy's list does not affect the
                // original.
                Shared.Common.ForEach(Parms, r => model.Parms.Add(r));
                return model;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw new CloneException();
            }
        }

        public IDomCode ShallowCopy()
        {
            // MemberwiseClone copies the list references, so Includes.Add on the copy also shows
            // up in the original.
            return (IDomCode)MemberwiseClone();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            Serialization.Common.ReadXml<IDomCode>(this, reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteRaw(Serialization.Common.SerializeDravonixSerilizableObject(this).Root.ToString());
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
