using System;

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// The Dex form flags
    /// </summary>
    [Flags]
    public enum FormFlags
    {
        /// <summary>
        /// The TNTResize
        /// </summary>
        TNTResize = 0x01,
        /// <summary>
        ///  The TNTVScroll
        /// </summary>
        TNTVScroll = 0x02,
        /// <summary>
        /// The TNTHScroll
        /// </summary>
        TNTHScroll = 0x04,
        /// <summary>
        /// The TNTClose
        /// </summary>
        TNTClose = 0x08,
        /// <summary>
        /// The TNTDialog
        /// </summary>
        TNTDialog = 0x10,
        /// <summary>
        /// The TNTVGrow
        /// </summary>
        TNTVGrow = 0x20,
        /// <summary>
        /// The TNTHGrow
        /// </summary>
        TNTHGrow = 0x40
    }
}
