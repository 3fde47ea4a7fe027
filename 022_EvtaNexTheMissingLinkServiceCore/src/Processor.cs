using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.Exceptions;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;
using EvtaNex.TheMissingLink.Service.Core.BAL;
using EvtaNex.TheMissingLink.Service.Econnect;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using File = System.IO.File;
using IImportType = EvtaNex.TheMissingLink.InterFaces.IImportType;
using ProcessingEventArgs = EvtaNex.TheMissingLink.EventArgz.ProcessingEventArgs;

namespace EvtaNex.TheMissingLink.Service.Core
{
    /// <summary>
    /// One import run: for each active company and import type, moves the files found by the
    /// import type's masks to a working folder, reads them by their layouts, hands the bundles to
    /// eConnect, and reports each file's outcome through the events (file movement to the
    /// Processed or Failed folder, error notification, event log). The activity lock in the Data
    /// folder keeps two runs apart: it is taken when the processor is created and given back by
    /// the caller after Process.
    /// </summary>
    public class Processor : IDravonixService, IDisposable
    {
        #region Fields

        [Description("Flag: Has Dispose already been called?")]
        private bool _disposed;

        private readonly EventLog _eventLog;

        #endregion

        #region Constructors

        /// <param name="configData">the loaded configuration</param>
        /// <param name="eventLog">event log of the service</param>
        /// <param name="deleteActivityLock">remove a lock left by another run before taking it</param>
        /// <param name="debug">debug logging</param>
        /// <param name="extendedDebug">extended debug logging</param>
        public Processor(IConfigData configData, EventLog eventLog, bool deleteActivityLock, bool debug, bool extendedDebug)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                ConfigData = configData ?? throw new ArgumentNullException(nameof(configData));
                _eventLog = eventLog;
                Debug = debug;
                ExtendedDebug = extendedDebug;
                ActivityLockFile = Path.Combine(Shared.Common.GetApplicationDataDirectory(this), Descriptor.Messages.ActivityLockFileName);

                if (deleteActivityLock)
                {
                    RemoveActivityLock = true;
                    Shared.Common.RemoveActivityLock(this, ActivityLockFile);
                }

                if (Shared.Common.CheckForActivityLock(this, ActivityLockFile, out var details))
                {
                    AcitvityLockExists = true;
                    SeriLogLogging.WriteLine($"Activity lock held: {details}");
                    return;
                }

                try
                {
                    SeriLogLogging.WriteLine(Shared.Common.CreateActivityLock(this, ActivityLockFile));
                }
                catch (IOException)
                {
                    // Another run created the lock between the check and the creation.
                    AcitvityLockExists = true;
                    RemoveActivityLock = false;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        #endregion

        #region Events

        public event EventHandler<ProcessingErrorEventArgs> NotifiyUserOfError;

        public event EventHandler<EventLogEventArgs> NotifyEventLog;

        public event EventHandler<FileMoveEventArgs> NotifyFileMovement;

        #endregion

        #region Properties

        public bool AcitvityLockExists { get; set; }

        [Description("Full path of the lock file in the Data folder.")]
        public string ActivityLockFile { get; }

        public IConfigData ConfigData { get; }

        public bool Debug { get; }

        public bool ExtendedDebug { get; }

        public bool RemoveActivityLock { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Imports the files of every active import type for every active company.
        /// </summary>
        [ExtendedDebug(true)]
        public void Process(object[] args)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            foreach (var company in ConfigData.Processing.Companies.Where(c => c.Active))
            {
                foreach (var importType in ConfigData.Processing.ImportTypes.Where(i => i.Active))
                {
                    // An import type that lists companies runs only for those.
                    if (importType.Companies.Count() != 0 && !importType.Companies.Any(c => c.Active && c.CompanyID == company.DbID))
                    {
                        continue;
                    }
                    ProcessImportType(company, importType);
                }
            }
        }

        [ExtendedDebug(true)]
        private void ProcessImportType(ICompany company, IImportType importType)
        {
            SeriLogLogging.WriteLine($"Company {company.DbID}, import type {importType.Name}");
            IProcessingFolders folders;
            string[] files;
            try
            {
                company.ValidateCompanyFolders(importType);
                folders = company.GetFilesPaths(importType.ProcessingFolders);
                files = folders.GetFiles(importType);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(ProcessImportType));
                RaiseEventLog($"{importType.Name} ({company.DbID}): {ex.Message}", EventLogEntryType.Error, 1020);
                return;
            }

            if (files.Length == 0)
            {
                return;
            }

            // The files found by the masks are moved to a working folder so a file still being
            // written to the import folder is not read half way.
            var tempFolders = (IProcessingFolders)folders.Clone();
            tempFolders.SourceFolder.FolderLocation.Location = folders.SourceFolder.FolderLocation.MakeTempDir();
            foreach (var file in files)
            {
                FileHandler.MoveFile(tempFolders.SourceFolder.FolderLocation.Location, file);
            }

            // The connections read from the config hold their parts; Init builds the connection strings.
            var connClass = ((EvtaNex.ConfigProcessing.IConfigData)ConfigData).ConnClass;
            if (!connClass.IsInitialized)
            {
                connClass.Init(true, true);
            }
            company.ChangeDatabase(company.DbID);
            var reader = new Reader(ConfigData, RunScript);
            using (var econnect = new EconnectProcessor(ConfigData))
            {
                econnect.ChangeDatabase(company.DbID);
                foreach (var file in tempFolders.GetFiles(tempFolders.SourceFolder.MainFile))
                {
                    ProcessFile(company, importType, tempFolders, reader, econnect, file);
                }
            }

            // Files that no main file read go to the Failed folder.
            foreach (var file in Directory.GetFiles(tempFolders.SourceFolder.FolderLocation.Location))
            {
                MoveFile(file, Path.Combine(folders.FailedFolder.Location, Path.GetFileName(file)));
            }
            Directory.Delete(tempFolders.SourceFolder.FolderLocation.Location);
        }

