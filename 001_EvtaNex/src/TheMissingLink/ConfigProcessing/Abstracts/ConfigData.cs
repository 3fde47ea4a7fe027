/*
 * Top-level configuration that ties together file information, the connection, debug and email
 * settings, the import instructions (Processing) and the timer settings (Processor), each stored
 * under the element name given in its XDravonixSerialize attribute. ReadXml and WriteXml pass the
 * whole object to the shared serialization helpers with the same log-and-rethrow handling as
 * Processing and Processor. Clone gives a shallow copy.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing;
using EvtaNex.InterFaces;
using EvtaNex.Shared;
using static System.Convert;
using static System.Reflection.MethodBase;
using static EvtaNex.Logging.SeriLog.SeriLogLogging;
using static EvtaNex.Serialization.Common;
using static EvtaNex.Shared.Common;

namespace EvtaNex.TheMissingLink.ConfigProcessing.Abstracts
{
   public abstract class ConfigData: TheMissingLink.InterFaces.IConfigData
   {
      #region Properties

      [XDravonixSerialize(nameof(ConfigFileInfo))]
      public ConfigFileInfo ConfigFileInfo { get; set; }
      /// <summary>
      /// Stored under Connectivity rather than the property name, so editing this string changes
      /// which XML element is read and written.
      /// </summary>
      [XDravonixSerialize("Connectivity")]
      public IConnection ConnClass { get; set; }
      /// <summary>
      /// The element is named Debug here, while Processing stores its own flag as DebugMode.
      /// </summary>
      [XDravonixSerialize(nameof(Debug))]
      public bool Debug { get; set; }

      [XDravonixSerialize(nameof(DebugFileName))]
      public String DebugFileName { get; set; }
      [XDravonixSerialize(nameof(ExtendedDebug))]
      public bool ExtendedDebug { get; set; }

      [Description("Contains the Import instructions")]
      [XDravonixSerialize(nameof(Processing))]
      public TheMissingLink.InterFaces.IProcessing Processing { get; set; }

      /// <summary>
      /// Contains the logic for the Import Processing engine
      /// </summary>
      /// <value>
      /// The import processing engine.
      /// </value>
      [XDravonixSerialize(nameof(Processor))]
      public TheMissingLink.InterFaces.IProcessor Processor {get;set;}

      /// <summary>
      /// Gets or sets a value indicating whether [send email].
      /// </summary>
      /// <value>
      ///   <c>true</c> if [send email]; otherwise, <c>false</c>.
      /// </value>
      [XDravonixSerialize(nameof(SendEmails))]
      public bool SendEmails { get; set; }

      [XDravonixSerialize(nameof(Smtp))]
      public EvtaNex.InterFaces.ISmtp Smtp { get; set; }

      #endregion Properties

      #region Constructors

      /// <summary>
      /// Unlike Processing, nothing is constructed here, so every reference property stays null
      /// until ReadXml or a caller sets it.
      /// </summary>
      public ConfigData()
      {
      }

      #endregion Constructors

      #region Methods

      /// <summary>
      /// MemberwiseClone copies only the top level, so the clone shares the same Processing,
      /// Processor, ConnClass and Smtp objects, and a nested change made through either copy shows
      /// in both; subclasses can override this virtual method to copy deeper.
      /// </summary>
      public virtual object Clone()
      {
         return MemberwiseClone();
      }

      public System.Xml.Schema.XmlSchema GetSchema()
      {
         return null;
      }

      public void ReadXml(XmlReader reader)
      {
         WriteLine($"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
         try
         {
            // This instance is filled in place, with the helper typed as the TheMissingLink
            // IConfigData.
            EvtaNex.Serialization.Common.ReadXml<TheMissingLink.InterFaces.IConfigData>(this, reader);
         }
         catch (Exception ex)
         {
            WriteLineException(ex, $"{GetCurrentMethod().Name}");
            // A bare throw keeps the original stack trace after logging.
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

            // WriteRaw writes the root element's markup unescaped into the caller's writer.
            writer.WriteRaw(result.Root.ToString());
         }
         catch (Exception ex)
         {
            WriteLineException(ex, $"{GetCurrentMethod().Name}");
            throw;
         }
      }

      #endregion Methods
   }
}
