/*
 * Seven named window-handle kinds, numbered zero through six in declaration order.
 */
namespace EzBankRec.PAL
{
    public enum DataEditorWindowHandleTypes
    {
        PreProcessor,
        DescriptionTypeSetup,
        FormatLookup,
        AccountLookup,
        FilterInquiry,
        PreviewEdit,
        PasswordManagement
    }

}
