/*
 * Contract for a reader that turns source files into processing bundles. ReadFiles works across a
 * company, an import type and a folder set and returns a sequence of bundles. Read handles one
 * file against one layout. Events report file moves, moved files and completion.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    public interface IDataReader
    {
        event EventHandler<IProcessingEventArgs> ProcessingCompleted;

        [System.ComponentModel.Description("Notifies that a file needs to be moved.")]
        event EventHandler<IFileMoveEventArgs> NotifyFileMovement;

        [System.ComponentModel.Description("Passes back the files moved for this reading event in the EventArgs.")]
        event EventHandler<IFilesMovedEventArgs> NotifyFilesMoved;

        [System.ComponentModel.Description("Not really used right now.  Most exceptions are handled within the reader try catches, but this is here for the future.")]
        IList<System.Exception> Exceptions { get; set; }

        void Init();

        IProcessingBundle Read( string fileName, InterFaces.IFile fileProperties, ILayout layout );

        IEnumerable<IProcessingBundle> ReadFiles( ICompany company, IImportType importType, IProcessingFolders processingFolders );
    }
}
