/*
 * Numbered 0 to 6 by order, so INC is 2 here but 5 in RulesTrxTypes.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum TypicalBalanceCMTrxTypeActionTypes
    {
        NoChange = 0,
        DEP,
        INC,
        CHK,
        DEC,
        WDL,
        DoNothing
    }
}
