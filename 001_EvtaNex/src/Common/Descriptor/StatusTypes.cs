/*
 * Import status codes: 1002 read started, 2000 imported, 3000 completed, 9000s errors.
 */
namespace EvtaNex.Common.Descriptor
{
    public enum StatusTypes
    {
        ReadStarted = 1002,
        Imported = 2000,
        CompletedNoErrors = 3000,
        MissingControlRecord = 9001,
        ErrorEconnect = 9100,
        ErrorProcessing = 9101,
    }
}
