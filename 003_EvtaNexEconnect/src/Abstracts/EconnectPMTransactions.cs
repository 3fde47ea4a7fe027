/*
 * Prepares Dynamics GP eConnect payables (PM) transaction documents and submits them through
 * eConnect, either one call per document or one call for a whole batch. A public EconnectProcessor
 * overload first stores the connection settings in the instance's Econnect object.
 * CreatePMTransactionType then uses that connection to draw a voucher number, copies the document,
 * and stamps the header's vendor, voucher and document type onto its child items. For several
 * documents, CreateEconnectData fills the eConnectType array and either sends each document at
 * once or leaves the filled array for a single EconnectCoreCall. AddBusinessLogic separately
 * inserts arbitrary objects into an XDocument after the child element whose voucher number
 * matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Data;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Econnect.Models;
using EvtaNex.Shared;
using System.Xml.Linq;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.Econnect.Abstracts
{
    /// <summary>
    /// Class is specifically tied to Transactions
    /// </summary>
    public class EconnectPMTransactions : IDisposable
    {
        /// <summary>
        /// Fired when a document has been prepared for processing
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;

        public event EventHandler<EconnectDocumentArgs> DocumentSuccess;

        private const int MaxDocumentsPerBatch = 500;

        /// <summary>
        /// Static, so constructing any instance with the debug flag changes the value seen by every
        /// instance.
        /// </summary>
        private static bool _debug;

        private static Connection _connection;

        [Description("Econnect Connection string.  Must used authentication with SSPI.")]
        private static System.Security.SecureString _econnectConnectionString;

        /// <summary>
        /// Static and shared: each constructor replaces it, and disposing any instance sets it to
        /// null for all of them.
        /// </summary>
        private static XmlSerializer _serializer;

        [Description("Our econnect class for holding processing properties.")]
        private Econnect _econnectPmTransaction = null;
        /// <summary>
        /// Owned by this instance and disposed in Dispose(true); it supplies the voucher numbers
        /// drawn in CreatePMTransactionType.
        /// </summary>
        private Microsoft.Dynamics.GP.eConnect.GetNextDocNumbers nextAvailableDocumentNumbers = new Microsoft.Dynamics.GP.eConnect.GetNextDocNumbers();
        /// <summary>
        /// In batch mode this holds the incoming documents, not the prepared copies that
        /// CreatePMTransactionType returns. CreateEconnectData replaces it with a new list before
        /// the loop and again before each document in single mode.
        /// </summary>
        [Description("Holds the records for processing.  If not in batch mode, cleared on each transactions document.")]
        private List<PMTransactionType> _pmTransactions;

        /// <summary>
        /// Serves both as the property name read from each inserted object and as the element name
        /// looked up under each child node.
        /// </summary>
        [Description("Used by AddToEconnectXML to find Parent node.")]
        private readonly string _controlAccountHeader = "VCHNUMWK";

        private bool _disposedValue;

        public EconnectPMTransactions()
        {
            // Serializes the top-level eConnectType; EconnectCoreCall and EconnectProcessor build
            // their own serializers instead of using this one.
            _serializer = new XmlSerializer(typeof(eConnectType));
        }

        public EconnectPMTransactions(bool debug) : this()
        {
            _debug = debug;
        }

        /// <summary>
        /// Creates the overall econnect document for later processing
        /// </summary>
        protected virtual PMTransactionType CreatePMTransactionType(PMTransactionType pmTrxType)
        {
            Logger.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The result and its child objects are the working copy; the rest of the method
                // edits those, apart from the voucher assignment below.
                var newPmTransactionType = Data.Common.CopyTo(pmTrxType, new PMTransactionType(), true);

                // Draws and increments the next PM voucher number on every call, even when the
                // document already carries one, so a number is used up for each document prepared.
                var docNumbers = nextAvailableDocumentNumbers.GetPMNextVoucherNumber(IncrementDecrement.Increment, _econnectPmTransaction.EconnectConnString);

                // The drawn number is written to the incoming pmTrxType header, not to the copy
                // made above, and only when that header has no voucher number.
                if (string.IsNullOrEmpty(pmTrxType.taPMTransactionInsert.VCHNUMWK))
                {
                    pmTrxType.taPMTransactionInsert.VCHNUMWK = docNumbers;
                }

                // The wrapper reuses the copy's child objects by reference, so the stamping below
                // changes the same items held by newPmTransactionType.
                var tmpPmTransactionType = new PMTransactionType
                {
                    taCreateVendorAddress_Items = newPmTransactionType.taCreateVendorAddress_Items,
                    taMdaUpdate_Items = newPmTransactionType.taMdaUpdate_Items,
                    taAnalyticsDistribution_Items = newPmTransactionType.taAnalyticsDistribution_Items,
                    taPMDistribution_Items = newPmTransactionType.taPMDistribution_Items,
                    taPMTransactionInsert = newPmTransactionType.taPMTransactionInsert,
                    taPMTransactionTaxInsert_Items = newPmTransactionType.taPMTransactionTaxInsert_Items,
                    taUpdateCreateVendorRcd = newPmTransactionType.taUpdateCreateVendorRcd,
                };

                // Each child block skips a null collection or record, so a document without that
                // section passes through untouched.
                if (tmpPmTransactionType.taUpdateCreateVendorRcd != null)
                {
                    // The vendor record is forced to the header's vendor, as are the address items
                    // below.
                    tmpPmTransactionType.taUpdateCreateVendorRcd.VENDORID = tmpPmTransactionType.taPMTransactionInsert.VENDORID;
                }
                if (tmpPmTransactionType.taCreateVendorAddress_Items != null)
                {
                    foreach (var itms in tmpPmTransactionType.taCreateVendorAddress_Items)
                    {
                        itms.VENDORID = tmpPmTransactionType.taPMTransactionInsert.VENDORID;
                    }
                }

                // Distribution lines take the header's vendor, voucher number and document type;
                // for example, a header with vendor V1, voucher 00042 and type 1 gives every line
                // those three values.
                if (tmpPmTransactionType.taPMDistribution_Items != null)
                {
                    foreach (var dis in tmpPmTransactionType.taPMDistribution_Items)
                    {
                        dis.VENDORID = tmpPmTransactionType.taPMTransactionInsert.VENDORID;
                        dis.VCHRNMBR = tmpPmTransactionType.taPMTransactionInsert.VCHNUMWK;
                        dis.DOCTYPE = tmpPmTransactionType.taPMTransactionInsert.DOCTYPE;
                    }
                }

                if (tmpPmTransactionType.taPMTransactionTaxInsert_Items != null)
                {
                    foreach (var tax in tmpPmTransactionType.taPMTransactionTaxInsert_Items)
                    {
                        tax.VENDORID = tmpPmTransactionType.taPMTransactionInsert.VENDORID;
                        tax.VCHRNMBR = tmpPmTransactionType.taPMTransactionInsert.VCHNUMWK;
                        tax.DOCTYPE = tmpPmTransactionType.taPMTransactionInsert.DOCTYPE;
                    }
                }

                // Analytics lines are keyed by the header's document number (DOCNUMBR) and type,
                // not by the voucher number used for distributions and taxes.
                if (tmpPmTransactionType.taAnalyticsDistribution_Items != null)
                {
                    foreach (var ana in tmpPmTransactionType.taAnalyticsDistribution_Items)
                    {
                        ana.DOCNMBR = tmpPmTransactionType.taPMTransactionInsert.DOCNUMBR;
                        ana.DOCTYPE = tmpPmTransactionType.taPMTransactionInsert.DOCTYPE;
                    }
                }
                // Subscribers get one entry carrying the header's document number and type, raised
                // before the document is sent.
                DocumentInProcess?.Invoke(this, 
                    new EconnectDocumentArgs
                    {
                        DocumentProperties =
                            new List<EconnectDocument>
                            {
                                new EconnectDocument
                                {
                                    DocumentID = tmpPmTransactionType.taPMTransactionInsert.DOCNUMBR,
                                    DocumentType = tmpPmTransactionType.taPMTransactionInsert.DOCTYPE
                                }
                            }
                    });

                return tmpPmTransactionType;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                // A bare throw keeps the original stack trace after logging; every method here
                // uses the same log-and-rethrow pattern.
                throw;
            }
        }

        /// <summary>
        /// Takes the pm transactions and appends them to the econnect class variable
        /// </summary>
        protected virtual IList<Exception> CreateEconnectData(IEnumerable<PMTransactionType> pmTrxTypes, bool batchMode, bool reportAllErrors, eConnectType econnObj)
        {
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var counts = 0;
                IList<Exception> errs = new List<Exception>();
                // Created here so that UpdateListOfDocumentsForBatch has a list to add to; that
                // method throws if called before this point.
                _pmTransactions = new List<PMTransactionType>();

                foreach (var pmTrx in pmTrxTypes)
                {
                    if (!batchMode)
                    {
                        _pmTransactions = new List<PMTransactionType>();
                    }
                    // Batch mode fills one slot per document, so three documents land in slots 0,
                    // 1 and 2 and the caller must size the array to the document count. Single
                    // mode overwrites slot 0 each time and sends it immediately.
                    econnObj.PMTransactionType[batchMode ? counts : 0] = CreatePMTransactionType(pmTrx);

                    if (!batchMode)
                    {
                        try
                        {
                            //A single document is executed one at a time
                            EconnectCoreCall(econnObj, _pmTransactions);
                        }
                        catch (EconnectException ex)
                        {
                            Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                            // Only EconnectException is collected. With reportAllErrors the loop
                            // goes on to the next document; otherwise the first failure stops the
                            // loop, and documents already sent stay sent.
                            if (reportAllErrors)
                            {
                                errs.Add(ex);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    else
                    {
                        // Records the original input, not the prepared copy stored in the array.
                        UpdateListOfDocumentsForBatch(pmTrx);
                    }

                    counts++;
                }
                // Only single mode adds errors, so in batch mode this list is always empty.
                return errs;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Pushes an object onto the XDocument so that business logic can be applied.
        /// </summary>
        public virtual XmlDocument AddBusinessLogic<T>(XDocument xDoc, string parentNode, string childNode, IEnumerable<T> dests = null)
        {
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The XDocument passed in is changed in place; the returned XmlDocument is a
                // separate copy of its root.
                return AddToEconnectXml(xDoc, parentNode, childNode, dests);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The central calling that shoots off individual calls to the econnect processor.
        /// </summary>
        private void EconnectCoreCall(eConnectType econnectObject, List<PMTransactionType> pmTrxType)
        {
            Logger.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The secure copy is kept in a static field that nothing in this class reads
                // again.
                _econnectConnectionString = Security.ConvertToSecureString(_econnectPmTransaction.EconnectConnString);

                _econnectPmTransaction.EconnectObject = econnectObject;
                // The serializer is built for the object's runtime type and the result is
                // serialized into the Econnect object's XmlDocument before processing.
                _econnectPmTransaction.Serializer = new XmlSerializer(econnectObject.GetType());
                _econnectPmTransaction.XmlDocument = EconnClassHelper.SerializeObject(_econnectPmTransaction.XmlTempFile, _econnectPmTransaction.EconnectObject, _econnectPmTransaction.Serializer);

                // Sends the serialized document as a record-create transaction; the debug flag and
                // output path go to Econnect.EconnectProcess.
                Econnect.EconnectProcess(_econnectPmTransaction, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Sends exactly one document. The new Econnect settings are also stored in
        /// _econnectPmTransaction, whose connection CreatePMTransactionType uses to draw the
        /// voucher number, so the assignment must happen before the try block.
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, PMTransactionType pmTrxType)
        {
            // The settings are also kept in _econnectPmTransaction, whose connection
            // CreatePMTransactionType uses to draw the voucher number.
            var econnClassVariable = _econnectPmTransaction =
                new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };

            try
            {
                var eConnectObject = new eConnectType();
                // A one-slot array: the single prepared document fills slot 0.
                eConnectObject.PMTransactionType = new PMTransactionType[1];

                eConnectObject.PMTransactionType[0] = CreatePMTransactionType(pmTrxType);

                econnClassVariable.EconnectObject = eConnectObject;
                econnClassVariable.Serializer = new XmlSerializer(eConnectObject.GetType());

                // Same serialize-then-process sequence as EconnectCoreCall, but without the
                // secure-string step.
                econnClassVariable.XmlDocument = EconnClassHelper.SerializeObject(econnClassVariable.XmlTempFile, econnClassVariable.EconnectObject, econnClassVariable.Serializer);
                Econnect.EconnectProcess(econnClassVariable, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (EconnectException ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <param name="connClass">Econnect Database Connection String using SSPI Authentication</param>
        public virtual void EconnectProcessor(IConnection connClass, IEnumerable<PMTransactionType> pmTransactionType, bool batchMode = true, bool reportAllErrors = false)
        {
            Logger.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Must be set before CreateEconnectData runs, since preparing each document reads
                // this connection.
                _econnectPmTransaction =
                    new Econnect
                    {
                        EconnectConnString = EconnClassHelper.MakeEconnConnection(Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                        ConnectionString = Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                        XmlTempFile = string.Empty
                    };

                try
                {
                    var eConnectObject = new eConnectType();

                    // The sequence is enumerated here by Count() and again by the loop in
                    // CreateEconnectData, so it must yield the same items both times; single mode
                    // needs only one slot because each document reuses slot 0.
                    eConnectObject.PMTransactionType = new PMTransactionType[batchMode ? pmTransactionType.Count() : 1];
                    var errs = CreateEconnectData(pmTransactionType, batchMode, reportAllErrors, eConnectObject);

                    // In batch mode nothing has been sent yet, so this one call submits every
                    // prepared document together. In single mode with no errors, every document
                    // was already sent inside the loop.
                    if (batchMode && errs.Count() == 0)
                    {
                        EconnectCoreCall(eConnectObject, _pmTransactions);
                    }
                    else if (errs.Count() != 0)
                    {
                        // Reached only in single mode with reportAllErrors set; the message is
                        // formatted with the number of failed documents and the individual
                        // exceptions are the inner exceptions.
                        throw new AggregateException(string.Format(Descriptor.Messages.ExceptionEconnectExceptions, errs.Count()) ?? "", errs);
                    }
                }
                catch (EconnectException ex)
                {
                    Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                    throw;
                }
            }
            catch (Exception ex)
            {
                // The inner catches already log, so a failure is logged again here at each level
                // it passes through.
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// Adds a new document to a list of PM transactions.  Is used for batches of PM documents.
        /// </summary>
        public virtual void UpdateListOfDocumentsForBatch(PMTransactionType pmTrxType)
        {
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Throws a NullReferenceException if no list exists yet, which is the case before
                // CreateEconnectData has run on this instance.
                _pmTransactions.Add(pmTrxType);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Jams anything into an Econnect file
        /// </summary>
        private XmlDocument AddToEconnectXml<T>(XDocument xDoc, string parentNode, string childNode, IEnumerable<T> dests)
        {
            Logger.WriteLine($@"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // With null dests the document is returned unchanged, only converted to an
                // XmlDocument.
                if (dests != null)
                {
                    XDocument tmpDoc = new XDocument(new XElement(typeof(T).Name, string.Empty));
                    foreach (T destination in dests)
                    {
                        // The element name comes from each object's runtime type, which may differ
                        // from T, and each public property becomes a child element holding its
                        // value.
                        XElement destinationTemplate = new XElement(destination.GetType().Name, string.Empty);

                        string controlID = string.Empty;

                        foreach (var property in destination.GetType().GetProperties())
                        {
                            if (property.Name == _controlAccountHeader)
                            {
                                // Calls ToString on the property value, so a null VCHNUMWK throws.
                                // An object without that property keeps an empty controlID, which
                                // matches only a child whose VCHNUMWK is blank.
                                controlID = property.GetValue(destination).ToString();
                            }
                            destinationTemplate.Add(new XElement(property.Name, property.GetValue(destination)));
                        }

                        // Matching ignores surrounding spaces and letter case, so " v100 " finds a
                        // child with V100. The new element goes right after the first match; no
                        // match, or a child lacking a VCHNUMWK element, throws a
                        // NullReferenceException.
                        xDoc.Root.Elements(parentNode)
                            .Elements(childNode)
                            .Where(r => r.Element(_controlAccountHeader).Value.Trim().ToUpper() == controlID.Trim().ToUpper())
                            .FirstOrDefault()
                            .AddAfterSelf(destinationTemplate);
                    }
                }

                var resultingDocument = new XmlDocument();
                // Only the root element is loaded, so any XML declaration on xDoc is not carried
                // into the result.
                resultingDocument.LoadXml(xDoc.Root.ToString());

                return resultingDocument;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeated calls do nothing after the first one.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposedValue)
                return;

            if (disposing)
            {
                // Only the explicit Dispose path releases the voucher-number helper and clears the
                // shared static serializer.
                _serializer = null;
                nextAvailableDocumentNumbers?.Dispose();
            }

            _disposedValue = true;
        }

        ~EconnectPMTransactions()
        {
            // The finalizer path touches no other objects and only marks the instance disposed.
            Dispose(false);
        }
    }
}
