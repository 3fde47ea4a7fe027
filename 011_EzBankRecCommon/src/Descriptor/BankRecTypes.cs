using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Bank reconciliation transaction types a bank type translates to.
    /// </summary>
    public enum BankRecTypes
    {
        Deposit = 0,
        Receipt,
        Increase,
        Check,
        Decrease,
        Withdrawl,
        Transfer
    }
}
