/*
 * Copies a server, user and password and moves them to and from XML and text. Clone produces a
 * separate instance of the runtime type, ReadXml hands the reader to the shared generic reader,
 * and WriteXml serializes through the attribute-driven serializer and writes the resulting root
 * element. Each of these logs any exception before rethrowing it.
 */
using System;
using System.Reflection;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Xsl;
using EvtaNex.Attributes;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;
using static EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.Common.Models
{
    /// <summary>
    /// Holds SQL sign-in settings. Server, User and Password are written through the
    /// XDravonixSerialize attribute names.
    /// </summary>
    public class SqlAuthentication : ISqlAuthentication
    {
        #region Properties

        [XDravonixSerialize("Password")]
        public SecureString Password { get; set; }

        [XDravonixSerialize("Server")]
        public string Server { get; set; }

        [XDravonixSerialize("User")]
        public string User { get; set; }

        #endregion Properties

        public SqlAuthentication() : base()
        {
            // Starting with an empty SecureString keeps Password non-null, which Clone relies on
            // when it calls Password.Copy().
            Password = new SecureString();
        }

        /// <summary>
        /// CLONE
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            try
            {
                // GetInstance receives the runtime type, so cloning a derived class yields that
                // derived type; the cast then requires it to implement ISqlAuthentication.
                ISqlAuthentication values = (ISqlAuthentication)Shared.Common.GetInstance(this.GetType()); 

                values.Server = this.Server;
                values.User = this.User;
                // SecureString.Copy gives the clone its own SecureString, so disposing one
                // instance's password leaves the other's intact.
                values.Password = this.Password.Copy();

                return values;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public XmlSchema GetSchema()
        {
            // No schema is provided; reading and writing are handled by ReadXml and WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EvtaNex.Serialization.Common.ReadXml<ISqlAuthentication>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// TOSTRING
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument serializedObject = EvtaNex.Serialization.Common.SerializeDravonixSerilizableObject(this);
                // WriteRaw emits the root element's markup as it stands, without escaping.
                writer.WriteRaw(serializedObject.Root.ToString());
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
    }
}
