/*
 * Holds a block of source code with its type, include strings and parameters, and supports cloning
 * and XML serialization. Clone makes a fresh instance of the runtime type and copies the values
 * across, while ReadXml and WriteXml pass this object to the shared serialization helpers; the
 * properties carry XDravonixSerialize attributes naming their tags. Clone and the XML methods log
 * a failure before they rethrow or replace the exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;


using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.InterFaces;
using EvtaNex.Shared;

using EvtaNex.TheMissingLink.EventArgz;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Serialization;

namespace EvtaNex.TheMissingLink.Models
{
    public class SourceCodeModel : ISourceCode
    {
        #region ** Constructor **
        /// <summary>
        /// Clone adds into the new instance's Parms and Includes, so both lists must exist as soon
        /// as an instance is created.
        /// </summary>
        public SourceCodeModel()
        {
            Includes = new List<string>();
            Parms = new List<IParm>();
        } 
        #endregion
        #region ** Properties **
        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(string), "Includes")]
        public IList<string> Includes { get; set; }

        [XDravonixSerialize(Common.Descriptor.CollectionTypes.List, typeof(IParm), "Parms")]
        public IList<IParm> Parms { get; set; }

        [XDravonixSerialize("SourceCode")]
        public string SourceCode { get; set; }

        [XDravonixSerialize("SourceCodeType")]
        public Common.Descriptor.SourceCodeTypes SourceCodeType { get; set; } 
        #endregion

        #region ** Interface, methods **

        #region ** ICloneable **
        public object Clone()
        {
            try
            {
                Type type = GetType();
                ISourceCode model = (ISourceCode)Shared.Common.GetInstance(type);

                model.SourceCode = this.SourceCode;
                model.SourceCodeType = this.SourceCodeType;

                // Parameters are added by reference, so the clone shares the same IParm objects;
                // only the list itself is new.
                Shared.Common.ForEach(this.Parms, r => { model.Parms.Add(r); });
                Shared.Common.ForEach(this.Includes, r => { model.Includes.Add(r); });

                return model;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // The caught exception is only logged; it is not passed to the CloneException
                // thrown in its place.
                throw new CloneException();
            }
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
                // Fills this instance in place; failures are logged and rethrown with their stack
                // trace kept.
                Serialization.Common.ReadXml<ISourceCode>(this, reader);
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
                // Only the root element is written, raw, so no second XML declaration appears and
                // the text is not escaped again.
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

        #endregion 

        #region ** ToString **
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }  
        #endregion

        #endregion
    }
}
