namespace EvtaNex.Descriptor
{
    /// <summary>
    /// How far an element grows into the space it is given, from None up to Fill.
    /// </summary>
    public enum FillMode
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Normal
        /// </summary>
        Normal,

        /// <summary>
        /// The semi fill
        /// </summary>
        SemiFill,

        /// <summary>
        /// Fill
        /// </summary>
        Fill
    }
}
