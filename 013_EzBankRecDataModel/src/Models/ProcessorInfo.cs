/*
 * Carries the settings and result count for one processing pass: file format, source path, a
 * delimiter array, whether a header row is included, and the number of records processed.
 */
namespace EzBankRec.DataModel.Models
{
    public class ProcessorInfo
    {
        public FileFormat FileFormat { get; set; }
        public string SourceFile { get; set; }
        public string[] Delimiter { get; set; }
        public bool HeaderIncluded { get; set; }
        public int RecordsProcessed { get; set; }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        public ProcessorInfo()
        {
        }
    }
}
