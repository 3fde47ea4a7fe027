/*
 * Service scheduling settings: an optional scheduled time, an int interval and a config file name.
 */
using System;
namespace EvtaNex.InterFaces
{
    public interface IServiceController
    {
        DateTime? ScheduledTime { get; set; }
        int Interval { get; set; }

        string ConfigFilename { get; set; }
    }
}
