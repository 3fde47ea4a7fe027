/*
 * Debug settings marked for XDravonix serialization: an on/off flag, a log file name and an
 * extended-debug flag.
 */
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    public interface IDebugMode
    {
        [XDravonixSerialize]
        bool DebugMode { get; set; }
        [XDravonixSerialize]
        string DebugFileName { get; set; }

        [XDravonixSerialize]
        bool ExtendedDebug { get; set; }
            
    }
}
