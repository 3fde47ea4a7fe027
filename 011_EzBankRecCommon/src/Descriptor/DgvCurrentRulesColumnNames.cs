/*
 * Lists the rules grid column names, numbered from zero in declaration order.
 */
namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of a grid.
    /// </summary>
    public enum DgvCurrentRulesColumnNames
    {
        AccountId = 0,
        AccountNumber,
        CheckBookID,
        Compare,
        DEX_ROW_ID,
        DisplayName,
        ProcessID,
        Rule,
        /// <summary>
        /// RuleID (8) and RuleId (9) differ only in case and are separate members.
        /// </summary>
        RuleID,
        RuleId,
        RuleTrxType,
        TrxAmount,
        TrxType,
        UniqueAccountName
    }
}
