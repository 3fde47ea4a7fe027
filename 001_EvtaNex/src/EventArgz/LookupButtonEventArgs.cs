/*
 * Event data pairing a Windows Forms button with untyped lookup criteria and key event details.
 */
using System;
using System.Windows.Forms;

namespace EvtaNex.EventArgz
{
    public class LookupButtonEventArgs : EventArgs
    {
        public Button LookupButton { get; set; }
        public Object LookupCriteria { get; set; }
        public KeyEventArgs KeyEventArgs { get; set; }
    }
}
