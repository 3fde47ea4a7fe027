/*
 * Base Windows service that turns its start arguments into a configuration and derives a run
 * interval or daily schedule from it. It then hands one timed processor, created by the derived
 * InstantiateProcessor, to a worker thread that starts the processor's timer. The constructor
 * relies on the abstract InitComponent, GetMessage and SetEventLog to set up the event log source
 * before any start. A startup failure is written through WriteLogEntry and rethrown. OnStop stops
 * and disposes the processor, so OnStart must have run first.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using EvtaNex.Attributes;
using EvtaNex.Common;
using Descriptor = EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing;
using EvtaNex.InterFaces;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
    public abstract class ServiceController : ServiceBase, IServiceController
    {

        #region Variables

        /// <summary>
        /// Both arrays are sized to one entry in Process; index 0 holds the only processor and its
        /// thread.
        /// </summary>
        private Thread[] _workerThreads;
        private ProcessorForServiceCall[] _timedProcessors;
        /// <summary>
        /// Stays Interval unless the configuration supplies a scheduled time, which switches it to
        /// Daily.
        /// </summary>
        private Descriptor.IntervalTypes _intervalType = Descriptor.IntervalTypes.Interval;

        #endregion Variables

        #region Properties

        public DateTime? ScheduledTime { get; set; }
        public int Interval { get; set; }
        public string ConfigFilename { get; set; }
        public IProcessor Processor { get; set; }
        public ILogging Logger { get; set; }

        #endregion Properties

        #region Abstracts

        public abstract void SetEventLog(LogTypes logType, string value);
        public abstract string GetMessage(GetMessageTypes messageType);
        public abstract void InitComponent();
        public abstract void WriteLogEntry(string message, EventLogEntryType logEntryType, int eventID);
        public abstract void DisposeMainController();
        public abstract IConfigDataServiceController GetConfig(string[] args);
        public abstract void LogMessage(string message, EventLogEntryType eventType = EventLogEntryType.Information, int eventID = 1000);
        public abstract ProcessorForServiceCall InstantiateProcessor(EventLog appEventLog, DateTime? scheduledTime, Descriptor.IntervalTypes intervalType = Descriptor.IntervalTypes.Interval, double timerInterval = 600000, string configFileName = null, bool useDataFolder = true, bool debug = false);

        protected abstract EventLog GetEventLog();
        #endregion Abstracts

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceController"/> class.
        /// </summary>
        [ExtendedDebug]
        public ServiceController()
        {
            // Abstract members are called from this base constructor, so overrides run before the
            // derived constructor body. They can rely on derived field initialisers, but not on
            // anything that body sets.
            try
            {
                InitComponent();

                // The source is created under the configured log name only when absent; creating a
                // source normally needs administrative rights.
                if (!EventLog.SourceExists(GetMessage(GetMessageTypes.GetEventLogSource)))
                {
                    EventLog.CreateEventSource(GetMessage(GetMessageTypes.GetEventLogSource), GetMessage(GetMessageTypes.GetEventLogName));
                }

                SetEventLog(LogTypes.Source, GetMessage(GetMessageTypes.GetEventLogSource));
                SetEventLog(LogTypes.Log, GetMessage(GetMessageTypes.GetEventLogName));
            }
            catch (Exception ex)
            {
                Shared.Common.WriteLineException(ex, Logger, ".ctor");
                // The event ID comes from converting the EventIDProcessorStartup message text with
                // ToInt, and the entry is written through the derived WriteLogEntry.
                using (EventLog log = new EventLog(GetMessage(GetMessageTypes.ApplicationLog)))
                {
                    log.Source = GetMessage(GetMessageTypes.ApplicationLog);
                    WriteLogEntry(ex.Message, EventLogEntryType.Error, GetMessage(GetMessageTypes.EventIDProcessorStartup).ToInt());
                }
                throw;
            }
        }
        #endregion Constructor

        public object Clone()
        {
            try
            {
                var processor = (ServiceController)Shared.Common.GetInstance(GetType());
                // MemberwiseClone copies every field shallowly, including the processor and thread
                // arrays. Logger and Processor are then replaced by their own clones so the copy
                // does not share them.
                var myClone = (ServiceController)MemberwiseClone();
                myClone.ConfigFilename = ConfigFilename;
                myClone.Interval = Interval;
                myClone.Logger = this.Logger.Clone<ILogging>();
                myClone.Processor = Processor.Clone<IProcessor>();
                myClone.ScheduledTime = ScheduledTime;
                return myClone;
            }
            catch (Exception ex)
            {
                Shared.Common.WriteLineException(ex, Logger, "Clone");
                throw;
            }

        }

        protected override void OnStart(string[] args)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "OnStart");
            Logger.WriteLine("OnStart - Abstract base.", "OnStart");

            #region Define Command Line
            // A single argument is treated as a whole command line and split into separate
            // arguments by ParseCommandPrompt.
            if (args.Count() == 1)
                args = Shared.Common.ParseCommandPrompt(args).ToArray();

            base.OnStart(args);
            // Slot 1 is always forced to /Dtrue, so a service start uses the data folder whatever
            // was passed. Slot 0, the config argument, is kept as given or left null.
            var command = "/Dtrue";
            if (args == null || args.Count() == 0)
            {
                args = new string[2];
                args[1] = command;
            }
            else if (args.Length < 2 || args[1] == null)
            {
                Array.Resize(ref args, 2);
                args[1] = command;
            }
            else
            {
                args[1] = command;
            }
            #endregion Define Command Line

            Process(args, GetEventLog());
        }

        [ExtendedDebug]
        public virtual void Process(string[] args, EventLog eventLog)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "Process");
            var configFile = GetConfig(args);

            ConfigFilename = configFile.ConfigFileInfo.ConfigFile;

            // ProcessorInterval is in minutes, e.g. 15 gives 900000 ms; zero falls back to one
            // hour, 3600000 ms.
            if (configFile.ProcessorInterval != 0)
                Interval = (int)TimeSpan.FromMinutes(configFile.ProcessorInterval).TotalMilliseconds;
            else
                Interval = (int)new TimeSpan(1, 0, 0).TotalMilliseconds;

            // DateTime(1,1,1) is the unset value; any other scheduled time is passed on and
            // switches the interval type to Daily.
            if (configFile.ScheduledTime != new DateTime(1, 1, 1))
            {
                ScheduledTime = new DateTime?(configFile.ScheduledTime);
                _intervalType = Descriptor.IntervalTypes.Daily;
            }
            Logger.WriteLine(String.Format("Interval= {0}", Interval), "Process");
            Logger.WriteLine(String.Format("Scheduled = {0}", ScheduledTime), "Process");

            _timedProcessors = new ProcessorForServiceCall[1];
            _workerThreads = new Thread[1];
            Logger.WriteLine(String.Format("Sched = {0} / Interval = {1}", ScheduledTime, Interval), "Process");
            // start the threads
            _timedProcessors[0] = InstantiateProcessor(eventLog, ScheduledTime, _intervalType, Interval, ConfigFilename);
            // The new thread only calls StartTimer and then ends; later runs are driven by the
            // processor's timer, not by this thread.
            _workerThreads[0] = new Thread(_timedProcessors[0].StartTimer);
            _workerThreads[0].Start();
            var startEventLog = String.Format("Timer End Time: {0}\r\n", _timedProcessors[0].Timer.Expiration);

            // The start message reports the scheduled time when one is set, otherwise the interval
            // in minutes, e.g. 3600000 ms shows as 60.
            var started = ScheduledTime != null && ScheduledTime != new DateTime(1, 1, 1) ?
                    String.Format("{0} Started @ {1}; Scheduled to run @ {2}\r\n", GetMessage(GetMessageTypes.ConfigClient), DateTime.Now, ScheduledTime.ToString()) :
                    String.Format("{0} Started @ {1}; Interval every {2} minutes.\r\n", GetMessage(GetMessageTypes.ConfigClient), DateTime.Now, TimeSpan.FromMilliseconds(Interval).TotalMinutes);

            startEventLog = started + startEventLog;
            Logger.WriteLine(startEventLog ?? "", "Process");
            Logging.Logging.LogMessage(eventLog, startEventLog, EventLogEntryType.Information, 1000);
        }

        protected override void OnStop()
        {
            // The timer is disabled first, then Dispose detaches its handler and releases it; the
            // stop message goes through the derived LogMessage.
            _timedProcessors[0].StopTimer();
            _timedProcessors[0].Dispose();
            LogMessage(String.Format("{0} stopped @ {1}", GetMessage(GetMessageTypes.GetEventLogSource), DateTime.Now));
            base.OnStop();
        }

        private void logMessage(String message, EventLogEntryType eventType = EventLogEntryType.Information, int eventID = 1000)
        {
            try
            {
                var log = new EventLog();
                if (!EventLog.SourceExists(log.Source))
                {
                    EventLog.CreateEventSource(log.Source, log.Log);
                }
                log.WriteEntry(message, eventType, eventID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void writeLogEntry(string message, EventLogEntryType logEntryType, int eventID)
        {
            var log = new EventLog();
            log.WriteEntry(message, logEntryType, eventID);
        }

        private void setEventLog(LogTypes logType, string value)
        {
            var log = new EventLog();
            switch (logType)
            {
                case LogTypes.Source:
                    log.Source = value;
                    break;
                case LogTypes.Log:
                    log.Log = value;
                    break;
                default:
                    log.Source = value;
                    break;
            }
        }
    }
}
