/*
 * Lists the data editor grids' column names as enum members numbered from zero in declaration
 * order. Several names differ only in case, such as ACCOUNTNUMBER and AccountNumber, and each is a
 * separate member with its own value.
 */
namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of the data editor grids.
    /// </summary>
    public enum DgvBankDataColumnNames
    {
        ACCOUNTNUMBER = 0,
        AccountId,
        AccountNumber,
        BankAmount,
        BankDescription,
        BankRowID,
        /// <summary>
        /// CHECKBOOKID (6) and CheckBookID (7) are distinct members, so a case-sensitive name
        /// lookup tells them apart.
        /// </summary>
        CHECKBOOKID,
        CheckBookID,
        CheckNumber,
        Compare,
        CreditAmount,
        DESCRTYPECODE,
        DEX_Row_ID,
        DebitAmount,
        DescrTypeCode,
        Description,
        DescriptionCode,
        DescriptionType,
        Direction,
        DisplayName,
        GridViewFlagType,
        ID,
        NEWSTRING,
        NewString,
        ORIGINALSTRING,
        OldAccNum,
        OrigString,
        OriginalAcctIndex,
        OriginalString,
        PerlAmount,
        RULEID,
        RuleGuid,
        RuleTrxType,
        SELECTED,
        Sequence,
        SourceStringNew,
        Swapped,
        TRANSACTIONTYPE,
        TransType,
        TransactionType,
        TrxType,
        UniqueAccountName,
        UniqueAccountName2
    }
}
