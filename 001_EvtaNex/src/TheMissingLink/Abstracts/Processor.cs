/*
 * Carries a processor's schedule, an optional scheduled time and an interval in minutes, and
 * round-trips it through the same attribute-driven XML helpers as the other configuration classes.
 * ReadXml and WriteXml log on entry, and any failure is logged and rethrown.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using static System.Convert;
using static System.Reflection.MethodBase;
using static EvtaNex.Logging.SeriLog.SeriLogLogging;
using static EvtaNex.Serialization.Common;

namespace EvtaNex.TheMissingLink.Abstracts
{
   /// <summary>
   /// Base for the timer settings; subclasses inherit XML round-tripping through the
   /// attribute-driven serializer, keyed by the names in each XDravonixSerialize attribute.
   /// </summary>
   [Description("Basic Service Controller")]
   public abstract class Processor : InterFaces.IProcessor
   {
      #region Properties

      /// <summary>
      /// Nullable, so having no scheduled time is kept distinct from every real DateTime value.
      /// </summary>
      [XDravonixSerialize(nameof(ScheduledTime))]
      public DateTime? ScheduledTime { get; set; }

      /// <summary>
      /// Counted in minutes per the Description; for example, 90 means an hour and a half.
      /// </summary>
      [XDravonixSerialize(nameof(TimerInterval))]
      [Description("In Minutes")]
      public int TimerInterval { get; set; }

      #endregion

      #region Constructors

      /// <summary>
      /// Nothing is set here, so ScheduledTime starts null and TimerInterval 0 until read or
      /// assigned.
      /// </summary>
      public Processor()
      {
      }

      #endregion

      #region Methods

      public XmlSchema GetSchema()
      {
         return null;
      }

      public void ReadXml(XmlReader reader)
      {
         WriteLine($"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
         try
         {
            // This instance is filled in place, with the helper typed as the TheMissingLink
            // IProcessor.
            EvtaNex.Serialization.Common.ReadXml<InterFaces.IProcessor>(this, reader);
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
         return Shared.Common.PropertiesToString(this);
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

      #endregion

   }
}
