using System;
using System.Collections.Generic;
using System.Reflection;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.TheMissingLink.Service.CustomCode
{
    /// <summary>
    /// Hook for client-specific changes to the eConnect documents before they are submitted. This
    /// build has none: the documents pass through unchanged.
    /// </summary>
    public class CustomBusinessLogic : IDisposable
    {
        private bool _disposed;

        public CustomBusinessLogic(IConfigData configData)
        {
            ConfigData = configData ?? throw new ArgumentNullException(nameof(configData));
        }

        public IConfigData ConfigData { get; }

        /// <summary>Returns the documents to submit.</summary>
        public IEnumerable<object> CustomEconnectProcessing(IEnumerable<object> eConnectTypes, object[] args)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            return eConnectTypes;
        }

        public void Dispose()
        {
            _disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
