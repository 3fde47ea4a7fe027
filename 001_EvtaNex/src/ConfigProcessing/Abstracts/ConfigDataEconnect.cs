/*
 * Holds the shared settings for an import run: connection, processing instructions, run interval,
 * optional scheduled time, SMTP settings and debug options. The constructor creates an Smtp
 * instance, so Smtp is non-null on a new object.
 */
using System;
using EvtaNex.Attributes;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.InterFaces;
using EvtaNex.SMTP;

namespace EvtaNex.ConfigProcessing.Abstracts
{
    public abstract class ConfigDataEconnect : IConfigDataEconnect
    {
        public ConfigFileInfo ConfigFileInfo { get; set; }
        public IConnection ConnClass { get; set; }
        public EvtaNex.ConfigProcessing.InterFaces.IProcessingInstructions Instructions { get; set; }
        public int ProcessorInterval { get; set; }
        public DateTime? ScheduledTime { get; set; }
        public bool SendEmails { get; set; }
        public ISmtp Smtp { get; set; }

        // ErrorHandling
        [XDravonixSerialize("Debug")]
        public bool Debug { get; set; }

        [XDravonixSerialize("DebugFileName")]
        public string DebugFileName { get; set; }

        [XDravonixSerialize("ExtendedDebug")]
        public bool ExtendedDebug { get; set; }

        public ConfigDataEconnect()
        {
            this.Smtp = new Smtp();
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares Smtp, ConnClass, Instructions and
        /// ConfigFileInfo with the original object.
        /// </summary>
        public virtual object Clone() => this.MemberwiseClone();

        /// <summary>
        /// A call through IConfigDataEconnect clones directly and does not go through the virtual
        /// Clone, so a subclass override of Clone is not used on this path.
        /// </summary>
        object IConfigDataEconnect.Clone() => MemberwiseClone();

        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);
    }
}
