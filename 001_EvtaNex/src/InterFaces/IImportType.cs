/*
 * Defines one configured import type: an active flag, an ID, and folders for sources and for
 * processed and failed items. It also holds the list of source-file descriptions and the layout
 * models used to read them. SourceFilesFolder and SourceFiles coexist: the folder says where to
 * search, and each ISourceFile adds its own mask, delimiter and header settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EvtaNex.InterFaces
{
    public interface IImportType
    {
        [Description("Is the import type active and should be run?")]
        bool Active { get; set; }

        [Description("Identifier for this Import Type")]
        string ID { get; set; }

        [Description("Folder where unsuccessfully processed items will be moved.")]
        IFolder FailedFolder { get; set; }

        [Description("Folder where successfully processed items will be moved.")]
        IFolder ProcessedFolder { get; set; }

        [Description("Folder where to find source files to be consumed.  The SourceFiles Property is for containment of the individule source files if necessary.")]
        IFolder SourceFilesFolder { get; set; }

        [Description("IList of source files.  ISourceFile indicates the properties of the file to be imported. ")]
        IList<ISourceFile> SourceFiles { get; set; }

        [Description("IList of ILayoutModels - Contains the Layout ID, Layout, ")]
        IList<ILayoutModel> LayoutModels { get; set; }

    }
}
