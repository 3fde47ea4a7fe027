namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Numeric type.
    /// </summary>
    public enum Format
    {
        /// <summary>
        /// Currency
        /// </summary>
        Currency,
        /// <summary>
        /// Numeric
        /// </summary>
        Numeric,
        /// <summary>
        /// Percent
        /// </summary>
        Percent,
    }
}
