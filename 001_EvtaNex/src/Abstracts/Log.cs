/*
 * Base logger that sends each accepted message to the System.Diagnostics trace listeners and, when
 * Debug is set, appends it to a log file. Every WriteLine runs the same chain: ShouldLogBeWritten
 * filters by the override flag, listener count, empty text and the caller's
 * ExtendedDebugAttribute, found by walking the stack; PurgeFile may shrink the file; SetIndents
 * applies the tab depth; FlushTrace writes the trace; and only with Debug on is the directory
 * ensured and the line appended. Indentation depth, the write count since the last purge and the
 * size limits are instance state shared across calls. The file path comes from SetupLogPath, which
 * test-writes a default under the temp folder, or from SetFile when a name is passed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
    public abstract class Log : ILogging
    {
        [Description("Just a default name for missing info")]
        private const string _defaultAppName = "Default";
        /// <summary>
        /// Marker placed at the start of a truncated file; its 19 characters are added to the kept
        /// tail length in PurgeFile.
        /// </summary>
        private const string _truncateMsg = " >== Truncated ==< ";
        /// <summary>
        /// Set only during a purge rewrite and closed in that purge's finally block; normal appends
        /// open their own writer.
        /// </summary>
        private FileStream _fileStream;
        /// <summary>
        /// Current nesting depth, kept in step with Trace.Indent calls; SetIndents and
        /// WriteToStreamWithArgs turn it into tabs in the file output.
        /// </summary>
        private short _indent;
        /// <summary>
        /// Holds the kept tail of the file during a truncating purge and is disposed when that
        /// purge ends.
        /// </summary>
        private MemoryStream _memoryStream;
        /// <summary>
        /// Counts file appends since the last truncation; PurgeFile does nothing until it reaches
        /// _numberOfWritesBeforePurge.
        /// </summary>
        private int _numberOfWritesSinceLastPurge;
        private StreamWriter _streamWriter;

        [Description("If true, a log file is created in the _fileName location.  If False, only the trace listeners are written to.")]
        public bool Debug { get; set; }

        public string DebugFileName => _filename;

        [Description("If method is marked as extended debug, and ExtendedDebug == true, then log output will be created.  Otherwise no output if Debug == true.  Default is false.")]
        public bool ExtendedDebug { get; set; }

        [Description("Allows you to not write to the log files or trace files at all.")]
        public bool NoLogOverride { get; set; }

        private string _applicationName = _defaultAppName;
        private string _callerName = string.Empty;
        /// <summary>
        /// Open settings applied by PurgeFile when it reopens the file for a rewrite.
        /// </summary>
        private FileAccess _fileAccess = FileAccess.ReadWrite;
        private FileMode _fileMode = FileMode.OpenOrCreate;
        private string _filename = string.Empty;
        private FileShare _fileShare = FileShare.ReadWrite;
        /// <summary>
        /// PurgeFile keeps the last (_maxFileSizeMB - _keepXHistoryMB) million characters, at least
        /// one million; with the defaults of 2 and 1 that is about 1,000,000.
        /// </summary>
        private int _keepXHistoryMB = 1;
        private int _maxFileSizeMB = 2;
        /// <summary>
        /// Number of file appends between size checks.
        /// </summary>
        private int _numberOfWritesBeforePurge = 200;

        #region Public Constructors

        /// <summary>
        /// Tests write access to the default temp log path right away, throwing if neither it nor
        /// the CommonApplicationData fallback can be written; a null or empty name is rejected
        /// first.
        /// </summary>
        public Log(string applicationName)
        {
            if (string.IsNullOrEmpty(applicationName)) throw new ArgumentNullException(nameof(applicationName));

            _filename = SetupLogPath();
            _applicationName = applicationName;
        }

        /// <summary>
        /// Chains through the application-name constructor, so the default path is still tested
        /// before SetFile replaces it with filename.
        /// </summary>
        public Log(bool debug, string filename) : this(_defaultAppName)
        {
            Debug = debug;
            SetFile(filename);
        }

        /// <summary>
        /// maxFileSizeMB is clamped to at least 1 by SetMaxFileSize.
        /// </summary>
        public Log(bool debug, bool extendedDebug, string filename, int maxFileSizeMB = 2) : this(debug, filename)
        {
            ExtendedDebug = extendedDebug;
            SetMaxFileSize(maxFileSizeMB);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Reconfigures an existing instance in the same order as the constructors: flags, then the
        /// file (creating its directory), then the size limit.
        /// </summary>
        public virtual void Init(bool debug, bool extendedDebug, string filename, int maxFileSizeMB = 2)
        {
            Debug = debug;
            ExtendedDebug = extendedDebug;
            SetFile(filename);
            SetMaxFileSize(maxFileSizeMB);
        }

        /// <summary>
        /// Trace output happens for every accepted message; the file append and the write count
        /// happen only when Debug is true. The purge check runs before the append, so it sees the
        /// count from earlier writes.
        /// </summary>
        public virtual void WriteLine(string value, [CallerMemberName] string membername = "")
        {
            _callerName = membername ?? string.Empty;

            if (!ShouldLogBeWritten(value)) return;

            PurgeFile(_filename);

            value = SetIndents(value);

            //Flush trace
            FlushTrace(value);

            if (!Debug) return;

            ValidateOutputFile();

            //Write to file
            WriteToStream(value);

            _numberOfWritesSinceLastPurge++;
        }

        /// <summary>
        /// Same flow as the overload above, but value is a composite format string filled from args
        /// in both trace and file output. A call with only a value and a member name binds to the
        /// first overload, so braces there stay literal.
        /// </summary>
        public void WriteLine(string value, [CallerMemberName] string membername = "", params object[] args)
        {
            _callerName = membername ?? string.Empty;

            if (!ShouldLogBeWritten(value)) return;

            PurgeFile(_filename);

            value = SetIndents(value);

            //Flush trace
            FlushTrace(value, args);

            if (!Debug) return;

            ValidateOutputFile();

            //Write to file
            WriteToStreamWithArgs(value, args);

            _numberOfWritesSinceLastPurge++;
        }

        /// <summary>
        /// Passing an empty message with the override flag false makes the logged text the plain
        /// "Called By" form with the exception's own message.
        /// </summary>
        public virtual void WriteLineException(Exception ex, [CallerMemberName] string memberName = "")
        {
            if (ex == null) return;

            WriteLineException(ex, string.Empty, false, memberName);
        }

        public virtual void WriteLineException(Exception ex, string message, bool overrideExMessage = true, [CallerMemberName] string membername = "")
        {
            if (ex == null) return;

            // Example: member Load, message "bad input", ex.Message "x": orig is "bad
            // input\r\n\r\nCalled By: [Load] :x"; with overrideExMessage true, ovr becomes "[Load]
            // :bad input" and ex.Message is left out.
            string orig = string.IsNullOrEmpty(message) ? $"Called By: [{membername}] :" + ex.Message :
                                                                        message + "\r\n\r\nCalled By: [" + membername + "] :" + ex.Message;
            string ovr = overrideExMessage ? $"[{membername}] :" + message : orig;

            // Three writes frame the exception with timestamped opening and closing lines; the
            // middle one goes through the params overload to fill the message template with text,
            // stack trace and inner message.
            WriteLine("\r\n\r\nException: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>", membername);
            WriteLine(EvtaNex.Common.Descriptor.Messages.ExceptionLog, membername, ovr, ex.StackTrace, ex.InnerException?.Message ?? string.Empty);
            WriteLine("\r\n\r\nException: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|", membername);
        }

        /// <summary>
        /// A count of 0 only resets the stored depth to zero and leaves the Trace indentation as it
        /// was; other counts raise Trace and the stored depth together.
        /// </summary>
        public virtual void Indent(short indentions = 1)
        {
            if (indentions == 0)
            {
                _indent = 0;
                return;
            }

            for (int i = 0; i < indentions; i++)
            {
                //Write to trace log
                Trace.Indent();
            }

            _indent += indentions;
        }

        public virtual void Indent(string comment, short indentions = 1)
        {
            Indent(indentions);
            WriteLine(comment, "Indent");
        }

        /// <summary>
        /// Does nothing when asked to remove more levels than are open, e.g. depth 2 with
        /// UnIndent(3) leaves it at 2; otherwise Trace and the stored depth drop by the same
        /// amount.
        /// </summary>
        public virtual void UnIndent(short indentions = 1)
        {
            if (_indent >= indentions)
            {
                for (int i = 0; i < Math.Min((int)indentions, (int)_indent); i++)
                {
                    //Write to trace log
                    Trace.Unindent();
                }
                _indent -= (short)Math.Min((int)indentions, (int)_indent);
            }
        }

        /// <summary>
        /// Rejects null or empty names and creates the target directory at once; the file itself is
        /// created by the first append.
        /// </summary>
        public virtual void SetFile(string logFile)
        {
            if (string.IsNullOrEmpty(logFile))
            {
                throw new ArgumentNullException("logFile", "Logfilename cannot be null or empty");
            }

            _filename = logFile;

            ValidateOutputFile();
        }

        #endregion Public Methods

        #region Public ToString

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion Public ToString

        #region Private Methods

        /// <summary>
        /// The limit is at least 1 MB; if the requested size is at or below the history amount, the
        /// history amount is set to the requested value, e.g. SetMaxFileSize(1) with the default
        /// history of 1 sets both to 1.
        /// </summary>
        private void SetMaxFileSize(int maxFileSizeMB)
        {
            _maxFileSizeMB = Math.Max(1, maxFileSizeMB);
            if (maxFileSizeMB <= _keepXHistoryMB)
            {
                //Can't keep more than max log size
                _keepXHistoryMB = maxFileSizeMB;
            }
        }

        internal string SetupLogPath(string origFile = null)
        {
            // The default goes to the temp folder. On access or IO failure it moves to
            // CommonApplicationData under the same file name, and the recursive call tests that
            // location too and throws if it fails as well.
            string logFile = origFile ?? Path.Combine(Path.GetTempPath(), $"{_applicationName}_ProcessingLogger.log");

            //validate path
            try
            {
                TestLogPathWrite(logFile);
            }
            catch (Exception ex)
            {
                // Only the default path gets a fallback; a path passed in, or any other failure
                // such as a failed read-back compare, is rethrown.
                if (origFile == null && (ex is UnauthorizedAccessException || ex is IOException))
                {
                    string newLogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                Path.GetFileName(logFile));
                    // The result is discarded because the fallback name is already known; the call
                    // tests that location and throws if it fails too.
                    _ = SetupLogPath(newLogFile);

                    return newLogFile;
                }
                else
                {
                    throw;
                }
            }

            return logFile;
        }

        /// <summary>
        /// Returns 0 when the file is absent, so a missing file never triggers truncation.
        /// </summary>
        private static long FileLength(string filename)
        {
            if (File.Exists(filename))
            {
                return new FileInfo(filename)?.Length ?? -1;
            }
            return 0;
        }

        /// <summary>
        /// With args, value is used as a format string; a formatting or listener failure is
        /// reported to Trace and then rethrown to the WriteLine caller.
        /// </summary>
        private static void FlushTrace(string value, object[] args = null)
        {
            try
            {
                if (args == null)
                {
                    Trace.WriteLine(value);
                }
                else
                {
                    Trace.WriteLine((string.Format(value, args)));
                }

                Trace.Flush();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message ?? string.Empty);
                Trace.WriteLine("Could not write log message for " + value);
                throw;
            }
        }

        /// <summary>
        /// Returns true when an ExtendedDebugAttribute is found on the calling method or its
        /// type. Returns false when there is none, and the caller then logs
        /// normally.
        /// </summary>
        private static bool TryParseCallerExtendedAttribute(string callerName, out ExtendedDebugAttribute attr)
        {
            bool isActive = true;
            attr = new ExtendedDebugAttribute(false, false);
            // Frame 3 counts back through WriteExtendedLog and ShouldLogBeWritten to the WriteLine
            // call.
            int frame = 3;

            MethodBase mb = new StackTrace().GetFrame(frame)
                .GetMethod();

            if (!string.IsNullOrEmpty(callerName))
            {
                // With a caller name, the first stack frame whose method has that name is used, so
                // same-named methods resolve to whichever is nearest the top of the stack.
                mb = new StackTrace().GetFrames().Where(f => f.GetMethod().Name == callerName).Select(f => f.GetMethod()).FirstOrDefault();
                mb ??= new StackTrace().GetFrame(frame).GetMethod();
            }

            // When no method is found, the result is true with the placeholder attribute created
            // above.
            if (mb == null) return isActive;

            // Grab the caller's extended debug override
            object[] myAttributes;

            // Attributes on the method, inherited ones included, take precedence over those on the
            // method's type.
            if (mb.GetCustomAttributes(typeof(ExtendedDebugAttribute), true).Count() != 0) //inherit
            {
                myAttributes = mb.GetCustomAttributes(typeof(ExtendedDebugAttribute), true);
            }
            else
            {
                myAttributes = mb.ReflectedType.GetCustomAttributes(typeof(ExtendedDebugAttribute), true);
            }

            attr = (ExtendedDebugAttribute)myAttributes?.FirstOrDefault();
            // When neither has one, a direct non-inherited lookup on the method is tried before
            // reporting that no attribute exists.
            if (attr == null)
            {
                myAttributes = mb.GetCustomAttributes(typeof(ExtendedDebugAttribute), false);
                attr = (ExtendedDebugAttribute)myAttributes?.FirstOrDefault();
                if (attr == null)
                {
                    return false;
                }
            }

            if (attr?.Override ?? false) return true;

            isActive = attr?.IsActive ?? isActive;

            return true;
        }

        /// <summary>
        /// Runs only once the write count reaches the threshold, or when forced. If the file has
        /// reached the size limit, its text is read, the tail is copied behind the truncation
        /// marker into a memory stream, and the file is reopened in Truncate mode and rewritten
        /// from that stream. Files under the limit leave the count unchanged, so the size check
        /// then repeats on every write until a truncation.
        /// </summary>
        private void PurgeFile(string filename, bool overrideByteCheck = false)
        {
            void _writeLog(string outFile, FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
            {
                _fileStream = new FileStream(outFile, fileMode, fileAccess, fileShare);
                _memoryStream.Seek(0, SeekOrigin.Begin);

                using (StreamReader sr2 = new StreamReader(_memoryStream))
                {
                    _streamWriter = new StreamWriter(_fileStream);
                    _streamWriter.Write(sr2.ReadToEnd());
                    _streamWriter.Flush();
                    _fileStream.Flush();
                }
            }

            if (!overrideByteCheck && _numberOfWritesSinceLastPurge < _numberOfWritesBeforePurge) return;

            if (File.Exists(filename))
            {
                string fileText = string.Empty;

                _fileMode = FileMode.Append;
                _fileAccess = FileAccess.Write;
                _fileShare = FileShare.Write;

                // The limit is in decimal megabytes: 2 MB means 2,000,000 bytes.
                if (FileLength(filename) >= _maxFileSizeMB * 1000 * 1000)
                {
                    _fileMode = FileMode.Truncate;

                    //Read all file text
                    fileText = File.ReadAllText(filename);

                    try
                    {
                        using (_memoryStream = new MemoryStream())
                        {
                            if (_fileMode == FileMode.Truncate)
                            {
                                //Only write the _keepXHistoryMB into the memory stream
                                int maxBytes = Math.Max(_maxFileSizeMB - _keepXHistoryMB, 1) * 1000 * 1000;
                                _streamWriter = new StreamWriter(_memoryStream);
                                // With max 2 and history 1, maxBytes is 1,000,000, so a
                                // 2,500,000-character file keeps its last 1,000,019 characters
                                // (the tail plus the marker length), written back after the
                                // marker.
                                _streamWriter.WriteLine(_truncateMsg + fileText.Substring(Math.Max(0, fileText.Length - (maxBytes + _truncateMsg.Length))));
                                _streamWriter.Flush();

                                //Write memorystream to file
                                _writeLog(filename, _fileMode, _fileAccess, _fileShare);
                            }

                            //Reset count
                            _numberOfWritesSinceLastPurge = 0;

                            return;
                        }
                    }
                    finally
                    {
                        //clean up...
                        _streamWriter?.Flush();
                        // The rewrite's writer and file stream are flushed and closed here even
                        // when the rewrite throws, releasing the file before later appends open
                        // it.
                        _fileStream?.Flush();
                        _streamWriter?.Close();
                        _fileStream?.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Tabs are added only after each line break, e.g. depth 2 turns "a\r\nb" into
        /// "a\r\n\t\tb"; trace output also gets Trace's own indentation.
        /// </summary>
        private string SetIndents(string value)
        {
            if (value.Contains("\r\n") && _indent > 0)
            {
                value = value.Replace("\r\n", "\r\n" + new string('\t', _indent));
            }

            return value;
        }

        /// <summary>
        /// Checks run in order: the override flag, at least one trace listener, non-empty text,
        /// then the extended-debug rules, so the stack walk happens only when the cheaper checks
        /// pass.
        /// </summary>
        private bool ShouldLogBeWritten(string value)
        {
            if (NoLogOverride) return false;

            if (Trace.Listeners.Count == 0) return false;

            if (string.IsNullOrEmpty(value)) return false;

            if (!WriteExtendedLog(_callerName)) return false;

            return true;
        }

        /// <summary>
        /// Creates a randomly named file beside the target, writes a timestamped line, reads it
        /// back and compares, then deletes it; a mismatch throws FileCompareException, and IO or
        /// permission errors propagate to SetupLogPath.
        /// </summary>
        private void TestLogPathWrite(string filename)
        {
            try
            {
                string testMsg = $"{DateTime.Now} - Test Write";
                string path = Path.GetDirectoryName(Path.GetFullPath(filename));
                string logFile = Path.GetRandomFileName();

                var fs2 = new FileStream(Path.Combine(path, logFile), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

                using (StreamWriter sw2 = new StreamWriter(fs2))
                {
                    sw2.Write(testMsg);
                }

                var fs = new FileStream(Path.Combine(path, logFile), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                using (StreamReader sr2 = new StreamReader(fs))
                {
                    string msg = sr2.ReadLine();
                    if (msg != testMsg) throw new FileCompareException($@"{msg ?? "null"} != {testMsg}");
                }

                File.Delete(Path.Combine(path, logFile));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the log file's directory when it is missing; the file itself is left to the
        /// append.
        /// </summary>
        private void ValidateOutputFile()
        {
            if (!Directory.Exists(Path.GetDirectoryName(_filename)))
            {
                EvtaNex.Shared.Common.CreateDirectory(Path.GetDirectoryName(_filename));
            }
        }

        /// <summary>
        /// With an attribute, Override forces the write, an inactive attribute suppresses it, and
        /// an active one writes only when ExtendedDebug is true. Without one, the message is
        /// written.
        /// </summary>
        private bool WriteExtendedLog(string callerName = "")
        {
            if (TryParseCallerExtendedAttribute(callerName, out ExtendedDebugAttribute attr))
            {
                if (attr.Override) return true;

                if (!attr.IsActive) return false;

                if (attr.IsActive && !ExtendedDebug) return false;
            }

            return true;
        }

        private void WriteToStream(string value) => WriteToStreamWithArgs(value, null);

        /// <summary>
        /// Opens the file in Append mode on every call and prefixes one tab per depth level to the
        /// first line.
        /// </summary>
        private void WriteToStreamWithArgs(string value, object[] args = null)
        {
            using (StreamWriter sw = new StreamWriter(new FileStream(_filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                string val = value;
                SetIndents(val);
                for (int i = 0; i < _indent; i++)
                {
                    val = $"{'\t'}{val}";
                }

                // Null or empty args write the text unformatted, so braces stay literal; a format
                // failure writes the exception message followed by the raw text instead of
                // throwing.
                if (args != null && args.Count() != 0)
                {
                    try
                    {
                        sw.WriteLine(string.Format(val, args));
                    }
                    catch (Exception ex)
                    {
                        sw.WriteLine(ex.Message);
                        sw.WriteLine(val);
                    }
                }
                else
                {
                    sw.WriteLine(val);
                }

                sw.Close();
            }
        }
        #endregion Private Methods
    }
}
