/*
 * Writes a message either to a Windows event log, registering the log's source first when it is
 * missing, or to a text file, creating the file and its folder when absent. LogTrace works on the
 * Trace listener collection only when verbose is true.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace EvtaNex.Logging
{
    public static class Logging
    {
        #region Methods

        public static void LogMessage(this EventLog appEventLog, string message, EventLogEntryType eventType = EventLogEntryType.Information, int eventID = 1000)
        {
            try
            {
                // Checking for and creating an event source usually needs administrative rights.
                if (!EventLog.SourceExists(appEventLog.Source))
                {
                    EventLog.CreateEventSource(appEventLog.Source, appEventLog.Log);
                }

                appEventLog.WriteEntry(message, eventType, eventID);
            }
            catch (Exception ex) { throw ex; }
        }

        public static void LogMessage(string debugFile, string message)
        {
            // A bare file name has an empty directory part, so no folder is created.
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(debugFile)) && !Directory.Exists(Path.GetDirectoryName(debugFile)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(debugFile));
            }
            if (!File.Exists(debugFile))
            {
                File.Create(debugFile).Close();
            }
            using (StreamWriter sw = new StreamWriter(debugFile, true))
            {
                // The template adds a space after "===> ", so lines read "===>  text".
                sw.WriteLine(string.Format("{0} {1}", "===> ", message));
                sw.Close();
            }
        }

        public static void LogTrace(bool verbose, string debugLogFile)
        {
            if (verbose)
            {
                Trace.Listeners.Add(new TextWriterTraceListener(debugLogFile));
                Trace.AutoFlush = true;
                Trace.Indent();
            }

            if (verbose)
            {
                Trace.Unindent();

                Trace.Flush();
                Trace.Close();
            }
        }

        #endregion
    }
}
