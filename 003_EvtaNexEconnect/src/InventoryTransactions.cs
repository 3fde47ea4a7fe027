/*
 * Sends a batch of inventory transactions to eConnect for Dynamics GP in a single call.
 * EconnectProcessor passes each input through CreateIVTransactionType, which rebuilds the
 * document, links its analytics distributions to the header document number and raises
 * DocumentInProcess. The rebuilt documents are serialized together and processed once.
 * DocumentSuccess is raised for each input only after that call returns without throwing. Every
 * level logs exceptions and rethrows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Shared;
using EvtaNex.Logging;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Class for sending xml to econnect
    /// can be used for testing or debugging
    /// must be overriden and implemented in the client project
    /// for properties and methods specific to a customer
    /// </summary>
    public abstract class InventoryTransactions : IDisposable
    {
        /// <summary>
        ///     event raised when a document has been prepared
        ///     for the econnect procedure
        /// </summary>
        public event EventHandler<EconnectDocumentArgs>? DocumentInProcess;
        /// <summary>
        ///     event raised after econnect has finished without
        ///     a thrown error from the econnect module
        ///     indicating the  econnect procedure
        ///     was a success
        /// </summary>
        public event EventHandler<EconnectDocumentArgs>? DocumentSuccess;
        /// <summary>
        ///     For generating eConnect RequestNO's
        /// </summary>
        private readonly GetNextDocNumbers ngetNext = new();
        private const int maxTransactions = 500;
        /// <summary>
        /// Static, so the setting is shared by every instance. The parameterless constructor does
        /// not reset it.
        /// </summary>
        private static bool m_Debug;
        private static Connection? m_dbConnection;
        private static SecureString? m_SecuredConnectionString;
        private static XmlSerializer? m_xSerialize;

        public InventoryTransactions()
        {
            m_xSerialize = new XmlSerializer(typeof(eConnectType));
        }
        public InventoryTransactions(bool debug) : this()
        {
            m_Debug = debug;
        }
        #region Virtual Methods
        /// <summary>
        /// Creates an inventory transaction type from the given transaction
        /// </summary>
        /// <param name="ivTransactionType"></param>
        protected virtual IVInventoryTransactionType CreateIVTransactionType(IVInventoryTransactionType ivTransactionType)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod()!.Name}, {MethodBase.GetCurrentMethod()!.DeclaringType}");
            try
            {
                // The CopyTo result supplies seven parts: the header, lines, lots, multi-bins,
                // serials, the item record and the analytics distributions. They move into a fresh
                // IVInventoryTransactionType, and any other member keeps its default.
                IVInventoryTransactionType localPOSCash = EvtaNex.Data.Common.CopyTo(ivTransactionType, new IVInventoryTransactionType(), true);
                IVInventoryTransactionType ivTransaction = new()
                {
                    taIVTransactionHeaderInsert = localPOSCash.taIVTransactionHeaderInsert,
                    taIVTransactionLineInsert_Items =
                          localPOSCash.taIVTransactionLineInsert_Items,
                    taIVTransactionLotInsert_Items =
                          localPOSCash.taIVTransactionLotInsert_Items,
                    taIVTransactionMultiBinInsert_Items =
                          localPOSCash.taIVTransactionMultiBinInsert_Items,
                    taIVTransactionSerialInsert_Items =
                          localPOSCash.taIVTransactionSerialInsert_Items,
                    taUpdateCreateItemRcd = localPOSCash.taUpdateCreateItemRcd,
                    taAnalyticsDistribution_Items = localPOSCash.taAnalyticsDistribution_Items
                };
                // A null analytics list skips the stamping. The header must still be set, because
                // the event below reads IVDOCNBR and would throw on null.
                if (ivTransaction.taAnalyticsDistribution_Items != null)
                {
                    foreach (var anaDis in ivTransaction.taAnalyticsDistribution_Items)
                    {
                        // Each analytics distribution is tied to the header's document number and
                        // given DOCTYPE 0, replacing whatever the input carried.
                        anaDis.DOCNMBR = ivTransaction.taIVTransactionHeaderInsert.IVDOCNBR;
                        anaDis.DOCTYPE = 0;
                    }
                }
                // Raised once per document while the batch is being built, before anything is
                // sent. The document number is reported untrimmed.
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs
                {
                    DocumentProperties = new List<EconnectDocument>
                    {
                        new EconnectDocument
                        {
                            DocumentID = ivTransaction.taIVTransactionHeaderInsert.IVDOCNBR,
                            DocumentType = 0
                        }
                    }
                });
                return ivTransaction;
            }
            catch (Exception rb)
            {
                Logger.WriteLineException(rb, nameof(CreateIVTransactionType));
                throw;
            }
        }

        /// <summary>
        ///     Sends records an array of records to econnect for further processing in
        ///     Dynamics GP.
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="ivTransactionTypes"></param>
        public virtual void EconnectProcessor(IConnection connClass, IVInventoryTransactionType[] ivTransactionTypes)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod()!.Name}, {MethodBase.GetCurrentMethod()!.DeclaringType}");
            try
            {
                Econnect econnect = new()
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(EvtaNex.Authentication.Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = EvtaNex.Authentication.Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
                try
                {
                    eConnectType eConnect = new();
                    // Sized from the input so the loop fills every slot; three inputs fill indexes
                    // 0, 1 and 2. A null array throws here. An empty one produces an empty batch
                    // that is still submitted.
                    eConnect.IVInventoryTransactionType = new IVInventoryTransactionType[ivTransactionTypes.Length];
                    var counter = 0;
                    foreach (var gLIvInventoryTx in ivTransactionTypes)
                    {
                        eConnect.IVInventoryTransactionType[counter] = CreateIVTransactionType(gLIvInventoryTx);
                        counter++;
                    }
                    econnect.EconnectObject = eConnect;
                    econnect.Serializer = new XmlSerializer(eConnect.GetType());
                    econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                    // All documents go in one call. If it throws, no DocumentSuccess event is
                    // raised for any of them.
                    Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
                    // Success is reported only after the whole batch returns, once per input and
                    // in input order.
                    foreach (var gLIvInventoryTx in ivTransactionTypes)
                    {
                        // The sender is the caller's input object, not this instance, and the
                        // document number comes from the input rather than the rebuilt copy. A
                        // subscriber that throws stops the remaining notifications. Its exception
                        // is logged and rethrown even though eConnect has already processed the
                        // batch.
                        DocumentSuccess?.Invoke(gLIvInventoryTx, new EconnectDocumentArgs
                        {
                            DocumentProperties = new List<EconnectDocument>
                            {
                                new EconnectDocument
                                {
                                    DocumentID = gLIvInventoryTx.taIVTransactionHeaderInsert.IVDOCNBR,
                                    DocumentType = 0
                                }
                            }
                        });
                    }
                }
                catch (EconnectException ni)
                {
                    // Logged here and rethrown to the outer handler, which logs it a second time.
                    Logger.WriteLineException(ni, nameof(EconnectProcessor));
                    throw;
                }
                catch (Exception nj)
                {
                    Logger.WriteLineException(nj, nameof(EconnectProcessor));
                    throw;
                }
            }
            catch (Exception nk)
            {
                Logger.WriteLineException(nk, nameof(EconnectProcessor));
                throw;
            }
        }
        #endregion
        #region Common
        /// <summary>
        ///     Returns string of visible and public properties
        /// </summary>
        /// <remarks>20200105.1002</remarks>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;

        /// <summary>
        /// Nothing is released. The flag only turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed == true)
                return;


            _disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~InventoryTransactions()
        {
            Dispose(false);
        }
        #endregion
    }
}
