using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using EvtaNex.Common.Descriptor;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Interfaces;
using EvtaNex.Logging;

using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Shared;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Per-record state (_econn, _uprEmployeeMasterTypes) lives on the instance. The static fields
    /// are shared by every instance, so one constructor call resets the serializer for all of them,
    /// and the debug constructor sets the debug flag for all of them.
    /// </summary>
    public abstract class EconnectEmployeeMaster : IDisposable
    {
        /// <summary>
        /// Raised once for each record that passes through CreateUPREmployeeType, before that
        /// record is submitted. It carries the trimmed employee ID and the Employee_Master document
        /// type.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;

        public object Data { get; set; } = null;

        [DescriptionAttribute("Econnect Connection string.  Must used authentication with SSPI.")]
        static System.Security.SecureString _econnConnectionString;

        const int _UNDEFINED_DOCUMENT_NOMBERSERIES = 500;
        // To set true for more logging.
        static bool _debug;
        static Connection _EconnConn;


        readonly GetNextDocNumbers _GetNextDocNumbers = new GetNextDocNumbers();

        /// <summary>
        /// Each constructor replaces this shared serializer.
        /// </summary>
        static XmlSerializer _serializer;

        /// <summary>
        /// Set only by the list overload of EconnectProcessor. EconnectCoreCall and
        /// AddBusinessLogic both read it, so it must be assigned before either runs.
        /// </summary>
        [DescriptionAttribute("Our econnect class for holding processing properties.")]
        Econnect _econn;

        /// <summary>
        /// Compared after trimming and upper-casing both sides, so " emp01 " matches "EMP01".
        /// </summary>
        [DescriptionAttribute("Used by AddToEconnectXML to find Parent node.")]
        readonly string _ControlIdentifier = "EMPLOYID";

        [DescriptionAttribute("Holds the records for processing.  If not in batch mode, cleared on each payment document.")]
        List<IUPRCreateEmployeeType> _uprEmployeeMasterTypes;

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EconnectEmployeeMaster() { _serializer = new XmlSerializer(typeof(eConnectType)); }

        /// <summary>
        /// Constructor used for debugging.
        /// </summary>
        /// <param name="debug">Tells this class to write verbose debugging code when <a href="https://msdn.microsoft.com/en-us/library/system.diagnostics.debuggerstepthroughattribute(v=vs.110).aspx">DebuggerStepThrough</a> is set true.</param>
        public EconnectEmployeeMaster(bool debug) : this() { _debug = debug; }

        /// <summary>
        /// Constructor for passing data to the derived generic class from which this methods are called.  It also sets the debug value.
        /// </summary>
        /// <param name="data">The dynamic type which the external module will pass to be consumed by the system.</param>
        /// <param name="debug">Tells this class to write verbose debugging code when <a href="https://msdn.microsoft.com/en-us/library/system.diagnostics.debuggerstepthroughattribute(v=vs.110).aspx">DebuggerStepThrough</a> is set true.</param>
        public EconnectEmployeeMaster(object data, bool debug) : this(debug)
        {
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (data == null) throw new ArgumentNullException(nameof(data));

                Data = data;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                // The exception is not rethrown. A null argument therefore still yields an
                // instance, with Data left null.
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }
        #endregion

        #region Override methods
        /// <summary>Derived class must override this method and apply the required specific modification to extend the Econnect eConnectType methods.</summary>
        /// <returns>Extended class of type IUPRCreateEmployeeType.  This extended class has at least the IUPRCreateEmployeeType object, but adds the additional data passed from the system.</returns>
        protected virtual IUPRCreateEmployeeType CreateUPREmployeeType(IUPRCreateEmployeeType uprEmployeeMasterType)
        {
            Logger.WriteLine(
                $"{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name +
                ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // The copy is made first, so the event handlers and the later stages work on a new
                // object rather than on the caller's instance.
                var newEmployeeMasterType
                    = EvtaNex.Data.Common.CopyTo(uprEmployeeMasterType.UPRCreateEmployeeType, new UPRCreateEmployeeType(), true);
                
                // The whole copy, with all of its sections, is carried into the wrapper.
                var newUPREmployeeMasterType = new UPREmployeeCustomMasterType
                {
                    UPRCreateEmployeeType = newEmployeeMasterType,
                    Data = uprEmployeeMasterType.Data.Clone()
                };

                DocumentInProcess?.Invoke(
                    this,
                    new EconnectDocumentArgs()
                    {
                        DocumentProperties = new List<EconnectDocument>()
                        {
                            new EconnectDocument()
                            {
                                DocumentID = newUPREmployeeMasterType.UPRCreateEmployeeType.taCreateEmployee.EMPLOYID.Trim() ?? "",
                                DocumentType = (int)eConnDocType.Employee_Master
                            }
                        }
                    }
                );

                // Callers rely on this being a UPREmployeeCustomMasterType, whose
                // UPRCreateEmployeeType is stored in the eConnect array.
                return newUPREmployeeMasterType as IUPRCreateEmployeeType;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CreateUPREmployeeType));
                // Any failure here, even with reportAllErrors, ends the record loop in
                // CreateEconnectData. Only EconnectException from the submission step is collected
                // per record.
                throw; // Used to prevent while loop from calling this again once error is throw.
            }
        }
        #endregion


        /// <summary>
        /// Main worker method.
        /// </summary>
        /// <param name="connClass">The connection settings.</param>
        /// <param name="employeeMasterType"></param>
        public virtual void EconnectProcessor(Connection connClass, IUPRCreateEmployeeType employeeMasterType)
        {
            // This overload builds its own local connection settings and leaves _econn untouched.
            // It also skips AddBusinessLogic, so the record's Data is not merged into the XML.
            var econn = new Econnect
            {
                EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),

                XmlTempFile = string.Empty

            };

            try
            {
                var econnObj = new eConnectType();
                // Submits exactly one employee per call.
                econnObj.UPRCreateEmployeeType = new UPRCreateEmployeeType[1];
                econnObj.UPRCreateEmployeeType[0] = this.CreateUPREmployeeType(employeeMasterType).UPRCreateEmployeeType;

                econn.EconnectObject = econnObj;
                econn.Serializer = new XmlSerializer(typeof(eConnectType));
                econn.XmlDocument = EconnClassHelper.SerializeObject(econn.XmlTempFile, econn.EconnectObject, econn.Serializer);

                Econnect.EconnectProcess(econn, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (EconnectException ex)
            {
                // Don't process this, just throw it again, its already been done.
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
        }

        /// <summary>
        /// Main worker method.
        /// </summary>
        /// <param name="connClass">The connection settings.</param>
        /// <param name="uprEmployeeMasterTypes"></param>
        /// <param name="batchMode"></param>
        /// <param name="reportAllErrors"></param>
        public virtual void EconnectProcessor(Connection connClass, IEnumerable<IUPRCreateEmployeeType> uprEmployeeMasterTypes, bool batchMode = true, bool reportAllErrors = false)
        {
            // For tracing.
            Logger.WriteLine(
                $"{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name +
                ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Assigned before CreateEconnectData because, in non-batch mode, records are
                // submitted inside that loop through _econn.
                _econn = new Econnect
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(connClass.SecuredConnectionString.ConvertToUnsecureString(), connClass.Database),
                    ConnectionString = connClass.SecuredConnectionString.ConvertToUnsecureString(),

                    XmlTempFile = string.Empty

                };

                try
                {
                    var econnObj = new eConnectType();
                    // In batch mode the array is sized to the record count, for example 3 records
                    // give 3 slots. The sequence is enumerated here and again in
                    // CreateEconnectData, so it must yield the same records both times. Non-batch
                    // mode reuses a single slot.
                    econnObj.UPRCreateEmployeeType = new UPRCreateEmployeeType[batchMode ? uprEmployeeMasterTypes.Count() : 1];

                    // In batch mode the returned list is always empty, because submission happens
                    // afterwards and its errors propagate directly. In non-batch mode with
                    // reportAllErrors, the collected errors become one AggregateException only
                    // after every record has been tried.
                    var exceptions = CreateEconnectData(uprEmployeeMasterTypes, batchMode, reportAllErrors, econnObj, userid: connClass.User);

                    // Single dunk them all at once.
                    if(batchMode) EconnectCoreCall(econnObj, _uprEmployeeMasterTypes);

                    // The other option is to process them one by one as the files are being made.
                    // See the results now if any exceptions occurred.
                    else if (exceptions.Count() != 0) throw new AggregateException(string.Format(Messages.ExceptionEconnectExceptions, exceptions.Count()) ?? "", exceptions);
                }
                // Don't process this, just throw it again, its already been done.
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
                // The same exception is logged again at each enclosing level.
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
        }

        /// <summary>
        /// This consolidates repetitive code.
        /// Does conversion, serialization, and econnect APIs.
        /// </summary>
        public virtual IList<Exception> CreateEconnectData(IEnumerable<IUPRCreateEmployeeType> uprMasterTypes, bool batchMode, bool reportAllErrors, eConnectType econnObj, string userid)
        {
            // For tracing.
            Logger.WriteLine(
                $"{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name +
                ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Advances for every record but is used as an index only in batch mode.
                var i = 0;
                IList<Exception> exceptions = new List<Exception>();

                // Reset on every call, so records from an earlier run are never resubmitted.
                _uprEmployeeMasterTypes = new List<IUPRCreateEmployeeType>();

                using (var enumerator = uprMasterTypes.GetEnumerator())
                {

                    while (enumerator.MoveNext())
                    {
                        // Nothing is added to this list in non-batch mode. Each per-record
                        // submission therefore gets an empty list and has no custom elements
                        // appended.
                        if (!batchMode) _uprEmployeeMasterTypes = new List<IUPRCreateEmployeeType>();
                        
                        var newUPRCreateEmployeeMasterType = CreateUPREmployeeType(enumerator.Current);
                        // In non-batch mode slot 0 is overwritten for each record, so each
                        // submission carries only the current employee.
                        econnObj.UPRCreateEmployeeType[batchMode ? i : 0] = newUPRCreateEmployeeMasterType.UPRCreateEmployeeType;


                        // See if we're doing one dump for this entire record sets.
                        if (!batchMode)
                        {
                            // Will throw is a result without a microsoft exception.
                            try
                            {
                                // One eConnect round trip per record. Records processed before a
                                // failure have already been submitted.
                                EconnectCoreCall(econnObj, _uprEmployeeMasterTypes);
                            }
                            catch (EconnectException ex)
                            {
                                Logger.WriteLineException(ex, nameof(CreateEconnectData));

                                // If we want all the errors, then we catalogue them in the exceptions list.
                                if (reportAllErrors) exceptions.Add(ex);
                                else throw ex;
                            }

                        }
                        // We don't want to throw exceptions while the generator is stalled.
                        // We also don't want to dump records one at a time.
                        // We save them form later processing.
                        else UpdateListOfEmployeesForBatch(newUPRCreateEmployeeMasterType);

                        // Must stay after the submit-or-queue step so the batch index lines up
                        // with list order.
                        i++;
                    }

                }

                // An empty list means no per-record eConnect errors were collected.
                return exceptions;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CreateEconnectData));
                throw;
            }
        }

        /// <summary>
        /// This class can be overridden to update the list with the UPRCreateEmployeeType data which may have been modified after a call to CreateUPREmployeeType.
        /// </summary>
        /// <param name="uprCreateEmployee"></param>
        public virtual void UpdateListOfEmployeesForBatch(IUPRCreateEmployeeType uprCreateEmployee)
        {
            // For tracing.
            Logger.WriteLine(
                $"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name +
                ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Only the employee and internet-address sections are kept. Data is passed through
                // unchanged for AddToEconnectXml to turn into XML.
                var uprCreateEmployeeMasterSubType = new UPREmployeeCustomMasterType
                {
                    UPRCreateEmployeeType = new UPRCreateEmployeeType
                    {
                        taCreateEmployee = uprCreateEmployee.UPRCreateEmployeeType.taCreateEmployee,
                        taCreateInternetAddresses_Items = uprCreateEmployee.UPRCreateEmployeeType.taCreateInternetAddresses_Items,
                    },
                    Data = uprCreateEmployee.Data
                };
                // List order follows array order, which is the order the records were received.
                _uprEmployeeMasterTypes.Add(uprCreateEmployeeMasterSubType);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(UpdateListOfEmployeesForBatch));
                throw;
            }
        }

        /// <summary>
        /// Outputs all the properties from the derived class.  Overridden from the base class.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        #region Adding information to the eConnectType
        /// <summary>
        /// Assumes the xDoc is our, eConnectType serialized object.
        /// Appends dests to the child of the parent identified on xDoc.
        /// Throws exception of lack of eligible insertion point (dest type exists, control ID found).
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xDoc"></param>
        /// <param name="parentNode"></param>
        /// <param name="childNode"></param>
        /// <param name="dests"></param>
        /// <returns></returns>
        XmlDocument AddToEconnectXml<T>(XDocument xDoc, string parentNode, string childNode, IEnumerable<T> dests)
        {
            // For tracing.
            Logger.WriteLine(
                $"{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name
                + ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var xRoot = new XDocument(new XElement(typeof(T).Name, string.Empty));

                foreach (T dest in dests)
                {
                    // Careful with your XElement parameters.  The first (string) parameter must match allowed element names.
                    var xDest = new XElement(dest.GetType().Name, string.Empty);

                    var controlID = string.Empty;

                    // Get the property names and values from the dest and put them in a new collection non-anonymous type class.
                    foreach (var destProp in dest.GetType().GetProperties())
                    {
                        // The control ID stays empty unless the type has an EMPLOYID property. A
                        // null value for that property throws here.
                        if (destProp.Name == _ControlIdentifier) controlID = destProp.GetValue(dest, null).ToString();

                        // Every public property becomes a child element, with its value written as
                        // text content.
                        xDest.Add(new XElement(destProp.Name, destProp.GetValue(dest, null)));

                    }

                    #region If no matches
                    // Throw if no eligible insertion point or already has an instance of the dest type.
                    // ## Note ##
                    // These checks can be extended by modifying as needed the Where linq clauses below.
                    if (xDoc
                        .Root
                        .Elements(parentNode)
                        .Elements(childNode)
                        .Where(r => r.Element(_ControlIdentifier).Value.Trim().ToUpper() == controlID.Trim().ToUpper())
                        .Where(r => r.Parent.Elements(dest.GetType().Name).Count() == 0).Count() == 0
                        )
                    {
                        // Thrown when no employee in the document has a matching EMPLOYID, or when
                        // every match already holds an element of this type. Only one custom
                        // element is allowed per employee.
                        throw new EconnectException("An attempt to add the custom logic to the Employee master failed because there where no elements to apply to." +
                            "\r\nThis can result from a missinge employee in the xDocument or if multiple custom entities were sent to apply to a single employee id." +
                            "\r\n[" + controlID + "]");
                    }
                    #endregion

                    // The check above guarantees FirstOrDefault is not null here. The new element
                    // is inserted as a sibling right after the matched taCreateEmployee.
                    xDoc
                       .Root
                       .Elements(parentNode)
                       .Elements(childNode)
                       .Where(r => r.Element(_ControlIdentifier).Value.Trim().ToUpper() == controlID.Trim().ToUpper())
                       .Where(r => r.Parent.Elements(dest.GetType().Name).Count() == 0)
                       // list.firstOrDefault
                       .FirstOrDefault()
                       .AddAfterSelf(xDest);
                }

                var xmlDoc = new XmlDocument();

                // Only the root element is loaded, so any XML declaration is dropped.
                xmlDoc.LoadXml(xDoc.Root.ToString());

                return xmlDoc;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(AddToEconnectXml));
                throw;
            }
        }
        #endregion Adding information to the eConnectType
        void EconnectCoreCall(eConnectType eConnObject, List<IUPRCreateEmployeeType> employeeMasterTypes)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name
                    + ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                _econn.EconnectObject = eConnObject;
                // Built from the runtime type of the object being submitted.
                _econn.Serializer = new XmlSerializer(eConnObject.GetType());
                _econn.XmlDocument = EconnClassHelper.SerializeObject(_econn.XmlTempFile, _econn.EconnectObject, _econn.Serializer);
                // AddBusinessLogic parses _econn.XmlDocument itself, so the serialized document
                // must be stored before this call.
                _econn.XmlDocument = AddBusinessLogic
                    (
                    XDocument.Parse(_econn.XmlDocument.OuterXml), // Converts the normal XmlDocument type into an XDocument type.
                    nameof(UPRCreateEmployeeType),
                    nameof(taCreateEmployee),
                    employeeMasterTypes);

                Econnect.EconnectProcess(_econn, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(EconnectCoreCall));
                throw;
            }
        }

        #region IDisposable Support

        // To detect redundant calls.
        bool disposedValue = false;

        // Worker.
        protected virtual void Dispose(bool disposing)
        {
            // No resources are held, so disposing only sets the flag.
            if (!disposedValue)
            {
                // All the cleanup code should be consolidated into Dispose(bool) to avoid a finalizer.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// Override point for merging custom data. The base version reads the XML from
        /// _econn.XmlDocument and always targets UPRCreateEmployeeType/taCreateEmployee, whatever
        /// xDoc, parentNode and childNode are passed.
        /// </summary>
        public virtual XmlDocument AddBusinessLogic<T>(XDocument xDoc, string parentNode, string childNode, IEnumerable<T> dests)
        {
            // For tracing.
            Logger.WriteLine(
                $"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, " + MethodBase.GetCurrentMethod().Name
                + ", " + MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var xmlDoc = AddToEconnectXml(
                    XDocument.Parse(_econn.XmlDocument.OuterXml),  // Converts the normal XmlDocument type into an XDocument type.
                    nameof(UPRCreateEmployeeType),
                    nameof(taCreateEmployee),
                    dests);

                return xmlDoc;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(AddBusinessLogic));
                throw;
            }
        }

        /// <summary>
        /// Calls Dispose(false) only. Nothing is released.
        /// </summary>
        ~EconnectEmployeeMaster()
        {
            Dispose(false);
        }
    }
}
