using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Filter cache lookup keys.
    /// </summary>
    public enum FilterCacheTypes
    {
        incommingStringID = 0,
        preProcessID,
        resultStringID,
        Command
    }
}
