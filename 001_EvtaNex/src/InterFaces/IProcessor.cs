/*
 * Contract for a timer-driven, disposable processor. It holds an event log, a TimerPlus with its
 * interval type, and loads config from an args array. It maps message names to event ids, starts
 * and stops the timer with an elapsed handler, handles an activity lock and finds an application
 * data directory for a given service.
 */
using System;
using System.Diagnostics;
using EvtaNex.Common;
using EvtaNex.ConfigProcessing;
using EvtaNex.Timers;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface IProcessor : IDisposable
    {
        // Properties
        EventLog AppEventLog { get; set; }
        TimerPlus Timer { get; }
        IntervalTypes IntervalType { get; set; }

        // Functions
        IConfigData GetConfig(string[] args);

        [System.ComponentModel.Description("Should be an Event ID in the Messages class of both assemblies, (the custom and dravonix).  The custom can change the int ID for the messageIDName.")]
        int GetMessage(string messageIDName);

        void StartTimer();
        void StopTimer();
        /// <summary>
        /// The signature matches ElapsedEventHandler, so the method can be attached to an Elapsed
        /// event.
        /// </summary>
        void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e);

        bool HandleActivityLock(bool deleteActivityLockFile);
        string GetApplicationDataDirectory(IDravonixService service);
        string ToString();
    }
}
