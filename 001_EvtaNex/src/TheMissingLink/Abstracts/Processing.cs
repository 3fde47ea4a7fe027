/*
 * Holds the import configuration (companies, import types, data connectors, custom econnect types,
 * debug flags and SMTP connection details) and moves it to and from XML through the
 * attribute-driven serializer, which uses the name in each XDravonixSerialize attribute as the
 * element name. GetSchema, ReadXml and WriteXml have the shape of the IXmlSerializable members;
 * ReadXml and WriteXml hand this instance to the shared serialization helpers, log on entry, and
 * on failure log the exception and rethrow it. Subclasses must also supply the XElement-based
 * Serialize and DeSerialize pair.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.TheMissingLink.InterFaces;
using IImportType = EvtaNex.TheMissingLink.InterFaces.IImportType;
using static System.Convert;
using static System.Reflection.MethodBase;
using static EvtaNex.Logging.SeriLog.SeriLogLogging;
using static EvtaNex.Serialization.Common;
using static EvtaNex.Shared.Common;

namespace EvtaNex.TheMissingLink.Abstracts
{
   [XDravonixCustomSerialize("")]
   public abstract class Processing : InterFaces.IProcessing
   {

      #region Public Constructors

      /// <summary>
      /// The lists and the Smtp object are created here, so a fresh instance starts with empty,
      /// non-null collections and an SMTP object before anything is read into it.
      /// </summary>
      public Processing()
      {
         Companies = new List<ICompany>();
         ImportTypes = new List<IImportType>();
         DataConnectors = new List<IDataConnector>();
         CustomEconnectTypes = new List<ICustomEconnectType>();
         Smtp = new Models.Smtp();
      }

      #endregion Public Constructors

      #region Public Methods

      /// <summary>
      /// Left to each subclass; as an out parameter, invoked must be assigned on every return path
      /// of an implementation.
      /// </summary>
      public abstract void DeSerialize(XElement xml, out bool invoked);
      public abstract XElement Serialize();

      /// <summary>
      /// Returning null follows the IXmlSerializable convention; no schema is offered for this
      /// type.
      /// </summary>
      public XmlSchema GetSchema()
      {
         return null;
      }

      [ExtendedDebug(true, false)]
      public void ReadXml(XmlReader reader)
      {
         WriteLine($"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
         try
         {
            // This instance itself is passed in, so the values read land on the object already
            // constructed, including the lists the constructor created.
            EvtaNex.Serialization.Common.ReadXml<IProcessing>(this, reader);
         }
         catch (Exception ex)
         {
            WriteLineException(ex, $"{GetCurrentMethod().Name}");
            // A bare throw keeps the original stack trace after the failure is logged.
            throw;
         }
      }

      public override string ToString()
      {
         return PropertiesToString(this);
      }

      public void WriteXml(XmlWriter writer)
      {
         WriteLine($"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
         try
         {
            var result = EvtaNex.Serialization.Common.SerializeDravonixSerilizableObject(this);

            // WriteRaw emits the text without escaping, so the serialized root element's markup
            // goes into the writer exactly as produced.
            writer.WriteRaw(result.Root.ToString());
         }
         catch (Exception ex)
         {
            WriteLineException(ex, $"{GetCurrentMethod().Name}");
            throw;
         }
      }

      #endregion Public Methods

      /// <summary>
      /// Each company is written as an ICompany item of a list under the element name Companies.
      /// </summary>
      [XDravonixSerialize(CollectionTypes.List, typeof(ICompany), nameof(Companies))]
      public IList<ICompany> Companies { get; set; }

      [XDravonixSerialize(nameof(DebugFileName))]
      public string DebugFileName { get; set; }
      /// <summary>
      /// The element here is DebugMode, whereas ConfigData stores its flag under Debug.
      /// </summary>
      [XDravonixSerialize(nameof(DebugMode))]
      public bool DebugMode { get; set; }

      [XDravonixSerialize(nameof(ExtendedDebug))]
      public bool ExtendedDebug { get; set; }

      #region Public Properties

      [XDravonixSerialize(CollectionTypes.List, typeof(IImportType), nameof(ImportTypes))]
      public IList<IImportType> ImportTypes { get; set; }

      #endregion Public Properties

      /// <summary>
      /// The element name here is "DataConnector", not the property name, and the item type given
      /// is IDataConnector, matching the list; any change here also changes which XML
      /// this reads and writes.
      /// </summary>
      [XDravonixSerialize(CollectionTypes.List, typeof(IDataConnector), "DataConnector")]
      public IList<IDataConnector> DataConnectors { get; set; }

      [XDravonixSerialize(CollectionTypes.List, typeof(ICustomEconnectType), nameof(CustomEconnectTypes))]
      public IList<ICustomEconnectType> CustomEconnectTypes { get; set; }

      /// <summary>
      /// Stored under "SmtpConnectionInfo"; this is the TheMissingLink ISmtp, not the EvtaNex
      /// ISmtp used by ConfigData.
      /// </summary>
      [XDravonixSerialize("SmtpConnectionInfo")]
      public TheMissingLink.InterFaces.ISmtp Smtp { get; set; }
   }
}
