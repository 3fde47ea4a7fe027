/*
 * Builds sales order transactions for Dynamics GP eConnect and submits them as one batch.
 * EconnectProcessor takes an array of transaction objects and passes each one through
 * CreateSOPTransactionType. That method copies the transaction, writes the header's document
 * number, type and customer onto every child section, and raises DocumentInProcess. The prepared
 * transactions are wrapped in one eConnectType, serialized to XML and sent in batch mode, and
 * DocumentSuccess is raised for each input once that call returns. Both events are kept in
 * delegate fields updated with lock-free compare-exchange loops, and the serializer and debug flag
 * are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using Microsoft.Dynamics.GP.eConnect;
using Logger = EvtaNex.Logging.Logger;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Abstract base class: derived classes can override how each transaction is prepared
    /// (CreateSOPTransactionType) and how the batch is submitted (EconnectProcessor).
    /// </summary>
    public abstract class SOPTransactionsEconnect : IDisposable
    {

        #region Events

        /// <summary>
        /// Backing delegate for DocumentInProcess. It is null when nobody is subscribed, which is
        /// why the raise site uses ?.Invoke. It is raised once per transaction while the batch is
        /// being prepared, before anything is submitted.
        /// </summary>
        private EventHandler<EconnectDocumentArgs> _documentInProcess;
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess
        {
            add
            {
                EventHandler<EconnectDocumentArgs> handler = _documentInProcess;
                EventHandler<EconnectDocumentArgs> assumed;

                // Retry loop: build a new combined delegate from the snapshot and store it only if
                // the field still holds that snapshot. If another thread changed the field in
                // between, CompareExchange returns the newer value, and the loop retries with it
                // so no subscription is lost.
                do
                {
                    assumed = handler;
                    EventHandler<EconnectDocumentArgs> desired = (EventHandler<EconnectDocumentArgs>)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _documentInProcess, desired, assumed);
                } while ((object)handler != (object)assumed);
            }
            remove
            {
                EventHandler<EconnectDocumentArgs> handler = _documentInProcess;
                EventHandler<EconnectDocumentArgs> assumed;

                do
                {
                    assumed = handler;
                    // Delegate.Remove returns the same delegate when value is not subscribed, so
                    // the exchange succeeds without a change. Removing the last handler leaves the
                    // field null.
                    EventHandler<EconnectDocumentArgs> desired = (EventHandler<EconnectDocumentArgs>)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _documentInProcess, desired, assumed);
                } while ((object)handler != (object)assumed);
            }
        }

        /// <summary>
        /// Backing delegate for DocumentSuccess. It is raised per input transaction only after the
        /// batch call returns without throwing, and its sender is the transaction object rather
        /// than this instance.
        /// </summary>
        private EventHandler<EconnectDocumentArgs> _documentSuccess;
        public event EventHandler<EconnectDocumentArgs> DocumentSuccess
        {
            add
            {
                EventHandler<EconnectDocumentArgs> handler = _documentSuccess;
                EventHandler<EconnectDocumentArgs> assumed;

                do
                {
                    assumed = handler;
                    EventHandler<EconnectDocumentArgs> desired = (EventHandler<EconnectDocumentArgs>)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _documentSuccess, desired, assumed);
                } while ((object)handler != (object)assumed);
            }
            remove
            {
                EventHandler<EconnectDocumentArgs> handler = _documentSuccess;
                EventHandler<EconnectDocumentArgs> assumed;

                do
                {
                    assumed = handler;
                    EventHandler<EconnectDocumentArgs> desired = (EventHandler<EconnectDocumentArgs>)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _documentSuccess, desired, assumed);
                } while ((object)handler != (object)assumed);
            }
        }
        #endregion

        #region Const
        private const int DataSize = 500;

        #endregion
        private GetNextDocNumbers _nextDocNumbers = new GetNextDocNumbers();


        /// <summary>
        /// Static, so one value is shared by all instances. Only the bool constructor sets it, so
        /// the last such construction wins and the parameterless constructor leaves any earlier
        /// value in place.
        /// </summary>
        static bool _debug;
        static Connection _connection;
        private static System.Security.SecureString _connectionString;
        /// <summary>
        /// Static and replaced on every construction. EconnectProcessor builds its own serializer
        /// per call and does not read this one.
        /// </summary>
        static System.Xml.Serialization.XmlSerializer _serializer;

        #region Constructor

        /// <summary>
        /// Creates the shared eConnectType serializer; a failure there is logged and rethrown, so
        /// the object is never returned half built.
        /// </summary>
        public SOPTransactionsEconnect()
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Setup static items used for serialization
                _serializer = new System.Xml.Serialization.XmlSerializer(typeof(eConnectType));
            }
            catch (Exception eX)
            {

                Logger.WriteLineException(eX);
                throw;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the serializer exists before the debug
        /// flag is set. The start-of-method log line is written twice, once for each constructor.
        /// </summary>
        public SOPTransactionsEconnect(bool debug) : this()
        {
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                _debug = debug;
                
            }
            catch (Exception eX)
            {

                Logger.WriteLineException(eX);
                throw;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Works on a copy of the input, not on the caller's object. When any child section is
        /// present or a DocumentInProcess handler is attached, the header taSopHdrIvcInsert is
        /// dereferenced, so a null header then throws. That exception is logged and rethrown.
        /// </summary>
        protected virtual SOPTransactionType CreateSOPTransactionType(SOPTransactionType sopTransactionType)
        {

            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The copy comes from CopyTo; only the sections named in the initializer below are
                // carried into the returned object, and any other section stays at its default.
                var sanitizedtransaction = sopTransactionType.CopyTo(new SOPTransactionType(), true);

                SOPTransactionType transactionType = new SOPTransactionType()
                {
                    taCreateCustomerAddress_Items = sanitizedtransaction.taCreateCustomerAddress_Items,
                    taCreateSOPTrackingInfo = sanitizedtransaction.taCreateSOPTrackingInfo,
                    taCreateSopPaymentInsertRecord_Items = sanitizedtransaction.taCreateSopPaymentInsertRecord_Items,
                    taMdaUpdate_Items = sanitizedtransaction.taMdaUpdate_Items,
                    taSopCommissions_Items = sanitizedtransaction.taSopCommissions_Items,
                    taSopDistribution_Items = sanitizedtransaction.taSopDistribution_Items,
                    taSopHdrIvcInsert = sanitizedtransaction.taSopHdrIvcInsert,
                    taSopLineIvcInsertComponent_Items = sanitizedtransaction.taSopLineIvcInsertComponent_Items,
                    taSopLineIvcInsert_Items = sanitizedtransaction.taSopLineIvcInsert_Items,
                    taSopLineIvcTaxInsert_Items = sanitizedtransaction.taSopLineIvcTaxInsert_Items,
                    taSopLotAuto_Items = sanitizedtransaction.taSopLotAuto_Items,
                    taSopMultiBin_Items = sanitizedtransaction.taSopMultiBin_Items,
                    taSopSerial_Items = sanitizedtransaction.taSopSerial_Items,
                    taSopToPopLink = sanitizedtransaction.taSopToPopLink,
                    taSopTrackingNum_Items = sanitizedtransaction.taSopTrackingNum_Items,
                    taSopUpdateCreateProcessHold = sanitizedtransaction.taSopUpdateCreateProcessHold,
                    taSopUserDefined = sanitizedtransaction.taSopUserDefined,
                    taUpdateCreateCustomerRcd = sanitizedtransaction.taUpdateCreateCustomerRcd,
                    taUpdateCreateItemRcd = sanitizedtransaction.taUpdateCreateItemRcd,
                    taAnalyticsDistribution_Items = sanitizedtransaction.taAnalyticsDistribution_Items
                };

                // Default configuration stuff

                if (transactionType.taUpdateCreateCustomerRcd != null)
                {
                    // The customer record takes its number and name from the header, replacing
                    // whatever the input held, so the customer created or updated always matches
                    // the order.
                    transactionType.taUpdateCreateCustomerRcd.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    transactionType.taUpdateCreateCustomerRcd.CUSTNAME = transactionType.taSopHdrIvcInsert.CUSTNAME;
                }
                // Each address line is given the header's customer number; its other fields are
                // left as supplied.
                if (transactionType.taCreateCustomerAddress_Items != null)
                {
                    foreach (var taCreateCustomerAddressItems in transactionType.taCreateCustomerAddress_Items)
                    {
                        taCreateCustomerAddressItems.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    }
                }

                // The user-defined and process-hold records are keyed by the header's document
                // number and type, so they attach to this order.
                if (transactionType.taSopUserDefined != null)
                {
                    transactionType.taSopUserDefined.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                    transactionType.taSopUserDefined.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                }
                if (transactionType.taSopUpdateCreateProcessHold != null)
                {
                    transactionType.taSopUpdateCreateProcessHold.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                    transactionType.taSopUpdateCreateProcessHold.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                }

                // Every tracking number entry is stamped with the header's document number and
                // type; an empty array simply skips the loop.
                if (transactionType.taSopTrackingNum_Items != null)
                {
                    foreach (taSopTrackingNum_ItemsTaSopTrackingNum taSopTrackingNumItems in transactionType.taSopTrackingNum_Items)
                    {
                        taSopTrackingNumItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopTrackingNumItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                    }
                }

                // Number and type come from the copy's header, while DOCDATE and CURNCYID are read
                // from the caller's original header (sopTransactionType).
                if (transactionType.taSopToPopLink != null)
                {
                    transactionType.taSopToPopLink.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                    transactionType.taSopToPopLink.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                    transactionType.taSopToPopLink.DOCDATE = sopTransactionType.taSopHdrIvcInsert.DOCDATE;
                    transactionType.taSopToPopLink.CURNCYID = sopTransactionType.taSopHdrIvcInsert.CURNCYID;
                }
                // Serial, bin and lot records below each receive the header's document number and
                // type, linking them to this order.
                if (transactionType.taSopSerial_Items != null)
                {
                    foreach (taSopSerial_ItemsTaSopSerial taSopSerial in transactionType.taSopSerial_Items)
                    {
                        taSopSerial.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopSerial.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                    }
                }
                if (transactionType.taSopMultiBin_Items != null)
                {
                    foreach (taSopMultiBin_ItemsTaSopMultiBin taSopMultiBinItems in transactionType.taSopMultiBin_Items)
                    {
                        taSopMultiBinItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopMultiBinItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                    }
                }

                if (transactionType.taSopLotAuto_Items != null)
                {
                    foreach (taSopLotAuto_ItemsTaSopLotAuto taSopLotAutoItems in transactionType.taSopLotAuto_Items)
                    {
                        taSopLotAutoItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopLotAutoItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                    }
                }

                // Line-level sections (tax, components, lines, distributions and commissions) also
                // get the header's customer number, in addition to the document number and type.
                if (transactionType.taSopLineIvcTaxInsert_Items != null)
                {
                    foreach (taSopLineIvcTaxInsert_ItemsTaSopLineIvcTaxInsert taSopLineIvcTaxInsertItems in transactionType.taSopLineIvcTaxInsert_Items)
                    {
                        taSopLineIvcTaxInsertItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopLineIvcTaxInsertItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                        taSopLineIvcTaxInsertItems.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    }
                }

                if (transactionType.taSopLineIvcInsertComponent_Items != null)
                {
                    foreach (taSopLineIvcInsertComponent_ItemsTaSopLineIvcInsertComponent taSopLineIvcInsertComponent in transactionType.taSopLineIvcInsertComponent_Items)
                    {
                        taSopLineIvcInsertComponent.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopLineIvcInsertComponent.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                        taSopLineIvcInsertComponent.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    }
                }

                if (transactionType.taSopLineIvcInsert_Items != null)
                {
                    foreach (taSopLineIvcInsert_ItemsTaSopLineIvcInsert taSopLineIvcInsert in transactionType.taSopLineIvcInsert_Items)
                    {
                        taSopLineIvcInsert.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopLineIvcInsert.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                        taSopLineIvcInsert.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    }
                }

                if (transactionType.taSopDistribution_Items != null)
                {
                    foreach (taSopDistribution_ItemsTaSopDistribution taSopDistributionItems in transactionType.taSopDistribution_Items)
                    {
                        taSopDistributionItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopDistributionItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                        taSopDistributionItems.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    }
                }

                if (transactionType.taSopCommissions_Items != null)
                {
                    foreach (taSopCommissions_ItemsTaSopCommissions taSopCommissionsItems in transactionType.taSopCommissions_Items)
                    {
                        taSopCommissionsItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taSopCommissionsItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                        taSopCommissionsItems.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                    }
                }

                // Payments get the header's document number, type, customer number and name.
                // Setting SEQNUMBRSpecified to true makes XmlSerializer emit SEQNUMBR even when it
                // holds its default value.
                if (transactionType.taCreateSopPaymentInsertRecord_Items != null)
                {
                    foreach (taCreateSopPaymentInsertRecord_ItemsTaCreateSopPaymentInsertRecord taCreateSopPaymentInsertRecordItems in transactionType.taCreateSopPaymentInsertRecord_Items)
                    {
                        taCreateSopPaymentInsertRecordItems.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taCreateSopPaymentInsertRecordItems.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                        taCreateSopPaymentInsertRecordItems.SEQNUMBRSpecified = true;
                        taCreateSopPaymentInsertRecordItems.CUSTNMBR = transactionType.taSopHdrIvcInsert.CUSTNMBR;
                        taCreateSopPaymentInsertRecordItems.CUSTNAME = transactionType.taSopHdrIvcInsert.CUSTNAME;
                    }
                }

                // The tracking info record is keyed to the header the same way as the other single
                // records above.
                if (transactionType.taCreateSOPTrackingInfo != null)
                {
                    transactionType.taCreateSOPTrackingInfo.SOPNUMBE = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                    transactionType.taCreateSOPTrackingInfo.SOPTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE;
                }

                // Analytics entries use DOCNMBR and DOCTYPE rather than SOPNUMBE and SOPTYPE.
                // DOCTYPE keeps the header's SOPTYPE only when it is 3 or 4 and otherwise becomes
                // 3: for example, SOPTYPE 4 gives 4 and SOPTYPE 2 gives 3.
                if (transactionType.taAnalyticsDistribution_Items != null)
                {
                    foreach (taAnalyticsDistribution_ItemsTaAnalyticsDistribution taAnalyticsDistributionItems in transactionType.taAnalyticsDistribution_Items)
                    {
                        taAnalyticsDistributionItems.DOCNMBR = transactionType.taSopHdrIvcInsert.SOPNUMBE;
                        taAnalyticsDistributionItems.DOCTYPE = transactionType.taSopHdrIvcInsert.SOPTYPE == 3 || transactionType.taSopHdrIvcInsert.SOPTYPE == 4
                            ? transactionType.taSopHdrIvcInsert.SOPTYPE
                            : (short)3;
                    }
                }

                // Raised with this instance as sender and a single document entry. It fires before
                // submission, so an in-process event does not mean the document was accepted; if a
                // later transaction or the batch call fails, the earlier events have already
                // fired.
                _documentInProcess?.Invoke(this,
                    new EconnectDocumentArgs()
                    {
                        DocumentProperties = new List<EconnectDocument>()
                        {
                            new EconnectDocument()
                            {
                                DocumentID = transactionType.taSopHdrIvcInsert.SOPNUMBE,
                                DocumentType = transactionType.taSopHdrIvcInsert.SOPTYPE
                            }
                        }
                    });

                // Returns the new, stamped object; EconnectProcessor places it into the batch
                // array at the same index as its input.
                return transactionType;

            }
            catch (Exception eX)
            {
                // Logs and rethrows with throw;, which keeps the original stack trace for the
                // caller.
                Logger.WriteLineException(eX);
                throw;
            }

        }

        #endregion

        /// <summary>
        /// Sends XML contents into Econnect, Processes contents, throws errors if it encounters a problem.
        /// </summary>
        /// <param name="connClass">Connection information</param>
        /// <param name="sopTransactionTypes">Generic object that represents the type of array that is being passed into Econnect. This is tightly coupled
        /// to Econnect's schema objects and is not recommended to be treated as a "typical" object by developers</param>
        public virtual void EconnectProcessor(IConnection connClass, object[] sopTransactionTypes)
        {

            // Submits all transactions in one eConnect call. Any exception passes through two
            // catch blocks that each log it, so a failure appears twice in the log before it
            // reaches the caller.
            Logger.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The SecureString is converted to plain text twice: once combined with the
                // database name by MakeEconnConnection, and once stored unchanged. An empty
                // XmlTempFile is passed on to SerializeObject.
                var privateconnection = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                    ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                    XmlTempFile = string.Empty
                };

                try
                {
                    // The batch array is sized to the input. The foreach casts each element to
                    // SOPTransactionType, so an element of any other type throws
                    // InvalidCastException before anything is submitted. An empty input still goes
                    // through serialization and the eConnect call.
                    var econnectType = new eConnectType { SOPTransactionType = new SOPTransactionType[sopTransactionTypes.Length] };

                    var tempCount = 0;
                    // Fills the batch in input order. If the third transaction throws, nothing has
                    // been sent yet, but DocumentInProcess has already fired for the first two.
                    foreach (SOPTransactionType transactionTypes in sopTransactionTypes)
                    {
                        econnectType.SOPTransactionType[tempCount] = CreateSOPTransactionType(transactionTypes);
                        tempCount++;
                    }

                    privateconnection.EconnectObject = econnectType;
                    // The serializer is built from the runtime type of the batch on every call,
                    // independent of the static serializer.
                    privateconnection.Serializer = new System.Xml.Serialization.XmlSerializer(econnectType.GetType());
                    privateconnection.XmlDocument = EconnClassHelper.SerializeObject(privateconnection.XmlTempFile, ((object)privateconnection.EconnectObject), privateconnection.Serializer);

                    // One call creates every record in batch mode. The debug switch comes from
                    // Logger.Debug rather than _debug, and debug output goes to the fixed path
                    // given here.
                    Econnect.EconnectProcess(privateconnection, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, "c:\\temp\\econnectDebug.xml");


                    // Iterates the original input array, not the prepared copies, so the IDs
                    // reported are the caller's header values. It is reached only when
                    // EconnectProcess returns normally.
                    foreach (SOPTransactionType documentType in sopTransactionTypes)
                    {
                        _documentSuccess?.Invoke(documentType,
                            new EconnectDocumentArgs()
                            {
                                DocumentProperties = new List<EconnectDocument>()
                                {
                                    new EconnectDocument()
                                    {
                                        DocumentID = documentType.taSopHdrIvcInsert.SOPNUMBE,
                                        DocumentType = documentType.taSopHdrIvcInsert.SOPTYPE
                                    }
                                }
                            });
                    }
                }
                catch (EconnectException eX)
                {
                    // eConnect failures are logged here and rethrown; the outer catch logs them
                    // again.
                    Logger.WriteLineException((Exception)eX);

                    throw;
                }
                catch (Exception eX)
                {
                    Logger.WriteLineException(eX);
                    throw;
                }
            }
            catch (Exception eX)
            {
                Logger.WriteLineException(eX);
                throw;
            }
        }

        /// <summary>
        /// The string format is decided entirely by Shared.Common.PropertiesToString.
        /// </summary>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        #region Implement IDisposable


        /// <summary>
        /// Public dispose method for ease of use in client applications.
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern; SuppressFinalize stops the finalizer from calling
            // Dispose(false) after an explicit dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;
        /// <summary>
        /// Only sets a guard flag; no resources are released here. Repeated calls return at once,
        /// and derived classes can override this to release their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }
        #endregion

        /// <summary>
        /// Runs only when Dispose was never called, and passes false so that managed objects are
        /// not touched during finalization.
        /// </summary>
        ~SOPTransactionsEconnect()
        {
            Dispose(false);
        }

    }
}
