namespace EvtaNex.Descriptor
{
    /// <summary>
    /// How an element sits inside a column layout row.
    /// </summary>
    public enum ColumnLayoutRowElementStyle
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Extends to full width
        /// </summary>
        Span = 1
    }
}
