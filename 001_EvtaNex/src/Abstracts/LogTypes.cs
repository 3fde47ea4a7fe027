/*
 * Tells an event log source (0) apart from a log (1).
 */
namespace EvtaNex.Abstracts
{
    public enum LogTypes
    {
        Source = 0,
        Log = 1
    }
}
