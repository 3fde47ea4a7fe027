using System;
using EvtaNex.Attributes;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    /// <summary>
    /// Indicates whether debug is turned on or not
    /// </summary>
    public interface IDebugMode : ICloneable
    {
        /// <summary>
        /// ExtendedDebug is a separate switch from Debug. Output goes to DebugFileName.
        /// </summary>
        [XDravonixSerialize("Debug")]
        bool Debug { get; set; }
        [XDravonixSerialize("ExtendedDebug")]
        bool ExtendedDebug { get; set; }
        [XDravonixSerialize("DebugFileName")]
        string DebugFileName { get; set; }
    }
}
