namespace EvtaNex.Descriptor.Interfaces
{
    /// <summary>
    /// Implemented by controls whose layout is handed to a strategy made by the factory.
    /// </summary>
    public interface ISupportLayoutStrategy
    {
        /// <summary>
        /// Gets the layout strategy.
        /// </summary>
        /// <value>The layout strategy.</value>
        ILayoutStrategy LayoutStrategy { get; }
        /// <summary>
        /// Gets or sets the layout strategy factory.
        /// </summary>
        /// <value>The layout strategy factory.</value>
        ILayoutStrategyFactory LayoutStrategyFactory { get; set; }
    }
}
