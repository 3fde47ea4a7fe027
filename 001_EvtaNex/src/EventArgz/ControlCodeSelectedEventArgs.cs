/*
 * Carries an ID, a string value and an untyped argument array as event data.
 */
using System;

namespace EvtaNex.EventArgz
{
    public class ControlCodeSelectedEventArgs : EventArgs
    {
        public String  ID { get; set; }
        public String  Value { get; set; }
        public Object[] Args { get; set; }
    
    }
}
