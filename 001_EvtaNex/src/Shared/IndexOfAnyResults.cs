/*
 * A struct with two public string fields, Indicator and Result.
 */
namespace EvtaNex.Shared
{
    public struct IndexOfAnyResults
    {
        public string Indicator;
        public string Result;
    }
}
