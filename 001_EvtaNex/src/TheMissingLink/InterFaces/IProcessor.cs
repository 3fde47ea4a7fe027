/*
 * Holds the processor's timing: a repeating interval and an optional scheduled time. The scheduled
 * time is a nullable DateTime, so it may hold no value.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IProcessor : IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "TimerInterval" ) ]
        [System.ComponentModel.Description("In Minutes")]
        int TimerInterval { get; set; }

        [Attributez.XDravonixSerialize( "ScheduledTime" ) ]
        DateTime? ScheduledTime { get; set; }
    }
}
