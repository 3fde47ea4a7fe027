/*
 * Restriction choices for bank items, each with display text in its Description; values run from 0
 * to 3.
 */
using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    public enum RestrictionBankTypes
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
