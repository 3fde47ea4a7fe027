using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using Serilog;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Linq;
using System.ComponentModel;
#pragma warning disable S3885, S2696, S3260 //Allow customization of base clase Logging to include a file logging method.
namespace EvtaNex.Logging.SeriLog
{
    /// <summary>
    /// Static logging front end over Serilog's global Log.Logger, which is rebuilt with one file
    /// sink per entry in _fileName whenever a file is added or removed; all state is process-wide
    /// except _currentGuid.
    /// </summary>
    public static class SeriLogLogging
    {
        #region fields
        /// <summary>
        /// Maps a logger ID to its log file path; GetLogs(-1) returns the last entry, and file
        /// paths are compared case-insensitively before adding, so one path is registered only
        /// once.
        /// </summary>
        private static Dictionary<Guid, string> _fileName = new Dictionary<Guid, string>();
        private static int _keepXHistoryMB = 1;
        private static int _maxFileSizeMB = 20;
        private const string ExceptionLog = "Error: {0}\r\nStack Trace: {1} \r\nInnerException {2}";

        /// <summary>
        /// Per-thread: each thread sees its own current ID, and a thread that never called Init
        /// sees Guid.Empty, so the DebugFileName setter registers the file under Guid.Empty there.
        /// </summary>
        [ThreadStatic]
        private static Guid _currentGuid = Guid.Empty;

        #endregion fields

        #region Inistian(s)

        [Description("If true, a log file is created in the _fileName location.  If False, only the trace listeners are written to.")]
        public static bool Debug;
        [Description("If method is marked as extended debug, and ExtendedDebug == true, then log output will be created.  Otherwise no output if Debug == true.  Default is false.")]
        public static bool ExtendedDebug;
        [Description("Allows you to not write to the log files or trace files at all.")]		
        public static bool NoLogOverride;
        
        #endregion Inistian(s)

        /// <summary>
        /// Provides the last file used (most recetnly) which is the default log file.
        /// </summary>
        public static string DebugFileName
        {
            get
            {
                // Throws ApplicationException when no file has been registered yet, so reading
                // this before any SetFile call fails rather than returning null.
                return GetLogs(-1);
            }
            set
            {
                SetFile(value, _currentGuid);
            }            
        }

        /// <summary>
        /// Call this method before initializing the serilog StaticLogger(s)
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="resetAll"></param>
        /// <returns>Logging GUID</returns>
        public static Guid Init(bool debug, bool resetAll = false)
        {
            Debug = debug;
            _currentGuid = Guid.NewGuid();
            return _currentGuid;
        }
        /// <summary>
        /// Call this method before initializing the serilog StaticLogger(s)
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="resetAll"></param>
        /// /// <param name="filename"></param>
        /// <returns>Logging GUID</returns>
        public static Guid Init(bool debug, string filename, bool resetAll = false)
        {
            Debug = debug;
            // Creates a new current ID before SetFile, so the file is registered under the fresh
            // ID returned to the caller.
            Init(debug, resetAll);

            if (!string.IsNullOrEmpty(filename))
            {
                SetFile(filename, _currentGuid, resetAll);
            }

            return _currentGuid;
        }
        /// <summary>
        /// Call this method before initializing the serilog StaticLogger(s)
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="extendedDebug"></param>
        /// <param name="filename"></param>
        /// <param name="maxFileSizeMB"></param>
        /// <returns>Logging GUID</returns>
        public static Guid Init(bool debug, bool extendedDebug, string filename, int maxFileSizeMB = 20)
        {
            Debug = debug;
            ExtendedDebug = extendedDebug;

            // Math.Min caps the stored size at 10, so for example 20 becomes 10 and 5 stays 5; the
            // history value only shrinks when the requested size is at or below it.
            _maxFileSizeMB = Math.Min(10, maxFileSizeMB);
            if (maxFileSizeMB <= _keepXHistoryMB)
                _keepXHistoryMB = maxFileSizeMB;

            // Passes no resetAll, so the file is added alongside existing sinks rather than
            // replacing them.
            Init(debug: debug, filename: filename);
            return _currentGuid;
        }

