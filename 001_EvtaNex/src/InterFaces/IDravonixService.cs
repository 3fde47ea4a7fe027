using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using EvtaNex.Common;
using EvtaNex.EventArgz;

namespace EvtaNex.InterFaces
{
    public interface IDravonixService
    {
        // A custom event handler that will process an event that is launched from the calling service.
        event EventHandler<ProcessingErrorEventArgs> NotifiyUserOfError;
        event EventHandler<EventLogEventArgs> NotifyEventLog;
        event EventHandler<FileMoveEventArgs> NotifyFileMovement;

        /// <summary>
        /// Flags around the activity lock; see IProcessor.HandleActivityLock.
        /// </summary>
        bool RemoveActivityLock { get; set; }
        bool AcitvityLockExists { get; set; }

        /// <summary>
        /// Arguments are untyped, and each implementation decides what the array holds.
        /// </summary>
        void Process(object[] args);
    }
}
