namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Kinds of description string.
    /// </summary>
    public enum DescriptionStringTypes
    {
        CLEAN = 0
    }
}