        /// <summary>
        /// Call this method before initializing the serilog StaticLogger(s)
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="extendedDebug"></param>
        /// <param name="filename"></param>
        /// <param name="loggerID"></param>
        /// <param name="maxFileSizeMB"></param>
        /// <returns>Logging GUID</returns>
        public static Guid Init(bool debug, bool extendedDebug, string filename, Guid loggerID, int maxFileSizeMB = 20)
        {
            Debug = debug;
            ExtendedDebug = extendedDebug;

            _maxFileSizeMB = Math.Min(10, maxFileSizeMB);
            if (maxFileSizeMB <= _keepXHistoryMB)
                _keepXHistoryMB = maxFileSizeMB;

            // The caller-supplied loggerID becomes current before the file is set up, so the file
            // is registered under the returned ID.
            _currentGuid = loggerID;
            if (!string.IsNullOrEmpty(filename))
                SetFile(filename, _currentGuid);

            return _currentGuid;
        }

        /// <summary>
        /// Description: Write an empty line to the log file, using the <see cref="Log.Information(string, object[]) "/> interface.
        /// </summary>
        public static void WriteLine()
        {
            WriteLine(string.Empty);
        }
        /// <summary>
        /// Writes the value to the trace listeners and, when debugging is on, to the log.
        /// </summary>
        ///<param name="value"> The value to be written to the log. </param>
        public static void WriteLine(string value)
        {
            string callerName = string.Empty;

            if (NoLogOverride)
                return;

            // With no trace listeners nothing is written anywhere, including the Serilog file,
            // because this returns before the Log calls.
            if (Trace.Listeners.Count == 0)
                return;

            if (string.IsNullOrEmpty(value))
                return;

            Trace.WriteLine(value);
            Trace.Flush();

            // callerName is always empty here, so the decision comes from the ExtendedDebug
            // attribute found on the stack frame at index 3 or its type.
            if (WriteExtendedLog(callerName) == false)
                return;

            if(Debug == true)
                if (ExtendedDebug)
                    Log.Verbose(value);
                else
                    Log.Information(value);
        }
        /// <summary>
        /// WriteLine(string, args) is the same basic concept as <see cref="string.Format(string, object[]) "/>.
        /// The <see cref="string"/> is a formated string, and the object[] are objects to be inserted into
        /// the formated <see cref="string"/>.  This just wraps a few execption handling methods around
        /// the <see cref="string.Format(string, object[]) "/> method so that any exception in the formating
        /// does not stop the though the process.  Primarily used for large outputs that in and of them 
        /// selves are not critical.
        /// </summary>
        ///<param name="value"> The value to be written to the log combined with the args. </param>
        ///<param name="args"> The objects to be inserted, or replaced, into the value string to preprocess it. </param>
        public static void WriteLine(string value, params object[] args)
        {
            string callerName = string.Empty;

            if (NoLogOverride)
                return;

            if (Trace.Listeners.Count == 0)
                return;

            if (string.IsNullOrEmpty(value))
                return;

            // Formatting is only tried when args are present, and a bad format string is caught
            // and reported to the trace instead of thrown; the Serilog call below still receives
            // the raw template and args.
            if (args != null && args.Count() != 0)
            {
                try
                {
                    Trace.WriteLine(string.Format(value, args));
                    Trace.Flush();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message ?? "");
                    Trace.WriteLine("Could not write log message for " + value);
                }
            }
            else
            {
                Trace.WriteLine(value);
                Trace.Flush();
            }

            if (WriteExtendedLog(callerName) == false)
                return;

            if(Debug == true)
                if (ExtendedDebug)
                    Log.Verbose(value, args);
                else
                    Log.Information(value, args);
        }
        /// <summary>
        /// Get a list of log files recently used.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<Guid,string> GetLogs()
        {
            return _fileName;
        }
        /// <summary>
        /// Gets the last log file created.
        /// </summary>
        /// <param name="logEntry">
        /// integer entry of the last log file processed.  Allows you to get the last used log file, which is useful for writing an exception.
        /// </param>
        /// <returns></returns>
        public static string GetLogs(int logEntry = -1)
        {
            // -1 means the most recently added entry; other values index into the dictionary's
            // enumeration order, which is insertion order only while no entries have been removed.
            if (logEntry == -1)
            {
                if (_fileName.Count == 0)
                    throw new ApplicationException(string.Format("Log file could not be determined.  LogEntryID = {0}", logEntry));

                var lf = _fileName.Last();
                var id = lf.Key;

                if (_fileName.TryGetValue(id, out var v))
                    return v;
                else
                    throw new ApplicationException(string.Format("Log file could not be determined.  LogEntryID = {0}", logEntry));
            }

            // A value equal to Count passes this check, and ElementAtOrDefault then yields a
            // default pair with Guid.Empty, which normally falls to the ApplicationException
            // below.
            if(logEntry > _fileName.Count())
                throw new ArgumentOutOfRangeException(string.Format("Log file request out of range of available log files.  LogEntryID = {0}", logEntry));

            var logFile = _fileName.ElementAtOrDefault(logEntry);
            Guid logId = logFile.Key;

            if (_fileName.TryGetValue(logId, out var logFileName))
                return logFileName;
            else
                throw new ApplicationException(string.Format("Log file could not be determined.  LogEntryID = {0}", logEntry));
        }
        /// <summary>
        /// Allows you to create a new DebugFileName.  Will also generate the serilog file required for log changes.
        /// resetAll (default = false) will reset all Loggers, so that all will go to the new location of each calling method.
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logID"></param>
        /// <param name="resetAll"></param>
        public static void SetFile(string logFile, Guid logID, bool resetAll = false)
        {
            if (string.IsNullOrEmpty(logFile))
                throw new ArgumentNullException(nameof(logFile)); ;

            SetupLogPath(logID, logFile, resetAll);
        }

