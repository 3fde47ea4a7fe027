/*
 * The same three settings as IServiceController: config file name, interval and optional scheduled
 * time.
 */
using System;
namespace EvtaNex.InterFaces.TheMissingLink
{
    public interface ITheMissingLinkService
    {
        // Properties
        string ConfigFilename { get; set; }
        int Interval { get; set; }
        DateTime? ScheduledTime { get; set; }
    }
}
