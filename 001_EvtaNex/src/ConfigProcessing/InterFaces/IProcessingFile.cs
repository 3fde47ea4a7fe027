/*
 * Describes one input file of a configured import. It gives the delimiter, a connector identifier,
 * a header flag and a layout name. Two preprocessing switches say whether records are made unique
 * and whether they are sorted by key fields. The file can also list related files of the same
 * type. Every scalar member carries an XDravonixSerialize attribute whose nameof argument names
 * the property itself.
 */
using System.Collections.Generic;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingFile
    {
        [XDravonixSerialize(true, nameof(Delimiter))]
        DelimiterTypes Delimiter { get; set; }

        [System.ComponentModel.Description("Not the actual filename, just an Identifier for the File Connector.")]
        [XDravonixSerialize(true, nameof(FileName))]
        string FileName { get; set; }

        [XDravonixSerialize(true, nameof(HasHeader))]
        bool HasHeader { get; set; }

        [XDravonixSerialize(true, nameof(LayoutName))]
        string LayoutName { get; set; }

        /// <summary>
        /// Unlike its siblings, this attribute also passes the string AllowDuplicates ahead of the
        /// flag and property name, so renaming the property leaves that string unchanged.
        /// </summary>
        [XDravonixSerialize("AllowDuplicates", true, nameof(MakeRecordsUnique))]
        [System.ComponentModel.Description("Should the records be IEnumerable<IList<IList<IField>>> data.ToUniqueData()")]
        bool MakeRecordsUnique { get; set; }
        /// <summary>
        /// Carries no serialization attribute, unlike the scalar members around it.
        /// </summary>
        IList<IProcessingFile> RelatedFiles { get; set; }

        [XDravonixSerialize(true, nameof(SortRecordsByKeyFieldsFirst))]
        [System.ComponentModel.Description("If True, the processor will preprocess the file by sorting by key fields before consuming the data into the layout used for Econnect Processing.")]
        bool SortRecordsByKeyFieldsFirst { get; set; }

        /// <summary>
        /// IProcessingMainFile hides this with new so that its copy returns the derived type.
        /// </summary>
        IProcessingFile ShallowCopy();
    }
}