        /// <summary>
        /// Sets up a serilog SetupLogPath to start recording to. File set up.  
        /// Allows for replacing all old SetupLogPath(s) that may have already been created.  Default setting is false;
        /// </summary>
        /// <param name="logID"></param>
        /// <param name="origFile"></param>
        /// <param name="resetAll"></param>
        /// <returns>Log <see cref="Guid"/> of the new log file created</returns>
        public static Guid SetupLogPath(Guid logID, string origFile = null, bool resetAll = false)
        {
            //Referene from https://github.com/serilog/serilog/wiki/Configuration-Basics
            //Make sure the log output doens't already exist.
            string filename = origFile == null ? Path.Combine(Path.GetTempPath(), "Dravonix.ProcessingLogger.log") : origFile;

            // Creates the target directory if missing, so a new path never fails on directory
            // absence.
            ValidateOutputFile(filename);

            // An already registered path returns its existing ID and ignores logID and resetAll,
            // so re-adding a file never creates a second sink.
            if (_fileName.Where(r => r.Value.ToUpper() == filename.ToUpper()).Count() > 0)
                //just return the the origFile exists (has not been deleted)
                return _fileName.Where(r => r.Value.ToUpper() == filename.ToUpper()).Select(r => r.Key).SingleOrDefault<Guid>();

            if (resetAll)
            {
                // resetAll drops every other registered file and replaces the global logger with a
                // single sink; the old logger is not flushed first.
                _fileName = new Dictionary<Guid, string>() { { logID, filename } };
                
                // Files roll daily or at _maxFileSizeMB megabytes and keep 31 files; shared: true
                // lets several processes write one file. The logger minimum is Verbose, so
                // Verbose writes from WriteLine are kept.
                Log.Logger = new LoggerConfiguration()
                   .MinimumLevel.Verbose()
                   .WriteTo.File(filename,
                                rollingInterval: RollingInterval.Day,
                                rollOnFileSizeLimit: true,
                                retainedFileCountLimit: 31,
                                restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Verbose,
                                flushToDiskInterval: new TimeSpan(3, 0, 0),
                                fileSizeLimitBytes: _maxFileSizeMB * 1024L * 1024L,
                                shared: true,
                                outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}")
                   .CreateLogger();
            }
            else
            {
                // Throws ArgumentException if logID is already a key, even for a different path.
                _fileName.Add(logID, filename);

                //Flush the results first.

                Log.CloseAndFlush();

                // The builder sets the minimum level to Verbose, so Verbose writes reach the sinks.
                var logger = new LoggerConfiguration().MinimumLevel.Verbose();
                foreach (var logs in _fileName)
                {
                    logger.WriteTo.File(logs.Value,
                                  rollingInterval: RollingInterval.Day,
                                  rollOnFileSizeLimit: true,
                                  retainedFileCountLimit: 31,
                                  restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Verbose,
                                  flushToDiskInterval: new TimeSpan(3, 0, 0),
                                  fileSizeLimitBytes: _maxFileSizeMB * 1024L * 1024L,
                                  shared: true,
                                  outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}");
                }
                Log.Logger = logger.CreateLogger();
            }

            return logID;
        }
        /// <summary>
        /// Flushes and disposes the current global logger; later writes go nowhere until a Set or
        /// Remove rebuilds it.
        /// </summary>
        public static void CloseAndFlush()
        {
            Log.CloseAndFlush();
        }
        /// <summary>
        /// Removes a logger from the log.
        /// </summary>
        /// <param name="loggerID"></param>
        public static void RemoveLogger(Guid loggerID)
        {
            // Guid.Empty is rejected even though SetFile can register a file under it from a
            // thread without Init.
            if(loggerID == Guid.Empty)
                throw new Exception(string.Format("Logger ID:[{0}] is invalid.", loggerID));

            if (_fileName.TryGetValue(loggerID, out var logFile))
            {
                Log.CloseAndFlush();
                _fileName.Remove(loggerID);
            }
            else
            {
                Log.CloseAndFlush();
            }
            // Rebuilds the logger from the remaining files; with none left, the logger has no
            // sinks and writes are discarded.
            var logger = new LoggerConfiguration().MinimumLevel.Verbose();

            foreach (var logs in _fileName)
            {
                logger.WriteTo.File(logs.Value,
                              rollingInterval: RollingInterval.Day,
                              rollOnFileSizeLimit: true,
                              retainedFileCountLimit: 31,
                              restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Verbose,
                              flushToDiskInterval: new TimeSpan(3, 0, 0),
                              fileSizeLimitBytes: _maxFileSizeMB * 1024L * 1024L,
                              shared: true,
                              outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}");
            }
            Log.Logger = logger.CreateLogger();
        }
        #region indent
        /// <summary>
        /// Allows for the indentation of messages with a certail amount of blanks.  
        /// Default is four spaces, but any log message can be altered.  Obviously you'll want to be carefull with this attribute,
        /// you could keep on indenting and boom.
        /// </summary>
        /// <param name="count">How much to indent the messages by.</param>
        public static void Indent(int count)
        {
        }

