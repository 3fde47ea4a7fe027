using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// What an editor command selects on.
    /// </summary>
    public enum DataCommandSelectTypes
    {
        ID = 0,
        Input,
        PrimaryInput,
        Result,
        PrimaryResult
    }
}
