/*
 * Runs an import job repeatedly from a System.Timers.Timer. The constructor checks its arguments,
 * sets the first interval either to the milliseconds left until a scheduled time or to the given
 * interval, hooks up the Elapsed handler and creates the event source if it is missing. Each tick
 * moves a scheduled timer to a 24-hour repeat, logs the next run time, calls
 * ImportUtility.MainEntryPoint with switches built from the config file and two flags, and then
 * flushes the log. Dispose flushes the log once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Timers;
using System.Security.Principal;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;

namespace EvtaNex.TheMissingLink.Service
{
    using Common;
    using global::EvtaNex.ConfigProcessing;
    using global::EvtaNex.Logging.SeriLog;
    using Core;
    public class ProcessorController : IDisposable
    {
        #region Constructor
        public ProcessorController(IConfigData configData, EventLog appEventLog, DateTime? scheduledTime, int timerInterval = 600000, bool extendedDebugEntries = true)
        {
            SeriLogLogging.WriteLine(String.Format("{0:MM/dd/yyyy HH:mm:ss\t}{1}, {2}, {3}", DateTime.Now, global::EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (appEventLog == null)
                {
                    throw new ArgumentNullException("appEventLog");
                }

                if (configData == null)
                {
                    throw new ArgumentNullException("configData");
                }


                // new DateTime(1, 1, 1) is the same as default(DateTime), so a default value
                // counts as no schedule and the plain timerInterval is used.
                if (scheduledTime != null && (scheduledTime.HasValue && scheduledTime != new DateTime(1, 1, 1)))
                {
                    // The enclosing condition makes this always true here; it tells Timer_Elapsed
                    // to switch to a daily interval after the first run.
                    _scheduledTimer = (scheduledTime != null && scheduledTime.HasValue);
                    DateTime now = (DateTime) scheduledTime;

                    // This is the number of milliseconds from now to the scheduled time. For
                    // example, a time 90 seconds ahead gives 90000. A time more than about 24.8
                    // days away overflows Int32, and Convert throws, which the catch below logs
                    // and rethrows.
                    _timerInterval = Convert.ToInt32((now.Subtract(DateTime.Now).TotalSeconds*1000));
                }
                else
                {
                    _timerInterval = timerInterval;
                }


                ConfigData = configData;

                _extendedDebugEntries = extendedDebugEntries;

                SeriLogLogging.WriteLine(string.Format("_timer = {0}", _timerInterval));
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // The exception is rethrown after logging, so the caller sees the failure, and the
                // event log and timer are never set up.
                throw;
            }
            AppEventLog = appEventLog;
            Timer1.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            Timer1.Enabled = true;
            // The first Elapsed fires _timerInterval milliseconds after this line; a scheduled
            // interval must still be positive by this point.
            Timer1.Interval = _timerInterval;

            if (!EventLog.SourceExists(AppEventLog.LogDisplayName))
            {
                // The source is named after the log's display name, and its log has the same name
                // with "Log" added.
                EventLog.CreateEventSource(AppEventLog.LogDisplayName, AppEventLog.LogDisplayName + "Log");
            }
        }


        #endregion

        #region Fields
        // ReSharper disable once InconsistentNaming
        [Description("Flag: Has Dispose already been called?")] 
        private bool _disposed;

        private bool _scheduledTimer;

        [Description("After the service runs for the first time, it will reset the " +
            "_deleteActivityLock to false for next run not from startup.")]
        private bool _deleteActivityLock = true;

        private bool _extendedDebugEntries = true;
        #endregion

        #region Properties




        public int _timerInterval { get; set; }

        public System.Timers.Timer Timer1 = new System.Timers.Timer();

        [Description("This property has the App EventLog Info.")]
        public EventLog AppEventLog { get; set; }

        [Description("This property has the Config Info.")]
        public IConfigData ConfigData { get; set; }

        #endregion

        #region Methods

        public void StartTimer()
        {
            Timer1.Enabled = true;
        }

        public void StopTimer()
        {
            Timer1.Enabled = false;
        }
        /// <summary>	
        /// Timer			
        /// Elapsed
        /// </summary>	
        private void Timer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            SeriLogLogging.GetLogs();

            // 86400000 ms is 24 hours, so after the first scheduled run the job repeats at the
            // same time each day.
            if (_scheduledTimer && Timer1.Interval != 86400000)
            {
                Timer1.Interval = 86400000;
            }

            // The next run time is now plus the current interval, so it already uses the 24-hour
            // value set above.
            SeriLogLogging.LogMessage(AppEventLog, string.Format("Next run time {0:MM/dd/yyyy hh:mm:ss}.", System.DateTime.Now.AddMilliseconds(Timer1.Interval)),
                                                                EventLogEntryType.Information, 1000);

            try
            {
                SeriLogLogging.LogMessage(AppEventLog, $"Checking for items to process @ {DateTime.Now}", EventLogEntryType.Information, 1000);
                // The bool values are written as "True" or "False" after /D and /E, and /C is
                // followed by the config file path.
                ImportUtility.MainEntryPoint(new[] { $"/C{ConfigData.ConfigFileInfo.ConfigFile}", $"/D{ _deleteActivityLock}", $"/E{_extendedDebugEntries}" }, AppEventLog);
                // This is cleared only after MainEntryPoint returns normally. A failed first run
                // keeps True for the next tick.
                _deleteActivityLock = false;

            }
            catch (Exception exc)
            {
                // The error is logged with event id 1009 and not rethrown, so later ticks still
                // run.
                SeriLogLogging.LogMessage(AppEventLog, exc.Message + " Stack Trace: " + exc.StackTrace, 
                    EventLogEntryType.Error, 1009);
            }
            finally
            {
                // The log is flushed after every tick, whether it succeeded or failed.
                SeriLogLogging.CloseAndFlush();
            }
        }
        public override string ToString()
        {
            return global::EvtaNex.Shared.Common.PropertiesToString(this);
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Free resources owned by this model instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free resources owned by this model instance.
        /// </summary>
        /// <param name="disposing">May dispose of resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls to Dispose do nothing.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // The log is flushed only on an explicit Dispose, not from the finalizer.
                SeriLogLogging.CloseAndFlush();
            }

            _disposed = true;
        }
        /// <summary>
        /// Class destructor.
        /// </summary>
        ~ProcessorController()
        {
            // Do not re-create Dispose logic.
            Dispose(false);
        }
        #endregion
    }
}
