/*
 * Extends the base configuration with a processing interval, instructions, an optional scheduled
 * time and SMTP capability. Its Clone hides the inherited ICloneable.Clone, and a single public
 * Clone satisfies both.
 */
using System;
using EvtaNex.InterFaces;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IConfigDataEconnect : IConfigData, ISmtpCapable
    {
        int ProcessorInterval { get; set; }
        IProcessingInstructions Instructions
        {
            get; set;
        }
        DateTime? ScheduledTime { get; set; }

        new object Clone();
    }
}