        /// <summary>
        /// Reads one main file with its related files, submits its documents and reports the
        /// outcome: Processed with an event log notice, or Failed with the error notification.
        /// </summary>
        [ExtendedDebug(true)]
        private void ProcessFile(ICompany company, IImportType importType, IProcessingFolders folders, Reader reader, EconnectProcessor econnect, string file)
        {
            SeriLogLogging.WriteLine($"Processing file {file}");
            IProcessingBundle bundle = null;
            var errors = new List<string>();
            var documents = 0;
            EventHandler<ProcessingEventArgs> statusHandler = (s, e) =>
            {
                if (e.Status == ProcessingStatusTypes.SubmittedToSql)
                {
                    documents++;
                }
                else
                {
                    errors.Add(econnect.Exceptions.LastOrDefault()?.Message ?? e.Status.ToString());
                }
            };
            econnect.EconnectProcessingStatus += statusHandler;
            try
            {
                bundle = reader.ReadFile(company, importType, folders, file);
                econnect.ProcessEconnectBundle(econnect.CopyFromDataToEconnectObject(new[] { bundle }), CustomEconnectXmls(bundle));
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(ProcessFile));
                errors.Add(ex.Message);
            }
            finally
            {
                econnect.EconnectProcessingStatus -= statusHandler;
            }

            bundle = bundle ?? new ProcessingBundle
            {
                ProcessingFile = file,
                ProcessingFolders = folders,
                SmtpConnectionType = importType.Smtp,
                Data = new List<IList<IList<IField>>>()
            };

            var destFolder = errors.Count == 0 ? folders.ProcessedFolder.Location : folders.FailedFolder.Location;
            // Related files read with this file go where it goes.
            foreach (var relatedFile in RelatedFiles(bundle).Where(f => f != file && File.Exists(f)).Distinct().ToList())
            {
                MoveFile(relatedFile, Path.Combine(destFolder, Path.GetFileName(relatedFile)));
            }

            if (errors.Count == 0)
            {
                var processed = MoveFile(file, Path.Combine(destFolder, Path.GetFileName(file)));
                bundle.Status = ProcessingStatusTypes.ProcessingSuccess;
                bundle.ProcessingFile = processed;
                RaiseEventLog($"{importType.Name} ({company.DbID}): {Path.GetFileName(file)} processed, {documents} document(s) submitted.", EventLogEntryType.Information, 1000);
                NotifiyUserOfError?.Invoke(this, new ProcessingErrorEventArgs
                {
                    ProcessingStatus = ProcessingStatusTypes.ProcessingSuccess,
                    Data = new Dictionary<string, object>
                    {
                        { Messages.DataKeyFileName, new List<string> { processed } },
                        { Messages.DataKeyProcessingBundle, bundle }
                    }
                });
            }
            else
            {
                var failed = MoveFile(file, Path.Combine(destFolder, Path.GetFileName(file)));
                var message = string.Join(Environment.NewLine, errors);
                bundle.Status = ProcessingStatusTypes.ProcessingFailure;
                bundle.ProcessingFile = failed;
                RaiseEventLog($"{importType.Name} ({company.DbID}): {Path.GetFileName(file)} failed: {message}", EventLogEntryType.Error, 1001);
                NotifiyUserOfError?.Invoke(this, new ProcessingErrorEventArgs
                {
                    ProcessingStatus = ProcessingStatusTypes.ProcessingFailure,
                    ErrorMessage = message,
                    Exceptions = new AggregateException(errors.Select(m => new Exception(m))),
                    Data = new Dictionary<string, object>
                    {
                        { Messages.DataKeyFileName, new List<string> { failed } },
                        { Messages.DataKeyProcessFolders, folders },
                        { Messages.DataKeyProcessingBundle, bundle }
                    }
                });
            }
        }

