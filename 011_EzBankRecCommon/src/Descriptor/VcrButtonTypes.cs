/*
 * Record navigation buttons, First through Last, numbered 0 to 3.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum VcrButtonTypes
    {
        First = 0,
        Previous,
        Next,
        Last
    }
}
