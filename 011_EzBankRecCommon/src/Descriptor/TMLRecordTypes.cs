/*
 * Holds a single record type code, BankReconciliation, fixed at 22200.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum TMLRecordTypes
    {
        BankReconciliation = 22200
    }
}
