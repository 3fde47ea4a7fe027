namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of a grid.
    /// </summary>
    public enum DgvPreProcessorColumnNames
    {
        BPIndexId = 0,
        BatchId,
        GridViewFlagType,
        Rule,
        TrxAmount
    }
}
