/*
 * Event arguments carrying one EconnectAppliedDocument that describes the apply pair being
 * processed or just submitted.
 */
using System;
using System.Collections.Concurrent;
using EvtaNex.Common.Descriptor;
using EvtaNex.Models;

namespace EvtaNex.Econnect.Models
{
    public class EconnectAppliedDocumentArgs : EventArgs
    {
        private EconnectAppliedDocument _documentProperties;
        public EconnectAppliedDocument AppliedDocumentProperties
        {
            get => _documentProperties;
            set => _documentProperties = value;
        }
    }
}
