using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// How a bank format recognises a file.
    /// </summary>
    public enum ImportPatternTypes
    {
        Single = 0,
        StartsWith,
        Exact_Match_On_Line,
        Contains_Match,
        Column_Name_Match,
        Column_Type_Match,
        Column_Name_And_Type_Match
    }
}
