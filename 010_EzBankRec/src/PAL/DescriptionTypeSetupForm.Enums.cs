/*
 * Two named kinds: AccountLookup is zero and DescriptionTypeLookup is one.
 */
namespace EzBankRec.PAL
{

    public enum DescriptionTypeSetupWindowHandleTypes
    {
        AccountLookup,
        DescriptionTypeLookup
    }

}
