/*
 * Wraps an AccountNumber with its format, separator, case setting, text and value, change tracking
 * through Changed and OldValue, and a read-only populated check.
 */
using EvtaNex.Models;

namespace EvtaNex.InterFaces
{
    public interface IGPAccountNumber
    {
        AccountNumber AccountNumber { get; }
        bool Changed { get; set; }
        string Format { get; set; }
        bool IsAccountPopulated { get; }
        object OldValue { get; set; }
        char Separator { get; set; }
        string Text { get; set; }
        bool UpperCase { get; set; }
        string Value { get; set; }
    }
}
