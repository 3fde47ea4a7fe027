using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Single amount column models.
    /// </summary>
    public enum ImportModelTypes
    {
        Simple = 0,
        Complex
    }
}
