/*
 * Starts at 1, so the default 0 matches no member; ADJUSTMENT continues at 3.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum UpdateTypes
    {
        TranType = 1,
        TranTypeAdjust = 2,
        ADJUSTMENT,
        Account,
        AlwaysUpdateAccount,
        Day,
        UpdateAccountOnRuleApply
    }
}