        /// <summary>
        /// What the eConnect processor reads to merge custom eConnect types (Processing/CustomEconnectTypes):
        /// for each related bundle whose layout is a custom type, a document &lt;Name&gt;s with one
        /// &lt;Name&gt; element per record holding the type's fields, each from its source field
        /// (else its configured value); and the configured types. Null when the file has none.
        /// </summary>
        private object[] CustomEconnectXmls(IProcessingBundle bundle)
        {
            var customTypes = ConfigData.Processing.CustomEconnectTypes;
            var documents = bundle.RelatedBundles.Where(b => b.Layout.CustomEconnectType).Select(b =>
            {
                var customType = customTypes.Single(t => t.Name == b.EconnectNode);
                return (object)new XDocument(new XElement(customType.Name + "s",
                    ((IList<IList<IList<IField>>>)b.Data).SelectMany(s => s).Select(record => new XElement(customType.Name,
                        customType.Fields.Select(f => new XElement(f.Name, record.SingleOrDefault(r => r.FieldName == f.srcName)?.Value ?? f.Value))))));
            }).ToArray();
            return documents.Length == 0 ? null : new object[] { documents, customTypes };
        }

        /// <summary>
        /// Runs a C# or VB calculation for the reader: the formula text (its markers already
        /// replaced) is an expression compiled with CodeDom, and its value goes back under
        /// DataKeyResult. A formula that does not compile or throws sets the result's error and
        /// fails the file.
        /// </summary>
        private static void RunScript(object sender, IScriptExecutionArgs e)
        {
            var formula = e.Calculation.Formula;
            var visualBasic = formula.FormulaType == FormulaTypes.VisualBasic;
            var source = visualBasic
                ? $"Imports System\r\nPublic Module Formula\r\nPublic Function Value() As Object\r\nReturn {formula.Value}\r\nEnd Function\r\nEnd Module"
                : $"using System; public static class Formula {{ public static object Value() {{ return {formula.Value}; }} }}";
            try
            {
                using (var provider = visualBasic ? (CodeDomProvider)new VBCodeProvider() : new CSharpCodeProvider())
                {
                    var results = provider.CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll", "System.Core.dll" }) { GenerateInMemory = true }, source);
                    if (!results.Errors.HasErrors)
                    {
                        e.ScriptingResult.Data[Messages.DataKeyResult] = results.CompiledAssembly.GetType("Formula").GetMethod("Value").Invoke(null, null);
                        return;
                    }
                    e.ScriptingResult.ScriptingErrorType = ScriptingErrorTypes.SyntaxFailure;
                    e.ScriptingResult.ErrorMessage = string.Join(" ", results.Errors.Cast<CompilerError>().Where(r => !r.IsWarning).Select(r => r.ErrorText));
                }
            }
            catch (Exception ex)
            {
                e.ScriptingResult.ScriptingErrorType = ScriptingErrorTypes.CriticleFailure;
                e.ScriptingResult.ErrorMessage = (ex as TargetInvocationException)?.InnerException?.Message ?? ex.Message;
            }
            throw new ImportScriptException(ScriptTypes.FieldPreScript, $"Formula of field {e.Field.FieldName} ({formula.Value}): {e.ScriptingResult.ErrorMessage}");
        }

        private static IEnumerable<string> RelatedFiles(IProcessingBundle bundle)
        {
            return bundle.RelatedBundles.SelectMany(b => new[] { b.ProcessingFile }.Concat(RelatedFiles(b)));
        }

        /// <summary>Asks for a move and returns the destination (the handler renames it when it is taken).</summary>
        private string MoveFile(string sourceFile, string destFile)
        {
            var args = new FileMoveEventArgs { SourceFile = sourceFile, DestFile = Shared.Common.GetNextFileName(destFile), FileMode = FileMoveOptions.NoCopy };
            NotifyFileMovement?.Invoke(this, args);
            return args.DestFile;
        }

        private void RaiseEventLog(string message, EventLogEntryType entryType, int errorId)
        {
            NotifyEventLog?.Invoke(this, new EventLogEventArgs { ErrorMessage = message, EntryType = entryType, ErrorID = errorId });
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }

        ~Processor()
        {
            Dispose(false);
        }

        #endregion
    }
}
