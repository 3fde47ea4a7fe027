using System;
using System.Windows.Forms;

namespace EvtaNex.Descriptor.Interfaces
{
    /// <summary>
    /// Carries out layout for one owner control and can take window messages from it.
    /// </summary>
    public interface ILayoutStrategy
    {
        /// <summary>
        /// Called when [layout].
        /// </summary>
        /// <param name="eventArgs">The <see cref="LayoutEventArgs" /> instance containing the event data.</param>
        void OnLayout(LayoutEventArgs eventArgs);
        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner.</value>
        Control Owner { get; }
        /// <summary>
        /// Gets the do layout.
        /// </summary>
        /// <value>The do layout.</value>
        Action<LayoutEventArgs> DoLayout { get; }
        /// <summary>
        /// Processes the specified window message.
        /// </summary>
        /// <param name="m">The message.</param>
        /// <returns></returns>
        bool WndProc(ref Message m);
    }
}
