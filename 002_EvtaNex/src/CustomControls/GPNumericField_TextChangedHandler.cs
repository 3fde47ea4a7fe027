using System;

namespace EvtaNex.CustomControls
{
    /// <summary>
    /// Event handler signature with a sender and EventArgs, the same shape as System.EventHandler.
    /// </summary>
    public delegate void GPNumericField_TextChangedHandler(object sender, EventArgs e);
}
