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
    /// <summary>
    /// Determine type of authentication.
    /// </summary>
    public class AuthenticationMethod : 
        IAuthenticationMethod, ICloneable, EvtaNex.InterFaces.IXDravonixSerializable, IXmlSerializable
    {
        /// <summary>
        /// Type of authentication to use with SQL-Server.
        /// </summary>
        [XDravonixSerialize(true, "AuthenticationType")]
        public AuthenticationTypes AuthenticationType { get; set; }

        /// <summary>
        /// This one is used if IntegratedAuthentication is selected.
        /// </summary>
        [XDravonixSerialize("IntegratedSecurity")]
        public IIntegratedAuthentication IntegratedAuthentication { get; set; }

        /// <summary>
        /// Used with SqlAuthentication.
        /// </summary>
        [XDravonixSerialize("SqlAuthentication")]
        public ISqlAuthentication SqlAuthentication { get; set; }

        /// <summary>
        /// Initialize.
        /// </summary>
        public AuthenticationMethod()
        {
            // New instances default to SQL authentication, and both credential objects are created
            // up front, so neither property is null after construction.
            AuthenticationType = AuthenticationTypes.SqlAuthentication;
            SqlAuthentication = new SqlAuthentication();
            IntegratedAuthentication = new IntegratedAuthentication();
        }
        
        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public object Clone()
        {
            try
            {
                // The instance is created from the runtime type instead of with new, so a derived
                // class gets a copy of its own type. Its constructor runs first, and the
                // assignments below then replace the default values it set.
                var copy = (IAuthenticationMethod)Shared.Common.GetInstance(GetType());
                copy.AuthenticationType = AuthenticationType;
                // The credential objects are cloned rather than assigned, so the copy never shares
                // SqlAuthentication or IntegratedAuthentication instances with this one. If either
                // property has been set to null, this line throws and the exception is logged and
                // rethrown.
                copy.SqlAuthentication = (ISqlAuthentication)SqlAuthentication.Clone();
                copy.IntegratedAuthentication = (IIntegratedAuthentication)IntegratedAuthentication.Clone();

                return copy;
            }
            catch (Exception exception)
            {
                // Failures are logged here and rethrown unchanged, so callers still see the
                // original exception and stack trace.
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
            // Returning null is the usual answer for IXmlSerializable when no schema is supplied.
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
                // Properties are filled in through the XDravonixSerialize attributes on this
                // class, read as the IAuthenticationMethod contract. Values that are absent from
                // the XML keep their constructor defaults.
                Serialization.Common.ReadXml<IAuthenticationMethod>(this, reader);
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
                // Only the root element is written, as raw text into the stream the caller already
                // has open, so the writer does no escaping or validation of that fragment.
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
