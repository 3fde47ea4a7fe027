using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Whether partial matches are accepted.
    /// </summary>
    public enum AllowQuasiMatchesTypes
    {
        False = 0,
        True
    }
}
