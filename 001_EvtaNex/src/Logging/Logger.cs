/*
 * Writes log lines to the Trace listeners and, when Debug is set, also appends them to one shared
 * log file. The file starts as ProcessingLogger.log in the temp folder, or under
 * CommonApplicationData when the temp folder cannot be written. The write methods check, in order:
 * NoLogOverride, at least one Trace listener, a non-empty value, and then the ExtendedDebug
 * attribute on the calling method or its class; WriteLineForce skips the attribute check. Each
 * file write is counted, and after 200 writes an oversized file is rewritten to keep only its
 * newest text behind a truncation marker. The indent level, file path and purge streams are
 * static, so every caller shares them.
 */
#region Headers

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Shared;

#endregion

namespace EvtaNex.Logging
{
    [Obsolete("Use the new SeriLog class instead.")]
    public static class Logger
    {
        #region Vars

        [Description(
             "If true, a log file is created in the _fileName location.  If False, only the trace listeners are written to.")]
        public static bool Debug;

        /// <summary>
        /// Only consulted for callers whose ExtendedDebug attribute is active. An attribute with
        /// IsActive false suppresses output whatever this flag says, and callers with no attribute
        /// are logged either way.
        /// </summary>
        [Description(
             "If method is marked as extended debug, and ExtendedDebug == true, then log output will be created.  Otherwise no output if Debug == true.  Default is false.")]
        public static bool ExtendedDebug;
        /// <summary>
        /// PurgeFile replaces these three values (Append, Write, Write, then Truncate) each time it
        /// finds the file present. The open inside its _writeLog is the only place they are used.
        /// </summary>
        private static FileAccess _fileAccess = FileAccess.ReadWrite;

        private static FileMode _fileMode = FileMode.OpenOrCreate;
        /// <summary>
        /// Static initializers run in textual order, so this path is probed on first use of the
        /// class, before _fileShare and the fields below it get their values.
        /// </summary>
        private static string _filename = SetupLogPath();

        private static FileShare _fileShare = FileShare.ReadWrite;
        private static FileStream _fileStream;
        /// <summary>
        /// Count of indent levels added through Indent. It is used both to tab-prefix file lines
        /// and to re-indent continuation lines of multi-line values.
        /// </summary>
        private static short _indent;
        /// <summary>
        /// Megabytes subtracted from _maxFileSizeMB to get how much old text survives a truncation;
        /// with the defaults 2 and 1, about 1,000,000 characters are kept.
        /// </summary>
        private static int _keepXHistoryMB = 1;

        /// <summary>
        /// Limit in decimal megabytes: 2 means the file is trimmed once it reaches 2,000,000 bytes.
        /// </summary>
        private static int _maxFileSizeMB = 2;
        /// <summary>
        /// _memoryStream, _fileStream and _streamWriter hold the in-memory tail and the output file
        /// only while PurgeFile runs; its finally block closes the file pair.
        /// </summary>
        private static MemoryStream _memoryStream;
        /// <summary>
        /// The file length is not checked until this many file writes have been counted.
        /// </summary>
        private static int _numberOfWritesBeforePurge = 200;

        /// <summary>
        /// Incremented only after a line reaches the file, and reset only when a truncation runs.
        /// Once it passes 200, the length is re-checked on every later write until the file is
        /// trimmed.
        /// </summary>
        private static int _numberOfWritesSinceLastPurge;

        [Description(
             "Allows you to not write to the log files or trace files at all.")]
        public static bool NoLogOverride;

        private static StreamWriter _streamWriter;

        /// <summary>
        /// Written in front of the kept tail. The substring start also moves back by its 19
        /// characters, so keepLen + 19 characters of old text follow it.
        /// </summary>
        private const string _truncateMsg = " >== Truncated ==< ";

        /// <summary>
        /// Current target of file writes; it changes whenever SetFile runs, including through the
        /// IFolder extension overloads.
        /// </summary>
        public static string DebugFileName => _filename;

        #endregion

        #region Init

        /// <summary>
        ///     Initialize settings.
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string Init(bool debug, string filename)
        {
            Debug = debug;

            // A null or empty filename keeps the current path (the probed default on first use)
            // and skips the forced purge.
            if (!string.IsNullOrEmpty(filename))
            {
                SetFile(filename);
                // overrideByteCheck true bypasses the 200-write counter, so an existing file
                // already over the limit is trimmed at once.
                PurgeFile(filename, true);
            }

            return _filename;
        }

