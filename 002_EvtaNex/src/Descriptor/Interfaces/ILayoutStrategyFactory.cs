using System;
using System.Windows.Forms;

namespace EvtaNex.Descriptor.Interfaces
{
    /// <summary>
    /// Makes a layout strategy tied to one owner control and the action that lays it out.
    /// </summary>
    public interface ILayoutStrategyFactory
    {
        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="doLayout">The do layout action.</param>
        /// <returns></returns>
        ILayoutStrategy Create(Control owner, Action<LayoutEventArgs> doLayout);
    }
}
