namespace EvtaNex.Descriptor.Interfaces
{
    /// <summary>
    /// Tells a layout whether to show a splitter next to this element.
    /// </summary>
    internal interface ISplitterVisibilityProvider
    {
        /// <summary>
        /// Gets a value indicating whether [show splitter].
        /// </summary>
        /// <value><c>true</c> if [show splitter]; otherwise, <c>false</c>.</value>
        bool ShowSplitter { get; }
    }
}
