/*
 * Numbers the seven fields of a preview data row from 0 to 6, and each member's Description
 * attribute names the type that element holds, such as decimal for both amounts.
 */
using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    [Description("Used to indicate the array element's data")]
    public enum PreviewDataBundleTypes
    {
        [Description("int")]
        Sequence = 0,
        [Description("DateTime")]
        TrxDate,
        [Description("string")]
        CheckNumber,
        [Description("string")]
        TrxType,
        [Description("string")]
        Description,
        [Description("decimal")]
        DebitAmount,
        [Description("decimal")]
        CreditAmount
    }
}
