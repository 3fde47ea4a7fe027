/*
 * Each value is the delimiter's ASCII code (tab 9, comma 44, pipe 124); XML has no delimiter
 * character and is 0.
 */
using System.ComponentModel;

namespace EvtaNex.Common.Descriptor
{
    public enum DelimiterTypes
    {
        [Description("TAB")]
        Tab = 9,
        [Description("COMMA")]
        Comma = 44,
        [Description("PIPE")]
        Pipe = 124,
        [Description("XML")]
        XML = 0,
    }
}
