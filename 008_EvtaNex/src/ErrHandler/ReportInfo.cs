/*
 * Holds a report title as a single settable property.
 */
namespace EvtaNex.ErrHandler
{
    public class ReportInfo
    {
        public string ReportTitle { get; set; }
    }
}
