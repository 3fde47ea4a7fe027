using System.Security;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using EvtaNex.Authentication;
using EvtaNex.Abstracts;
using EvtaNex.Shared;

using EvtaNex.TheMissingLink.ConfigProcessing.Abstracts;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;

namespace EvtaNex.TheMissingLink.Service.DataModel.Models
{
    /// <summary>
    /// XmlSerializer calls the named static method to get this type's schema, so the attribute
    /// string must match the method name below exactly.
    /// </summary>
    [XmlSchemaProvider("DravonixEconnectConfigSchema")]
    public class ConfigData : EvtaNex.TheMissingLink.ConfigProcessing.Abstracts.ConfigData
    {
        private const string ns = "http://www.w3.org/2001/XMLSchema";

        public SecureString ApplicationPassword { get; set; }

        public SSRSReports SSRSReports { get; set; }

        public ConfigData()
        {
            Processing = new Processing();
            Processor = new Processor();
            ConnClass = new Connection();
            Smtp = new EvtaNex.SMTP.Smtp();

            // The password is held as a SecureString, so callers must convert it back through the
            // security helper to use it.
            this.ApplicationPassword = Security.ConvertToSecureString("<application-password>");

            this.SSRSReports = new SSRSReports();

            // Smtp is assigned twice; the second instance replaces the first.
            this.Smtp = new EvtaNex.SMTP.Smtp();
        }  // .ctor

        /// <summary>
        /// Loads the schema from the Data folder of the application's base directory on every call and adds it to the set; if the
        /// file is missing, deserialization throws and serialization of this type fails.
        /// </summary>
        public static XmlQualifiedName DravonixEconnectConfigSchema(XmlSchemaSet xs)
        {
            var serializer = new XmlSerializer(typeof(XmlSchema));
            var schemaFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "EvtaNex.EconnectConfig.xsd");
            var xmlSchema = (XmlSchema)serializer.Deserialize(new XmlTextReader(schemaFilePath), null);
            xs.XmlResolver = new XmlUrlResolver();
            xs.Add(xmlSchema);
            return new XmlQualifiedName("Config", ns);
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

    }  // class ConfigData

}  // namespace
