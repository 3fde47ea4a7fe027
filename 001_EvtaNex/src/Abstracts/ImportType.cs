/*
 * Carries one configured import: its ID, active flag, source files, layout models and the folders
 * that receive processed and failed items. The full constructor logs its entry and rejects any
 * null argument with ArgumentNullException. It logs that exception and then rethrows it, so
 * callers still see it. Active and SourceFilesFolder are set only through their properties.
 * Dispose follows the standard pattern but only records that it ran.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using Serilog;

using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
   public class ImportType : IDisposable, IImportType
   {
      #region Private Members

      [Description("Flag: Has Dispose already been called?")]
      private bool _disposed;

      #endregion Private Members

      #region Public Properties

      [Description("Is the import type active and should be run?")]
      public bool Active { get; set; }

      [Description("Folder where unsuccessfully processed items will be moved.")]
      public IFolder FailedFolder { get; set; }

      [Description("Identifier for this Import Type")]
      public string ID { get; set; }

      [Description("IList of ILayoutModels - Contains the Layout ID, Layout, ")]
      public IList<ILayoutModel> LayoutModels { get; set; }

      [Description("Folder where successfully processed items will be moved.")]
      public IFolder ProcessedFolder { get; set; }

      [Description("IList of source files.  ISourceFile indicates the properties of the file to be imported. ")]
      public IList<ISourceFile> SourceFiles { get; set; }

      [Description("Folder where to find source files to be consumed.  The SourceFiles Property is for containment of the individule source files if necessary.")]
      public IFolder SourceFilesFolder { get; set; }

      #endregion Public Properties

      #region Constructors

      public ImportType()
      {
         // Logs the constructor entry with a timestamp, the method name and the declaring type; no
         // properties are set, so all of them stay null or false.
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
      }

      public ImportType(string id, IList<ISourceFile> sourceFiles, IFolder processedFolder, IFolder failedFolder, IList<ILayoutModel> layoutModels)
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            // All five checks run before any assignment, so a null in any position throws before a
            // property is touched; the catch below logs the exception and rethrows it unchanged.
            if (id == null) throw new ArgumentNullException(nameof(id));

            if (sourceFiles == null) throw new ArgumentNullException(nameof(sourceFiles));

            if (processedFolder == null) throw new ArgumentNullException(nameof(processedFolder));

            if (failedFolder == null) throw new ArgumentNullException(nameof(failedFolder));

            if (layoutModels == null) throw new ArgumentNullException(nameof(layoutModels));

            ID = id;

            SourceFiles = sourceFiles;
            ProcessedFolder = processedFolder;
            FailedFolder = failedFolder;
            LayoutModels = layoutModels;
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, ".ctor");
            throw;
         }
      }

      #endregion Constructors

      #region Public Methods

      public override string ToString()
      {
         return Shared.Common.PropertiesToString(this);
      }

      #endregion Public Methods

      #region Public Members

      public void Dispose()
      {
         // Dispose of unmanaged resources.
         Dispose(true);
         // Suppress finalization.
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Guarded by _disposed, so repeated calls return early; the disposing flag is not consulted
      /// because this type holds nothing to release.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (_disposed) return;

         // Indicate that the instance has been disposed.
         _disposed = true;
      }

      /// <summary>
      /// The finalizer calls Dispose(false); it does not run once Dispose() has completed, because
      /// that call suppresses finalization.
      /// </summary>
      ~ImportType()
      {
         Dispose(false);
      }

      #endregion Public Members
   }
}
