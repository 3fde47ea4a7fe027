using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Bank file types. A bank format's file type is also its delimiter: the readers split rows on
    /// the character whose code is the value (CSV: comma, Text: tab). Csv and Txt are other names of CSV and Text.
    /// </summary>
    public enum ImportFileTypes
    {
        [Description("OFX")]
        OFX = 1,
        [Description("OFX data")]
        OFXData = 2,
        [Description("Comma delimited")]
        CSV = ',',
        [Description("Tab delimited")]
        Text = '\t',
        Csv = CSV,
        Txt = Text
    }
}
