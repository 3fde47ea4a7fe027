/*
 * Settings for one source file: ID, int delimiter code, search mask, location, uniqueness and
 * key-sort switches and a header flag.
 */
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EvtaNex.InterFaces
{
    public interface ISourceFile
    {
        string ID { get; set; }
        int Delimiter { get; set; }

        [Description("File search mask for folder consumption")]
        string Mask { get; set; }
        /// <summary>
        /// FileName is typed IFolder, so it carries a Location string instead of being a string.
        /// </summary>
        IFolder FileName { get; set; }
        bool RecordsAreUnique { get; set; }
        bool SortRecordsByKeyFields { get; set; }
        bool HeaderIncluded { get; set; }

    }
}
