/*
 * Matches RestrictionBankTypes member for member, in values and Description texts, for the GP
 * side.
 */
using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    public enum RestrictionGPTypes
    {
        [Description("None")]
        None = 0,
        [Description("UnLinked Items")]
        UnLinkedItems = 1,
        [Description("Unused")]
        Unused,
        [Description("All")]
        All
    }
}
