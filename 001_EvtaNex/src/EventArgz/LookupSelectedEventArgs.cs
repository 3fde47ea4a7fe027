/*
 * Event data holding an untyped control code, an untyped control type and an object array.
 */
using System;

namespace EvtaNex.EventArgz
{
    public class LookupSelectedEventArgs : EventArgs
    {
        public Object ControlCode{ get; set; }
        public Object ControlType { get; set; }
        public Object[] Data { get; set; }
    }
}
