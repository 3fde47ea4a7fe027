using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// The sign expected of an amount.
    /// </summary>
    public enum ExpectedOperatorTypes
    {
        NoCheck = 0,
        Negative,
        Positive
    }
}