        /// <summary>
        /// Initialize settings.
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="extendedDebug"></param>
        /// <param name="filename"></param>
        /// <param name="maxFileSizeMB"></param>
        /// <returns></returns>
        public static string Init(bool debug, bool extendedDebug, string filename, int maxFileSizeMB = 2)
        {
            Debug = debug;
            ExtendedDebug = extendedDebug;
            // Clamped so a value of 0 or less still gives a 1,000,000-byte limit.
            _maxFileSizeMB = Math.Max(1, maxFileSizeMB);

            // _keepXHistoryMB is lowered here but never raised, and it takes the unclamped
            // argument. With 5, it stays 1, so a file reaching 5,000,000 bytes is cut back to
            // about 4,000,000 characters.
            if (maxFileSizeMB <= _keepXHistoryMB)
            {
                _keepXHistoryMB = maxFileSizeMB;
            }

            // Runs after the size fields are set, so the forced purge already applies the new
            // limit.
            Init(debug, filename);

            return _filename;
        }

        #endregion

        #region Set and Validate methods

        [ExtendedDebug(true, false)]
        public static void SetFile(string logFile)
        {
            // An empty string is rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(logFile))
            {
                throw new ArgumentNullException("logFile", "Logfilename cannot be null or empty");
            }

            _filename = logFile;

            // Creates the folder up front so later FileMode.Append opens, which create a missing
            // file, have a directory to create it in.
            ValidateOutputFile();
        }

        #endregion

        #region Indent Methods

        public static void Indent(short indentions = 1)
        {
            // Zero resets only _indent; the levels already added to Trace.IndentLevel stay as they
            // are.
            if (indentions == 0)
            {
                _indent = 0;
                return;
            }

            // Each level is also pushed to Trace, so Trace output and the file's tab prefixes move
            // together.
            for (var i = 0; i < indentions; i++)
            {
                Trace.Indent();
            }

            _indent += indentions;
        }

        public static void Indent(string comment, short indentions = 1)
        {
            // Indenting first puts the comment at the new level.
            Indent(indentions);
            WriteLine(comment);
        }

        public static void UnIndent(short indentions = 1)
        {
            // A request larger than the current count does nothing: with _indent 1, UnIndent(2)
            // leaves both Trace and _indent unchanged.
            if (_indent >= indentions)
            {
                for (var i = 0; i < Math.Min(indentions, _indent); i++)
                {
                    Trace.Unindent();
                }

                _indent -= Math.Min(indentions, _indent);
            }
        }

        #endregion

        #region Simple WriteLine methods

        public static void WriteLine()
        {
            WriteLine(string.Empty);
        }

        public static void WriteLine(this IFolder logFile, 
            [CallerMemberName] string callerName = ""
        )
        {
            // Repoints the shared _filename at logFile.Location for all later writes, not just
            // this one.
            SetFile(logFile.Location);
            WriteLineWithCaller("", callerName);
        }

