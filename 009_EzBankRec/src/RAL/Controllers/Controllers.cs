/*
 * Declares three enums of field names with no explicit values, so members number from 0 in
 * declaration order: Reconum is 0 and OverShortAmount is 13. Reordering members changes those
 * numbers.
 */
namespace EzBankRec.RAL.Controllers
{
    public enum Fieldnames
    {
        Reconum,
        CMRecnum,
        Seqnumber,
        TrxType,
        Docnumbr,
        TrxDate,
        DepAmt,
        TrxAmnt,
        Dscriptn,
        LinkID,
        AccountNumber,
        Reconciled,
        TrxTypeString,
        OverShortAmount
    }

    public enum FieldnamesReconInfo
    {
        CheckbookID,
        BankStatementDate,
        AccountNumber,
        CompanyName
    }

    public enum FieldnamesLinkMaster
    {
        Seqnumber,
        BankLinkID,
        GPLinkID,
        SortKey,
        LinkID,
        CheckbookID
    }
}
