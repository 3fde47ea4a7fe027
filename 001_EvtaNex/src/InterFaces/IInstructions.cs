using System;

namespace EvtaNex.InterFaces
{
    /// <summary>
    /// Instructions Interface
    /// </summary>
    public interface IInstructions
    {
        /// <summary>
        /// Gets or sets the delimiter.
        /// </summary>
        /// <value>The delimiter.</value>
        int Delimiter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [header included].
        /// </summary>
        /// <value><c>true</c> if [header included]; otherwise, <c>false</c>.</value>
        bool HeaderIncluded { get; set; }
        /// <summary>
        /// Gets or sets the name of the layout.
        /// </summary>
        /// <value>The name of the layout.</value>
        string LayoutName { get; set; }
        /// <summary>
        /// Returns a String for the Instructions
        /// Implemented By Interface
        /// </summary>
        /// <returns>System.String.</returns>
        string ToString();
    }

}
