/*
 * Amount actions numbered 0 to 5; NoChange is the zero default.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum TypicalBalanceAmountActionTypes
    {
        NoChange = 0,
        Reverse,
        DoNothing,
        FlipSign,
        Negative,
        Positive
    }
}
