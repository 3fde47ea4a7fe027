/*
 * Names five message kinds by fixed integer codes, zero through four.
 */
namespace EvtaNex.Abstracts
{
    public enum GetMessageTypes
    {
        ApplicationLog = 0,
        EventIDProcessorStartup = 1,
        GetEventLogSource = 2,
        GetEventLogName = 3,
        ConfigClient = 4
    }
}
