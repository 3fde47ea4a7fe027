/*
 * Two reconciliation states; a default-initialized field reads NotReconciled, the zero member.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum ReconciliationStateTypes
    {
        NotReconciled = 0,
        Reconciled
    }
}
