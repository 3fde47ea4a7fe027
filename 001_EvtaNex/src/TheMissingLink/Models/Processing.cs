/*
 * Configuration model for processing settings that reads and writes itself as XML, with
 * XmlSerializer getting its schema from an XSD file beside the application. DeSerialize first runs
 * the shared attribute-driven deserializer and then reads the debug element by hand. The element's
 * text sets DebugMode, and its optional file-name and extended-debug attributes set DebugFileName
 * and ExtendedDebug. Serialize goes only through the shared serializer.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace EvtaNex.TheMissingLink.Models
{
    // Local Using
    using EvtaNex.Attributes;
    using CommonDescriptor = EvtaNex.Common.Descriptor;
    using InterFaces = EvtaNex.InterFaces;
    using TheMissingLink = EvtaNex.TheMissingLink.InterFaces;
    using Logging = EvtaNex.Logging.SeriLog.SeriLogLogging;
    using SharedCommon = EvtaNex.Shared.Common;
    using DravonixSerialization = EvtaNex.Serialization.Common;
    using DravonixExceptions = EvtaNex.Exceptions;
    using DravonixXml = EvtaNex.Xml;

    /// <summary>
    /// XmlSerializer calls the static method named here to get the schema, so the string must
    /// follow any rename of DravonixEconnectConfigSchema.
    /// </summary>
    [XmlSchemaProvider("DravonixEconnectConfigSchema")]
    public class Processing : Abstracts.Processing
    {
        #region Constructors
        public Processing() : base() { }
        #endregion

        #region Methods
        const string ns = "http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// The schema file is looked up under the Data folder of the application base directory. A
        /// base of C:\App\ gives C:\App\Data\EvtaNex.EconnectConfig.xsd, so the file must be
        /// deployed there.
        /// </summary>
        public static XmlQualifiedName DravonixEconnectConfigSchema(XmlSchemaSet xs)
        {
            string fileName = @"EvtaNex.EconnectConfig.xsd";
            string baseDir = System.AppDomain.CurrentDomain.BaseDirectory;
            string dataDir = @"Data";
            string pathOfFile = System.IO.Path.Combine(
                System.IO.Path.Combine(
                    baseDir, dataDir), fileName);

            // The file path and the string Config go to the shared schema helper, whose result is
            // the qualified type name that XmlSerializer expects from a schema provider method.
            return DravonixXml.Common.DravonixConfigSchema(xs, pathOfFile, @"Config");
        }

        [ExtendedDebug(true, false)]
        public override void DeSerialize(XElement xml, out bool invoked)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                Logging.WriteLine(@"Start ==>Running Custom Processing Deserilizer");
                // The generic pass runs before the debug handling, so where both set the same
                // property, the debug handling's value is the one kept.
                DravonixSerialization.Deserialize<InterFaces.IXDravonixSerializable>(this, xml, false, true);
                //Debug
                if (!DravonixXml.Common.IsNull(xml,
                    CommonDescriptor.Messages.TagsDebugMode,
                    DravonixXml.TagTypes.Element, true))
                {
                    DebugMode = SharedCommon
                        .ToBool(xml
                        .Element(CommonDescriptor.Messages.TagsDebugMode).Value);

                    if (!DravonixXml.Common.IsNull(
                            xml.Element(CommonDescriptor.Messages.TagsDebugMode),
                            CommonDescriptor.Messages.TagsDebugFileName,
                            DravonixXml.TagTypes.Attribute, true))
                    {
                        DebugFileName = xml
                            .Element(CommonDescriptor.Messages.TagsDebugMode)
                            .Attribute(CommonDescriptor.Messages.TagsDebugFileName).Value;
                    }
                    if (!DravonixXml.Common.IsNull(
                            xml.Element(CommonDescriptor.Messages.TagsDebugMode),
                            CommonDescriptor.Messages.TagsExtendedDebug,
                            DravonixXml.TagTypes.Attribute, true))
                    {
                        ExtendedDebug = SharedCommon
                            .ToBool(
                             xml.Element(CommonDescriptor.Messages.TagsDebugMode)
                            .Attribute(CommonDescriptor.Messages.TagsExtendedDebug).Value);
                    }
                }

                Logging.WriteLine(@"End ==>Running Custom Processing Deserilizer");
                // invoked is true only when the whole method completes; every catch rethrows.
                invoked = true;
            }
            catch (DravonixExceptions.SerializationExceptoin ex)
            {
                if (ex.Critical)
                {
                    Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                    throw;
                }
                throw;
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Writes the marked properties through the shared attribute-driven serializer.
        /// </summary>
        public override XElement Serialize()
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Root strips the document wrapper, so callers get the element alone.
                return DravonixSerialization.SerializeDravonixSerilizableObject(this).Root;
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public override string ToString()
        { return SharedCommon.PropertiesToString(this); }
        #endregion //Methods
    }
}
