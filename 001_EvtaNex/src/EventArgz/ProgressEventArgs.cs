/*
 * Progress event data with a message and a settable Cancel flag; nothing here limits Percentage's
 * range.
 */
using System;

namespace EvtaNex.EventArgz
{
    public class ProgressEventArgs : EventArgs
    {
        public Int64 Percentage { get; set; }
        public String Message { get; set; }
        public Boolean Cancel { get; set; }
    }
}
