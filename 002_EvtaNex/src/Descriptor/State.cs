namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Severity or kind of a status, from None through Error, with Custom for others.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// The none
        /// </summary>
        None,
        /// <summary>
        /// The information
        /// </summary>
        Information,
        /// <summary>
        /// The warning
        /// </summary>
        Warning,
        /// <summary>
        /// The error
        /// </summary>
        Error,
        /// <summary>
        /// The custom
        /// </summary>
        Custom
    }
}
