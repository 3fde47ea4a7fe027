using System;

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Flags; combine values to draw several parts at once, and None draws nothing.
    /// </summary>
    [Flags]
    public enum SplitterDrawOptions
    {
        /// <summary>
        /// The none
        /// </summary>
        None = 0x00,
        /// <summary>
        /// The draw gripper
        /// </summary>
        DrawGripper = 0x01,
        /// <summary>
        /// The draw background
        /// </summary>
        DrawBackground = 0x02,
        /// <summary>
        /// The draw border
        /// </summary>
        DrawBorder = 0x04,
        /// <summary>
        /// Gripper, background and border
        /// </summary>
        All = DrawGripper | DrawBackground | DrawBorder
    }
}
