namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Defines the state of a Dex window.
    /// </summary>
    public enum WindowState
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// Normal
        /// </summary>
        Normal,
        /// <summary>
        /// Modal
        /// </summary>
        Modal,
        /// <summary>
        /// Maximized
        /// </summary>
        Maximized,
        /// <summary>
        /// Minimized
        /// </summary>
        Minimized
    }
}
