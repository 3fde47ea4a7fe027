/*
 * Sends Dynamics GP receivables customer data to eConnect as record-create XML. Each single-record
 * EconnectProcessor overload wraps its argument in a one-element eConnectType, serializes it with
 * a fresh XmlSerializer and passes the XML to Econnect.EconnectProcess. The list overload keeps
 * its Econnect object in econnectClass and calls CreateEconnectData. That method builds apply
 * entries in the applies field and fills customer slots, then submits either everything in one
 * call or each customer at once through EconnectCoreCall. EconnectCoreCall uses AddToEconnectXml
 * to place the applies after their customer record in the XML, and both customer builders raise
 * DocumentInProcess.
 */
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security;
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
    /// The fields econnectClass and applies carry state from the list EconnectProcessor through
    /// CreateEconnectData into EconnectCoreCall. The single-record overloads use only a local
    /// Econnect object.
    /// </summary>
    public abstract class EconnectCustomerMaster : IDisposable
    {
        /// <summary>
        /// Raised once per record by CreateRMCustomerType and CreateRMCustomerAddressType before
        /// submission, naming the record; the delete overloads never raise it.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;
        [Description("Econnect Connection string.  Must used authentication with SSPI.")]
        private static SecureString secureEconnectConnString;


        #region Private

        // GetNextdocNumbers class returns our next number (payment document).
        private GetNextDocNumbers nextDocNumbers;

        private const int EconnectMaximumBatchSize = 500;

        private static bool econnectInitialized = false;
        private static Connection econnectConnection;

        private static XmlSerializer eConnectSerializer;

        // Our econnect class for holding processing properties.
        [Description("Our econnect class for holding processing properties.")]
        private Econnect econnectClass;

        // Holds the applieds for the payment documents.  If not in batch mode, cleared on each payment document.
        [Description("Holds the applieds for the payment documents.  If not in batch mode, cleared on each payment document.")]
        private List<twoEconnectRMApplySansReceipt> applies;

        // Used by AddToEconnectXML to find Parent node.
        [Description("Used by AddToEconnectXML to find Parent node.")]
        private readonly string nodeForParentCheck;

        #endregion

        #region Public Contract


        /// <summary>
        /// Standard Microsoft Dispose method.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) only sets disposedValue here; this class releases nothing itself.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Econnect Procedure class.  You will be required to set method properties.
        /// </summary>
        /// <param name="connClass">Connection Class to econnect.  SqlServer servers only.</param>
        /// <param name="customerMasterType">Type that derives from class RMCUStomerMaster.</param>
        public virtual void EconnectProcessor(Connection connClass, RMCustomerMasterType customerMasterType)
        {
            // Passed to the logger so exceptions from this overload are tagged with its name.
            const string methodName = "EconnectProcessor";

            // Both strings come from the same secured string, unwrapped to plain text twice; only
            // EconnectConnString gets the database through MakeEconnConnection.
            Econnect econnect = new Econnect
            {
                EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                XmlTempFile = string.Empty
            };

            try
            {
                // The document carries exactly one customer master record.
                eConnectType eConnectTypeClass = new eConnectType
                {
                    RMCustomerMasterType = new RMCustomerMasterType[1]
                };
                // The builder works on a copy, stamps the customer number into its child items and
                // raises DocumentInProcess before anything is serialized.
                eConnectTypeClass.RMCustomerMasterType[0] = CreateRMCustomerType(customerMasterType);

                // Setup Serialization
                econnect.EconnectObject = eConnectTypeClass;
                // The serializer is built from the runtime type of the wrapper, so the XML root
                // matches eConnectType.
                econnect.Serializer = new XmlSerializer(eConnectTypeClass.GetType());

                // This is an eConnect customer for serialization.
                econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                // Submitted as a record create in batch mode with Logger.Debug for output; the
                // last argument is an empty path, while the delete overloads pass a file path.
                Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                    Logger.Debug, "");
            }
            catch (EconnectException econnectException)
            {
                // Each handler logs and rethrows with a bare throw, so the caller still receives
                // the original exception and stack trace.
                Logger.WriteLineException(econnectException, methodName);
                throw;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, methodName);
                throw;
            }
        }

        /// <summary>
        /// Econnect Procedure class.  You will be required to set method properties.
        /// </summary>
        /// <param name="connClass">Connection Class to econnect.  SqlServer servers only.</param>
        /// <param name="customerAddressType">Customer address type to process.</param>
        public virtual void EconnectProcessor(Connection connClass, RMCustomerAddressType customerAddressType)
        {
            const string methodName = "EconnectProcessor";

            Econnect econnect = new Econnect
            {
                EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                XmlTempFile = string.Empty
            };

            try
            {
                eConnectType eConnectTypeClass = new eConnectType
                {
                    RMCustomerAddressType = new RMCustomerAddressType[1]
                };
                // The address builder copies the argument, keeps only internet and customer
                // address items, and sets Master_Type to "ADD" on the internet addresses.
                eConnectTypeClass.RMCustomerAddressType[0] = CreateRMCustomerAddressType(customerAddressType);

                // Setup Serialization
                econnect.EconnectObject = eConnectTypeClass;
                econnect.Serializer = new XmlSerializer(eConnectTypeClass.GetType());

                // This is an eConnect customer for serialization.
                econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                    Logger.Debug, "");
            }
            catch (EconnectException econnectException)
            {
                Logger.WriteLineException(econnectException, methodName);
                throw;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, methodName);
                throw;
            }
        }

        /// <summary>
        /// Econnect Procedure class.  You will be required to set method properties.
        /// </summary>
        /// <param name="connClass">Connection Class to econnect.  SqlServer servers only.</param>
        /// <param name="customerMasterDeleteType">Customer delete type to process.</param>
        public virtual void EconnectProcessor(Connection connClass, RMDeleteCustomerType customerMasterDeleteType)
        {
            const string methodName = "EconnectProcessor";

            Econnect econnect = new Econnect
            {
                EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                XmlTempFile = string.Empty
            };

            try
            {
                eConnectType eConnectTypeClass = new eConnectType
                {
                    RMDeleteCustomerType = new RMDeleteCustomerType[1]
                };
                // A delete record goes into the document as given: no copy, no customer-number
                // stamping and no DocumentInProcess event.
                eConnectTypeClass.RMDeleteCustomerType[0] = customerMasterDeleteType;

                // Setup Serialization
                econnect.EconnectObject = eConnectTypeClass;
                econnect.Serializer = new XmlSerializer(eConnectTypeClass.GetType());

                // This is an eConnect customer for serialization.
                econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                // Uses the same transaction type and mode as the create overloads and passes a
                // debug file path.
                Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                    Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (EconnectException econnectException)
            {
                Logger.WriteLineException(econnectException, methodName);
                throw;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, methodName);
                throw;
            }
        }

        /// <summary>
        /// Econnect Procedure class.  You will be required to set method properties.
        /// </summary>
        /// <param name="connClass">Connection Class to econnect.  SqlServer servers only.</param>
        /// <param name="customerMasterAddressDeleteType">Customer address delete type to process.</param>
        public virtual void EconnectProcessor(Connection connClass, RMDeleteCustomerAddressType customerMasterAddressDeleteType)
        {
            const string methodName = "EconnectProcessor";

            Econnect econnect = new Econnect
            {
                EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                XmlTempFile = string.Empty
            };

            try
            {
                eConnectType eConnectTypeClass = new eConnectType
                {
                    RMDeleteCustomerAddressType = new RMDeleteCustomerAddressType[1]
                };
                // Like the customer delete, the address delete record is placed unchanged into the
                // single slot.
                eConnectTypeClass.RMDeleteCustomerAddressType[0] = customerMasterAddressDeleteType;

                // Setup Serialization
                econnect.EconnectObject = eConnectTypeClass;
                econnect.Serializer = new XmlSerializer(eConnectTypeClass.GetType());

                // This is an eConnect customer for serialization.
                econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                    Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (EconnectException econnectException)
            {
                Logger.WriteLineException(econnectException, methodName);
                throw;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, methodName);
                throw;
            }
        }

        /// <summary>
        /// Econnect Procedure class.
        /// </summary>
        /// <param name="connClass">Connection Class to econnect.  SqlServer servers only.</param>
        /// <param name="rmCustomerTypes">List that derives from class RMCustomersWithApplieds.</param>
        /// <param name="batchMode">Econnect Batch mode indicates success or failure.</param>
        /// <param name="reportAllErrors">Econnect will report all errors if not is BatchMode.</param>
        public virtual void EconnectProcessor(Connection connClass, IEnumerable<RMCustomersWithApplieds> rmCustomerTypes, bool batchMode = true, bool reportAllErrors = false)
        {
            const string methodName = "EconnectProcessor";
            // Logs method entry with the declaring type; the other list-path methods do the same.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, methodName, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Stored on the instance, not in a local, because EconnectCoreCall reads
                // econnectClass when CreateEconnectData submits records.
                econnectClass = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                    ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),
                    XmlTempFile = string.Empty
                };

                try
                {
                    // In batch mode the array has one slot per customer; for example, three
                    // customers give slots 0 to 2. Otherwise it has one slot, which is overwritten
                    // for each customer. Count() enumerates the input here and CreateEconnectData
                    // enumerates it again.
                    eConnectType econnObj = new eConnectType
                    {
                        RMCustomerMasterType =
                            new RMCustomerMasterType[batchMode ? rmCustomerTypes.Count() : 1]
                    };

                    // In non-batch mode every customer has already been submitted when this
                    // returns. The list can hold entries only when reportAllErrors is true.
                    List<Exception> exceptions = CreateEconnectData(rmCustomerTypes, batchMode, reportAllErrors, econnObj, connClass.User);
                // Batch mode submits all customers in one call with applies gathered across the
                // whole input, so an eConnect failure surfaces as a single exception from that
                // call.
                if (batchMode)
                    {
                        EconnectCoreCall(econnObj, applies);
                    }
                    else if (exceptions.Count() != 0)
                    {
                        // The message is formatted with the failure count, and the individual
                        // EconnectExceptions are kept as inner exceptions.
                        throw new AggregateException(string.Format(Messages.ExceptionEconnectExceptions, exceptions.Count()), exceptions);
                    }
                }
                catch (EconnectException econnectException)
                {
                    // Exceptions rethrown here pass through the outer handler too, so each one is
                    // logged twice.
                    Logger.WriteLineException(econnectException, methodName);
                    throw;
                }
                catch (Exception exception)
                {
                    Logger.WriteLineException(exception, methodName);
                    throw;
                }
            }
            catch (Exception exception)
            {
                // Also catches failures while building econnectClass, such as unwrapping the
                // secured connection string.
                Logger.WriteLineException(exception, methodName);
                throw;
            }
        }

        /// <summary>
        /// CreateEconnectData will create the eConnect types and econnect XmlData to submit.
        /// </summary>
        /// <param name="rmTrxTypes">Customer types to process.</param>
        /// <param name="batchMode">Batchmode describes transactional or batch mode.</param>
        /// <param name="reportAllErrors">If batchMode false, errors are reported individually.</param>
        /// <param name="econnObj">eConnect legacy type for creating econnect data set.</param>
        /// <param name="userid">User id representing econn update cals.</param>
        /// <returns>Exceptions collected when all errors are reported.</returns>
        public virtual List<Exception> CreateEconnectData(IEnumerable<RMCustomersWithApplieds> rmTrxTypes, bool batchMode,
                bool reportAllErrors, eConnectType econnObj, string userid)
        {
            // The null-conditional calls let the log line be written even if reflection returns no
            // method.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod()?.Name,
                MethodBase.GetCurrentMethod()?.DeclaringType));

            try
            {
                // Counts processed customers; it selects the array slot only in batch mode.
                var connectCustomerCount = 0;

                var exceptions = new List<Exception>();
                // The list is reset at the start of each call, so batch mode collects applies for
                // every customer from a clean list.
                applies = new List<twoEconnectRMApplySansReceipt>();
                foreach (var tType in rmTrxTypes)
                {
                    // Outside batch mode each customer gets a fresh list, so its submission
                    // carries only its own applies.
                    if (batchMode == false)
                    {
                        applies = new List<twoEconnectRMApplySansReceipt>();
                    }

                    // Set up Applies payments list by document.
                    foreach (var appliedTo in tType.AppliedItems)
                    {
                        // APPLYDATE and GLPOSTDT both come from ApplyDate, and the '/' in the
                        // format string is replaced by the current culture's date separator.
                        // USRDEFND5 is always "TRUE".
                        applies.Add(new twoEconnectRMApplySansReceipt
                        {
                            APFRDCNM = appliedTo.AppFromDocNumber,
                            APFRDCTY = appliedTo.AppFromDocType,
                            APPLYDATE = appliedTo.ApplyDate.ToString("MM/dd/yyyy"),
                            APPTOAMT = appliedTo.AppliedAmount,
                            APTODCNM = appliedTo.AppToDocNumber,
                            APTODCTY = appliedTo.AppToDocType,
                            CUSTNMBR = appliedTo.CustomerID,
                            GLPOSTDT = appliedTo.ApplyDate.ToString("MM/dd/yyyy"),
                            USRDEFND5 = "TRUE"
                        });
                    }

                    // Batch mode fills slot 0, then 1, then 2 for three customers. Non-batch mode
                    // always overwrites slot 0 because that record is submitted right away.
                    econnObj.RMCustomerMasterType[batchMode ? connectCustomerCount : 0] = CreateRMCustomerType(tType.RMCustomerMasterType);

                    if (!batchMode)
                    {
                        try
                        {
                            // Submits this customer with its own applies through the shared
                            // econnectClass.
                            EconnectCoreCall(econnObj, applies);
                        }
                        catch (EconnectException ex)
                        {
                            Logger.WriteLineException(ex, MethodBase.GetCurrentMethod()?.Name);
                            // Only EconnectException is caught here. With reportAllErrors it is
                            // collected and the loop moves to the next customer; without it the
                            // rethrow stops the loop, and customers already submitted stay
                            // submitted.
                            if (reportAllErrors)
                            {
                                exceptions.Add(ex);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }

                    // Incremented for every customer in both modes.
                    connectCustomerCount++;
                }

                // Always empty in batch mode; in non-batch mode it holds entries only when
                // reportAllErrors is set.
                return exceptions;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception, MethodBase.GetCurrentMethod()?.Name);
                throw;
            }
        }

        /// <summary>
        /// Creates text string from object.
        /// </summary>
        /// <returns>The object's properties as text.</returns>
        public override string ToString()
        {
            // The text is produced from the instance's properties by
            // Shared.Common.PropertiesToString.
            return Shared.Common.PropertiesToString(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Econnect Procedure class.  You will be required to set method properties.
        /// </summary>
        /// <param name="econnObj">Requires an Econnect actionable type (eConnectType).</param>
        /// <param name="twoApplies">List of eConnectXmlApplies.</param>
        private void EconnectCoreCall(eConnectType econnObj, List<twoEconnectRMApplySansReceipt> twoApplies)
        {
            const string methodName = "EconnectCoreCall";
            // Called once for the whole batch, or once per customer outside batch mode.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, methodName, MethodBase.GetCurrentMethod().DeclaringType));

            // The steps run in order: store the object, serialize it, splice the applies into that
            // XML after each taUpdateCreateCustomerRcd under RMCustomerMasterType, then submit.
            // Each step depends on the XmlDocument produced by the one before.
            try
            {
                // Set up Econnect Properties.
                econnectClass.EconnectObject = econnObj;

                // Setup Serialization
                econnectClass.Serializer = new XmlSerializer(econnObj.GetType());

                // This is an eConnect set of choice for serialization.
                econnectClass.XmlDocument = EconnClassHelper.SerializeObject(econnectClass.XmlTempFile, econnectClass.EconnectObject, econnectClass.Serializer);

                // Add our applieds node as sibling after our customer node.
                econnectClass.XmlDocument = AddToEconnectXml(XDocument.Parse(econnectClass.XmlDocument.OuterXml),
                        typeof(RMCustomerMasterType).Name, typeof(taUpdateCreateCustomerRcd).Name, twoApplies);

                // Loads our eConnect As xmldocument.
                Econnect.EconnectProcess(econnectClass, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch,
                    Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "EconnectCoreCall");
                throw;
            }
        }

        /// <summary>
        /// AddToEconnectXml is called to set up the eConnect string for processing.
        /// <remarks>
        /// Upon calling this method, the payment document information and applies payments needs to already be set up.
        /// </remarks>
        /// </summary>
        /// <returns>An XmlDocument.</returns>
        private XmlDocument AddToEconnectXml<T>(XDocument xDoc, string parentNode, string childNode, IEnumerable<T> dests)
        {
            // Takes the parent and child element names as strings, so callers pass type names
            // obtained through typeof.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // An empty sequence leaves the document unchanged apart from the conversion at the
                // end.
                foreach (T t in dests)
                {
                    // The element is named after the runtime type, for example
                    // twoEconnectRMApplySansReceipt, and gets one child element per public
                    // property.
                    XElement xAppliesEl = new XElement(t.GetType().Name, string.Empty);
                    string paymentNumber = string.Empty;
                    foreach (PropertyInfo pInfo in t.GetType().GetProperties())
                    {
                        // The property named by nodeForParentCheck supplies the key used to find
                        // the record that this entry belongs to.
                        if (pInfo.Name == nodeForParentCheck)
                        {
                            // A null value in the key property throws here.
                            paymentNumber = pInfo.GetValue(t, null).ToString();
                        }
                        // Property values are added in reflection order; a null value produces an
                        // empty element.
                        xAppliesEl.Add(new XElement(pInfo.Name, pInfo.GetValue(t, null)));
                    }
                    // The entry goes right after the first child record whose key element matches.
                    // If no record matches, FirstOrDefault returns null, AddAfterSelf throws, and
                    // the exception is logged and rethrown.
                    xDoc.Root.Elements(parentNode).Elements(childNode)
                            .Where(r => r.Element(nodeForParentCheck).Value == paymentNumber).FirstOrDefault()
                            .AddAfterSelf(xAppliesEl);
                }
                // The result is rebuilt from the root element's text, so any XML declaration from
                // the parsed document is dropped.
                XmlDocument xRtnDoc = new XmlDocument();
                xRtnDoc.LoadXml(xDoc.Root.ToString());
                return xRtnDoc;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "AddToEconnectXml");
                throw;
            }
        }

        /// <summary>
        /// Builds a typed rm customer from a copy of the given one.
        /// </summary>
        /// <param name="rmCustomerMasterType"></param>
        /// <returns>RMCustomerMasterType object</returns>
        protected virtual RMCustomerMasterType CreateRMCustomerType(RMCustomerMasterType rmCustomerMasterType)
        {
            const string methodName = "CreateRMCustomerType";
            // Runs once for each customer placed in a document.
            Logger.WriteLine(string.Format("{0}, {1}, {2}.", Messages.LogStartMethod, methodName, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Later changes are made to the result of CopyTo, not to the caller's argument.
                var rmCustomerType = rmCustomerMasterType.CopyTo(new RMCustomerMasterType(), true);

                // Only these five sections are carried over; all other properties of the new
                // customer type keep their defaults.
                var rmCustomerTypeToReturn = new RMCustomerMasterType()
                {
                    taUpdateCreateCustomerRcd = rmCustomerType.taUpdateCreateCustomerRcd,
                    taCreateInternetAddresses_Items = rmCustomerType.taCreateInternetAddresses_Items,
                    taCreateParentID =  rmCustomerType.taCreateParentID,
                    taCreateCustomerAddress_Items = rmCustomerType.taCreateCustomerAddress_Items,
                    taParentIDChild_Items = rmCustomerType.taParentIDChild_Items
                };
                // Each address is stamped with the header's customer number so the child rows
                // match the customer record. This requires taUpdateCreateCustomerRcd to be
                // non-null whenever any child items exist.
                if (rmCustomerTypeToReturn.taCreateCustomerAddress_Items != null)
                {
                    foreach (var address in rmCustomerTypeToReturn.taCreateCustomerAddress_Items)
                    {
                        address.CUSTNMBR = rmCustomerTypeToReturn.taUpdateCreateCustomerRcd.CUSTNMBR;
                    }
                }

                // Internet Address
                if(rmCustomerTypeToReturn.taCreateInternetAddresses_Items != null)
                    foreach (var address in rmCustomerTypeToReturn.taCreateInternetAddresses_Items)
                    {
                        // Internet addresses are keyed by the customer number with Master_Type
                        // "CUS", so they attach to the customer itself.
                        address.Master_ID = rmCustomerTypeToReturn.taUpdateCreateCustomerRcd.CUSTNMBR;
                        address.Master_Type = "CUS";
                    }

                // Parent children check
                if (rmCustomerTypeToReturn.taParentIDChild_Items != null)
                    foreach (var child in rmCustomerTypeToReturn.taParentIDChild_Items)
                    {
                        // Child links under the parent take this customer's number.
                        child.CUSTNMBR = rmCustomerTypeToReturn.taUpdateCreateCustomerRcd.CUSTNMBR;
                    }

                // Raised before the record is serialized or submitted, so handlers see it even if
                // submission fails.
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs()
                {
                    DocumentProperties = new List<EconnectDocument>
                    {
                        new EconnectDocument()
                        {
                            // Read from the original argument, not the copy; a null
                            // taUpdateCreateCustomerRcd or CUSTNMBR throws here, and the exception
                            // is logged and rethrown.
                            DocumentID = rmCustomerMasterType.taUpdateCreateCustomerRcd.CUSTNMBR.Trim() ?? "",
                            DocumentType = 0
                        }
                    }
                });
                return rmCustomerTypeToReturn;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, methodName);
                throw;
            }
        }

        /// <summary>
        /// Builds a typed rm customer address from a copy of the given one. (i.e. RMCustomerAddressType)
        /// </summary>
        /// <param name="customerAddressType"></param>
        /// <returns>RMCustomerAddressType object</returns>
        protected virtual RMCustomerAddressType CreateRMCustomerAddressType(RMCustomerAddressType customerAddressType)
        {
            const string methodName = "CreateRMCustomerAddressType";
            Logger.WriteLine(string.Format("{0}, {1}, {2}.", Messages.LogStartMethod, methodName, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Like the customer builder, this works on the CopyTo result, not the argument.
                var customerAddress = customerAddressType.CopyTo(new RMCustomerAddressType(), true);

                // Customer numbers are not rewritten here, so each address keeps the CUSTNMBR it
                // came with.
                var customerAddressToReturn = new RMCustomerAddressType()
                {
                    taCreateInternetAddresses_Items = customerAddress.taCreateInternetAddresses_Items,
                    taCreateCustomerAddress_Items = customerAddress.taCreateCustomerAddress_Items
                };

                // Internet Address
                if (customerAddressToReturn.taCreateInternetAddresses_Items != null)
                    foreach (var address in customerAddressToReturn.taCreateInternetAddresses_Items)
                        address.Master_Type = "ADD";

                // The event names only the first customer address item of the original argument.
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs()
                {
                    DocumentProperties = new List<EconnectDocument>
                    {
                        new EconnectDocument()
                        {
                            // For example, CUSTNMBR "C100 " and ADRSCODE " MAIN" give "C100 -
                            // MAIN". A null or empty address array throws here.
                            DocumentID = customerAddressType.taCreateCustomerAddress_Items[0].CUSTNMBR.Trim() + " - " + customerAddressType.taCreateCustomerAddress_Items[0].ADRSCODE.Trim() ?? "",
                            DocumentType = 0
                        }
                    }
                });
                return customerAddressToReturn;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, methodName);
                throw;
            }
        }

        #endregion

        #region Dispose
        private bool disposedValue;
        /// <summary>
        /// Only the first call sets disposedValue; later calls do nothing, and the disposing flag
        /// is not read.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        #endregion
    }
}
