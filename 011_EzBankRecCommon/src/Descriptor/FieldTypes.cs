using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Destination fields of a column mapping.
    /// </summary>
    public enum FieldTypes
    {
        NoAssignment = 0,
        CMTrxAmount,
        CMTrxDate,
        CMTrxType,
        CMCheckAmount,
        CMApplyDoc
    }
}
