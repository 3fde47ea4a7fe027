namespace EvtaNex.DataModel
{
    using System;
    using System.Windows.Forms;

    public partial class LayoutStrategyController
    {
        /// <summary>
        /// Controller for the owner control; its strategies call doLayout to lay the owner out.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="doLayout">Perform layout action.</param>
        public LayoutStrategyController(Control owner, Action<LayoutEventArgs> doLayout)
        {
            this.control = owner;
            this.layout = doLayout;
        }
    }
}
