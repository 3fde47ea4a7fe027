namespace EvtaNex.DataModel
{
    #region Using

    using System;
    using System.Windows.Forms;

    using global::EvtaNex.Descriptor.Interfaces;

    #endregion

    /// <summary>
    /// Base class for layout strategies.
    /// </summary>
    public abstract class LayoutStrategyBase : ILayoutStrategy
    {
        /// <summary>
        /// Action to layout.
        /// </summary>
        private Action<LayoutEventArgs> doLayout;

        /// <summary>
        /// Strategy for the owner control, laying it out through doLayout.
        /// </summary>
        protected LayoutStrategyBase(Control owner, Action<LayoutEventArgs> doLayout)
        {
            this.Owner = owner;
            this.doLayout = doLayout;
        }

        /// <summary>
        /// Gets or sets the owner control.
        /// </summary>
        public Control Owner { get; set; }

        /// <summary>
        /// Gets or sets the action that performs the layout.
        /// </summary>
        public Action<LayoutEventArgs> DoLayout
        {
            // Strategies call this delegate to perform the real layout. It is not checked for null
            // here.
            get { return this.doLayout; }
            set { this.doLayout = value; }
        }

        /// <summary>
        /// Override to perform the layout with the supplied eventArgs.
        /// </summary>
        /// <param name="eventArgs">layout event args.</param>
        public abstract void OnLayout(LayoutEventArgs eventArgs);

        /// <summary>
        /// Override to handle window message.
        /// </summary>
        /// <param name="m">
        /// Window messages.
        /// </param>
        /// <returns>true if the message was handled.</returns>
        public abstract bool WndProc(ref Message m);
    }
}
