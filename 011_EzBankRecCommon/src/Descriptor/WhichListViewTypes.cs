/*
 * Chooses GP, Bank or Both views; Both is first, so 0 and the default.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum WhichListViewTypes
    {
        Both,
        GP,
        Bank
    }
}
