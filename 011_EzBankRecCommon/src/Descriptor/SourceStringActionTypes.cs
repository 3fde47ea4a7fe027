namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// What is done with a source string.
    /// </summary>
    public enum SourceStringActionTypes
    {
    }
}
