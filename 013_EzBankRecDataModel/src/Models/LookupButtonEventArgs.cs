/*
 * Event data carrying the lookup button that was used, the lookup criteria and any KeyEventArgs
 * that came with the event.
 */
using System;
using System.Windows.Forms;

namespace EzBankRec.DataModel.Models
{
    public class LookupButtonEventArgs : EventArgs
    {
        public Button LookupButton { get; set; }
        public object LookupCriteria { get; set; }
        public KeyEventArgs KeyEventArgs { get; set; }
        public LookupButtonEventArgs()
            : base()
        {

        }
    }
}
