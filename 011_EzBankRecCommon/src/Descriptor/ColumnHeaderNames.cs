namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of the reconciliation list views.
    /// </summary>
    public enum ColumnHeaderNames
    {
        CheckbookID = 0,
        TrxType,
        GPAmount,
        ChkAmount,
        BKSeqNum,
        BTXLID
    }
}
