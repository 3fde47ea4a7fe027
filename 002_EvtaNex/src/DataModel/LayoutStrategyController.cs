namespace EvtaNex.DataModel
{
    #region Using

    using System;
    using System.Windows.Forms;

    using global::EvtaNex.Descriptor.Interfaces;

    #endregion

    /// <summary>
    /// Layout strategy controller.
    /// </summary>
    public partial class LayoutStrategyController : ISupportLayoutStrategy
    {
        /// <summary>
        /// The layout strategy.
        /// </summary>
        private ILayoutStrategy layoutStrategy;

        /// <summary>
        /// The layout strategy factory.
        /// </summary>
        private ILayoutStrategyFactory layoutStrategyFactory;

        /// <summary>
        /// Layout.
        /// </summary>
        private readonly Action<LayoutEventArgs> layout;

        /// <summary>
        /// The main control.
        /// </summary>
        private readonly Control control;

        /// <summary>
        /// Gets layout strategy.
        /// </summary>
        public ILayoutStrategy LayoutStrategy
        {
            get 
            {
                // The strategy is built lazily from the current factory and kept until the factory
                // is replaced.
                return this.layoutStrategy ?? (this.layoutStrategy = this.LayoutStrategyFactory.Create(this.control, this.layout));                                                                           
            }
        }

        /// <summary>
        /// Gets or sets layout strategy factory.
        /// </summary>
        public ILayoutStrategyFactory LayoutStrategyFactory
        {
            get
            {
                // When no factory has been set, the non-delayed factory is used.
                return this.layoutStrategyFactory ?? (this.layoutStrategyFactory = new NonDelayedLayoutStrategyFactory());   
            }

            set
            {
                this.layoutStrategyFactory = value;
                // Setting a factory discards the cached strategy, so the next read builds one from
                // the new factory.
                this.layoutStrategy = null;
            }
        }

        /// <summary>
        /// Create non delayed layout strategy controller.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="doLayout">Perform layout action.</param>
        /// <returns>Returns non delayed layout strategy controller.</returns>
        public static LayoutStrategyController CreateDefaultController(Control owner, Action<LayoutEventArgs> doLayout)
        {
            // This gives the same result as leaving the factory unset, but the choice is stated
            // explicitly.
            return new LayoutStrategyController(owner, doLayout)
                       {
                           LayoutStrategyFactory =  new NonDelayedLayoutStrategyFactory()
                       };
        }

        /// <summary>
        /// Create delayed layout strategy controller.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="doLayout">Perform layout action.</param>
        /// <returns>Returns delayed layout strategy controller.</returns>
        public static LayoutStrategyController CreateDelayedLayoutController(Control owner, Action<LayoutEventArgs> doLayout)
        {
            return new LayoutStrategyController(owner, doLayout)
                       {
                           LayoutStrategyFactory = new DelayedLayoutStrategyFactory()
                       };
        }
    }
}
