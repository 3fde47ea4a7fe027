/*
 * Connectivity holds the authentication method plus the company and system database names, and
 * supports deep cloning and XML round-tripping. Both XML directions rely on the XDravonixSerialize
 * attributes on its properties: WriteXml builds a document from them and writes its root element
 * raw, and ReadXml fills this instance through the IConnectivity contract. Clone, ReadXml and
 * WriteXml log any exception and then rethrow it.
 */
#define ShowClone
#define ShowCaller
using System;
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
    public class Connectivity : IConnectivity, ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [XDravonixSerialize("AuthenticationMethod")]
        public IAuthenticationMethod AuthenticationMethod { get; set; }
        [XDravonixSerialize("CompanyDatabase")]
        public string CompanyDatabase { get; set; }
        /// <summary>
        /// The XML element name is "SysDatabase", not the property name, so stored documents must
        /// use that spelling.
        /// </summary>
        [XDravonixSerialize("SysDatabase")]
        public string SystemDatabase { get; set; }

        /// <summary>
        /// Initialize.
        /// </summary>
        public Connectivity()
        {
            // Clone dereferences AuthenticationMethod, so this default gives a new instance
            // something to clone.
            AuthenticationMethod = new AuthenticationMethod();
        }
        
        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public object Clone()
        {
            try
            {
                // The copy is requested for the runtime type rather than a fixed Connectivity.
                var copy = (IConnectivity)Shared.Common.GetInstance(GetType());
                copy.SystemDatabase = SystemDatabase;
                copy.CompanyDatabase = CompanyDatabase;
                // The strings are immutable and can be shared, but the authentication object is
                // cloned so the copy does not share it with the source.
                copy.AuthenticationMethod = (IAuthenticationMethod)AuthenticationMethod.Clone();

                return copy;
            }
            catch (Exception exception)
            {
                SeriLogLogging.WriteLineException(exception, "Clone");
                // A bare throw keeps the original stack trace after logging.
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
                Serialization.Common.ReadXml<IConnectivity>(this, reader);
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
                var document = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // WriteRaw emits the serialized root element as text inside whatever element the
                // caller's writer has open.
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
