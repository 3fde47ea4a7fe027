using System;

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Flags, so a key tip can combine several states, such as Soft with Selected.
    /// </summary>
    [Flags]
    public enum KeyTipStates
    {
        /// <summary>
        /// The hard
        /// </summary>
        Hard = 0x01,
        /// <summary>
        /// The soft
        /// </summary>
        Soft = 0x02,
        /// <summary>
        /// The disabled
        /// </summary>
        Disabled = 0x04,
        /// <summary>
        /// The selected
        /// </summary>
        Selected = 0x08
    }
}
