/*
 * Builds eConnect vendor master and vendor address documents from caller-supplied models,
 * serializes them to XML and submits them through Econnect.EconnectProcess as record-create
 * requests. The single-document EconnectProcessor overloads wrap one result of CreatePMVendorType
 * or CreatePMVendorAddressType in an eConnectType and submit it with their own local Econnect
 * settings object. The batch overload sets the shared _econnect field and then hands off to
 * CreateEconnectData. That method fills the eConnectType array, collects applied payment records
 * into _apAppliedPms, and calls EconnectCoreCall either per vendor or, back in the caller, once
 * for the whole batch. EconnectCoreCall serializes the document, inserts each applied record after
 * its vendor's record and submits it, so _econnect must be set before it runs.
 */
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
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
	/// <summary>
	/// Abstract base whose document-building and processing methods are virtual, so a subclass can
	/// replace any step while keeping the serialize-then-submit flow.
	/// </summary>
	public abstract class EconnectVendorMaster : IDisposable
    {
        /// <summary>
        /// Raised from CreatePMVendorType and CreatePMVendorAddressType after each document object
        /// is assembled and before it is submitted, so a listener sees the ID even if submission
        /// later fails.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;    //We will fire this evemt to update calling class that a specific document is being processed.
        
        #region Privates--------------------

        private const int LineIncrement = 500;  //We use the line itemsequenec to uniquily identify a detail line for distributions.

        private static bool DistributionsEditable;

        private static Connection _deConnect;

        [Description("Econnect Connection string.  Must used authentication with SSPI.")]
        private static System.Security.SecureString EconnConnectionString;
        
        private GetNextDocNumbers _getNextDocNums;

        private static XmlSerializer _serializer;

        [Description("Our econnect class for holding processing properties.")]
        private Econnect _econnect;

        /// <summary>
        /// Recreated at the start of every CreateEconnectData call. In batch mode it accumulates
        /// every vendor's applieds and is passed to EconnectCoreCall once; otherwise it holds only
        /// the current vendor's.
        /// </summary>
        [Description("Holds the applieds for the payment documents.  If not in batch mode, cleared on each payment document.")]
        private List<twoEconnectPMApply> _apAppliedPms;

        [Description("Used by AddToEconnectXML to find Parent node.")]
        private readonly string _identifier = "VENDORID";

        /// <summary>
        /// Set by Dispose(bool) so a second dispose call returns immediately.
        /// </summary>
        private bool _disposed;
        #endregion


        #region Methods---------------------
        //This is the worker method for processing a singles vendor master payment type
        protected virtual PMVendorMasterType CreatePMVendorType(PMVendorMasterType pmVendorMasterType)
        {
            // Start-of-method trace line built from the reflected method and declaring type names.
            Logger.WriteLine(String.Format(TextTables.ResultText18, Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod()!.Name, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType));
            try
            {
                // The fields below are read from the CopyTo result rather than from the argument.
                var pmType = pmVendorMasterType.CopyTo(new PMVendorMasterType(), true);

                // Only these four sections are carried into the returned object; any other section
                // of the input is left out of the document that gets serialized.
                PMVendorMasterType tmpClass = new()
                {
                    taUpdateCreateVendorRcd = pmType.taUpdateCreateVendorRcd,
                    taCreateVendorAddress_Items = pmType.taCreateVendorAddress_Items,
                    taCreateInternetAddresses_Items = pmType.taCreateInternetAddresses_Items,
                    taUpdateCreatePAVendorRcd = pmType.taUpdateCreatePAVendorRcd
                };

                if (tmpClass.taCreateVendorAddress_Items != null)
                {
                    int i = 0;

                    // Every address row is stamped with the vendor record's VENDORID so child rows
                    // match their parent. This requires taUpdateCreateVendorRcd to be set;
                    // otherwise the access throws and the catch below logs and rethrows.
                    foreach (taCreateVendorAddress_ItemsTaCreateVendorAddress vad in tmpClass.taCreateVendorAddress_Items)
                    {
                        i += LineIncrement;

                        vad.VENDORID = tmpClass.taUpdateCreateVendorRcd.VENDORID;
                    }
                }

                if (tmpClass.taCreateInternetAddresses_Items != null)
                {
                    // Internet address rows are tied to the vendor master by VENDORID with
                    // Master_Type set to the Vendor enum name, as opposed to the VendorAddress
                    // type used for address-level rows.
                    foreach (taCreateInternetAddresses_ItemsTaCreateInternetAddresses iat in tmpClass.taCreateInternetAddresses_Items)
                    {
                        iat.Master_ID = tmpClass.taUpdateCreateVendorRcd.VENDORID;
                        iat.Master_Type = TransactionType.Vendor.ToString();
                    }
                }

                // The PA vendor record is optional and only gets the vendor ID when present.
                if (tmpClass.taUpdateCreatePAVendorRcd != null)
                    tmpClass.taUpdateCreatePAVendorRcd.VENDORID = tmpClass.taUpdateCreateVendorRcd.VENDORID;

                //Let's see if we need to update the dosk clas with information being processd.

                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs
                {
                    DocumentProperties = new List<EconnectDocument>() { new() { DocumentID = tmpClass.taUpdateCreateVendorRcd.VENDORID.Trim() ?? "", DocumentType = (short)0 } }
                });

                // The event just above reports the trimmed VENDORID with document type 0.
                return (tmpClass);
            }
            catch (Exception ex)
            {
                // Logged with the method name and rethrown with throw, which keeps the original
                // stack trace for the caller.
                Logger.WriteLineException(ex, "CreatePMVendorType");
                throw;
            }
        }
        
        
        /// <summary>
        /// Builds an address-only document holding just the address and internet address sections.
        /// The vendor key comes from the first address row, so at least one address item is
        /// required or indexing throws.
        /// </summary>
        protected virtual PMVendorAddressType CreatePMVendorAddressType(PMVendorAddressType vendorMasterAddressType)
        {
            Logger.WriteLine(String.Format(TextTables.ResultText20, Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod()!.Name, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType));
            try
            {
                var pmVendorType = vendorMasterAddressType.CopyTo(new PMVendorAddressType(), true);

                PMVendorAddressType tmpClass = new()
                {
                    taCreateVendorAddress_Items = pmVendorType.taCreateVendorAddress_Items,
                    taCreateInternetAddresses_Items = pmVendorType.taCreateInternetAddresses_Items,
                };

                if (tmpClass.taCreateInternetAddresses_Items != null)
                {
                    foreach (taCreateInternetAddresses_ItemsTaCreateInternetAddresses iat in tmpClass.taCreateInternetAddresses_Items)
                    {
                        // Each internet address is keyed to the first address row's VENDORID and
                        // marked with the VendorAddress enum name, even when several address rows
                        // are present.
                        iat.Master_ID = tmpClass.taCreateVendorAddress_Items[0].VENDORID;
                        iat.Master_Type = TransactionType.VendorAddress.ToString();
                    }
                }
                
                //Let's see if we need to update the dosk clas with information being processd.

                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs
                {
                    DocumentProperties = new List<EconnectDocument>() {
                        new() {
                            // The reported ID combines vendor and address code, so vendor V100
                            // with address MAIN is reported as "V100 - MAIN".
                            DocumentID = tmpClass.taCreateVendorAddress_Items[0].VENDORID.Trim() + " - " + tmpClass.taCreateVendorAddress_Items[0].ADRSCODE.Trim(),
                            DocumentType = (short)0
                        }
                    }
                });

                return (tmpClass);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreatePMVendorAddressType");
                throw;
            }
        }
        
        
        /// <summary>
        /// Submits one vendor master using a local Econnect object, so the shared _econnect and
        /// _apAppliedPms used by the batch path are left untouched and no applied records are
        /// added.
        /// </summary>
        public virtual void EconnectProcessor(Connection connClass, PMVendorMasterType vendorMasterType)
        {
            //Setup the static connection properties.

            Econnect localDeconnect = new()
            {
                EconnectConnString = connClass.SecuredConnectionString.ConvertToUnsecureString().MakeEconnConnection(connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                XmlTempFile = string.Empty
            };

            try
            {
                //Create the new universal eConnetType object and create specifics docuemnt objects. 

                eConnectType eConnect = new()
                {
                    PMVendorMasterType = new PMVendorMasterType[1]
                };

                // The array has exactly one slot, filled with the prepared vendor document.
                eConnect.PMVendorMasterType[0] = CreatePMVendorType(vendorMasterType);

                localDeconnect.EconnectObject = eConnect;

                // The serializer is built for the runtime type of the eConnectType wrapper, which
                // is the root that gets serialized.
                localDeconnect.Serializer = new XmlSerializer(eConnect.GetType());

                // With an empty XmlTempFile the serialized form is returned as an XmlDocument,
                // which EconnectProcess reads from the settings object.
                localDeconnect.XmlDocument = EconnClassHelper.SerializeObject(localDeconnect.XmlTempFile, localDeconnect.EconnectObject, localDeconnect.Serializer);


                // Sent as a record-create in Batch processing mode; the debug output location
                // comes from Variables.FileDebug.
                Econnect.EconnectProcess(localDeconnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, Variables.FileDebug);

            }
            catch (EconnectException ex)
            {
                // eConnect failures are logged under Variables.EconnectProcessorMethod, while
                // other exceptions use the literal name below; both are rethrown.
                Logger.WriteLineException(ex, Variables.EconnectProcessorMethod);
                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "EconnectProcessor");
                throw;
            }
        }
        
        
        /// <summary>
        /// Same flow as the vendor overload, but wraps a PMVendorAddressType, and its debug output
        /// goes to a fixed path rather than Variables.FileDebug.
        /// </summary>
        public virtual void EconnectProcessor(Connection connClass, PMVendorAddressType vendorMasterAddressType)
        {
            //Setup the static connection properties.

            Econnect localDeconnect = new()
            {
                EconnectConnString = connClass.SecuredConnectionString.ConvertToUnsecureString().MakeEconnConnection(connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                XmlTempFile = string.Empty
            };

            try
            {
                //Create the new universal eConnetType object and create specifics docuemnt objects. 

                eConnectType eConnect = new()
                {
                    PMVendorAddressType = new PMVendorAddressType[1]
                };

                // The address document goes into the PMVendorAddressType array instead of
                // PMVendorMasterType.
                eConnect.PMVendorAddressType[0] = CreatePMVendorAddressType(vendorMasterAddressType);

                localDeconnect.EconnectObject = eConnect;

                localDeconnect.Serializer = new XmlSerializer(eConnect.GetType());

                localDeconnect.XmlDocument = EconnClassHelper.SerializeObject(localDeconnect.XmlTempFile, localDeconnect.EconnectObject, localDeconnect.Serializer);


                Econnect.EconnectProcess(localDeconnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, "c:\\temp\\econnectDebug.xml");

            }
            catch (EconnectException ex)
            {
                Logger.WriteLineException(ex, "EconnectProcessor");
                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "EconnectProcessor");
                throw;
            }
        }
        
        
        /// <summary>
        /// Processes many vendors with their applied payments. With batchMode true, all vendors and
        /// applieds go out in one submission after CreateEconnectData returns; with false, each
        /// vendor is submitted inside CreateEconnectData and failures are collected or thrown
        /// depending on reportAllErrors.
        /// </summary>
        public virtual void EconnectProcessor(Connection connClass, IEnumerable<PMVendorsWithApplieds> pmVendorTypes, bool batchMode = true, bool reportAllErrors = false)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod()!.Name}, {System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType}");

            // _econnect is assigned here because EconnectCoreCall reads it for every submission on
            // this path.
            try
            {
                //Setup the connection properties.

                _econnect = new Econnect
                {
                    EconnectConnString = connClass.SecuredConnectionString.ConvertToUnsecureString().MakeEconnConnection(connClass.Database),
                    ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                    XmlTempFile = string.Empty
                };

                // Array sizing follows the mode: three vendors in batch mode give length 3, filled
                // at indexes 0 to 2; otherwise length 1 is overwritten for each vendor.
                // pmVendorTypes is enumerated here and again in CreateEconnectData.
                try
                {
                    //Create the new universal eConnetType object and create specifics docuemnt objects.  If any lines are to be distributed, these will be processed in the core with emc processing.

                    eConnectType eConnect = new()
                    {
                        PMVendorMasterType = new PMVendorMasterType[batchMode ? pmVendorTypes.Count() : 1]
                    };

                    // The returned list can be non-empty only when batchMode is false and
                    // reportAllErrors is true.
                    var ecReturned = CreateEconnectData(pmVendorTypes, batchMode, reportAllErrors, eConnect, connClass.User);

                    //Process all documents in a batch.  This is where we call econnect process and pass the final document object.

                    if (batchMode)
                    {
                        // Single submission carrying every vendor plus all applieds collected
                        // across the batch.
                        EconnectCoreCall(eConnect, _apAppliedPms);
                    }
                    else
                    {
                        // Vendors that succeeded were already submitted. If 2 of 5 failed, the
                        // message is formatted with 2 and the AggregateException carries those two
                        // EconnectExceptions.
                        if (ecReturned.Count() != 0)
                        {
                            throw new AggregateException(string.Format(Messages.ExceptionEconnectExceptions, ecReturned.Count()) ?? "", ecReturned);
                        }
                    }
                }
                catch (EconnectException ex)
                {

                    // Exceptions from this inner block are logged here and then logged again by
                    // the outer catch before reaching the caller.
                    Logger.WriteLineException(ex, "EconnectProcessor");
                    throw;

                }
                catch (Exception ex)
                {
                    Logger.WriteLineException(ex, "EconnectProcessor");
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "EconnectProcessor");
                throw;
            }
        }
        
        
        /// <summary>
        /// Fills econnObj.PMVendorMasterType and _apAppliedPms from the input. When batchMode is
        /// false it also submits each vendor through EconnectCoreCall, which relies on _econnect
        /// already being set by the batch EconnectProcessor.
        /// </summary>
        public virtual List<Exception> CreateEconnectData(IEnumerable<PMVendorsWithApplieds> pmTrxTypes, bool batchMode, bool reportAllErrors, eConnectType econnObj, string userid)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod()!.Name}, {System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType}");

            try
            {
                // Slot index into the PMVendorMasterType array, used only in batch mode.
                int i = 0;
                var ecExceptions = new List<Exception>();

                // A fresh list per call, so applieds from an earlier run are not resubmitted.
                _apAppliedPms = new List<twoEconnectPMApply>();

                //Loop through each  payment in the applieds/batch.

                foreach (PMVendorsWithApplieds pmVendor in pmTrxTypes)
                {
                    if (!batchMode)
                    {
                        // In per-document mode, each vendor's submission carries only its own
                        // applied records.
                        _apAppliedPms = new List<twoEconnectPMApply>(); //We can reset per transaction.
                    }

                    //Loop through the applieds.  Each applied is applied to a transaction.

                    foreach (PMAppliedItem appliedItem in pmVendor.AppliedItems)
                    {
                        // Each applied item becomes one apply record. ApplyDate is formatted
                        // month/day/year for both APPLYDATE and GLPOSTDT, USERID comes from the
                        // connection user, and USRDEFND5 is always "TRUE".
                        _apAppliedPms.Add(new twoEconnectPMApply
                        {
                            APFRDCNM = appliedItem.AppFromDocNumber
                            , APFRDCTY = appliedItem.AppFromDocType
                            , APPLYDATE = appliedItem.ApplyDate.ToString("MM/dd/yyyy")
                            , APPTOAMT = appliedItem.AppliedAmount
                            , APTODCNM = appliedItem.AppToDocNumber
                            , APTODCTY = appliedItem.AppToDocType
                            , APTVCHNM = appliedItem.AppToVchrNumber
                            , VCHRNMBR = appliedItem.AppFromVchrNumber
                            , VENDORID = appliedItem.VendorID
                            , GLPOSTDT = appliedItem.ApplyDate.ToString("MM/dd/yyyy")
                            , USERID = userid
                            , USRDEFND5 = "TRUE"
                        });
                    }

                    //Update and sestup our econnect object with the necessary pm transactions.

                    econnObj.PMVendorMasterType[batchMode ? i : 0] = CreatePMVendorType(pmVendor.PMVendorMasterType);

                    //Process our current batch for one transaction at a time.

                    if (!batchMode)
                    {
                        try
                        {
                            // Submits the current vendor document together with the applieds
                            // gathered for it.
                            EconnectCoreCall(econnObj, _apAppliedPms);
                        }
                        catch (EconnectException ieex)
                        {
                            Logger.WriteLineException(ieex, "CreateEconnectData");

                            // With reportAllErrors the failure is recorded and the loop moves to
                            // the next vendor; otherwise the first failure stops the loop. Only
                            // EconnectException is handled here, so any other exception ends
                            // processing at once.
                            if (reportAllErrors)
                            {
                                ecExceptions.Add(ieex);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }

                    // Advances the batch slot once per vendor, whether or not its submission
                    // succeeded.
                    i += 1;
                }

                return (ecExceptions);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateEconnectData");
                throw;
            }
        }
        
        public override string ToString()
        {
            // Builds the text from the instance's properties through
            // Shared.Common.PropertiesToString.
            return Shared.Common.PropertiesToString(this);
        }
        
        
        /// <summary>
        /// For each item, builds an element named after its runtime type, with one child per public
        /// property holding that property's value. It then inserts the element directly after the
        /// first childNode under parentNode whose VENDORID equals the item's VENDORID, and returns
        /// the result as an XmlDocument.
        /// </summary>
        private XmlDocument AddToEconnectXml<T>(XDocument xDoc, string parentNode, string childNode, IEnumerable<T> dests)
        {

            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod()!.Name}, {System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType}");

    
            try
            {
                foreach (T dest in dests)
                {
                    XElement xEl = new(dest.GetType().Name, string.Empty);

                    string paymentNumber = string.Empty;

                    foreach (var propertyInfo in dest.GetType().GetProperties())
                    {
                        if (propertyInfo.Name == _identifier)
                        {
                            // Captures the item's vendor key; it stays empty if the item has no
                            // property named like _identifier.
                            paymentNumber = propertyInfo.GetValue(dest, System.Reflection.BindingFlags.Default, null, null, null).ToString();
                        }

                        xEl.Add(new XElement(propertyInfo.Name, propertyInfo.GetValue(dest, System.Reflection.BindingFlags.Default, null, null, null)));
                    }

                    // Every applied's VENDORID must match a vendor element, since a missing match
                    // leaves FirstOrDefault null and AddAfterSelf throws. Because each insert goes
                    // directly after the vendor record, two applieds for one vendor end up in
                    // reverse of their list order.
                    xDoc.Root!.Elements(parentNode).Elements(childNode)
                        .Where(r => r.Element("VENDORID")!.Value == paymentNumber)
                        .FirstOrDefault()!
                        .AddAfterSelf(xEl);

                }

                XmlDocument xmlDoc = new();

                // Loading Root.ToString() carries only the root element into the XmlDocument, not
                // the XML declaration.
                xmlDoc.LoadXml(xDoc.Root.ToString());

                return (xmlDoc);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "AddToEconnectXml");
                throw;
            }
        }
        
        /// <summary>
        /// Serializes, splices in the applied records, then submits, in that order, because the
        /// applieds are added as XML and cannot be part of the serialized eConnectType. It writes
        /// into the shared _econnect, which must already be assigned.
        /// </summary>
        private void EconnectCoreCall(eConnectType econn, List<twoEconnectPMApply> vendorApplieds)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod()!.Name}, {System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType}");
            try
            {
                _econnect.EconnectObject = econn;

                _econnect.Serializer = new XmlSerializer(econn.GetType());

                _econnect.XmlDocument = EconnClassHelper.SerializeObject(_econnect.XmlTempFile, _econnect.EconnectObject, _econnect.Serializer);

                // The document is re-parsed from OuterXml so the applied elements can be placed
                // after each taUpdateCreateVendorRcd element inside PMVendorMasterType.
                _econnect.XmlDocument = AddToEconnectXml(XDocument.Parse(_econnect.XmlDocument.OuterXml), typeof(PMVendorMasterType).Name, typeof(taUpdateCreateVendorRcd).Name, vendorApplieds);

                // Submits the XML with the applied records spliced in, as a record-create in Batch
                // processing mode.
                Econnect.EconnectProcess(_econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, "c:\\temp\\econnectDebug.xml");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "EconnectCoreCall");
                throw;
            }
        }

        /// <summary>
        /// Standard dispose pattern; the finalizer is suppressed because cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records that disposal happened; repeat calls return early.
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
    }
}
