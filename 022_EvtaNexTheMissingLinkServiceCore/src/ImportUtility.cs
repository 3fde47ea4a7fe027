/*
 * Runs one import pass as a service entry point. MainEntryPoint reads the /E, /C and /D options,
 * loads the configuration, starts logging and builds a Processor. It subscribes to the Processor's
 * three events and runs processing only when no activity lock exists, then removes the lock. The
 * error handler turns each notification into a message and a list of existing files, then hands
 * them per bundle to HandleEmailAndErrorFiles, which copies files to processing folders and sends
 * success or failure mail. The static ConfigData and EventLog set in MainEntryPoint are read by
 * the handlers, so they rely on MainEntryPoint having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;

using EvtaNex.Attributes;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.SMTP;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;
using EvtaNex.TheMissingLink.Service.Core.BAL;
using EvtaNex.TheMissingLink.Service.DataModel.Models;

using File = System.IO.File;
using ISmtp = EvtaNex.TheMissingLink.InterFaces.ISmtp;

using static System.String;
using static EvtaNex.Common.Descriptor.Messages;
using static EvtaNex.Common.Descriptor.ProcessingStatusTypes;
using static EvtaNex.Logging.SeriLog.SeriLogLogging;
using static EvtaNex.Shared.Common;

namespace EvtaNex.TheMissingLink.Service.Core
{
    /// <summary>
    /// Class imports and exports files in accordance with the configruation file
    /// </summary>
    public class ImportUtility : IDisposable
    {
        /// <summary>
        /// Flag: Has Dispose already been called?
        /// </summary>
        [Description("Flag: Has Dispose already been called?")]
        bool _disposed;

        #region EventLog
        /// <summary>
        /// Event log object.  Used to log internal operations
        /// </summary>
        public static EventLog EventLog;
        #endregion
        #region Methods

        /// <summary>
        /// Set once per MainEntryPoint call from the /C file; the mail fallback in
        /// HandleEmailAndErrorFiles and the no-bundle branch of the error handler read it.
        /// </summary>
        public static ConfigData ConfigData { get; set; }

        /// <summary>
        /// instantiates the application.  Initializes the class.
        /// </summary>
        /// <param name="args">start type: Parms: array of strings:
        /// args[0] path to Config file
        /// </param>
        public static void MainEntryPoint(string[] args, EventLog eventLog)
        {
            WriteLine(
                $"{ DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{LogStartMethod}, { MethodBase.GetCurrentMethod().Name}, { MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // A null array and an empty first element both raise ArgumentNullException. An
                // empty array makes args[0] throw IndexOutOfRangeException instead, and the outer
                // catch handles both the same way.
                if (args == null)
                {
                    throw new ArgumentNullException(nameof(args));
                }

                if (string.IsNullOrEmpty(args[0]))
                {
                    throw new ArgumentNullException(nameof(args));
                }

                // Exceptions raised above this line reach the outer catch before this assignment,
                // so they are logged with whatever EventLog held beforehand.
                EventLog = eventLog;

                WriteLine("args = :" + Join("\r\n\t", args));

                var runOnLoad = true;

                // The initial true is always replaced: a missing /E option yields "false".
                runOnLoad = Shared.Common.ToBool(GetArgsParm(args, "/E") ?? "false");

                // A missing /C option leaves an empty path here.
                var path = GetArgsParm(args, "/C") ?? Empty;

                var debug = false;

                // The same /E value drives both ExtendedDebug and the runOnLoad argument given to
                // the Processor.
                ExtendedDebug = runOnLoad;

                // Parsing /D has its own try so a bad value is only logged and startup continues.
                try
                {
                    var arg = GetArgsParm(args, "/D");
                    WriteLine("/D Arg =" + arg);
                    if (!string.IsNullOrEmpty(arg))
                    {
                        debug = Shared.Common.ToBool(arg);
                    }
                }
                catch (Exception ex)
                {
                    WriteLineException(ex, "no throw.  ");
                }

                path = path ?? Empty;
                // Strips surrounding quotes and spaces, so an argument such as "config.xml" with
                // quotes and a trailing space becomes config.xml.
                path = path.Trim('"', '\'', ' ');

                // The cast throws InvalidCastException if GetConfigData returns any other type.
                ConfigData = (ConfigData)Core.BAL.Configuration.GetConfigData(path);

                try
                {
                    // This overwrites the /D value parsed above, so the Processor always receives
                    // false for this argument.
                    debug = false;
                    Logging.SeriLog.SeriLogLogging.Init(ConfigData.Processing.DebugMode, ConfigData.Processing.ExtendedDebug, ConfigData.Processing.DebugFileName, 20);

                    //=====================================================================
                    using (var processor = new Processor(ConfigData, eventLog, debug, ConfigData.Debug, runOnLoad))
                    {
                        // Handlers are attached before Process runs, so events raised during
                        // processing reach them.
                        processor.NotifiyUserOfError += Processor_NotifiyUserOfError;
                        processor.NotifyEventLog += Processor_NotifyEventLog;
                        processor.NotifyFileMovement += Processor_NotifyFileMovement;


                        WriteLine($"ActivityLock Status: {processor.AcitvityLockExists}");

                        // When a lock already exists nothing is processed and the existing lock is
                        // left in place.
                        if (!processor.AcitvityLockExists)
                        {
                            //Enter processing loop
                            processor.Process(args);
                            // The flag is set before the removal call that is given the same
                            // processor.
                            processor.RemoveActivityLock = true;
                            Shared.Common.RemoveActivityLock(processor, processor.ActivityLockFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var message = $"Error: {ex.Message} \r\nStack Trace {ex.StackTrace}";
                    WriteLineException(ex, "MainEntryPoint");
                    // The text is capped at 32766 characters, so a 40000-character message keeps
                    // only its first 32766. After the rethrow, the outer catch logs the same
                    // failure again under ID 1011 with just the message.
                    SeriLogLogging.LogMessage(EventLog, SubString(message, 0, Math.Min(32766, message.Length)), EventLogEntryType.Error, 1010);
                    throw;
                }

            }
            catch (Exception ex)
            {
                WriteLineException(ex, "MainEntryPoint");
                SeriLogLogging.LogMessage(EventLog, ex.Message, EventLogEntryType.Error, 1011);
                throw;
            }
        }

        #region ToString
        /// <summary>
        /// collects the properties and their values
        /// </summary>
        /// <returns>string containing properties and formatted values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Copies the files to the processing folders and sends the notification emails
        /// </summary>
        /// 
        [ExtendedDebug(true, false)]
        static bool HandleEmailAndErrorFiles(ProcessingErrorEventArgs e, string msg, List<string> files, Common.Descriptor.ProcessingStatusTypes processingStatus, ISmtp smtpConnectionType)
        {
            // Becomes true only when the bundle's own SMTP settings send; mail sent through the
            // global ConfigData.Smtp fallback leaves it false.
            var emailSent = false;

            //if Data[DataKeyProcessFolders] hasthe folder objects, copy the eMail, exception & data files there
            if (e.Data.TryGetValue(DataKeyProcessFolders, out var oProcessFolders) &&
                e.Data.TryGetValue(DataKeyProcessingBundle, out var oBundle))
            {
                IList<IProcessingBundle> bundles = new List<IProcessingBundle>();

                // Data may carry one bundle or a list; a single one is wrapped so SendFile always
                // gets a list.
                if (oBundle is IProcessingBundle)
                {
                    bundles.Add(oBundle as IProcessingBundle);
                }
                else
                {
                    bundles = (IList<IProcessingBundle>)oBundle;
                }
 
                ErrorHandler.SendFile((IProcessingFolders)oProcessFolders, files, msg, bundles, null);
            }

            // On failure the bundle's SMTP is used when it is active and wants negative
            // confirmations; otherwise the global settings are used if ConfigData.SendEmails is
            // set.
            if (processingStatus == ProcessingFailure)
            {
                if (smtpConnectionType.Active && smtpConnectionType.SendNegativeConfirmation)
                {
                    WriteLine($"Import Type Smtp: \r\n{smtpConnectionType}");

                    // The settings are copied into a EvtaNex.SMTP.Smtp because SendMail takes the
                    // EvtaNex.InterFaces ISmtp, not the aliased one.
                    EvtaNex.InterFaces.ISmtp smtpSend = new EvtaNex.SMTP.Smtp();
                    // CopyTo's return value replaces the empty instance, so the mail is sent with
                    // the bundle's settings.
                    smtpSend = (smtpConnectionType).CopyTo(smtpSend);
                    ErrorHandler.SendMail(smtpSend, msg, Service.Descriptor.Messages.ProcessingFileEmailSubjectFailure, files,
                        MailPriority.High);
                    emailSent = true;
                }
                else if (ConfigData.SendEmails)
                {
                    ErrorHandler.SendMail(ConfigData.Smtp, msg, Service.Descriptor.Messages.ProcessingFileEmailSubjectFailure, files,
                        MailPriority.High);
                }
            }
            else if ((smtpConnectionType.Active && smtpConnectionType.SendPositiveConfirmation))
            {
                EvtaNex.InterFaces.ISmtp smtpSend = new EvtaNex.SMTP.Smtp();
                smtpSend = (smtpConnectionType).CopyTo(smtpSend);
                ErrorHandler.SendMail(smtpSend, msg, Service.Descriptor.Messages.ProcessingFileEmailSubjectSuccess, files,
                    MailPriority.High);
                emailSent = true;
            }

            return emailSent;
        }

        /// <summary>
        /// Handles asynchronous error events
        /// </summary>
        /// <param name="sender">instance of object initiating processing</param>
        /// <param name="e">error details event arguments</param>
        static void Processor_NotifiyUserOfError(object sender, ProcessingErrorEventArgs e)
        {
            WriteLine($"{ DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{LogStartMethod}, { MethodBase.GetCurrentMethod().Name}, { MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var fileNames = new List<string>();
                // The stored value must be a List<string>, or the cast throws; every listed name
                // is added whatever the status.
                if (e.Data != null && e.Data.TryGetValue(DataKeyFileName, out var value))
                {
                    foreach (var fileName in (List<string>)value)
                    {
                        var pathName = Path.GetDirectoryName(fileName);
                        if (e.ProcessingStatus == ProcessingSuccess)
                        {
                            fileNames.Add(fileName);
                        }
                        else
                        {
                            fileNames.Add(fileName);
                        }
                    }
                }
                
                // The failure text is built first and replaced only for ProcessingSuccess.
                var msg = Format(Service.Descriptor.Messages.ProcessingFileFailureParm2, Join("\r\n\t", fileNames), e.ErrorMessage);
                if (e.ProcessingStatus == Common.Descriptor.ProcessingStatusTypes.ProcessingSuccess)
                {
                    msg = "Processing of the following file(s) was succesfull:\r\n\t" + Join(
                              "\r\n\t", fileNames);
                }

                var files = new List<string>();
                // Only names that exist on disk are passed on for copying and attaching; missing
                // ones still appear in the message text.
                foreach (var fileName in fileNames)
                {
                    if (!IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        files.Add(fileName);
                    }
                }

                if (e.Data != null && e.Data.TryGetValue(DataKeyProcessingBundle, out var oBundle))
                {
                    // With a list, each bundle is handled separately with its own status and SMTP
                    // settings, so the files are copied and mail may be sent once per bundle.
                    if (oBundle is IList<IProcessingBundle>)
                    {
                        foreach (var bun in (List<IProcessingBundle>)oBundle)
                        {
                            HandleEmailAndErrorFiles(e, msg, files, bun.Status, bun.SmtpConnectionType);
                        }
                    }
                    else
                    {
                        var bun = oBundle as IProcessingBundle;
                        HandleEmailAndErrorFiles(e, msg, files, bun.Status, bun.SmtpConnectionType);
                    }
                }

                else
                {
                    // Without a bundle, a copy of the global SMTP settings is used with only
                    // negative confirmations enabled and status forced to failure, so even a
                    // success event takes the failure path.
                    ISmtp smtp = new Models.Smtp().CopyFrom(ConfigData.Smtp);
                    smtp.SendNegativeConfirmation = true;
                    smtp.SendPositiveConfirmation = false;
                    // Active when any To or CC address exists, for example 2 To and 0 CC gives 2,
                    // which is not 0, so it is true.
                    smtp.Active =
                        ConfigData.Smtp.SendToAddresses.Count() +
                        ConfigData.Smtp.CCToAddresses.Count() != 0;
                    HandleEmailAndErrorFiles(e, msg, files, ProcessingFailure,
                        smtp);
                }
            }

            catch (Exception ex)
            {
                WriteLineException(ex, nameof(Processor_NotifiyUserOfError));
                // Errors are written to the event log with ID 1012 before being rethrown to the
                // code that raised the event.
                Processor_NotifyEventLog(sender,
                    new EventLogEventArgs()
                    {
                        EntryType = EventLogEntryType.Error,
                        ErrorID = 1012,
                        ErrorMessage = ex.Message,
                        Exceptions = new AggregateException(ex)
                    });
                throw;
            }

        }

        /// <summary>
        /// Handles event log notications asynchronously
        /// </summary>
        /// <param name="sender">instance of object initiating processing</param>
        /// <param name="e">event log details</param>
        static void Processor_NotifyEventLog(object sender, EventLogEventArgs e)
        {
            WriteLine($"{ DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{LogStartMethod}, { MethodBase.GetCurrentMethod().Name}, { MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Forwards the entry type, ID and message unchanged to the logger with the shared
                // EventLog.
                SeriLogLogging.LogMessage(EventLog, e.ErrorMessage, e.EntryType, e.ErrorID);
            }
            catch (Exception ex)
            {
                WriteLineException(ex, nameof(Processor_NotifyEventLog));
                throw;
            }
        }

        /// <summary>
        /// Handles file movemmment requests
        /// </summary>
        /// <param name="sender">instance of object initiating processing</param>
        /// <param name="e">source and target directories</param>
        static void Processor_NotifyFileMovement(object sender, FileMoveEventArgs e)
        {
            WriteLine($"{ LogStartMethod}, { MethodBase.GetCurrentMethod().Name}, { MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                WriteLine($"file: {e.SourceFile} dest: {e.DestFile}, filemode: {e.FileMode}");
                var sourceFile = e.SourceFile;
                var destFile = e.DestFile;

                // Only the destination name changes here; every mode still reaches the move below,
                // including NoCopy and any unlisted value.
                switch (e.FileMode)
                {
                    case Common.Descriptor.FileMoveOptions.Rename:
                        // Rename replaces the destination with the name GetNextFileName returns.
                        destFile = GetNextFileName(destFile);
                        break;
                    case Common.Descriptor.FileMoveOptions.Overwrite:
                        // Deleting first lets File.Move succeed, since it throws when the target
                        // exists; File.Delete does not throw for a missing file.
                        File.Delete(destFile);
                        break;
                    case Common.Descriptor.FileMoveOptions.NoCopy:
                        break;

                }

                File.Move(sourceFile, destFile);

                if (e.DeleteSourceFileDirectory)
                {
                    // Directory.Delete without the recursive flag throws if the source folder
                    // still holds anything, which sends control to the catch below.
                    Directory.Delete(Path.GetDirectoryName(sourceFile));
                }
            }
            catch (Exception ex)
            {
                WriteLineException(ex, nameof(Processor_NotifyFileMovement));
                // Uses the same event ID 1012 as the error handler, then rethrows.
                Processor_NotifyEventLog(sender,
                    new EventLogEventArgs()
                    {
                        EntryType = EventLogEntryType.Error,
                        ErrorID = 1012,
                        ErrorMessage = ex.Message,
                        Exceptions = new AggregateException(ex)
                    });
                throw;
            }

        }

        #endregion

        #region Interface Implementations
        #region IDisposed Interface
        /// <summary>
        /// Dispose the objector all contained objects
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after disposal keeps the finalizer from running
            // Dispose(false) again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the objector all contained objects
        /// </summary>
        /// <param name="disposing">flag: dispose currently in process?</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return at once; the only state this class disposes is the flag
            // itself.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }
        /// <summary>
        /// Calls Dispose(false) only when Dispose was never called, since Dispose suppresses
        /// finalization.
        /// </summary>
        ~ImportUtility()
        {
            Dispose(false);
        }
        #endregion
        #endregion
        #endregion
    }
}
