namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of the applied rules grid.
    /// </summary>
    public enum DgvAppliedRulesColumnNames
    {
        SELECTED = 0,
        RULEID
    }
}
