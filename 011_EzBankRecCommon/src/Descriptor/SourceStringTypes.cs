using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// PreProcessor is zero, so an unset value selects pre-processor strings rather than processor
    /// strings.
    /// </summary>
    public enum SourceStringTypes
    {
        [Description("Records that are used for pre-processor.  Do not use for anything but the pre-processor operations.  PreProcessor strings are native strings.")]
        PreProcessor = 0,
        [Description("Records used for rules managment.  A pre-processed string should be saved as a processor string when used with rules management.  Should be in Cache after BankDataPopulation")]
        Processor,
        OriginalString,
        ORIGINAL_SOURCE_STRING,
        CLEAN_REDACTED,
        Source,
        MatchText,
        // The filter scripts (Scripts/two_ProcessorCommanderMain.sql) name it by its number.
        CommanderResult = 14,
        SelreRioPostProcessor,
        Generated,
        Columnized,
        CheckBookSourceString,
        GeneralSourceString,
        TransactionFilter,
        // The rules' own strings, saved and read under these names, are the processor strings.
        Original = Processor,
        Description = Processor,
        Adjustment = Processor,
        Bankrec = Processor,
        Note = Processor,
        Rules = Processor,
        New = Processor,
        Regular = Processor
    }
}
