using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Bank reconciliation transaction types a bank type translates to; the description is the
    /// bank file's type code.
    /// </summary>
    public enum BankRecTypes
    {
        [Description("DEP")] Deposit = 0,
        [Description("REC")] Receipt,
        [Description("INC")] Increase,
        [Description("CHK")] Check,
        [Description("DEC")] Decrease,
        [Description("WDL")] Withdrawl,
        [Description("XFR")] Transfer
    }
}
