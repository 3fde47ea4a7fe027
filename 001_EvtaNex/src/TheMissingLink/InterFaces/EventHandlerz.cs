/*
 * Declares the event-argument contracts that IDataReader uses when a source file must be moved and
 * after files have been moved.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    public interface IFileMoveEventArgs
    {
        Boolean DeleteSourceFileDirectory { get; set; }
        String DestFile { get; set; }
        EvtaNex.Common.Descriptor.FileMoveOptions FileMode { get; set; }
        string SourceFile { get; set; }
    }

    public interface IFilesMovedEventArgs
    {
        object Data { get; set; }
        string[] FilesMoved { get; set; }
    }
}
