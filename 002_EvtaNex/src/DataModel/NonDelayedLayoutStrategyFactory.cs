namespace EvtaNex.DataModel
{
    using System;
    using System.Windows.Forms;

    using global::EvtaNex.Descriptor.Interfaces;

    /// <summary>
    /// Non Delayed layout strategy factory.
    /// </summary>
    public class NonDelayedLayoutStrategyFactory : ILayoutStrategyFactory
    {
        /// <summary>
        /// Create the layout strategy factory.
        /// </summary>
        /// <param name="owner">The owner of the layout strategy.</param>
        /// <param name="doLayout">Create the function to perform layout strategy base on layout event args.</param>
        /// <returns>Returns the layout strategy.</returns>
        public ILayoutStrategy Create(Control owner, Action<LayoutEventArgs> doLayout)
        {
            // A new non-delayed strategy is created for each call, using the given owner and
            // layout action.
            return new NonDelayedLayoutStrategy(owner, doLayout);
        }
    }
}
