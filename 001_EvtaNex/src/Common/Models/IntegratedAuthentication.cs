#define ShowClone
#define ShowCaller
using System;
using System.Security;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;

namespace EvtaNex.Common.Models
{
    /// <summary>
    /// This class is used for Integrated Security.
    /// </summary>
    public class IntegratedAuthentication : IIntegratedAuthentication, ICloneable, EvtaNex.InterFaces.IXDravonixSerializable, IXmlSerializable
    {
        /// <summary>
        /// This one is used when Integrated Security is selected.
        /// </summary>
        [XDravonixSerialize("ConnectionString")]
        public SecureString ConnectionString { get; set; }
        public IntegratedAuthentication()
        {
            // Starts with an empty SecureString rather than null, so Clone can call Copy on it
            // without a null check.
            ConnectionString = new SecureString();
        }

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public object Clone()
        {
            try
            {
                var copy = (IIntegratedAuthentication)Shared.Common.GetInstance(GetType());
                // Copy produces a separate SecureString, so disposing either instance leaves the
                // other's value intact. If ConnectionString has been set to null, this line
                // throws, and the exception is logged and rethrown.
                copy.ConnectionString = ConnectionString.Copy();
                return copy;
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception, "Clone");
                throw;
            }
        }

        /// <summary>
        /// No schema is provided.
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            return null;
        }
        
        /// <summary>
        /// Read this instance from XML.
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine(String.Format("{0}, {1}, {2}",
                Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The ConnectionString, which is a SecureString, is filled in by the
                // attribute-driven reader under the "ConnectionString" element.
                Serialization.Common.ReadXml<IIntegratedAuthentication>(this, reader);
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception, "ReadXml");
                throw;
            }
        }
       
        /// <summary>
        /// Return the string representation of this instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => Shared.Common.PropertiesToString(this);

        /// <summary>
        /// Write this instance as XML.
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine(String.Format("{0}, {1}, {2}",
                Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The object is turned into an XDocument through its XDravonixSerialize
                // attributes, including the SecureString property.
                var document = Serialization.Common.SerializeDravonixSerilizableObject(this);
                writer.WriteRaw(document.Root.ToString());
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception, "WriteXml");
                throw;
            }
        }
    }
}
