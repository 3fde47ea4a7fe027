/*
 * Carries a change's previous and current decimal values as an EventArgs payload for event
 * handlers.
 */
using System;

namespace EvtaNex.CustomControls
{
    public class ValueChangedEventArgs : EventArgs
    {
        private decimal oldValue;
        private decimal newValue;

        public decimal OldValue { get => oldValue; set => oldValue = value; }
        public decimal NewValue { get => newValue; set => newValue = value; }
    }
}
