using System.Xml.Linq;
using System.Xml.Schema;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// The XML validator used for configuration files: validates at construction (see XmlValidator).
    /// </summary>
    public class XMLValidator : EvtaNex.Abstracts.XmlValidator
    {
        public XMLValidator()
        {
        }

        public XMLValidator(string xmlFilename, XmlSchema schema) : base(xmlFilename, schema)
        {
        }

        public XMLValidator(string xmlFilename, string schemaFilename) : base(xmlFilename, schemaFilename)
        {
        }

        public XMLValidator(XDocument xDocument, string schemaFilename) : base(xDocument, schemaFilename)
        {
        }
    }
}
