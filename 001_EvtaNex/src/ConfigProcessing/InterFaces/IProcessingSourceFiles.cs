/*
 * Groups a source-file setup: the main file, which may carry related files, and four
 * IProcessingFolder settings, named for error logs, failed files, the source location and
 * processed files.
 */
using System.ComponentModel;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingSourceFiles
    {
        [Description("The MainFile allows for Related Files")]
        IProcessingMainFile MainFile{get;set;}

        IProcessingFolder ErrorLogFolder { get; set; }

        IProcessingFolder FailedFolder { get; set; }

        IProcessingFolder FolderLocation { get; set; }

        IProcessingFolder ProcessedFolder { get; set; }
    }
}
