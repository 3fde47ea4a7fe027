using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// How a column joins the primary column.
    /// </summary>
    public enum ConcatenateInstructionTypes
    {
        Append = 0,
        AlwaysConcatenate,
        DoesNotConcatenate,
        NonSpaceConcatenation
    }
}
