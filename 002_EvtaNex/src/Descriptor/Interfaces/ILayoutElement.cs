using System.Drawing;

namespace EvtaNex.Descriptor.Interfaces
{
    /// <summary>
    /// Size and fill preferences that a layout reads when it sizes and places an element.
    /// </summary>
    public interface ILayoutElement
    {
        /// <summary>
        /// Gets the size of the preferred maximum.
        /// </summary>
        /// <value>The size of the preferred maximum.</value>
        Size PreferredMaximumSize { get; }
        /// <summary>
        /// Gets the size of the preferred minimum.
        /// </summary>
        /// <value>The size of the preferred minimum.</value>
        Size PreferredMinimumSize { get; }
        /// <summary>
        /// Gets the size of the initial.
        /// </summary>
        /// <value>The size of the initial.</value>
        Size InitialSize { get; }
        /// <summary>
        /// Gets the fill mode.
        /// </summary>
        /// <value>The fill mode.</value>
        FillMode FillMode { get; }
    }
}
