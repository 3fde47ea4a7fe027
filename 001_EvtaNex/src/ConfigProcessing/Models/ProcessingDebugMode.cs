/*
 * A standalone IDebugMode holding debug flags and a log file name, which can be serialized, cloned
 * and printed. Unlike ConfigData, DebugFileName has no default and stays null until set.
 */
#region Imports

using System;

using EvtaNex.Attributes;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Shared;
#endregion Imports

namespace EvtaNex.ConfigProcessing.Models
{
    public class ProcessingDebugMode : IDebugMode, ICloneable
    {
        public ProcessingDebugMode()
        {
        }

        #region Public Members

        [XDravonixSerialize("Debug")]
        public bool Debug { get; set; }

        [XDravonixSerialize("DebugFileName")]
        public string DebugFileName { get; set; }

        [XDravonixSerialize("ExtendedDebug")]
        public bool ExtendedDebug { get; set; }

        #endregion Public members

        public object Clone()
        {
            // Members are only bools and a string, so the memberwise copy shares nothing mutable.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