        public static void WriteLine(string value)
        {
            // With callerName empty, the attribute lookup uses stack frame index 3, which for a
            // direct call is the method that called WriteLine.
            var callerName = "";

            if (NoLogOverride)
            {
                return;
            }

            // Trace.Listeners holds a DefaultTraceListener unless it is cleared, so this stops
            // output only after every listener is removed; the file is skipped too.
            if (Trace.Listeners.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (!WriteExtendedLog(callerName))
            {
                return;
            }

            // The purge runs before the new line is appended, so a trimmed file ends with the
            // current line.
            PurgeFile(_filename);
            // Trace indents only at the start of each WriteLine call, so continuation lines get
            // tabs here. With _indent 2, "a\r\nb" becomes "a\r\n\t\tb", and the file copy then
            // gets two more tabs in front of "a".
            if (value.Contains("\r\n") && _indent > 0)
            {
                value = value.Replace("\r\n", "\r\n" + new string('\t', _indent));
            }

            Trace.WriteLine(value);
            Trace.Flush();

            // With Debug off, output stops at Trace and the purge counter does not advance.
            if (!Debug)
            {
                return;
            }

            // Re-checked on every write because SetFile may have pointed _filename at another
            // folder since the last one.
            ValidateOutputFile();

            // Opened per line with FileShare.ReadWrite, so no handle is held between writes and
            // others can read or write the file meanwhile.
            using (var writer =
                new StreamWriter(new FileStream(_filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                var outValue = value;
                for (var x = 0; x < _indent; x++)
                {
                    outValue = string.Format("{0}{1}", '\t', outValue);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    writer.WriteLine(outValue);
                }
                else
                {
                    writer.WriteLine(outValue);
                }

                writer.Close();

                _numberOfWritesSinceLastPurge += 1;
            }
        }

        public static void WriteLine(this IFolder logFile, 
            string value, 
            [CallerMemberName] string callerName = "")
        {
            // As with the overload above, this changes the log path for every later caller before
            // writing the value.
            SetFile(logFile.Location);
            WriteLineWithCaller(value, callerName);
        }

        public static void WriteLine(string value, params object[] args)
        {
            var callerName = "";

            if (NoLogOverride)
            {
                return;
            }

            if (Trace.Listeners.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (!WriteExtendedLog(callerName))
            {
                return;
            }

            PurgeFile(_filename);
            // Only newlines in the template are re-indented; newlines inside formatted arguments
            // are not.
            if (value.Contains("\r\n") && _indent > 0)
            {
                value = value.Replace("\r\n", "\r\n" + new string('\t', _indent));
            }

            // A format error, such as a {2} placeholder with only two args, is caught. Trace then
            // gets the exception message and the raw template instead.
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

            if (!Debug)
            {
                return;
            }

            ValidateOutputFile();

            // The file copy is formatted separately, with the same fallback on a format error.
            WriteToStreamWithArgs(value, args);

            _numberOfWritesSinceLastPurge += 1;
        }

        public static void WriteLine(this IFolder logFile,
            string value,
            [CallerMemberName] string callerName = "",
            params object[] args)
        {
            SetFile(logFile.Location);
            WriteLineWithCaller(value, callerName, args);
        }

        /// <summary>
        /// WriteLineForce ignores all verbose settings and write to output.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="member"></param>
        public static void WriteLineForce(
            string value,
            [CallerMemberName] string member = "")
        {
            // Skips WriteExtendedLog and the Debug flag, so the line reaches the file whenever
            // NoLogOverride is false and a listener exists.
            if (NoLogOverride)
            {
                return;
            }

            if (Trace.Listeners.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // The caller line goes in front before re-indenting, so with indentation on, the first
            // line of value is tabbed like a continuation line.
            value = "Caller: [" + member + "]:\r\n" + value;

            PurgeFile(_filename);
            if (value.Contains("\r\n") && _indent > 0)
            {
                value = value.Replace("\r\n", "\r\n" + new string('\t', _indent));
            }

            Trace.WriteLine(value);
            Trace.Flush();

            ValidateOutputFile();

            using (var writer =
                new StreamWriter(new FileStream(_filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                var outValue = value;
                for (var x = 0; x < _indent; x++)
                {
                    outValue = string.Format("{0}{1}", '\t', outValue);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    writer.WriteLine(outValue);
                }
                else
                {
                    writer.WriteLine(outValue);
                }

                writer.Close();

                _numberOfWritesSinceLastPurge += 1;
            }
        }

        #region WriteLineWithCaller methods
        public static void WriteLineWithCaller(
            string value,
             [CallerMemberName] 
            string callerName = "")
        {
            if (NoLogOverride)
            {
                return;
            }

            if (Trace.Listeners.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // A non-empty callerName selects the innermost stack frame whose method has that name,
            // falling back to frame index 3 when none matches.
            if (!WriteExtendedLog(callerName))
            {
                return;
            }

            PurgeFile(_filename);
            if (value.Contains("\r\n") && _indent > 0)
            {
                value = value.Replace("\r\n", "\r\n" + new string('\t', _indent));
            }

            Trace.WriteLine(value);
            Trace.Flush();

            if (!Debug)
            {
                return;
            }

            ValidateOutputFile();

            WriteToStream(value);

            _numberOfWritesSinceLastPurge += 1;
        }

        /// <summary>
        /// Because callerName comes before args, positional arguments after value bind to
        /// callerName first. To pass format arguments, supply callerName explicitly.
        /// </summary>
        public static void WriteLineWithCaller(
            string value,
            [CallerMemberName] 
            string callerName = "",
            params object[] args)
        {
            if (NoLogOverride)
            {
                return;
            }

            if (Trace.Listeners.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (!WriteExtendedLog(callerName))
            {
                return;
            }

            PurgeFile(_filename);
            if (value.Contains("\r\n") && _indent > 0)
            {
                value = value.Replace("\r\n", "\r\n" + new string('\t', _indent));
            }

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

            if (!Debug)
            {
                return;
            }

            ValidateOutputFile();

            WriteToStreamWithArgs(value, args);

            _numberOfWritesSinceLastPurge += 1;
        }

        #endregion WriteLineWithCaller methods
        #endregion WriteLine methods

        #region WriteLineException methods

        public static void WriteLineException(this Exception ex,
            [CallerMemberName] string memberName = ""
            )
        {
            if (ex == null)
            {
                return;
            }

            // These lines go through WriteLine's gates, where the frame checked is this method's
            // own. Neither it nor Logger carries ExtendedDebug, so exception output is not held
            // back by that attribute; Debug still decides whether the file gets it.
            WriteLine("\r\n\r\nException:" + ex.GetType().Name + " " +
                      DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>");
            // Messages.ExceptionLog is the format template for three values: the member-tagged
            // message, the stack trace, and the inner exception's message (empty when there is
            // none).
            WriteLine(Messages.ExceptionLog, 
                "[" + memberName + "] :" + ex.Message, 
                ex.StackTrace,
                ex.InnerException != null ? ex.InnerException.Message : string.Empty);
            WriteLine("\r\n\r\nException:" + ex.GetType().Name + " " +
                      DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|");
        }

        public static void WriteLineException(this Exception ex, 
            string message, 
            bool overrideExMessage = true, 
            [CallerMemberName] string member = "")
        {
            if (ex == null)
            {
                return;
            }

            // True drops ex.Message in favour of message; false keeps both. For example, "Load
            // failed" with ex.Message "Timeout" from member Run gives "Load failed\r\n\r\n[Run]
            // :Timeout".
            var builder = overrideExMessage
                              ? "[" + member + "] :" + message
                              : message + "\r\n\r\n" + "[" +
                                member + "] :" + ex.Message;
            WriteLine("\r\n\r\nException: " +
                      DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n|======>");
            WriteLine(Messages.ExceptionLog, builder, 
                ex.StackTrace,
                ex.InnerException != null ? ex.InnerException.Message : string.Empty);
            WriteLine("\r\n\r\nException: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + "\r\n<======|");
        }

        public static void WriteLineException(this AggregateException aex, 
            [CallerMemberName] string member = "")
        {
            if (aex == null)
            {
                return;
            }

            WriteLine("\r\n\r\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"));
            WriteLine("AggregateExceptions:\r\nCaller:[" + member + "]|=======>");
            foreach (var inner in aex.InnerExceptions)
            {
                // Two arguments bind to the first overload, which needs no default values, so
                // "WriteLineException" becomes the member label. Each inner exception's type,
                // message, stack trace and inner message are then written.
                WriteLineException(inner, "WriteLineException");
                WriteLine("\r\n\r\n");
            }

            WriteLine("AggregateExceptions:\r\nCaller:[" + member + "]<=======|");
        }

        #endregion

        #region Internal Methods

        private static long FileLength(this string filename)
        {
            if (File.Exists(filename))
            {
                var fileInfo = new FileInfo(filename);
                if (fileInfo != null)
                {
                    return fileInfo.Length;
                }

#pragma warning disable 162
                return -1;
#pragma warning restore 162
            }

            // A missing file reports length 0, which never reaches the size limit.
            return 0;
        }

        private static void PurgeFile(
            string filename, 
            bool overrideByteCheck = false)
        {
            // Without the override, the size check waits until the write counter reaches
            // _numberOfWritesBeforePurge.
            if (!overrideByteCheck
                && _numberOfWritesSinceLastPurge < _numberOfWritesBeforePurge)
            {
                return;
            }

            // Opens filename with the given mode (Truncate, which empties it), rewinds
            // _memoryStream and copies all of its text over. Disposing the reader also disposes
            // _memoryStream. _fileStream and _streamWriter stay open for the caller's finally
            // block.
            void _writeLog(string outFile, 
                FileMode fileMode, 
                FileAccess fileAccess, 
                FileShare fileShare
                )
            {
                _fileStream = new FileStream(outFile, fileMode, fileAccess, fileShare);
                _memoryStream.Seek(0, SeekOrigin.Begin);
                
                using (var reader = new StreamReader(_memoryStream))
                {
                    _streamWriter = new StreamWriter(_fileStream);
                    _streamWriter.Write(reader.ReadToEnd());
                    _streamWriter.Flush();
                    _fileStream.Flush();
                }
            }

            if (File.Exists(filename))
            {
                var existingValue = string.Empty;

                _fileMode = FileMode.Append;
                _fileAccess = FileAccess.Write;
                _fileShare = FileShare.Write;

                if (FileLength(filename) >= (_maxFileSizeMB*1000*1000))
                {
                    _fileMode = FileMode.Truncate;

                    // The whole file is read as text, so trimming needs memory for the full file
                    // plus the kept tail.
                    existingValue = File.ReadAllText(filename);

                    try
                    {
                        using (_memoryStream = new MemoryStream())
                        {
                            if (_fileMode == FileMode.Truncate)
                            {
                                var msgSize = _truncateMsg.Length;
                                // keepLen is at least 1 MB. With max 5 and keep 1 it is 4,000,000,
                                // so the substring starts 4,000,019 characters from the end; it
                                // counts characters, not bytes.
                                var keepLen = Math.Max(_maxFileSizeMB - _keepXHistoryMB, 1) * 1000 * 1000;

                                _streamWriter = new StreamWriter(_memoryStream);
                                _streamWriter.WriteLine(_truncateMsg + existingValue.Substring(Math.Max(0, existingValue.Length - (keepLen + msgSize))));
                                _streamWriter.Flush();

                                _writeLog(filename, _fileMode, _fileAccess, _fileShare);
                            }

                            // Reset only after a trim; files still under the limit leave the
                            // counter as it is.
                            _numberOfWritesSinceLastPurge = 0;
                            return;
                        }
                    }
                    finally
                    {
                        // Runs even if reading or writing throws, closing whichever writer and
                        // file stream were last assigned to the shared fields.
                        _streamWriter?.Flush();
                        _fileStream?.Flush();
                        _streamWriter?.Close();
                        _fileStream?.Close();
                    }
                }
            }
        }

        private static string SetupLogPath(string origFile = null)
        {
            string GetPath(string s)
            {
                return Path.Combine(Path.GetTempPath(), s);
            }

            var fileName = origFile ?? GetPath("ProcessingLogger.log");

            try
            {
                TestLogPathWrite(fileName);
            }
            catch (Exception ex)
            {
                // Only the default path falls back, and only on access or I/O failures: the same
                // file name is tried under CommonApplicationData. That second probe has no further
                // fallback, so its failure is logged and rethrown.
                if (origFile == null && (ex is UnauthorizedAccessException || ex is IOException))
                {
                    var appDataPath = Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData);

                    var combinedPath = Path.Combine(appDataPath, 
                        Path.GetFileName(fileName));
                    SetupLogPath(combinedPath);
                    return combinedPath;
                }
                ex.WriteLineException();
                throw;
            }

            return fileName;
        }

        private static void TestLogPathWrite(string filename)
        {
            try
            {
                // Proves the folder can be written and read by creating a randomly named file
                // beside the target, reading its line back and deleting it; the log file itself is
                // not touched.
                var content = $"{DateTime.Now} - Test Write";
                var log = Path.GetDirectoryName(Path.GetFullPath(filename));
                var currentFile = Path.GetRandomFileName();

                using (var writer =
                    new StreamWriter(new FileStream(Path.Combine(log, currentFile), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite)))
                {
                    writer.Write(content);
                }

                using (var reader =
                    new StreamReader(new FileStream(Path.Combine(log, currentFile), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    var fileTxt = reader.ReadLine();
                    if (fileTxt != content)
                    {
                        throw new FileCompareException((fileTxt ?? "null") + " != " + content);
                    }
                }
#pragma warning disable 162
                File.Delete(Path.Combine(log, currentFile));
#pragma warning restore 162
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static bool TryParseCallerExtendedAttribute(string callerName, out bool result)
        {
            result = true;
            // Frame 0 is this method, 1 is WriteExtendedLog and 2 is the public write method, so 3
            // is whoever called that write method.
            MethodBase method = new StackTrace().GetFrame(3).GetMethod();

            if (!string.IsNullOrEmpty(callerName))
            {
                // Any frame whose method has this name matches, including overloads.
                method = new StackTrace().GetFrames().Where(f => f.GetMethod().Name == callerName).Select(f => f.GetMethod())
                .FirstOrDefault();
                if (method == null)
                {
                    method = new StackTrace().GetFrame(3).GetMethod();
                }
            }
                
            if (method == null)
            {
                return result;
            }

            object[] attrs = null;
            // Attributes on the method, inherited ones included, take priority; otherwise the
            // attribute on the method's reflected type applies.
            if (method.GetCustomAttributes(typeof(ExtendedDebugAttribute), true).Count() != 0)
            {
                attrs = method.GetCustomAttributes(typeof(ExtendedDebugAttribute), true);
            }
            else
            {
                attrs = method.ReflectedType.GetCustomAttributes(typeof(ExtendedDebugAttribute), true);
            }
            var attr = (ExtendedDebugAttribute) (attrs != null ? attrs.FirstOrDefault() : null);

            attrs = attr == null ? method.GetCustomAttributes(typeof(ExtendedDebugAttribute), false) : attrs;
            attr = (ExtendedDebugAttribute) (attrs != null ? attrs.FirstOrDefault() : null);
            // Returns false in two cases that the caller tells apart through result: no attribute
            // (result stays true) and an attribute with IsActive false. It returns true only for
            // an active attribute.
            if (attr == null)
            {
                return false;
            }

            result = attr?.IsActive ?? result;
            return result;
        }

        private static void ValidateOutputFile()
        {
            if (!Directory.Exists(Path.GetDirectoryName(_filename)))
            {
                Shared.Common.CreateDirectory(Path.GetDirectoryName(_filename));
            }
        }

        private static bool WriteExtendedLog(string callerName = "")
        {
            bool attrResult;
            // Active attribute: write only when ExtendedDebug is true. Inactive attribute: never
            // write. No attribute: write.
            if (TryParseCallerExtendedAttribute(callerName, out attrResult))
            {
                if (!attrResult)
                {
                    return false;
                }

                if (attrResult && !ExtendedDebug)
                {
                    return false;
                }
            }
            else
            {
                if (!attrResult)
                {
                    return false;
                }
            }

            return true;
        }

        private static void WriteToStream(string value)
        {
            using (var writer =
                          new StreamWriter(
                              new FileStream(_filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                // Only the first line gets the tabs here; continuation lines were already tabbed
                // by the caller's Replace.
                var outValue = value;
                for (var x = 0; x < _indent; x++)
                {
                    outValue = string.Format("{0}{1}", '\t', outValue);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    writer.WriteLine(outValue);
                }
                else
                {
                    writer.WriteLine(outValue);
                }

                writer.Close();
            }
        }

        private static void WriteToStreamWithArgs(string value, object[] args)
        {
            using (var writer =
                            new StreamWriter(
                                new FileStream(_filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                var outValue = value;
                for (var x = 0; x < _indent; x++)
                {
                    outValue = string.Format("{0}{1}", '\t', outValue);
                }

                // Formats after adding the tabs. On a format error, the exception message and the
                // tabbed, unformatted template are written instead.
                if (args != null && args.Count() != 0)
                {
                    try
                    {
                        writer.WriteLine(string.Format(outValue, args));
                    }
                    catch (Exception ex)
                    {
                        writer.WriteLine(ex.Message);
                        writer.WriteLine(outValue);
                    }
                }
                else
                {
                    writer.WriteLine(outValue);
                }

                writer.Close();
            }
        }

        #endregion
    }
}
