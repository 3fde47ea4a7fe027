/*
 * Builds eConnect bank transaction documents for Dynamics GP and submits them to the database as
 * one batch. EconnectProcessor turns each input through CreateBRTransactionType, which copies it
 * and pushes header values down into its distribution rows, then serializes the whole set and
 * calls Econnect.EconnectProcess. DocumentInProcess fires once per transaction while it is
 * prepared. DocumentSuccess fires once per input, and only after the whole batch has been
 * processed without an exception. The serializer and debug flag are static, so they are shared by
 * every instance; any instance's Dispose clears the shared serializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Common;
using Descriptor = EvtaNex.Common.Descriptor;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Abstracts
{
    /// <summary>
    /// This is the main class for eConnect bank transactions 
    /// processing for Microsoft Dynamics GP, included processors,  creators, disposing, etc.
    /// </summary>
    public abstract class EconnectBankTransaction : IDisposable
    {
        #region members
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;
        public event EventHandler<EconnectDocumentArgs> DocumentSuccess;

        const int timeOut = 500;
        /// <summary>
        /// An eConnect document-number helper owned by each instance and released in Dispose(true).
        /// </summary>
        readonly GetNextDocNumbers docCreator = new GetNextDocNumbers();

        private static bool debug = false;
        private static Connection connClass;
        private static System.Security.SecureString connectionString;
        /// <summary>
        /// Static, so every constructor call replaces this instance shared by all objects.
        /// </summary>
        private static XmlSerializer ser;
        private bool disposed = false;
        #endregion

        #region constructors
        public EconnectBankTransaction()
        {
            ser = new XmlSerializer(typeof(eConnectType));
        }

        /// <summary>
        /// Sets the static debug flag, which changes it for all instances, not just this one.
        /// </summary>
        public EconnectBankTransaction(bool debug) : this()
        {
            EconnectBankTransaction.debug = debug;
        }
        #endregion

        /// <summary>
        /// Returns a new BRBankTransactionType assembled from a copy of the input. Any failure is
        /// logged and rethrown.
        /// </summary>
        protected virtual BRBankTransactionType CreateBRTransactionType(BRBankTransactionType brTrxType)
        {
            Logger.WriteLine($"{Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                //If required perform the data copy operation 
                var copiedObject = Data.Common.CopyTo(brTrxType, new BRBankTransactionType(), true, null);
                //Set Option property for each distribution to the header's Option
                BRBankTransactionType objBrTrxType = new BRBankTransactionType
                {
                    taBRBankTransactionHeader = copiedObject.taBRBankTransactionHeader,
                    taBRBankTransactionDist_Items = copiedObject.taBRBankTransactionDist_Items,
                    taAnalyticsDistribution_Items = copiedObject.taAnalyticsDistribution_Items
                };
                // Every bank distribution takes the header's Option, so the rows always match the
                // header even if the input rows differ.
                if (objBrTrxType.taBRBankTransactionDist_Items != null)
                {
                    foreach (taBRBankTransactionDist_ItemsTaBRBankTransactionDist dist in objBrTrxType.taBRBankTransactionDist_Items)
                    {
                        dist.Option = objBrTrxType.taBRBankTransactionHeader.Option;
                    }
                }
                // Each analytics row is tied to its header by taking the header's CMTrxNum and
                // CMTrxType as its document number and type.
                if (objBrTrxType.taAnalyticsDistribution_Items != null)
                {
                    foreach (taAnalyticsDistribution_ItemsTaAnalyticsDistribution dist in objBrTrxType.taAnalyticsDistribution_Items)
                    {
                        dist.DOCNMBR = objBrTrxType.taBRBankTransactionHeader.CMTrxNum;
                        dist.DOCTYPE = objBrTrxType.taBRBankTransactionHeader.CMTrxType;
                    }
                }
                //ProcessEvents
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs
                {
                    DocumentProperties = new List<EconnectDocument>() {
                       new EconnectDocument{DocumentID = objBrTrxType.taBRBankTransactionHeader.CMTrxNum,
                       DocumentType = objBrTrxType.taBRBankTransactionHeader.CMTrxType }
                    }
                });

                return objBrTrxType;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CreateBRTransactionType));
                throw;
            }
        }

        /// <summary>
        /// Executes eConnect passed in param for creating given distribution transaction
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="bmBankTrxTypes">Bank transactions to create in one batch</param>
        public virtual void EconnectProcessor(IConnection connClass, BRBankTransactionType[] bmBankTrxTypes)
        {
            Logger.WriteLine($"{Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                Econnect c = new Econnect();
                c.EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database);
                c.ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString);
                c.XmlTempFile = String.Empty;
                try
                {
                    eConnectType mdoc = new eConnectType();
                    // The output array has one slot per input, filled in the same order. A null
                    // input array throws at Length.
                    mdoc.BRBankTransactionType = new BRBankTransactionType[bmBankTrxTypes.Length];
                    var pos = 0;
                    foreach (BRBankTransactionType brTrxType in bmBankTrxTypes)
                    {
                        mdoc.BRBankTransactionType[pos] = CreateBRTransactionType(brTrxType);
                        pos++;
                    }
                    //assign destination object before serialize
                    c.EconnectObject = mdoc;
                    //assign Serializer before serialize
                    c.Serializer = new XmlSerializer(mdoc.GetType());
                    //serialize the object
                    c.XmlDocument = EconnClassHelper.SerializeObject(c.XmlTempFile, c.EconnectObject, c.Serializer);
                    // Runs a record-create in batch mode, passing Logger.Debug and a fixed debug
                    // file path to the eConnect call.
                    Econnect.EconnectProcess(c, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, "c:\\temp\\econnectDebug.xml");
                    //ProcessEvents
                    foreach (BRBankTransactionType taBrtytp in bmBankTrxTypes)
                    {
                        // The sender here is the original input transaction, not this object. Its
                        // CMTrxNum and CMTrxType match those copied into the submitted document.
                        DocumentSuccess?.Invoke(taBrtytp, new EconnectDocumentArgs
                        {
                            DocumentProperties = new List<EconnectDocument>() {
                        new EconnectDocument{DocumentID =  taBrtytp.taBRBankTransactionHeader.CMTrxNum,
                        DocumentType =  taBrtytp.taBRBankTransactionHeader.CMTrxType }
                         }
                        });
                    }
                }
                catch (EconnectException ex)
                {
                    Logger.WriteLineException(ex, nameof(EconnectProcessor));
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineException(ex, nameof(EconnectProcessor));
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
        }
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        #region Dispose

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Managed cleanup runs only when
        /// disposing is true, that is, from Dispose() and not from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed) return;

            if (disposing)
            {
                ser = null;
                this.docCreator?.Dispose();
            }
            this.disposed = true;
        }

        /// <summary>
        /// Finalizer path: it only marks the object disposed and leaves the managed members alone.
        /// </summary>
        ~EconnectBankTransaction()
        {
            Dispose(false);
        }
        #endregion
    }
}
