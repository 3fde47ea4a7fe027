namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Direction in which a layout places consecutive elements; the last two reverse the first two.
    /// </summary>
    public enum LayoutDirection
    {
        /// <summary>
        /// Left to right between elements in a row.
        /// </summary>
        LeftToRight,
        /// <summary>
        /// Top to bottom between elements in a column.
        /// </summary>
        TopDown,
        /// <summary>
        /// Right to Left between elements in a row.
        /// </summary>
        RightToLeft,
        /// <summary>
        /// Bottom to top between elements in a column.
        /// </summary>
        BottomUp
    }
}
