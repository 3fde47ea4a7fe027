/*
 * Turns an import type's files into processing bundles. ReadFiles lists the main files in the
 * source folder and hands each one to ReadFile, which reads the file by its layout and then walks
 * its related files recursively through AddRelatedBundles. Every file gets a fresh Reader from
 * NewReader, which carries over the script handler and the company, import type and folders that
 * Read uses. Read passes each section through translations, constants, calculations and summary
 * fields, and closes the file even when a step throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;
using BK = EvtaNex.Authentication.Security;

namespace EvtaNex.TheMissingLink.Service.Core
{
    /// <summary>
    /// Reads the import files of an import type by their layouts into processing bundles: the main
    /// file by its layout, each related file (or the main file again when it uses the parent file)
    /// by its own layout as a related bundle. Each read applies the layout's translations,
    /// constants, calculations and summary fields.
    /// </summary>
    public class Reader : EvtaNex.TheMissingLink.Abstracts.LayoutReader, IDataReader
    {
        #region Constructors

        /// <param name="scriptHandler">runs the C# and VB calculations of every file this reader reads</param>
        public Reader(IConfigData configData, EventHandler<IScriptExecutionArgs> scriptHandler = null) : base(configData)
        {
            // Read adds to this list only on the instance it runs on. ReadFile and ReadFiles read
            // through new readers, so their failures reach the caller as the rethrown exception,
            // not in this list.
            Exceptions = new List<Exception>();
            _scriptHandler = scriptHandler;
            ScriptExecutionCall += scriptHandler;
        }

        /// <summary>
        /// Kept so that NewReader can hand the same handler to every reader it creates.
        /// </summary>
        private readonly EventHandler<IScriptExecutionArgs> _scriptHandler;

        #endregion

        #region Events

        public event EventHandler<IProcessingEventArgs> ProcessingCompleted;

        public event EventHandler<IFileMoveEventArgs> NotifyFileMovement;

        public event EventHandler<IFilesMovedEventArgs> NotifyFilesMoved;

        #endregion

        #region Properties

        public IList<Exception> Exceptions { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reads one file by one layout into a bundle whose Data holds the file's sections (records
        /// grouped by their key fields).
        /// </summary>
        [ExtendedDebug(true, false)]
        public IProcessingBundle Read(string fileName, IFile fileProperties, ILayout layout)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                _currentFileName = fileName;
                _currentLayout = layout;
                SourceFileName = fileName;
                // The delimiter's numeric value is cast to a character code, so a value of 9 gives
                // a tab.
                Delimiter = (char)(int)fileProperties.Delimiter;
                var data = new List<IList<IList<IField>>>();
                var schema = new LayoutSchema(layout);
                // One connection serves the calculations of every section of this file and is
                // disposed once the file is closed. Its connection string comes from
                // _currentCompany, which NewReader sets.
                using (var sqlConn = new SqlConnection(BK.ConvertToUnsecureString(_currentCompany.DataConnector.ConnClass.SecuredConnectionString)))
                {
                    Open();
                    try
                    {
                        // The four steps run on one section before the next is read, with
                        // translations first and summary fields last.
                        foreach (var section in ReadLines(schema, true, fileProperties.HasHeader))
                        {
                            var records = section.ToList();
                            TranslateMappings(records);
                            UpdateConstants(records);
                            UpdateCalculations(records, sqlConn);
                            UpdateSummaryFields(records);
                            data.Add(records);
                        }
                    }
                    finally
                    {
                        // Runs even when a step throws, so the file is closed before the exception
                        // reaches the catch below.
                        Close();
                    }
                }

                return new ProcessingBundle
                {
                    BatchMode = _currentImportType.BatchMode ? ProcessingModeTypes.Batch : ProcessingModeTypes.NonBatchMode,
                    CompanyDatabase = _currentCompany.DbID,
                    Data = data,
                    ParentEconnectObject = layout.EconnectDocumentType,
                    EconnectNode = layout.EconnectNodeType,
                    EconnectParentNode = layout.EconnectParentNodeType,
                    Layout = layout,
                    ProcessingFile = fileName,
                    ProcessingFolders = _currentProcessingFolders,
                    SmtpConnectionType = _currentImportType.Smtp,
                    User = Environment.UserName
                };
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "Read");
                Exceptions.Add(ex);
                // Rethrown after logging, so one failing file stops ReadFile and the enumeration
                // of ReadFiles.
                throw;
            }
        }

        /// <summary>
        /// Reads every main file of the import type found in the processing folders' source
        /// folder, each with its related files as related bundles.
        /// </summary>
        [ExtendedDebug(true, false)]
        public IEnumerable<IProcessingBundle> ReadFiles(ICompany company, IImportType importType, IProcessingFolders processingFolders)
        {
            // As an iterator, this method runs nothing, not even this log line, until its result
            // is enumerated. Each main file is read only when its bundle is requested.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            foreach (var fileName in processingFolders.GetFiles(processingFolders.SourceFolder.MainFile))
            {
                yield return ReadFile(company, importType, processingFolders, fileName);
            }
        }

        /// <summary>
        /// Reads one main file and its related files.
        /// </summary>
        [ExtendedDebug(true, false)]
        public IProcessingBundle ReadFile(ICompany company, IImportType importType, IProcessingFolders processingFolders, string fileName)
        {
            var mainFile = processingFolders.SourceFolder.MainFile;
            var layout = FindLayout(importType, mainFile.LayoutName);
            var bundle = NewReader(company, importType, processingFolders).Read(fileName, mainFile, layout);
            // Related files are read after the main one, depth first, with their bundles hung
            // under the main bundle.
            foreach (var relatedFile in mainFile.RelatedFiles)
            {
                AddRelatedBundles(company, importType, processingFolders, bundle, layout, relatedFile, fileName);
            }
            return bundle;
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        private void AddRelatedBundles(ICompany company, IImportType importType, IProcessingFolders processingFolders, IProcessingBundle parentBundle, ILayout parentLayout, IRelatedFile relatedFile, string parentFileName)
        {
            var layout = FindLayout(importType, relatedFile.LayoutName);
            // With UseParentFile set, the parent's own file is read again by this layout.
            // Otherwise every matching file gives a bundle, so two matches add two related
            // bundles, each with its own children.
            var fileNames = relatedFile.UseParentFile ? new[] { parentFileName } : processingFolders.GetFiles(relatedFile);
            foreach (var fileName in fileNames)
            {
                var bundle = NewReader(company, importType, processingFolders).Read(fileName, relatedFile, layout);
                // Only related layouts whose Name equals this layout's name add key pairs. With
                // none, the bundle is still added without key fields.
                foreach (var relatedLayout in parentLayout.RelatedLayouts.Where(r => r.Name == layout.LayoutName))
                {
                    foreach (var relatedField in relatedLayout.RelatedFields)
                    {
                        // Single throws when the parent or related layout has no field, or more
                        // than one, with the given name.
                        bundle.RelatedKeyFields.Add(new RelatedKeyField
                        {
                            SourceKeyField = new KeyField { Field = parentLayout.Fields.Single(f => f.FieldName == relatedField.ThisFieldName) },
                            DestKeyField = new KeyField { Field = layout.Fields.Single(f => f.FieldName == relatedField.RelatedFieldName) }
                        });
                    }
                }
                parentBundle.RelatedBundles.Add(bundle);
                foreach (var child in relatedFile.RelatedFiles)
                {
                    // This bundle, layout and file name become the parent of the next level, so a
                    // grandchild that uses the parent file reads this related file, not the main
                    // one.
                    AddRelatedBundles(company, importType, processingFolders, bundle, layout, child, fileName);
                }
            }
        }

        private static ILayout FindLayout(IImportType importType, string layoutName)
        {
            // SingleOrDefault throws InvalidOperationException when two layouts share the name. No
            // match gives the ArgumentException.
            return importType.Layouts.SingleOrDefault(l => l.LayoutName == layoutName)
                   ?? throw new ArgumentException($"Layout {layoutName} is not defined for import type {importType.Name}.");
        }

        /// <summary>A reader keeps its position and last key between lines, so each file gets its own.</summary>
        private Reader NewReader(ICompany company, IImportType importType, IProcessingFolders processingFolders)
        {
            // The initializer sets the company, import type and folders after the constructor
            // runs. Read needs them for its connection string and bundle fields.
            return new Reader(_configData, _scriptHandler)
            {
                _currentCompany = company,
                _currentImportType = importType,
                _currentProcessingFolders = processingFolders
            };
        }

        #endregion
    }
}
