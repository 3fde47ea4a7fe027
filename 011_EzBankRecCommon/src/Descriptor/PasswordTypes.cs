using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// The passwords kept by the security manager.
    /// </summary>
    public enum PasswordTypes
    {
        None = 0,
        PreviewDataDelete,
        PreviewDataEdit,
        HistoricalRuleDelete,
        PreviewDelete = PreviewDataDelete,
        PreviewModify = PreviewDataEdit,
        HistoricalRulesDelete = HistoricalRuleDelete
    }
}
