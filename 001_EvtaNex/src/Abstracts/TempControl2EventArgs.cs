/*
 * Event data carrying a control field name, a DexTypeForm2 form and an integer TrxType.
 */
using System;

namespace EvtaNex.Abstracts
{
    public class TempControl2EventArgs : EventArgs
    {
        public string ControlField { get; set; }
        public DexTypeForm2 Form { get; set; }
        public int TrxType { get; set; }
    }
}
