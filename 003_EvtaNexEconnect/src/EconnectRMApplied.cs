/*
 * Submits receivables apply transactions to Dynamics GP through eConnect as one batch; each
 * transaction links an applied-from document to an applied-to document with an amount and a date.
 * EconnectProcessor turns the caller's secured connection into eConnect settings and passes each
 * input through CreatRMApplyType. That method keeps only the apply record and its analytics lines
 * and raises DocumentInProcess. The whole set is then serialized and submitted. DocumentSuccess is
 * raised per input only after the submit returns, and every failure is logged and rethrown.
 * Disposing an instance clears the serializer field that all instances share.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Models;
using EvtaNex.Shared;
using Timer = System.Threading.Timer;


namespace EvtaNex.Econnect
{
    public abstract class EConnectRMApplied : IDisposable
    {
        public event EventHandler<EconnectAppliedDocumentArgs> DocumentInProcess;
        /// <summary>
        /// Raised after the batch call returns; the sender is the input RMApplyType, and the args
        /// are built with the constructor that takes no customer number.
        /// </summary>
        public event EventHandler<EconnectAppliedDocumentArgs> DocumentSuccess;

        private const int Timeout = 500;
        private GetNextDocNumbers _documentNumbers = new GetNextDocNumbers();
        /// <summary>
        /// Static, so it is shared across all instances and set only by the debug constructor.
        /// </summary>
        private static bool Debug;
        private static Connection EconnClass;
        private static System.Security.SecureString strPassword;
        private static XmlSerializer _xmlSerializer;

        public EConnectRMApplied()
        {
            _xmlSerializer = new XmlSerializer(typeof(eConnectType));
        }

        public EConnectRMApplied(bool debug): this()
        {
            Debug = debug;
        }

        /// <summary>
        /// Returns a new RMApplyType holding only taRMApply and the analytics lines taken from a
        /// CopyTo result of the input; other sections are not carried into the batch.
        /// </summary>
        protected virtual RMApplyType CreatRMApplyType(RMApplyType rmApplyType)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod()?.DeclaringType}");
            try
            {
                var rmApplyTypeValue = Data.Common.CopyTo(rmApplyType, new RMApplyType(), true);
                var xRMApply = new RMApplyType
                {
                    taRMApply = rmApplyTypeValue.taRMApply,
                    taAnalyticsDistribution_Items = rmApplyTypeValue.taAnalyticsDistribution_Items,
                };
                // Each analytics line is pointed at the applied-from document, taking its number
                // and its type cast to short and overwriting any values the caller set.
                if (xRMApply.taAnalyticsDistribution_Items != null)
                {
                    foreach (var analyticsDistribution in xRMApply.taAnalyticsDistribution_Items)
                    {
                        analyticsDistribution.DOCNMBR = xRMApply.taRMApply.APFRDCNM;
                        analyticsDistribution.DOCTYPE = (short) xRMApply.taRMApply.APFRDCTY;
                    }
                }

                // The customer number is passed as "N/A", which passes that constructor's
                // non-empty check. The apply data is read from the caller's original object. An
                // empty from or to number throws ArgumentNullException, which is logged and
                // rethrown.
                DocumentInProcess?.Invoke(this, new EconnectAppliedDocumentArgs
                {
                    AppliedDocumentProperties =
                        new EconnectAppliedDocument("N/A", rmApplyType.taRMApply.APFRDCNM, rmApplyType.taRMApply.APFRDCTY, rmApplyType.taRMApply.APTODCNM, rmApplyType.taRMApply.APTODCTY, rmApplyType.taRMApply.APPTOAMT, rmApplyType.taRMApply.APPLYDATE)
                });
                return xRMApply;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, "CreatRMApplyType");
                throw;
            }
        }

        /// <summary>
        /// All inputs are converted before anything is sent, so an exception from any one aborts
        /// the run with nothing submitted.
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, RMApplyType[] rmApplyTypes)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod()?.DeclaringType}");
            try
            {
                var econn = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
                try
                {
                    var typeObject = new eConnectType();
                    // The array length matches the input, so dmButtonCount fills slots 0 to n-1 in
                    // input order. An empty input still submits an empty batch.
                    typeObject.RMApplyType = new RMApplyType[rmApplyTypes.Length];

                    // pass the apply transactions in the eConnectType instance
                    var dmButtonCount = 0;
                    foreach (var rmApplyType in rmApplyTypes)
                    {
                        typeObject.RMApplyType[dmButtonCount] = CreatRMApplyType(rmApplyType);
                        dmButtonCount++;
                    }

                    // This is main eConnect taObject type
                    econn.EconnectObject = typeObject;

                    // Serializer will serialize all the XML
                    econn.Serializer = new XmlSerializer(typeObject.GetType());

                    // Serialize the object content in specified xml name to debug
                    econn.XmlDocument = EconnClassHelper.SerializeObject(econn.XmlTempFile, econn.EconnectObject, econn.Serializer);
                    // One record-create call in batch mode covers every apply transaction in the
                    // array.
                    Econnect.EconnectProcess(econn, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");

                    // Reached only when the batch call returns. Document types are cast to short
                    // and APPLYDATE is converted with ToDate for the six-argument constructor.
                    // That constructor throws if either document number is empty, and by then the
                    // batch has already been sent, so later inputs get no event.
                    foreach (var rmApplyType in rmApplyTypes)
                    {
                        DocumentSuccess?.Invoke(rmApplyType, new EconnectAppliedDocumentArgs
                        {
                            AppliedDocumentProperties = new EconnectAppliedDocument(rmApplyType.taRMApply.APFRDCNM, (short)rmApplyType.taRMApply.APFRDCTY, rmApplyType.taRMApply.APTODCNM, (short)rmApplyType.taRMApply.APTODCTY, rmApplyType.taRMApply.APPTOAMT, rmApplyType.taRMApply.APPLYDATE.ToDate())
                        });
                    }
                }
                catch (EconnectException exception)
                {
                    // Logged here and rethrown, then logged once more by the outer handler.
                    Logger.WriteLineException(exception, "EconnectProcessor");
                    throw;
                }
                catch (Exception exception)
                {
                    Logger.WriteLineException(exception, "EconnectProcessor");
                    throw;
                }
            }
            catch (Exception exception)
            {
                // Also catches failures while the connection settings are built, before the inner
                // try.
                Logger.WriteLineException(exception, "EconnectProcessor");
                throw;
            }
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        #region Dispose

        /// <summary>
        /// Virtual, so derived classes can replace the public entry point. SuppressFinalize stops
        /// the finalizer after an explicit call.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // Managed cleanup runs only when called from Dispose, not from the finalizer.
            if (disposing)
            {
                // The field is static, so this clears the serializer for every instance until
                // another constructor runs.
                _xmlSerializer = null;
                _documentNumbers?.Dispose();
            }
            _disposed = true;
        }

        /// <summary>
        /// The finalizer path skips the managed cleanup above and only sets the flag.
        /// </summary>
        ~EConnectRMApplied()
        {
            Dispose(false);
        }
        #endregion
    }
}
