/*
 * Lists the preview grid column names as members numbered from zero in declaration order.
 */
namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of a grid.
    /// </summary>
    public enum DgvPreviewDataColumnNames
    {
        AccountId = 0,
        AccountNumber,
        BankAmount,
        BankDescription,
        /// <summary>
        /// CHECKNUMBE is a member name as it stands, with value 4. It is distinct from CheckNumber,
        /// which is 6.
        /// </summary>
        CHECKNUMBE,
        CheckBookID,
        CheckNumber,
        Compare,
        CreditAmount,
        DebitAmount,
        Description,
        GPDocumentNbr,
        MarkForDeletionFlag,
        PerlAmount,
        RowID,
        SELECTED,
        SEQNUMBR,
        TransType,
        TransactionDate,
        TrxType,
        UniqueAccountName,
        YearTrxDate
    }
}
