/*
 * Turns caller-supplied purchase order transactions into one eConnect batch for Dynamics GP record
 * creation. EconnectProcessor builds connection settings from the caller's secured connection
 * string and passes each input through CreatePOPTransactionType, which rebuilds it and raises
 * DocumentInProcess. It then serializes the resulting eConnectType to XML and submits it in a
 * single batch call. DocumentSuccess is raised once per input transaction only after that call
 * returns without throwing, and every failure is logged and rethrown to the caller.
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
    /// <summary>
    /// Abstract base, so derived classes can override CreatePOPTransactionType or EconnectProcessor
    /// to change how documents are shaped or submitted.
    /// </summary>
    public abstract class EconnectPurchaseOrder : IDisposable
    {
        /// <summary>
        /// Raised once per transaction while the batch is being assembled, before anything is sent;
        /// the sender is this instance.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;
        /// <summary>
        /// Raised once per transaction after the whole batch call has returned; the sender is the
        /// input transaction object, not this instance.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentSuccess;

        private const int Timeout = 500;
        private GetNextDocNumbers _documentNumbers = new GetNextDocNumbers();
        /// <summary>
        /// Static, so the value from the debug constructor is shared by every instance of every
        /// derived class.
        /// </summary>
        private static bool Debug;
        private static Connection EconnClass;
        private static System.Security.SecureString strPassword;
        /// <summary>
        /// Static and replaced on each constructor call; EconnectProcessor builds its own
        /// serializer for the batch instead of using this field.
        /// </summary>
        private static XmlSerializer _xmlSerializer;

        public EconnectPurchaseOrder()
        {
            _xmlSerializer = new XmlSerializer(typeof(eConnectType));
        }

        public EconnectPurchaseOrder(bool debug): this()
        {
            Debug = debug;
        }

        /// <summary>
        /// Builds the transaction that goes into the batch from a CopyTo result of the input,
        /// carrying over only the ten sections listed below, so any other section of the input is
        /// left out.
        /// </summary>
        protected virtual POPTransactionType CreatePOPTransactionType(POPTransactionType popTransactionType)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod()?.DeclaringType}");
            try
            {
                var purchaseOrder = Data.Common.CopyTo(popTransactionType, new POPTransactionType(), true);
                var xPurchase = new POPTransactionType
                {
                    taPoHdr = purchaseOrder.taPoHdr,
                    taPoLine_Items = purchaseOrder.taPoLine_Items,
                    taPopDistribution_Items = purchaseOrder.taPopDistribution_Items,
                    taUpdateCreateItemRcd = purchaseOrder.taUpdateCreateItemRcd,
                    taPopIvcTaxInsert_Items = purchaseOrder.taPopIvcTaxInsert_Items,
                    taUpdateCreateVendorRcd = purchaseOrder.taUpdateCreateVendorRcd,
                    taCreateVendorAddress_Items = purchaseOrder.taCreateVendorAddress_Items,
                    taUpdateCreateCustomerRcd = purchaseOrder.taUpdateCreateCustomerRcd,
                    taCreateCustomerAddress_Items = purchaseOrder.taCreateCustomerAddress_Items,
                    taAnalyticsDistribution_Items = purchaseOrder.taAnalyticsDistribution_Items,
                };
                // Analytics lines are optional. When present, each line gets the header's PO
                // number and the RM Invoice document type, overwriting whatever the caller set. A
                // null taPoHdr throws NullReferenceException at its first access, either here or
                // in the event below.
                if (xPurchase.taAnalyticsDistribution_Items != null)
                {
                    foreach (var analyticsDistribution in xPurchase.taAnalyticsDistribution_Items)
                    {
                        analyticsDistribution.DOCNMBR = xPurchase.taPoHdr.PONUMBER;
                        analyticsDistribution.DOCTYPE = (short) RMDocumentTypes.Invoice;
                    }
                }

                // Reports the PO number with RMDocumentTypes.Invoice as its type, the same type
                // stamped on the analytics lines.
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs
                {
                    DocumentProperties =
                        new List<EconnectDocument> {new EconnectDocument{DocumentID = xPurchase.taPoHdr.PONUMBER, DocumentType = (int)RMDocumentTypes.Invoice}}
                });
                return xPurchase;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, "CreatePOPTransactionType");
                // Logs under the method name and rethrows, so the handlers in EconnectProcessor
                // receive the original exception.
                throw;
            }
        }

        /// <summary>
        /// Every input is converted before anything is sent, so an exception on any one transaction
        /// stops the run with nothing submitted.
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, POPTransactionType[] popTransactionTypes)
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod()?.DeclaringType}");
            try
            {
                // The plain connection string is produced twice: once to derive the eConnect
                // connection string for the given database, and once stored as-is.
                var econn = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
                try
                {
                    var typeObject = new eConnectType();
                    // Sized to the input, so the counter below fills each slot in input order. A
                    // null array throws here, and an empty one yields an empty batch that is still
                    // submitted.
                    typeObject.POPTransactionType = new POPTransactionType[popTransactionTypes.Length];

                    // pass the purchase order transactions in the eConnectType instance
                    var ccButtonCount = 0;
                    foreach (var popTransactionType in popTransactionTypes)
                    {
                        typeObject.POPTransactionType[ccButtonCount] = CreatePOPTransactionType(popTransactionType);
                        ccButtonCount++;
                    }

                    // This is main eConnect taObject type
                    econn.EconnectObject = typeObject;

                    // Serializer will serialize all the XML
                    econn.Serializer = new XmlSerializer(typeObject.GetType());

                    // Serialize the object content in specified xml name to debug
                    econn.XmlDocument = EconnClassHelper.SerializeObject(econn.XmlTempFile, econn.EconnectObject, econn.Serializer);
                    // A single record-create call in batch mode covers every transaction in the
                    // array; Logger.Debug and the fixed file path are passed through to
                    // Econnect.EconnectProcess.
                    Econnect.EconnectProcess(econn, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");

                    // Reached only when the batch call returns. If it threw, no DocumentSuccess
                    // event is raised for any transaction.
                    foreach (var popTransactionType in popTransactionTypes)
                    {
                        DocumentSuccess?.Invoke(popTransactionType, new EconnectDocumentArgs
                        {
                            DocumentProperties = new List<EconnectDocument> {new EconnectDocument{DocumentID = popTransactionType.taPoHdr.PONUMBER, DocumentType = (int)RMDocumentTypes.Invoice}}
                        });
                    }
                }
                catch (EconnectException exception)
                {
                    // Logged here and rethrown, then logged a second time by the outer catch.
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
                // Also covers failures before the inner try, such as a null connClass or a failing
                // connection-string conversion.
                Logger.WriteLineException(exception, "EconnectProcessor");
                throw;
            }
        }

        public override string ToString()
        {
            // Delegates to Shared.Common.PropertiesToString with this instance.
            return Shared.Common.PropertiesToString(this);
        }

        #region Dispose

        /// <summary>
        /// Standard dispose pattern; SuppressFinalize keeps the finalizer from running after an
        /// explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;

        /// <summary>
        /// Only records that disposal happened. A second call returns at once, and nothing is
        /// released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose was never called, and passes through the same flag check.
        /// </summary>
        ~EconnectPurchaseOrder()
        {
            Dispose(false);
        }

        #endregion Dispose
    }
}
