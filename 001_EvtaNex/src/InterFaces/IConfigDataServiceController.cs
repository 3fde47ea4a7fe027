using System;
using EvtaNex.ConfigProcessing;
using EvtaNex.ConfigProcessing.InterFaces;
namespace EvtaNex.InterFaces
{
    /// <summary>
    /// Takes the ConfigProcessing IDebugMode, not EvtaNex.InterFaces.IDebugMode; the two are
    /// distinct types.
    /// </summary>
    public interface IConfigDataServiceController : IConfigData, EvtaNex.ConfigProcessing.InterFaces.IDebugMode, ICloneable
    {
        int ProcessorInterval { get; set; }

        DateTime ScheduledTime { get; set; }
    }
}
