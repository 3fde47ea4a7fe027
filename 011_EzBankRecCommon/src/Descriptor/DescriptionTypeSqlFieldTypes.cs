/*
 * Numbers the description type columns from zero in declaration order, so DescrTypeCode is 0 and
 * RuleType is 5.
 */
using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Description type columns.
    /// </summary>
    public enum DescriptionTypeSqlFieldTypes
    {
        DescrTypeCode = 0,
        Description,
        DescriptionType,
        TransactionType,
        Rule,
        RuleType
    }
}
