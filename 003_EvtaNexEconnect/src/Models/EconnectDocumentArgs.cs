/*
 * Event data listing documents being prepared for eConnect submission.
 */
using System;
using System.Collections.Generic;

namespace EvtaNex.Econnect.Models
{
    public class EconnectDocumentArgs : EventArgs
    {
        public IEnumerable<EconnectDocument> DocumentProperties { get; set; }
    }
}
