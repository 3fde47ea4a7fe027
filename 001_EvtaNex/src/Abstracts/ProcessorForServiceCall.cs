/*
 * Runs background work on a timer for a hosting service. The constructor loads configuration
 * through the derived GetConfig, computes the first run time and arms a TimerPlus. The timer's
 * Elapsed handler calls Process, which forwards to the derived CustomProcessorCall. Each tick
 * rebuilds the /C and /D arguments from the loaded configuration, so derived classes get the same
 * argument shape as at construction. HandleActivityLock uses a lock file in the application data
 * folder to decide whether a run may proceed, and reports through the NotifyEventLog and
 * NotifiyUserOfError events. Dispose stops the timer, detaches its handler and releases it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Timers;
using EvtaNex.Attributes;
using EvtaNex.Common;
using Descriptor = EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Timers;

namespace EvtaNex.Abstracts
{
    public abstract class ProcessorForServiceCall : IProcessor, IDravonixService
    {
        /// <summary>
        /// Fixed at construction and re-sent as the /D argument on every tick.
        /// </summary>
        private readonly bool _useDataFolder;
        /// <summary>
        /// Replaced in the constructor by a TimerPlus built from the computed schedule. All timer
        /// properties and StartTimer/StopTimer act on that replacement.
        /// </summary>
        private readonly TimerPlus _timer1 = new TimerPlus();

        private IConfigData _configData;
        private bool _scheduledTimer;
        private double _timerInterval;
        /// <summary>
        /// Holds the next run time, derived either from the configured schedule or from now plus
        /// the interval.
        /// </summary>
        private DateTime _scheduledTime = DateTime.Now;
        /// <summary>
        /// Full path of Activity.Lck inside _appDataPath, set in the constructor and used by
        /// HandleActivityLock.
        /// </summary>
        private string _activityLockFile = String.Empty;
        private string _appDataPath = String.Empty;

        #region BackgroundProcessor Group

        /// <summary>
        /// Handles the setting of properties etc.  Then starts execution and setting stage
        /// for processing.  The service call is a special background
        /// implementation of processing.  It checks whether the item needs
        /// to be scheduled or to simply check at intervals
        /// </summary>
        /// <param name="appEventLog">The application's event log.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="scheduledTime">Time to run.</param>
        /// <param name="intervalType">Type of the interval.</param>
        /// <param name="timerInterval">Interval in milliseconds.</param>
        /// <param name="configFileName">Name of the configuration file.</param>
        /// <param name="useDataFolder">Whether to use the app data folder [backwards compatible]</param>
        /// <param name="debug">flag: turn debug on or off</param>
        /// <param name="extendedDebug">flag: turn extended debug on or off</param>
        /// <exception cref="ArgumentNullException">AppEventLog or config is not set</exception>
        public ProcessorForServiceCall(EventLog appEventLog, ILogging logger, DateTime? scheduledTime, Descriptor.IntervalTypes intervalType = Descriptor.IntervalTypes.Interval, double timerInterval = 600000, string configFileName = null, bool useDataFolder = true, bool debug = false, bool extendedDebug = false)
        {

            // The logger is checked before the try so that later failures can be logged. An
            // exception here is thrown without being logged.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            Logger = logger;

            Logger.WriteLine(String.Format("::{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), ".ctor");
            var dtTimerDateTime = DateTime.Now;
            try
            {
                // These checks sit inside the try, so a missing config file name or event log is
                // logged through Logging.Logger before being rethrown.
                if (String.IsNullOrEmpty(configFileName))
                {
                    throw new ArgumentNullException("configFileName");
                }
                if (appEventLog == null)
                {
                    throw new ArgumentNullException("appEventLog");
                }

                _appDataPath = Shared.Common.GetApplicationDataDirectory(this);
                _activityLockFile = System.IO.Path.Combine(_appDataPath, "Activity.Lck");
                _useDataFolder = useDataFolder;
                // Arguments take a command-line form: /C plus the config file name and /D plus the
                // flag text, e.g. /Capp.config and /DTrue. GetConfig in the derived class receives
                // them.
                string[] args = new string[] { ("/C" + configFileName), String.Format("/D{0}", useDataFolder) };
                _configData = GetConfig(args);
                // Init runs only after configuration is loaded, because the debug flags and the
                // debug file name come from it.
                Logger.Init(_configData.Debug, _configData.ExtendedDebug, _configData.DebugFileName, 2);
                // DateTime(1,1,1), the default DateTime, is treated like null: both mean no fixed
                // schedule, so the interval branch runs.
                if ((scheduledTime != null) && (!(scheduledTime == new DateTime(1, 1, 1))))
                {
                    _scheduledTimer = true;
                    // With a real schedule, the next occurrence is derived for the interval type.
                    // The delay is the gap between that time and the start moment captured in
                    // dtTimerDateTime.
                    _scheduledTime = TimerPlus.GetNextScheduleTime(scheduledTime.GetValueOrDefault(), intervalType);
                    _timerInterval = TimerPlus.GetNextInterval(_scheduledTime, dtTimerDateTime);
                }
                else  //because it is a timer, we use the scheduled timer flag.  Just it is an interval time, but the value gets "true"
                {
                    _scheduledTimer = true;

                    // Interval mode: the first run is the start moment plus timerInterval
                    // milliseconds, e.g. the default 600000 gives ten minutes after construction.
                    var schedule = dtTimerDateTime + TimeSpan.FromMilliseconds(timerInterval);
                    _scheduledTime = TimerPlus.GetNextScheduleTime(schedule, Descriptor.IntervalTypes.Interval);
                    _timerInterval = TimerPlus.GetNextInterval(_scheduledTime, dtTimerDateTime);
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, ".ctor");
                throw;
            }

            Logger.WriteLine(String.Format("_timer = {0}", _timerInterval), ".ctor");

            AppEventLog = appEventLog;
            // The timer is built from the interval type, the scheduled time and the same start
            // moment used above. AutoReset keeps it firing after each tick.
            _timer1 = new TimerPlus(intervalType, _scheduledTime, dtTimerDateTime);
            _timer1.Elapsed += Timer_Elapsed;
            _timer1.AutoReset = true;
            _timer1.Enabled = true;
            Logger.WriteLine(String.Format("Confirm Timer Interval: {0}", _timer1.Interval), ".ctor");

            // The source named after the log's display name is created if missing, with "Log"
            // appended for the log name, e.g. display name "Svc" gives log "SvcLog". Creating a
            // source normally needs administrative rights.
            if (!EventLog.SourceExists(AppEventLog.LogDisplayName))
            {
                EventLog.CreateEventSource(AppEventLog.LogDisplayName, (AppEventLog.LogDisplayName + "Log"));
            }

            Logger.WriteLine("Finished with ProcessorForServiceCall load", ".ctor");
        }

        [ExtendedDebug]
        public void RemoveActivityLockFile(string activityLockFile)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "RemoveActivityLockFile");
            try
            {
                // Deletion is passed to the shared helper with the path the caller gives, which
                // need not be _activityLockFile.
                Shared.Common.RemoveActivityLock(this, activityLockFile);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "RemoveActivityLockFile");
                throw;
            }
        }

        /// <summary>
        /// Returns true when processing may go ahead. After an optional forced delete, it creates
        /// the lock if none exists. If a lock already exists, it sets AcitvityLockExists, raises
        /// both error events with the lock details and returns false.
        /// </summary>
        public bool HandleActivityLock(bool deleteActivityLockFile)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "HandleActivityLock");
            try
            {
                string details = "";
                // A forced delete also sets RemoveActivityLock, so the check below normally finds
                // no lock and creates a fresh one.
                if (deleteActivityLockFile)
                {
                    Logger.WriteLine(String.Format("Removing the lock file due to deleteActivityLock = {0}", deleteActivityLockFile), "HandleActivityLock");
                    RemoveActivityLock = true;
                    Shared.Common.RemoveActivityLock(this, _activityLockFile);
                }

                if (!Shared.Common.CheckForActivityLock(this, _activityLockFile, out details))
                {
                    Logger.WriteLine(String.Format("Creating the lock file for processing; {0}", DateTime.Now), "HandleActivityLock");
                    // details is replaced by what CreateActivityLock returns and is sent as the
                    // information message, with an empty string in place of null.
                    details = Shared.Common.CreateActivityLock(this, _activityLockFile);

                    if (NotifyEventLog != null)
                    {
                        NotifyEventLog(("Constructor Startup" as Object), new EventLogEventArgs() { ErrorMessage = details ?? "", ErrorID = 1000, EntryType = EventLogEntryType.Information });
                    }
                }
                else  //huh, the lock file is still there.  
                {
                    AcitvityLockExists = true;
                    // The message template receives the current time, the details read from the
                    // existing lock and the data folder path, in that order.
                    string errMessage = String.Format(Descriptor.Messages.ExceptionActivityLock, DateTime.Now.ToString(), details, _appDataPath);
                    if (NotifyEventLog != null)
                    {
                        NotifyEventLog(("Constructor Startup" as Object), new EventLogEventArgs() { ErrorMessage = errMessage, EntryType = EventLogEntryType.Error, ErrorID = 1001 });
                    }

                    if (NotifiyUserOfError != null)
                    {
                        NotifiyUserOfError(("Constructor Startup" as Object), new ProcessingErrorEventArgs() { ErrorMessage = errMessage, Exceptions = new AggregateException(errMessage) });
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "HandleActivityLock");
                throw;
            }
        }

        [ExtendedDebug]
        public string GetApplicationDataDirectory(IDravonixService service)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "GetApplicationDataDirectory");
            try
            {
                // Uses the same helper as the constructor, so the result matches the folder that
                // holds the activity lock.
                return Shared.Common.GetApplicationDataDirectory(this);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "GetApplicationDataDirectory");
                throw;
            }
        }

        /// <summary>
        /// Derived classes supply the actual work, the configuration loading from the /C and /D
        /// arguments, and the mapping from a message name to the event ID used when a tick fails.
        /// </summary>
        public abstract void CustomProcessorCall(string[] args, EventLog eventLog);
        public abstract IConfigData GetConfig(string[] args);
        public abstract int GetMessage(string messageIDName);

        #endregion

        #region Timer Group

        public virtual void StartTimer()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "StartTimer");
            try
            {
                Logger.WriteLine(String.Format("Start Timer with Interval = {0}", _timer1.Interval), "StartTimer");
                _timer1.Enabled = true;
                // StopTimer only clears Enabled, so calling this afterwards re-arms the same
                // timer; the constructor has already enabled it once.
                _timer1.Start();
                Logger.WriteLine(String.Format("Timer Expriration Date: {0}", _timer1.Expiration), "StartTimer");
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "StartTimer");
                throw;
            }
        }

        public virtual void StopTimer()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "StopTimer");
            _timer1.Enabled = false;
        }

        //timer group
        [ExtendedDebug]
        public virtual void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Logger.WriteLine(String.Format("[{0}]: {1}, {2}, {3}", DateTime.Now, Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "Timer_Elapsed");
            Logger.WriteLine(String.Format("\t_scheduledTimer: {0}", _scheduledTimer), "Timer_Elapsed");
            Logger.WriteLine(String.Format("\t_timer.Interval = {0}", _timer1.Interval), "Timer_Elapsed");
            if (_scheduledTimer)
            {
                Logger.WriteLine("Checking Next Scheduled Run Time.", "Timer_Elapsed");
                Logger.WriteLine(String.Format("Next run time: {0}", _timer1.Expiration), "Timer_Elapsed");
            }
            else
            {
                Logger.WriteLine("Checking Next Interval Run Time.", "Timer_Elapsed");
                Logger.WriteLine(String.Format("Next run time: {0}", _timer1.Expiration), "Timer_Elapsed");
            }

            try
            {
                // The next run time in the message is now plus the timer's Interval in
                // milliseconds, e.g. 600000 shows a time ten minutes ahead.
                Logging.Logging.LogMessage(AppEventLog, String.Format("Checking for items to process @ {0}.  Next run time {1:MM/dd/yyyy hh:mm:ss}.", DateTime.Now, DateTime.Now.AddMilliseconds(_timer1.Interval)),
                    EventLogEntryType.Information, 1000);

                // Arguments are rebuilt from the loaded configuration's file path rather than from
                // the constructor's configFileName.
                string[] args = new string[] { ("/C" + _configData.ConfigFileInfo.ConfigFile), String.Format("/D{0}", _useDataFolder) };
                Process(args);
            }
            catch (Exception ex)
            {
                // Errors are logged and written to the event log but not rethrown, so one failed
                // run does not stop later ticks. The event ID comes from the derived GetMessage.
                Logging.Logger.WriteLineException(ex, "Timer_Elapsed");
#pragma warning disable CS0618 // Type or member is obsolete
                Logging.Logging.LogMessage(AppEventLog, (ex.Message + (" Stack Trace: " + ex.StackTrace)), EventLogEntryType.Error, this.GetMessage("EventIDProcessorStartup2"));
#pragma warning restore CS0618 // Type or member is obsolete
            }
            finally
            {
                Logger.WriteLine(String.Format("Finally, {0}, {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "Timer_Elapsed");
            }
        }

        /// <summary>
        /// Common entry point for timer and service call processing.
        /// </summary>
        /// <remarks>
        /// This subroutine serves as the main common initial step in a backround processing run.  It can be called 
        /// from anywhere in the code whe it is inherited from the DRAVONIXService class in the Windows Service Controller,
        /// or it can be called when running from a processing timer.  See the <code>Timer_Elapsed</code> event
        /// for details.
        /// </remarks>
        /// <param name="args">The application's initializing command-line arguments</param>
        [ExtendedDebug]
        public void Process(object[] args)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "Process");
            try
            {
                // args as string[] gives null for an object[] that is not actually a string array,
                // so CustomProcessorCall can receive null; Timer_Elapsed passes a string[].
                CustomProcessorCall(args as string[], AppEventLog);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "Process");
                throw;
            }
        }

        #endregion

        #region Properties

        public ILogging Logger { get; set; }

        public EventLog AppEventLog { get; set; }

        /// <summary>
        /// Reads and writes straight through to the timer rather than a stored field.
        /// </summary>
        public Descriptor.IntervalTypes IntervalType
        {
            get
            {
                return _timer1.IntervalType;
            }
            set
            {
                _timer1.IntervalType = value;
            }
        }

        public TimerPlus Timer { get { return _timer1; } }

        /// <summary>
        /// Set by HandleActivityLock when an existing lock blocks a run; nothing in this class
        /// resets it to false.
        /// </summary>
        public bool AcitvityLockExists { get; set; }

        /// <summary>
        /// Set true when HandleActivityLock is asked to delete the lock; nothing in this class
        /// resets it.
        /// </summary>
        public bool RemoveActivityLock { get; set; }

        public String ActivityLockFile { get { return _activityLockFile; } }

        #endregion

        #region Notifiers

        public event EventHandler<ProcessingErrorEventArgs> NotifiyUserOfError;
        public event EventHandler<EventLogEventArgs> NotifyEventLog;
        public event EventHandler<FileMoveEventArgs> NotifyFileMovement;

        #endregion

        #region Disposal

        [Description("Flag: Has Dispose already been called?")]
        bool _disposed;

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">flag: does it need to be disposed?  If it has not been, it will.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return at once; a managed call also stops and releases the timer.
            if (_disposed)
                return;

            // The timer is touched only on an explicit Dispose. When called from the finalizer,
            // managed objects may already be finalized, so they are left alone.
            if (disposing)
            {
                _timer1.Enabled = false;
                _timer1.Elapsed -= Timer_Elapsed;
                _timer1.Dispose();
            }

            _disposed = true;
        }

        ~ProcessorForServiceCall()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Converts the current properties of this class to a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
