/*
 * Builds receivables transaction documents for eConnect and submits them to it. The
 * EconnectProcessor overloads take a connection and one or more RMTransactionType values and fill
 * any empty document number from GetNextDocNumbers. They then pass each transaction through
 * CreatRMTransactionType, which rebuilds it, stamps its child rows with the header's keys and
 * sequence numbers, and raises DocumentInProcess. Finally they wrap the results in an
 * eConnectType, serialize it to XML and hand it to Econnect.EconnectProcess in batch record-create
 * mode. Document numbers must be set before CreatRMTransactionType runs, because it copies
 * DOCNUMBR into every child row.
 */
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EvtaNex.Econnect
{
    public abstract class EconnectRMTransaction : IDisposable
    {
        /// <summary>
        /// Raised once for each transaction that CreatRMTransactionType finishes building, carrying
        /// a one-item list with the trimmed document number and the RMDTYPAL document type.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;

        protected virtual RMTransactionType CreatRMTransactionType(RMTransactionType rmTrxType)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Works from a CopyTo result rather than from rmTrxType directly; the child
                // collections changed below are those held by this clone.
                var rmTransactionClone = Data.Common.CopyTo(rmTrxType, new RMTransactionType(), true, null);

                // Only the members listed here are carried over from the clone; any other member
                // of RMTransactionType keeps its default value.
                var rmTransaction = new RMTransactionType
                {
                    taRMTransaction = rmTransactionClone.taRMTransaction,
                    taAnalyticsDistribution_Items = rmTransactionClone.taAnalyticsDistribution_Items,
                    taCreateCustomerAddress_Items = rmTransactionClone.taCreateCustomerAddress_Items,
                    taMdaUpdate_Items = rmTransactionClone.taMdaUpdate_Items,
                    taRMCommissions_Items = rmTransactionClone.taRMCommissions_Items,
                    taRMDistribution_Items = rmTransactionClone.taRMDistribution_Items,
                    taRMTransactionTaxInsert_Items = rmTransactionClone.taRMTransactionTaxInsert_Items,
                    taUpdateCreateCustomerRcd = rmTransactionClone.taUpdateCreateCustomerRcd
                };

                // Each child collection is optional, so a null collection is skipped;
                // taRMTransaction itself must be non-null or the header reads below throw.
                if (rmTransaction.taCreateCustomerAddress_Items != null)
                {
                    foreach (var createCustomerAddress in rmTransaction.taCreateCustomerAddress_Items)
                    {
                        createCustomerAddress.CUSTNMBR = rmTransaction.taRMTransaction.CUSTNMBR;
                    }
                }

                if (rmTransaction.taAnalyticsDistribution_Items != null)
                {
                    foreach (var analyticsDistribution in rmTransaction.taAnalyticsDistribution_Items)
                    {
                        analyticsDistribution.DOCNMBR = rmTransaction.taRMTransaction.DOCNUMBR;
                        analyticsDistribution.DOCTYPE = rmTransaction.taRMTransaction.RMDTYPAL;
                    }
                }

                if (rmTransaction.taRMDistribution_Items != null)
                {
                    // Sequence numbers restart at zero for each collection and grow by 500, so
                    // three distribution rows get 500, 1000 and 1500, overwriting any values the
                    // caller supplied.
                    var seqNumber = 0;
                    foreach (var rmDistribution in rmTransaction.taRMDistribution_Items)
                    {
                        seqNumber += 500;
                        rmDistribution.SEQNUMBR = seqNumber;
                        rmDistribution.CUSTNMBR = rmTransaction.taRMTransaction.CUSTNMBR;
                        rmDistribution.DOCNUMBR = rmTransaction.taRMTransaction.DOCNUMBR;
                        rmDistribution.RMDTYPAL = rmTransaction.taRMTransaction.RMDTYPAL;
                    }
                }

                if (rmTransaction.taRMCommissions_Items != null)
                {
                    var seqNumber = 0;
                    foreach (var rmCommission in rmTransaction.taRMCommissions_Items)
                    {
                        seqNumber += 500;
                        rmCommission.SEQNUMBR = seqNumber;
                        rmCommission.CUSTNMBR = rmTransaction.taRMTransaction.CUSTNMBR;
                        rmCommission.DOCNUMBR = rmTransaction.taRMTransaction.DOCNUMBR;
                        rmCommission.RMDTYPAL = rmTransaction.taRMTransaction.RMDTYPAL;
                        // A commission row keeps its own salesperson, and only a null or empty
                        // SLPRSNID falls back to the header's salesperson.
                        if (string.IsNullOrEmpty(rmCommission.SLPRSNID)) rmCommission.SLPRSNID = rmTransaction.taRMTransaction.SLPRSNID;
                    }
                }

                if (rmTransaction.taRMTransactionTaxInsert_Items != null)
                {
                    var seqNumber = 0;
                    foreach (var rmTrxTaxInsert in rmTransaction.taRMTransactionTaxInsert_Items)
                    {
                        seqNumber += 500;
                        rmTrxTaxInsert.SEQNUMBR = seqNumber;
                        rmTrxTaxInsert.CUSTNMBR = rmTransaction.taRMTransaction.CUSTNMBR;
                        rmTrxTaxInsert.DOCNUMBR = rmTransaction.taRMTransaction.DOCNUMBR;
                        rmTrxTaxInsert.RMDTYPAL = rmTransaction.taRMTransaction.RMDTYPAL;
                    }
                }

                // The event fires after all rows are stamped and before the transaction is
                // returned. Trim needs a non-null DOCNUMBR, which the EconnectProcessor overloads
                // try to ensure by filling empty numbers first.
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs{DocumentProperties = new List<EconnectDocument>(){new EconnectDocument{DocumentID = rmTransaction.taRMTransaction.DOCNUMBR.Trim(),DocumentType = rmTransaction.taRMTransaction.RMDTYPAL}}});
                return rmTransaction;
            }
            catch (Exception ex)
            {
                // Logs under this method's name, and the bare throw keeps the original stack trace
                // for the caller.
                Logger.WriteLineException(ex, nameof(CreatRMTransactionType));
                throw;
            }
        }

        /// <summary>
        /// Submits one transaction in its own eConnect call; a failure is logged and rethrown, so
        /// nothing is swallowed.
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, RMTransactionType rmTrxType)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The secured connection string is turned into plain text twice: once as the raw
                // ConnectionString and once through MakeEconnConnection with the database name for
                // the eConnect connection.
                var econnClass = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
                try
                {
                    // RMDTYPAL is mapped to RMPaymentType so the next-number lookup draws from the
                    // numbering series for that document type.
                    var paymentMethod = Shared.Common.ToEnumValue<RMPaymentType, short>(rmTrxType.taRMTransaction.RMDTYPAL);

                    // A number is requested only when DOCNUMBR is null or empty. The assignment
                    // changes the caller's rmTrxType, so the caller sees the generated number
                    // afterwards.
                    if (string.IsNullOrEmpty(rmTrxType.taRMTransaction.DOCNUMBR))
                        rmTrxType.taRMTransaction.DOCNUMBR = _getNextDocNumbers.GetNextRMNumber(IncrementDecrement.Increment, paymentMethod, econnClass.EconnectConnString);

                    var eConnectType = new eConnectType { RMTransactionType = new RMTransactionType[1] };

                    // The header update above has to come first, because CreatRMTransactionType
                    // copies DOCNUMBR into every child row and into the event arguments.
                    eConnectType.RMTransactionType[0] = CreatRMTransactionType(rmTrxType);
                    econnClass.EconnectObject = eConnectType;
                    econnClass.Serializer = new XmlSerializer(eConnectType.GetType());
                    // Serialization uses the whole eConnectType with an XmlSerializer built for
                    // its runtime type, and the result is stored on econnClass for
                    // EconnectProcess.
                    econnClass.XmlDocument = EconnClassHelper.SerializeObject(econnClass.XmlTempFile, econnClass.EconnectObject, econnClass.Serializer);

                    Econnect.EconnectProcess(econnClass, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                        Logger.Debug, TextTables.ResultText17);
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

        /// <summary>
        /// Sends every transaction in the array through a single eConnect call inside one
        /// eConnectType. A null array throws. An empty array serializes and submits an envelope
        /// with no transactions.
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, RMTransactionType[] rmTrxTypes)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var econnClass = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
                try
                {
                    var eConnectType = new eConnectType { RMTransactionType = new RMTransactionType[rmTrxTypes.Length] };

                    var i = 0;
                    foreach (var rmTrxType in rmTrxTypes)
                    {
                        // Numbers are fetched one transaction at a time inside the loop, so each
                        // transaction with an empty DOCNUMBR takes its own incremented number in
                        // array order.
                        var paymentMethod = Shared.Common.ToEnumValue<RMPaymentType, short>(rmTrxType.taRMTransaction.RMDTYPAL);

                        if (string.IsNullOrEmpty(rmTrxType.taRMTransaction.DOCNUMBR))
                            rmTrxType.taRMTransaction.DOCNUMBR =
                                _getNextDocNumbers.GetNextRMNumber(
                                    IncrementDecrement.Increment,
                                    paymentMethod,
                                    econnClass.EconnectConnString);

                        // i keeps the output slot aligned with the input position, so the
                        // submitted order matches rmTrxTypes.
                        eConnectType.RMTransactionType[i] = CreatRMTransactionType(rmTrxType);
                        i++;
                    }
                    econnClass.EconnectObject = eConnectType;
                    econnClass.Serializer = new XmlSerializer(eConnectType.GetType());
                    econnClass.XmlDocument = EconnClassHelper.SerializeObject(econnClass.XmlTempFile, econnClass.EconnectObject, econnClass.Serializer);
                    Econnect.EconnectProcess(econnClass, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                        Logger.Debug, @"c:\temp\econnectDebug.xml");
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
        /// <summary>
        /// Overload for the concrete Connection type; it casts to IConnection and forwards to the
        /// single-transaction overload, adding its own log entries.
        /// </summary>
        public virtual void EconnectProcessor(Connection connClass, RMTransactionType rmTrxType)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EconnectProcessor((IConnection)connClass, rmTrxType);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
        }

        #region - Static fields of the class EconnectRMTransaction -

        private static bool _initialized;

        private static Connection _connClassStatic;

        private static SecureString _connectionStringStatic;
        #endregion - Static fields of the class EconnectRMTransaction -

        #region - Fields of the class EconnectRMTransaction instance -

        /// <summary>
        /// Each instance owns one next-number helper, which Dispose releases, so an instance should
        /// not be used after disposal.
        /// </summary>
        private GetNextDocNumbers _getNextDocNumbers = new GetNextDocNumbers();

        private static XmlSerializer _xmlSerializer;

        #endregion - Fields of the class EconnectRMTransaction instance -

        #region - Fields of the container class instance -

        private const int Increment = 500;
        #endregion - Fields of the container class instance -
        /// <summary>
        /// Builds the text from the instance's properties through the shared helper instead of
        /// returning the type name.
        /// </summary>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        #region - IDisposable implementation -

        private bool _disposedValue;

        /// <summary>
        /// Standard dispose pattern: it does the managed cleanup and suppresses finalization.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls harmless; cleanup runs only on the first
            // call.
            if (_disposedValue) return;

            // Managed resources are released only when called from Dispose, not with disposing
            // false.
            if (disposing)
            {
                _getNextDocNumbers.Dispose();
                _xmlSerializer = null;
            }
            _disposedValue = true;
        }
        #endregion - IDisposable implementation -

    }
}
