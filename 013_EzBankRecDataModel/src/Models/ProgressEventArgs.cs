/*
 * Event data carrying a progress message, a percentage and a settable cancel flag.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    public class ProgressEventArgs : EventArgs
    {
        public string Message { get; set; }
        public int PercentComplete { get; set; }
        public bool Cancel { get; set; }
    }
}
