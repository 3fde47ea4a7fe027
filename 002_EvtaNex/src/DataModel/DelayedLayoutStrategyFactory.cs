namespace EvtaNex.DataModel
{
    using System;
    using System.Windows.Forms;

    using global::EvtaNex.Descriptor.Interfaces;

    /// <summary>
    /// Delayed layout strategy factory. 
    /// </summary>
    public class DelayedLayoutStrategyFactory : ILayoutStrategyFactory
    {
        /// <summary>
        /// Create the layout strategy factory.
        /// </summary>
        /// <param name="owner">The owner of the layout strategy.</param>
        /// <param name="doLayout">Create the function to perform layout strategy base on layout event args.</param>
        /// <returns>Returns the layout strategy.</returns>
        public ILayoutStrategy Create(Control owner, Action<LayoutEventArgs> doLayout)
        {
            // The owner and layout action passed in are handed to a new strategy on every call.
            // Nothing is shared between strategies.
            return new DelayedLayoutStrategy(owner, doLayout);
        }
    }
}
