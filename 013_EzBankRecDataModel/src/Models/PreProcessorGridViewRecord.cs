/*
 * Property bag for one preprocessor grid row: checkbook, description and sequence number, three
 * Guid identifiers, a source string, a row ID, a flag type with its image, and a selection flag.
 */
namespace EzBankRec.DataModel.Models
{
    using System;
    
    using EzBankRec.Common.Descriptor;

    public class PreProcessorGridViewRecord
    {
        public string CHEKBKID { get; set; }
        public string DSCRIPTN { get; set; }
        public int SEQNUMBR { get; set; }
        public Guid PreProcessID { get; set; }
        public Guid OriginalStringID { get; set; }
        public Guid NewStringID { get; set; }
        public SourceString SourceString { get; set; }
        public int DEX_ROW_ID { get; set; }
        public GridViewFlagTypes FlagType { get; set; }
        public object FlagImage { get; set; }
        public bool SELECTED { get; set; }
    }
}
