using System;
using System.ComponentModel;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// Attribute Flags whether or not to write the <see cref="object"/> being debugged.
    /// As a general rule it's best to set the Attribute to true, and if the 
    /// Debugger is called, then you can set the Debugger.ExtendedDebug() to = true.
    /// Set up this was, if you have production issues your Debugger can also enter the debug
    /// via a property call and not have to recompile.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method )]
    public class ExtendedDebugAttribute : Attribute
    {
        [Description("If true, any Logger.Write() will write to the log.  Otherwise no log output.  Typically, set to true so the log info can be controlled by code.")]
        public bool IsActive { get; set; }

        [Description("If true, will print no matter what the other settings are.")]
        public bool Override { get; set; }

        /// <summary>
        /// Active by default, so adding the bare attribute enables logging when ExtendedDebug is
        /// on.
        /// </summary>
        public ExtendedDebugAttribute(bool isActive = true, bool overRide = false)
        {
            IsActive = isActive;
            Override = overRide;
        }
    }
}