        /// <summary>
        /// Allows for the indentation of messages with a certail amount of blanks.  
        /// Default is four spaces, but any log message can be altered.  Obviously you'll want to be carefull with this attribute,
        /// you could keep on indenting and boom.  If you go to negative indentation then will be set to zero (0) indentation.
        /// </summary>
        /// <param name="count">How much to indent the messages by.</param>
        public static void UnIndent(int count)
        {
        }
        #endregion indent


        #region Exceptions
        /// <summary>
        /// Write an exception message to the log file.  Can be used as an static function dirctly, or as an exetnsion to an exception.
        /// Messages Recorded: Exception message /r/n Inner Exception message /r/n /r/nStack trace. 
        /// </summary>
        /// <param name="ex"></param>
        public static void WriteLineException(this Exception ex, [CallerMemberName] string memberName = "")
        {
            // Null exceptions are ignored so this can be called unguarded from catch blocks.
            if (ex == null)
                return;

            // The entry is framed by start and end marker lines stamped with local time, so one
            // exception spans three error events.
            Log.Error ("Exception:" + ex.GetType().Name + " " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>");
            Log.Error(Messages.ExceptionLog, "[" + memberName + "] :" + ex.Message, ex.StackTrace, ex.InnerException != null ? ex.InnerException.Message : string.Empty);
            Log.Error("Exception:" + ex.GetType().Name + " " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|");
        }

        public static void WriteLineException(this Exception ex,  Guid logID, [CallerMemberName] string memberName = "")
        {
            if (ex == null)
                return;

            // Both branches write to the same global logger; the logID lookup does not pick a
            // file.
            if (_fileName.TryGetValue(logID, out var filename))
            {
                Log.Error("Exception:" + ex.GetType().Name + " " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>");
                Log.Error(Messages.ExceptionLog, "[" + memberName + "] :" + ex.Message, ex.StackTrace, ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                Log.Error("Exception:" + ex.GetType().Name + " " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|");
            }
            else
            {
                Log.Error("Exception:" + ex.GetType().Name + " " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>");
                Log.Error(Messages.ExceptionLog, "[" + memberName + "] :" + ex.Message, ex.StackTrace, ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                Log.Error("Exception:" + ex.GetType().Name + " " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|");
            }
        }

        /// <summary>
        /// Write an exception message to the log file.  Can be used as an static function dirctly, or as an exetnsion to an exception.
        /// Messages Recorded: Exception message /r/n Inner Exception message /r/n /r/nStack trace. 
        /// </summary>
        /// <param name="ex"></param>
        public static void WriteLineException(Exception ex, string message, bool overrideExMessage = true, [CallerMemberName] string member = "")
        {
            if (ex == null)
                return;

            // With overrideExMessage true the exception message is replaced by the given message;
            // otherwise both are kept, the caller text first.
            var msg = overrideExMessage == true ? "[" + member + "] :" + message : message + "\r\n\r\n" + "[" + member + "] :" + ex.Message;

            Log.Error ("Exception: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>");
            Log.Error(ExceptionLog, msg, ex.StackTrace, ex.InnerException != null ? ex.InnerException.Message : string.Empty);
            Log.Error("Exception: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|");
        }

        #endregion Exceptions
        /// <summary>
        /// Logs a message to the Windoews EventLog.
        /// </summary>
        /// <param name="appEventLog"></param>
        /// <param name="message"></param>
        /// <param name="eventType"></param>
        /// <param name="eventID"></param>
        public static void LogMessage (this EventLog appEventLog, string message, EventLogEntryType eventType = EventLogEntryType.Information, int eventID = 1000)
        {
            try
            {
                // Creating an event source needs administrative rights; any failure is rethrown to
                // the caller.
                if (!EventLog.SourceExists(appEventLog.Source))
                {
                    EventLog.CreateEventSource(appEventLog.Source, appEventLog.Log);
                }
                appEventLog.WriteEntry(message, eventType, eventID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region helper methods
        /// <summary>
        /// Checks if the directory exists or not, along with checking for an empty <see cref="string"/> argument.
        /// </summary>
        /// <param name="fileName">The <see cref="string"/> file name to be tested for the log file.</param>
        /// <exception cref="ArgumentNullException"></exception>
        private static void ValidateOutputFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");

            // For a bare file name this yields an empty string, which goes to CreateDirectory as
            // is.
            string path = Path.GetDirectoryName(fileName);

            if (!Directory.Exists(path))
                Shared.Common.CreateDirectory(path);
        }

        /// <summary>
        /// Checks the calling condition versus the result of the static calling condition.
        /// </summary>
        /// <param name="callerName"></param>
        /// <returns></returns>
        private static bool WriteExtendedLog(string callerName = "")
        {
            // Returns true only when an attribute allows it: an inactive attribute blocks, an
            // active one needs ExtendedDebug on, and no attribute found blocks logging.
            if (TryParseCallerExtendedAttribute(callerName, out var isActive))
            {
                if (isActive == false)
                    return false;
                if (isActive == true && ExtendedDebug == false)
                    return false;
            }
            else
            {
                // had to differenitiate because most of the time no caller exception but want to write to the log.
                if (isActive == true)
                    return true;
                // Also reached when no ExtendedDebugAttribute exists, so methods without the
                // attribute never reach the Serilog file.
                return false; 
            }
            return true;
        }

        /// <summary>
        /// Tries to determine if the calling method has a logging attribute.
        /// </summary>
        /// <param name="callerName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static bool TryParseCallerExtendedAttribute (string callerName, out bool result)
        {
            // Starts true so that when no calling method is found, logging is allowed.
            result = true;

            //index 0 is current Method
            //index 1 is the calling method
            //index 2 is the calling method's callee.
            var callingMethod = new StackTrace().GetFrame(3).GetMethod();

            if (!String.IsNullOrEmpty(callerName))
            {
                //index 0 is current Method
                //index 1 is the calling method
                //index 2 is the calling method's callee.
                callingMethod = new StackTrace().GetFrames().Where(f => f.GetMethod().Name == callerName).Select(f => f.GetMethod()).FirstOrDefault();
                //for the outer most call this will cause an error, so just set it to it's index position
                callingMethod = callingMethod == null ? new StackTrace().GetFrame(3).GetMethod() : callingMethod;
            }

            if (callingMethod == null)
                return result;

            object[] attributes = null;

            // Method-level attribute wins; otherwise the declaring type's attribute, searched with
            // inheritance, is used.
            if (callingMethod.GetCustomAttributes(typeof(ExtendedDebugAttribute), true).Count() != 0)
                attributes = callingMethod.GetCustomAttributes(typeof(ExtendedDebugAttribute), true);
            else
                attributes = callingMethod.ReflectedType.GetCustomAttributes(typeof(ExtendedDebugAttribute), true);

            var attr = (ExtendedDebugAttribute)(attributes == null ? null : attributes.FirstOrDefault());

            if (attr == null)
            {
                // Second lookup without inheritance finds only what the first missed; if still
                // none, logging is refused.
                attributes = callingMethod.GetCustomAttributes(typeof(ExtendedDebugAttribute), false);
                attr = (ExtendedDebugAttribute)(attributes == null ? null : attributes.FirstOrDefault());

                if (attr == null)
                    return false;
            }

            result = attr?.IsActive ?? result;
            return result;
        }
        #endregion helper methods
    }
}

#pragma warning restore S3885, S2696 //Allow customization of base
