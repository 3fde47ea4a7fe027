/*
 * Status codes spaced by thousands, so numeric order differs from declaration order: Failed is
 * 5000, Complete 9000.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum ProcessStatusTypes
    {
        New = 0000,
        InProgress = 1000,
        Complete = 9000,
        Failed = 5000,
        Imported = 2000,
        MatchingReview = 3000,
        DATAPROCESSED_PROC4 = 4000
    }
}
