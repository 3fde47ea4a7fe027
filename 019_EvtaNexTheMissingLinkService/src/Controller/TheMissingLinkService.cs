/*
 * Runs as a Windows service that reads its configuration from the start arguments and hands
 * periodic work to a single ProcessorController running on its own thread. The constructor sets up
 * a file logger and binds the event log component to its source and log. OnStart calls Process,
 * which loads the configuration, works out Interval and ScheduledTime, clears any leftover
 * activity lock, and then starts the controller's timer thread. OnStop only works after Process
 * has filled slot 0 of _timedProcessors, because it stops and disposes that controller. Each entry
 * point opens a logger and removes it in its finally block.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using EvtaNex.InterFaces.TheMissingLink;
using System.Reflection;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.TheMissingLink.Service.DataModel.Models;
using EvtaNex.TheMissingLink.Service.Core.BAL;

namespace EvtaNex.TheMissingLink.Service.Controller
{
    public class TheMissingLinkService : ServiceBase, ITheMissingLinkService
    {
        public string ConfigFilename { get; set; } //name of the config file to use

        /// <summary>
        /// Set by Process and passed to the controller; it stays null until OnStart has read the
        /// configuration.
        /// </summary>
        private ConfigData _configData;
        /// <summary>
        /// Holds one controller, and the thread at the same index in _workerThreads runs that
        /// controller's StartTimer.
        /// </summary>
        private ProcessorController[] _timedProcessors;
        private Thread[] _workerThreads;
        /// <summary>
        /// Time between runs in milliseconds, always set by Process; for example a TimerInterval of
        /// 15 minutes gives 900,000.
        /// </summary>
        public int Interval { get; set; }
        /// <summary>
        /// Stays null unless the configuration gives a time; the start message also treats
        /// DateTime(1,1,1) as not set.
        /// </summary>
        public DateTime? ScheduledTime { get; set; }
        public TheMissingLinkService()
        {
            string filename = "TMLSE_Log_.txt";
            // The log goes to a Data folder under the application base directory, the same path
            // Program.Main uses.
            var datafileName = Path.Combine(AppContext.BaseDirectory, "Data", filename);
            //Initialize the Logger
            _loggerID = SeriLogLogging.Init(true, datafileName, true);
            SeriLogLogging.WriteLine(string.Format($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}"));
            try
            {
                // Must run first, because it creates TMLEconnectProcessingEventLog, which the
                // lines below configure.
                InitializeComponent();

                if (!EventLog.SourceExists("AlvaRio.TheMissingLink.eConnect"))
                {
                    EventLog.CreateEventSource(
                         "AlvaRio.TheMissingLink.eConnect", "The Missing Link Integration Utility");
                }
                // Source and Log must match the pair registered above, or writing entries through
                // this component fails.
                TMLEconnectProcessingEventLog.Source = "AlvaRio.TheMissingLink.eConnect";
                TMLEconnectProcessingEventLog.Log = "The Missing Link Integration Utility";
            }
            catch (Exception ex)
            {
                // Any failure, including one from registering the event source, is logged and
                // rethrown, so the service object is never built.
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        protected override void OnStart(string[] args)
        {
            // Replaces the constructor's logger id, so only this logger is removed in finally.
            _loggerID = SeriLogLogging.Init(true, false);
            SeriLogLogging.WriteLine(string.Format($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}"));
            try
            {
                Process(args);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "OnStart");
                // Rethrowing from OnStart makes the service controller report that the start
                // failed.
                throw;
            }
            finally
            {
                SeriLogLogging.RemoveLogger(_loggerID);
            }
        }
        protected override void OnStop()
        {
            _loggerID = SeriLogLogging.Init(true, false);
            SeriLogLogging.WriteLine(string.Format($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}"));
            try
            {
                // proceed with the following service stop code ...
                _timedProcessors[0].StopTimer();
                // Stops the timer before disposing, so no timer callback runs against a disposed
                // controller.
                _timedProcessors[0].Dispose();
                SeriLogLogging.WriteLine(string.Format("{0} stopped @ {1}", "AlvaRio.TheMissingLink.eConnect", DateTime.Now));
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "OnStop");
                throw;
            }
            finally
            {
                SeriLogLogging.RemoveLogger(_loggerID);
            }
        }

        private void Process(string[] args)
        {
            SeriLogLogging.WriteLine(string.Format($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}"));
            SeriLogLogging.LogMessage(TMLEconnectProcessingEventLog, $"Args {string.Join("\r\n", args)}", EventLogEntryType.Information, 1000);
            // The raw arguments are logged before they are normalised by
            // CommandPromptToEnumberable, and the normalised form is logged again only when it is
            // non-empty.
            args = args.CommandPromptToEnumberable().ToArray();
            if (args.Count() != 0)
            {
                SeriLogLogging.LogMessage(TMLEconnectProcessingEventLog, $"args {string.Join("\r\n", args)}", EventLogEntryType.Information, 1000);
            }
            // Stays Guid.Empty if the configuration fails to load before the debug logger is
            // created.
            var currentGuid = Guid.Empty;
            try
            {
                _configData = (ConfigData)Configuration.GetConfigData(args);
                // Opens a second logger on the configured debug file, which is removed once the
                // controller has been built.
                currentGuid = SeriLogLogging.Init(true, _configData.DebugFileName, false); //no verbose debugging - just error trapping
                SeriLogLogging.WriteLine("Config file name for Service: " + ConfigFilename);

                if (_configData.Processor.TimerInterval != 0)
                {
                    TimeSpan t = TimeSpan.FromMinutes(_configData.Processor.TimerInterval);
                    Interval = (int)t.TotalMilliseconds;
                }
                else
                {
                    // When TimerInterval is 0, the interval falls back to one hour, which is
                    // 3,600,000 ms.
                    var timespan = new TimeSpan(1, 0, 0); //1 hr
                    Interval = (int)timespan.TotalMilliseconds;
                }
                if (_configData.Processor.ScheduledTime is not null) //indicate if scheduled run is specified
                {
                    ScheduledTime = _configData.Processor.ScheduledTime; //should return a DateTime if a valid one is specified
                }
                var activityLockFilepath = Path.Combine(Shared.Common.GetApplicationDataDirectory(this), Service.Descriptor.Messages.ActivityLockFileName);
                Shared.Common.RemoveActivityLock(this, activityLockFilepath);//clean up any activitylock file that may exist before starting cycles
            }
            catch (Exception ex)
            {
                // Configuration errors are written to the Windows event log with id 1030 and
                // rethrown, so no controller or thread is created.
                SeriLogLogging.LogMessage(TMLEconnectProcessingEventLog, ex.Message, EventLogEntryType.Error, 1030);
                throw;
            }
            SeriLogLogging.WriteLine("Start Base:");
            base.OnStart(args);
            SeriLogLogging.WriteLine("End Base");
            _timedProcessors = new ProcessorController[1];
            _workerThreads = new Thread[1];
            SeriLogLogging.WriteLine($"Sched = {ScheduledTime} / Interval = {Interval}");
            // The last argument comes from the "/E" start argument, defaults to "false" when it is
            // missing, and is converted with ToBool.
            _timedProcessors[0] = new ProcessorController(_configData!, TMLEconnectProcessingEventLog, ScheduledTime!, Interval, Shared.Common.ToBool(Shared.Common.IsNullOEmpty(args.GetArgsParm("/E") ?? "false", "false")));
            SeriLogLogging.RemoveLogger(currentGuid);
            // StartTimer runs on a separate thread, so OnStart can return to the service control
            // manager instead of blocking in the timer loop.
            _workerThreads[0] = new Thread(_timedProcessors[0].StartTimer);
            _workerThreads[0].Start();
            // The message shows the scheduled time when a real one is set, and otherwise the
            // interval in minutes; for example 3,600,000 ms shows as "Interval every 60 minutes".
            var tmp = $"{Service.Descriptor.Messages.ConfigClient} Started @ {DateTime.Now}; " + (ScheduledTime != null && ScheduledTime != new DateTime(1, 1, 1) ? $"Scheduled to run @ {ScheduledTime}" : $"Interval every {TimeSpan.FromMilliseconds(Interval).TotalMinutes} minutes");
            SeriLogLogging.LogMessage(TMLEconnectProcessingEventLog, tmp, EventLogEntryType.Information, 1000);
        }

        /// <summary>
        /// Each of the constructor, OnStart and OnStop writes this field, so it always holds the id
        /// of the most recent Init.
        /// </summary>
        Guid _loggerID = Guid.Empty;
        IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the event log component and sets ServiceName, which the runtime uses when this
        /// instance is passed to ServiceBase.Run.
        /// </summary>
        void InitializeComponent()
        {
            TMLEconnectProcessingEventLog = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(TMLEconnectProcessingEventLog)).BeginInit();
            ServiceName = "The Missing Link Service Controller";
            ((System.ComponentModel.ISupportInitialize)(TMLEconnectProcessingEventLog)).EndInit();
        }
        internal System.Diagnostics.EventLog TMLEconnectProcessingEventLog;
    }
}
