/*
 * Names the fields of a bank reconciliation, numbered from 0 in declaration order, so inserting a
 * member shifts every later value.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum ReconciliationFieldNameTypes
    {
        CheckbookID = 0,
        CutOffDate,
        BankCutOffDate,
        StatementEndingBalance,
        DepositsInTransit,
        CheckbookBalance,
        Adjustments,
        Reconum,
        OutstandingChecks,
        ClearedChecks,
        ClearedDeposits,
        AccountNumber,
        AdjustmentsAmount,
        CheckbookBalanceAsOfCutoff,
        /// <summary>
        /// CheckbookId differs from CheckbookID only by case; it is a separate member with its own
        /// value, 14.
        /// </summary>
        CheckbookId,
        CheckbookIdAcctNum,
        DepositsClearedAmount,
        DepositsOutstandingAmount,
        PaymentsClearedAmount,
        PaymentsOutstandingAmount,
        ReconciliationNumber,
        StatementBalance
    }
}
