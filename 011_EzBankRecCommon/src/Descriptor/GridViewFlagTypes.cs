using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Row flags shown in the grids.
    /// </summary>
    public enum GridViewFlagTypes
    {
        None = 0,
        Current,
        HasCommanderResult,
        Mismatch,
        Ready,
        Rule,
        Suspend,
        TransactionAlreadyApplied,
        TransactionPreviouslyVoided,
        UnMatched,
        Updated
    }
}
