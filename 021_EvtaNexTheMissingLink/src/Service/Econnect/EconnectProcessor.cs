/*
 * Turns grouped import records into Dynamics GP eConnect document objects and submits them,
 * reporting each result through events. CopyFromDataToEconnectObject runs PopulateEconnectModel
 * per bundle, which builds one document per key group or one per flat record, and
 * ProcessEconnectBundle sends each result in batch or non-batch mode. Population leaves the
 * document array and the import kind in instance fields that submission and control-number filling
 * read, so a bundle must be populated before it is processed. Node classes are created by
 * reflection from names read out of the embedded eConnect.xsd and cached per node type. Connection
 * data and the serializer are static, so every instance shares them.
 */
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.Econnect;
using EvtaNex.TheMissingLink.EventArgz;
using EvtaNex.TheMissingLink.Exceptions;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;
using EvtaNex.TheMissingLink.Service.CustomCode;
using EvtaNex.TheMissingLink.Service.Econnect.Modules;
using EvtaNex.TheMissingLink.Service.Descriptor;
using EvtaNex.Xml;
using BK = EvtaNex.Authentication.Security;
using IConfigData = EvtaNex.TheMissingLink.InterFaces.IConfigData;
using M = EvtaNex.TheMissingLink.Service.Descriptor.Messages;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.TheMissingLink.Service.Econnect
{
    public class EconnectProcessor : IEconnectProcessorController, IDisposable
    {

        #region Constants

        private const int SEQUENCE_NUMBER = 500;

        #endregion Constants

        #region Static Fields

        /// <summary>
        /// Used to reduce the XML parsing time for the XSD.  If an array is computed, it gets stored into this dictionary by the econnectNodeType.
        /// </summary>
        [Description("Used to reduce the XML parsing time for the XSD.  If an array is computed, it gets stored into this dictionary by the econnectNodeType.")]
        private static Dictionary<string, string[]> _capturedArrayNodes = new Dictionary<string, string[]>();

        /// <summary>
        /// Static, so every instance shares it, and Init or ChangeDatabase on one instance changes
        /// the connection the others use. Init fills it with a clone of the config's connection,
        /// and ChangeDatabase then switches its Database.
        /// </summary>
        private static IConnection _connClass;
        /// <summary>
        /// Debug settings are copied from the config in Init and handed to SeriLogLogging.Init.
        /// Like the connection, they are static.
        /// </summary>
        private static bool _debug;

        private static bool _extendedDebug;

        private static string _debugFileName;

        /// <summary>
        /// The eConnect connection string built from _connClass's connection string and database.
        /// Init, ChangeDatabase and ProcessEconnectBundle each rebuild it, so a database change
        /// shows up the next time any of them runs.
        /// </summary>
        private static System.Security.SecureString _econnectConnString;
        /// <summary>
        /// Static and replaced by every constructor call. The submission methods build their own
        /// serializer on EconnClass for each document.
        /// </summary>
        private static XmlSerializer _serializer;

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// An array typed to the document class, such as GLTransactionType[], with one element per
        /// key group or flat record. PopEconnectModel writes child node arrays into the element at
        /// CurrentEconnectTypeIndex, and ProcessEconnectNonBatchMode submits each element on its
        /// own, so this must hold the bundle that is being submitted.
        /// </summary>
        [Description("As eConnect Document Types are created, they are stored here to build out the entire model before moving into this.EconnectType property.")]
        private object _currentEconnectDocumentType;

        /// <summary>
        /// Set from the bundle's ParentEconnectObject at the start of PopulateEconnectModel.
        /// PopulateControlField and PopEconnectModel read it to pick the next-number handler and
        /// the parent-to-child copy, so it must be set before any node is built.
        /// </summary>
        private EconnectImportTypes _currentEconnectImportType;

        /// <summary>
        /// Assigned together with _currentBundle for each bundle in ProcessEconnectBundle. Its
        /// BatchMode picks the submission path.
        /// </summary>
        [Description("Contains the IProcessingBundle associated with the econnectBundler in Process")]
        private IProcessingBundle _currentProcessingBundle;

        [Description("Flag: Has Dispose already been called?")]
        private bool _disposed;

        /// <summary>
        /// Counts only EconnectException failures during submission. No method here resets it, so
        /// MaximumErrorCount applies across every bundle this instance submits.
        /// </summary>
        private int _errorCount;

        #endregion Fields

        /// <summary>
        /// During submission, this bundle's ParentEconnectObject decides the transaction type, and
        /// its Data goes into the DocumentErrored arguments. ProcessEconnectBundle replaces the
        /// initial empty bundle.
        /// </summary>
        private IProcessingBundle _currentBundle = new ProcessingBundle();

        /// <summary>
        /// The eConnect next-number service behind the GetNextHandler methods. The constructor
        /// replaces the instance created here.
        /// </summary>
        private GetNextDocNumbers _gpNextNumberObj = new GetNextDocNumbers();

        /// <summary>
        /// This field and _processingFolders keep their initial values throughout this class.
        /// XsdValidationEventHandler reports them as the bundles and folders of a schema failure.
        /// </summary>
        private IList<IProcessingBundle> _processingBundles = new List<IProcessingBundle>();

        private IProcessingFolders _processingFolders = new ProcessingFolders();

        #region Constructors

        /// <summary>
        /// Wires the processor's own handlers to its events first, so status reporting works for
        /// every later call, and then sets the error policy. It neither calls Init nor sets
        /// EconnClass. PopulateControlField, ChangeDatabase and both submission methods read
        /// EconnClass, so callers using this constructor must set it and call Init themselves.
        /// </summary>
        public EconnectProcessor()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Because this handler is attached to the public event, the XmlSchema.Read call in
                // ReadEconnectXSDModel also records schema read errors in Exceptions. Outside
                // subscribers get them through EconnectProcessingStatus.
                XsdValidationHandler += XsdValidationEventHandler;
                DocumentCreated += EconnectProcessor_DocumentCreated;
                DocumentErrored += EconnectProcessor_DocumentErrored;
                Exceptions = new List<Exception>();
                EconnectType = new eConnectType();
                _gpNextNumberObj = new GetNextDocNumbers();
                _serializer = new XmlSerializer(typeof(eConnectType));

                //Error controls
                MaximumErrorCount = 10;
                // With these defaults, an EconnectException during submission is tolerated until
                // the error count reaches 10. Errors 1 to 9 are logged and skipped, and the tenth
                // is rethrown.
                ContinueOnError = true;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first, then Init, and only then builds EconnClass,
        /// because the eConnect and SQL connection strings it copies are the static values Init has
        /// just set. A null configData throws ArgumentNullException from Init. XmlTempFile is left
        /// empty.
        /// </summary>
        public EconnectProcessor(IConfigData configData) : this()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Init(configData);
                EconnClass = new EvtaNex.TheMissingLink.Econnect.Econnect
                {
                    EconnectConnString = BK.ConvertToUnsecureString(_econnectConnString),
                    ConnectionString = BK.ConvertToUnsecureString(_connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Indicates the sucess or failure of an import.  Contains data to handle success or failure
        /// </summary>
        [Description("Indicates the sucess or failure of an import.  Contains data to handle success or failure")]
        public event EventHandler<ProcessingEventArgs> EconnectProcessingStatus;

        /// <summary>
        /// Raised by both submission methods after eConnect accepts a document. The constructor
        /// subscribes EconnectProcessor_DocumentCreated, which turns it into an
        /// EconnectProcessingStatus event.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentCreated;

        /// <summary>
        /// Raised when a submission throws, before the error policy decides whether to rethrow. The
        /// constructor subscribes EconnectProcessor_DocumentErrored to it.
        /// </summary>
        public event EventHandler<EconnectDocumentErrorArgs> DocumentErrored;

        /// <summary>
        /// Passed to XmlSchema.Read when the eConnect schema is loaded, so its handlers see schema
        /// read problems.
        /// </summary>
        public event ValidationEventHandler XsdValidationHandler;

        #endregion Events

        #region Properties

        /// <summary>
        /// Ties in all client specific configuration options
        /// </summary>
        public IConfigData ConfigData { get; set; }

        /// <summary>
        /// Governs only EconnectException failures during submission; any other exception from a
        /// submission is always rethrown. When false, the first EconnectException is rethrown after
        /// DocumentErrored is raised.
        /// </summary>
        public bool ContinueOnError { get; set; }

        /// <summary>
        /// Indicates the index number to be used to access the econnectType being processed.  Primarily for CustomEconnectCodeHook().
        /// </summary>
        [Description("Indicates the index number to be used to access the econnectType being processed.  Primarily for CustomEconnectCodeHook().")]
        public int CurrentEconnectTypeIndex { get; set; }

        /// <summary>
        /// Object to populate for the model to submit to the EconnClass
        /// </summary>
        [Description("Object to populate for the model to submit to the EconnClass")]
        public eConnectType EconnectType { get; set; }

        /// <summary>
        /// List of exceptions in the import.  These are handled according to the setting of ContinueOnError or they will break the Execution pipeline
        /// </summary>
        public IList<Exception> Exceptions { get; set; }

        /// <summary>
        /// Specifies the maximum amount of errors to occur before the execution pipeline is broken.  In conjunction with ContinueOnError
        /// </summary>
        public int MaximumErrorCount { get; set; }

        /// <summary>
        /// Carries the connection strings, the document being sent, its serializer and its XML.
        /// Each submission overwrites the last three, so after a run they describe the last
        /// document sent.
        /// </summary>
        public EvtaNex.TheMissingLink.Econnect.Econnect EconnClass { get; set; }

        #endregion Properties

        #region Indexers

        #endregion Indexers

        #region Methods

        /// <summary>
        /// Points the shared connection at another database and rebuilds the eConnect connection
        /// string from it. It then pushes both strings into EconnClass, so later submissions and
        /// next-number lookups use the new database. A null or empty dbID throws
        /// ArgumentNullException before anything changes. EconnClass must already be set, and
        /// because _connClass is static the switch also affects other instances.
        /// </summary>
        [ExtendedDebug(true)]
        public void ChangeDatabase(string dbID)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(dbID))
                {
                    throw new ArgumentNullException(nameof(dbID));
                }
                // Init(true, true) runs on the connection before Database is assigned. The
                // eConnect string below is derived from the connection after both steps.
                _connClass.Init(true, true);
                _connClass.Database = dbID;
                _econnectConnString = BK.ConvertToSecureString(EconnClassHelper.MakeEconnConnection(
                                        BK.ConvertToUnsecureString(_connClass.SecuredConnectionString),
                                        _connClass.Database));
                this.EconnClass.ConnectionString = BK.ConvertToUnsecureString(_connClass.SecuredConnectionString);
                this.EconnClass.EconnectConnString = BK.ConvertToUnsecureString(_econnectConnString);
                SeriLogLogging.WriteLine($"Database changed to: {_connClass.Database}");
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Stores the config and derives all connection and logging state from it; both connection
        /// fields are static. It must run before population or submission, because
        /// ProcessEconnectBundle and ChangeDatabase dereference _connClass.
        /// </summary>
        [ExtendedDebug(true)]
        public void Init(IConfigData configData)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (configData == null)
                {
                    throw new ArgumentNullException(nameof(configData));
                }
                ConfigData = configData;
                // The config object must also implement EvtaNex.ConfigProcessing.IConfigData, or
                // the cast throws InvalidCastException. All later work uses the clone of its
                // connection.
                _connClass = (IConnection)((EvtaNex.ConfigProcessing.IConfigData)configData).ConnClass.Clone();
                // Derived from the cloned connection's string and database, so later changes to
                // the config's own connection object do not reach it.
                _econnectConnString = BK.ConvertToSecureString(EconnClassHelper.MakeEconnConnection(
                                        BK.ConvertToUnsecureString(_connClass.SecuredConnectionString),
                                        _connClass.Database));
                _debug = configData.Processing.DebugMode;
                _debugFileName = configData.Processing.DebugFileName;
                _extendedDebug = ConfigData.Processing.ExtendedDebug;
                // Logging is configured only after the connection is set up, so a failure in the
                // cast or clone above is logged with the settings in force before this call.
                SeriLogLogging.Init(_debug, _extendedDebug, _debugFileName);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the EconnectType
        /// </summary>
        /// <param name="eConnectObjects">List of eConnectTypes</param>
        /// <param name="args">Common args from caller</param>
        [ExtendedDebug(true)]
        public void ProcessEconnectBundle(IEnumerable<object[,]> eConnectObjects, object[] args)
        {
            // Expects the pairs produced by CopyFromDataToEconnectObject. Each entry's [0,0] is a
            // List<object> of eConnectType and its [0,1] is the IProcessingBundle. The eConnect
            // connection string is rebuilt first from the current static connection.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                _econnectConnString = BK.ConvertToSecureString(EconnClassHelper.MakeEconnConnection(
                                        BK.ConvertToUnsecureString(_connClass.SecuredConnectionString),
                                        _connClass.Database));

                int index = 0;
                foreach (var obj in eConnectObjects)
                {
                    // Both fields are set before submission because the submission methods read
                    // _currentBundle for the transaction type and for the error data.
                    _currentBundle = _currentProcessingBundle = (IProcessingBundle)obj[0, 1];
                    foreach (var eConnType in (List<object>)obj[0, 0])
                    {
                        // Only ProcessingModeTypes.Batch sends the whole eConnectType in one call.
                        // Every other mode goes through ProcessEconnectNonBatchMode, which submits
                        // the documents left by the last population one by one.
                        switch (_currentProcessingBundle.BatchMode)
                        {
                            case ProcessingModeTypes.Batch:
                                // The bundle goes in as args, and the caller's args arrive as the
                                // customXmls parameter. A non-empty args array therefore triggers
                                // the custom XML merge, with args[0] as the custom documents and
                                // args[1] as the custom type list.
                                ProcessEconnectBatchMode(new[] { _currentProcessingBundle }, (eConnectType)eConnType, args);
                                break;

                            default:
                                ProcessEconnectNonBatchMode(new[] { _currentProcessingBundle }, (eConnectType)eConnType);
                                break;
                        }
                        SeriLogLogging.WriteLine($"Econnect Success for eConnectTypeObject[{index}].");
                        // index counts documents across all bundles, so the log numbers run on
                        // from one bundle to the next.
                        index++;
                    }
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Builds one entry per bundle: a 1×2 object array whose [0,0] holds a one-item list with
        /// the populated eConnectType and whose [0,1] holds the bundle, the shape
        /// ProcessEconnectBundle unpacks. With this class's PopulateEconnectModel, every entry's
        /// eConnectType is the shared EconnectType instance. Afterwards,
        /// _currentEconnectDocumentType holds only the array from the last bundle populated.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual IList<object[,]> CopyFromDataToEconnectObject(IEnumerable<IProcessingBundle> bundles)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                IList<object[,]> retVals = new List<object[,]>();
                foreach (var bundle in bundles)
                {
                    var list = new List<object>();
                    list.Add(this.PopulateEconnectModel(bundle));
                    retVals.Add(new object[,] { { list, bundle } });
                }
                return retVals;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // The failure is recorded in Exceptions before it is rethrown, so it is visible to
                // later DocumentErrored handlers.
                this.Exceptions.Add(ex);
                throw;
            }
        }

        /// <summary>
        /// Update child(ren) with parent values when the child value is empty or
        /// the child value equals 0 for numeric types
        /// </summary>
        /// <param name="parentNodeType">parent nodeType entity</param>
        /// <param name="nodeType">nodeType entity</param>
        [Obsolete("use the new version that looks to the data record for user instructions", true)]
        [ExtendedDebug(true)]
        public virtual void CopyParentControlFieldsToChild(object parentNodeType, object nodeType)
        {
            // Marked obsolete as an error, so only other obsolete members can call it. For every
            // non-null parent property, it visits the child properties of the same name. It copies
            // the parent value over a child that is null or empty, or over a numeric child equal
            // to the default that Shared.Common.GetDefaultValue gives for its type. Because &&
            // binds tighter than ||, the test parses as (non-null numeric child equal to default)
            // OR (child null or empty).
            try
            {
                PropertyInfo[] parentPIs = parentNodeType.GetType().GetProperties();
                foreach (PropertyInfo parentPI in parentPIs)
                {
                    var parentValue = parentPI.GetValue(parentNodeType);
                    if (parentValue != null)
                    {
                        PropertyInfo[] childPIs = nodeType.GetType().GetProperties().Where(p => p.Name == parentPI.Name).ToArray();
                        foreach (PropertyInfo childPI in childPIs)
                        {
                            var childValue = childPI.GetValue(nodeType);
                            if (childValue != null && Shared.Common.IsNumeric(childValue.ToString()) &&
                                Convert.ChangeType(childValue, childPI.PropertyType).Equals(Shared.Common.GetDefaultValue(childValue.GetType())) ||
                                string.IsNullOrEmpty((childValue != null ? childValue.ToString() : null)))
                            {
                                object childDefValue = Shared.Common.GetDefaultValue(parentValue.GetType());

                                // A non-empty child is overwritten only if it equals its own
                                // type's default. An empty child gets the parent value only when
                                // the default for the parent's type prints as a non-empty string.
                                if (!string.IsNullOrEmpty((childValue != null ? childValue.ToString() : null)) && childDefValue != null)
                                {
                                    childDefValue = Shared.Common.GetDefaultValue(childValue.GetType());
                                    if (childValue.Equals(childDefValue))
                                    {
                                        childPI.SetValue(nodeType, parentPI.GetValue(parentNodeType));
                                    }
                                }
                                else if (!string.IsNullOrEmpty(childDefValue != null ? childDefValue.ToString() : null))
                                {
                                    childPI.SetValue(nodeType, parentPI.GetValue(parentNodeType));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Copies each non-null parent property onto the child property of the same name,
        /// overwriting whatever the child already holds. The record can block this per field: when
        /// GetEconField finds a field for that name with ParentCannotOverrideValue set, the child
        /// keeps its value. With no matching field, the parent value wins. Parent properties with
        /// no same-named child property are ignored.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual void CopyParentControlFieldsToChild(object parentNodeType, object nodeType, IList<IField> record)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                PropertyInfo[] parentPIs = parentNodeType.GetType().GetProperties();
                foreach (PropertyInfo parentPI in parentPIs)
                {
                    // A null parent value is never copied, so an unset parent property cannot
                    // clear a child value.
                    if (parentPI.GetValue(parentNodeType) != null)
                    {
                        PropertyInfo[] childPIs = nodeType.GetType().GetProperties().Where(p => p.Name == parentPI.Name).ToArray();
                        foreach (PropertyInfo childPI in childPIs)
                        {
                            IField field = Shared.Common.GetEconField(record, parentPI.Name);
                            if (field != null)
                                SeriLogLogging.WriteLine($"Parent override value: {field.ParentCannotOverrideValue}");
                            if (field == null || !field.ParentCannotOverrideValue)
                            {
                                childPI.SetValue(nodeType, parentPI.GetValue(parentNodeType));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Applies module-specific parent-to-child rules after the general copy. Only PM
        /// transactions have one, which is delegated to ModuleProcessor. Every other import type,
        /// listed or not, leaves the child unchanged.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual void CopyParentControlFieldsToChild(object parentNodeType,
                                                                   object nodeType,
                                                                   EconnectImportTypes econnectImportType)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                switch (econnectImportType)
                {
                    case EconnectImportTypes.PM:

                            ModuleProcessor.CopyPMTransactionParentToChild(parentNodeType, nodeType);
                        break;

                    case EconnectImportTypes.RMOpenCashReceipt:
                    case EconnectImportTypes.SOPInvoice:
                    case EconnectImportTypes.GL:
                    case EconnectImportTypes.RMApply:
                    case EconnectImportTypes.RMCreditMemo:
                    case EconnectImportTypes.POPPO:
                    case EconnectImportTypes.RMDebitMemo:
                    case EconnectImportTypes.POPReceipt:
                    case EconnectImportTypes.IV:
                    case EconnectImportTypes.BMATrans:
                    case EconnectImportTypes.SOPOrder:
                        break;
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Builds the header node of one key group. It takes the group's first header record,
        /// creates the serialization class named by serializationType from the Libraries assembly,
        /// and fills that class from the record. An unknown type name fails in
        /// ActivatorCreateInstance and is logged and rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual object CreateHeaderType(IList<IList<IList<IField>>> data, IList<IKeyField> group, string serializationType)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                IList<IField> rec = data.ToGroupFirstHeader(group);
                object nodeType = ActivatorCreateInstance(serializationType).Unwrap();
                nodeType = PopulateNodeType(nodeType, rec);
                return nodeType;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Derived Classes can customize this method under override to interact with the custom econnect type before the serializer 
        /// or non-serializer goes to work.
        /// </summary>
        /// <returns>IEnumerable<object> converted to eConnectType when done.</returns>
        [ExtendedDebug(true)]
        public IEnumerable<object> CustomCodeHook(IEnumerable<object> eConnectTypes)
        {
            // Hands the sequence to a CustomBusinessLogic built from ConfigData, always with null
            // args, and disposes that object before returning its result.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                object[] args = null;

                using (var cb = new CustomBusinessLogic(ConfigData))
                {
                    eConnectTypes = cb.CustomEconnectProcessing(eConnectTypes, args);
                }
                return eConnectTypes;
            }

            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <param name="group">The group we're  popping</param>
        /// <param name="parentNodeType">the constructed nodeType object for the passed in record</param>
        [ExtendedDebug(true)]
        public virtual IEnumerable<object> PopEconnectModel(IList<IField> parentRecord,
                                                                   IProcessingBundle bundle,
                                                                   IList<IKeyField> group,
                                                                   object parentNodeType,
                                                                   string serializationType)
        {
            // Builds one child node per related record of a key group, for each node model listed
            // under serializationType in the schema. It stores the resulting array in the document
            // at CurrentEconnectTypeIndex. It recurses for the bundle's own related bundles, so
            // grandchildren are written into the same document. Callers must first set
            // _currentEconnectDocumentType and CurrentEconnectTypeIndex, as PopEconnectModelGroup
            // does.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Array nodeTypeArray = default;
                IList<object> eConnectObjects = new List<object>();

                // The destination key fields of this bundle's relations name the key values that
                // tie its records to the parent group.
                var rks = bundle.RelatedKeyFields.Select(rk => rk.DestKeyField.Field).ToList();

                // Keeps only the record groups whose related key values compare equal to the
                // parent's group, so each parent document receives just its own children.
                IList<IList<IList<IField>>> relatedData = ((IList<IList<IList<IField>>>)bundle.Data).Where(r => r.GetRelatedKeyFields(rks).CompareTo(group) == 0).ToList();

                string[] nodes = default;
                // Returns the empty list before any array is built, so the document gets no
                // property set for this node type.
                if (serializationType == "twoEconnectRMApply")
                    return eConnectObjects; //here for cusomtization

                // On a cache miss the schema is read twice: once to test for a match and once for
                // the names. A node that is not found throws ProcessingException. A node found
                // whose type is not a complex sequence comes back as a string, and the cast to
                // List<object> then throws InvalidCastException.
                if (_capturedArrayNodes.TryGetValue(serializationType, out nodes) == false)
                {
                    if (((List<object>)ReadEconnectXSDModel(serializationType, false)) == null)
                    {
                        throw new ProcessingException($"{serializationType} could not be found in the econnect.xsd.  Check to make sure your econnectNodeType is spelled exactly as it is in the econnect.Xsd", ProcessingErrorTypes.Validation);
                    }

                    nodes = ((List<object>)ReadEconnectXSDModel(serializationType, false)).Select(r => r.ToString()).ToArray();
                    // The static cache is keyed by node type name and never cleared. Later calls
                    // reuse the names found the first time for the life of the process.
                    _capturedArrayNodes.Add(serializationType.ToString(), nodes);
                }

                var nodeModels = new List<string>();

                string mainNode = serializationType;
                // Each class name is the node type followed by the camel-cased child element name.
                // When ToCamelCase returns null, only the node type itself is used.
                // ActivatorCreateInstance adds the namespace.
                nodes.ForEach(a => nodeModels.Add(mainNode + (a.ToCamelCase() ?? string.Empty)));

                foreach (var nodeModel in nodeModels)
                {
                    // This instance only supplies the runtime type for the array and for the
                    // per-record instances below.
                    object nTypeGeneric = ActivatorCreateInstance(nodeModel).Unwrap();

                    // The array is sized from ToGroupData, and the loop below enumerates
                    // ToGroupData again. Both calls must return the same records in the same order
                    // for every slot to be filled.
                    nodeTypeArray = Array.CreateInstance(nTypeGeneric.GetType(), relatedData.ToGroupData(group).Count());
                    int j = 0;
                    string serializationMsg = string.Empty;

                    foreach (var rec in relatedData.ToGroupData(group).ToList())
                    {
                        object nodeType = Activator.CreateInstance(nTypeGeneric.GetType());
                        nodeType = PopulateNodeType(nodeType, rec);

                        // Order matters here. The record fills the node first. The parent's values
                        // then overwrite it unless a field forbids it, and module rules apply
                        // after that. Control numbers are generated last, so the copies cannot
                        // replace them.
                        CopyParentControlFieldsToChild(parentNodeType, nodeType, rec);
                        CopyParentControlFieldsToChild(parentNodeType, nodeType, this._currentEconnectImportType);
                        PopulateControlField(nodeType);

                        serializationMsg = string.Format($"{M.ExceptionEconnectNodeType}", nodeModel.ToString());
                        nodeTypeArray.SetValue(nodeType, j);

                        //Request child related data objects
                        foreach (var relatedBundle in bundle.RelatedBundles)
                        {
                            if (bundle.RelatedBundles?.Count() != 0)
                            {
                                // Each related record becomes the parent of the next level down,
                                // while the key group passed on is still the top-level group. The
                                // returned list is discarded, because the call writes its arrays
                                // into the shared document itself.
                                PopEconnectModel(rec, relatedBundle, group, nodeType, relatedBundle.EconnectNode).ToList();
                            }
                        }

                        eConnectObjects.Add(nodeType);
                        j++;
                    }
                    // Trace for two groups: PopEconnectModelGroup stores group 0's document at
                    // index 0 and leaves CurrentEconnectTypeIndex at 0 while that group's children
                    // run, so they land in element 0. It then moves the index to 1 for group 1.
                    var eConnectType = _currentEconnectDocumentType as Array;
                    var econnectDocType = eConnectType.GetValue(CurrentEconnectTypeIndex);
                    // The property named by bundle.EconnectNode must exist on the document class,
                    // or SetProperty throws ProcessingException with this message.
                    serializationMsg = string.Format($@"{M.ExceptionEconnectDocType}", bundle.ParentEconnectObject.ToString());
                    SetProperty(
                        econnectDocType,
                        bundle.EconnectNode,
                        nodeTypeArray,
                        serializationMsg,
                        ProcessingErrorTypes.Validation);
                    eConnectType.SetValue(econnectDocType, CurrentEconnectTypeIndex);
                }
                return eConnectObjects;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <param name="bundle">ProcessingBundle to obtain grouped data</param>
        [ExtendedDebug(true)]
        public virtual eConnectType PopEconnectModelGroup(IProcessingBundle bundle)
        {
            // Builds one document per distinct key group. Each document gets a header node from
            // the group's first header record and child arrays from every related bundle that is
            // not a custom eConnect type. The documents collect in a typed array, also exposed as
            // _currentEconnectDocumentType, which is finally set on EconnectType under the
            // document class name. Any failure is wrapped in a ProcessingException of type
            // Validation, even one that already is a ProcessingException.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // econnType is the EconnectType instance itself. The array set below is therefore
                // visible through the property and shared by every bundle populated with this
                // processor.
                eConnectType econnType = EconnectType;
                IList<IList<IList<IField>>> data = (IList<IList<IList<IField>>>)bundle.Data;
                IList<IList<IKeyField>> dataGroup = data.ToGroup();

                // Created only for its type. DocumentClassName maps the import kind to the
                // eConnect document class, for example RMDebitMemo to RMTransactionType.
                object eConType = ActivatorCreateInstance(DocumentClassName(bundle.ParentEconnectObject)).Unwrap();

                var ndTypeArray = Array.CreateInstance(eConType.GetType(), dataGroup.Count()) as Array;
                // Published before the loop because PopEconnectModel reaches the documents only
                // through this field.
                _currentEconnectDocumentType = ndTypeArray;
                CurrentEconnectTypeIndex = 0;
                int index = 0;
                String serializationMsg = string.Empty;

                foreach (IList<IKeyField> keyFieldGroup in dataGroup)
                {
                    IList<IField> fieldHeader = data.ToGroupFirstHeader(keyFieldGroup);
                    object eConnectObj = Activator.CreateInstance(eConType.GetType());
                    // The header node class is named by the bundle's EconnectNode, and the
                    // document class must have a property of the same name.
                    string nodeType = bundle.EconnectNode.ToString();
                    object nType = CreateHeaderType(data, keyFieldGroup, nodeType);

                    PopulateControlField(nType);

                    serializationMsg = string.Format($@"{M.ExceptionEconnectNodeType}", bundle.EconnectNode.ToString());
                    SetProperty(
                        eConnectObj,
                        bundle.EconnectNode,
                        nType,
                        serializationMsg,
                        ProcessingErrorTypes.Validation);
                    // The document is stored and index advanced before the children are built.
                    // CurrentEconnectTypeIndex still holds the earlier value, which is this
                    // document's slot.
                    ndTypeArray.SetValue(eConnectObj, index);
                    ++index;

                    //Request child related data objects (custom eConnect types are merged as XML when submitted)
                    foreach (var relatedBundle in bundle.RelatedBundles.Where(r => !r.Layout.CustomEconnectType))
                    {
                        try
                        {
                            PopEconnectModel(fieldHeader, relatedBundle, keyFieldGroup, nType, relatedBundle.EconnectNode).ToList();
                        }
                        catch (EconnectObjectPopulationException epe)
                        {
                            // Population errors from a child bundle pass through here unchanged
                            // and are wrapped only by the outer handler.
                            var msg = epe.Message;
                            throw;
                        }
                        catch (Exception ex)
                        {
                            SeriLogLogging.WriteLineException(ex);
                            throw;
                        }
                    }

                    // Moves the slot to the next document, for example from 0 to 1 after the first
                    // group.
                    CurrentEconnectTypeIndex = index;
                }

                //parent property has to be set after the child is...because of the way
                //v2015.x checks the TypeStruct.17 (isEmptyObject) method that determines
                //the <something>Specified set.
                serializationMsg = string.Format($@"{M.ExceptionEconnectDocType}", bundle.ParentEconnectObject.ToString());
                // The property on eConnectType is found by the document class name, so
                // GLTransactionType documents go into the property named GLTransactionType.
                SetProperty(
                    econnType,
                    DocumentClassName(bundle.ParentEconnectObject),
                    ndTypeArray,
                    serializationMsg,
                    ProcessingErrorTypes.Validation);
                return econnType;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw new ProcessingException(ex.Message, ProcessingErrorTypes.Validation, ex);
            }
        }

        /// <summary>
        /// Fills a node's document-number fields through ModuleProcessor. By the current import
        /// kind, it picks the field names and the handler that fetches the next number. Kinds with
        /// no case, such as the master records, leave the node unchanged. The listed kinds read
        /// EconnClass.EconnectConnString, so EconnClass must be set.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual void PopulateControlField(object nodeType)
        {
            switch (_currentEconnectImportType)
            {
                case EconnectImportTypes.SOPInvoice:
                case EconnectImportTypes.SOPOrder:
                    // SOP passes the number, document ID and type field names, so its handler gets
                    // both the numeric SOP type and the document type ID.
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnSOPNumber,
                        M.EconnSOPDocID,
                        M.EconnSOPType,
                        GetNextHandlerSOP);
                    break;

                case EconnectImportTypes.RMCreditMemo:
                case EconnectImportTypes.RMDebitMemo:
                case EconnectImportTypes.RMOpenCashReceipt:
                case EconnectImportTypes.RMApply:

                    // All four receivables kinds share the same number field, type field set and
                    // handler.
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnDocNumber,
                        M.EconnRMDtypeAll,
                        GetNextHandlerRM);
                    break;

                case EconnectImportTypes.POPReceipt:
                    // POP receipts, purchase orders and GL entries each pass a single number field
                    // and a handler that takes no document type.
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnPOPReceiptNumber,
                        GetNextHandlerRCT);
                    break;

                case EconnectImportTypes.POPPO:
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnPOPNumber,
                        GetNextHandlerPO);
                    break;

                case EconnectImportTypes.GL:
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnJournalEntry,
                        GetNextHandlerGL);
                    break;

                case EconnectImportTypes.IV:
                case EconnectImportTypes.BMATrans:
                    // IV and BMATrans share the inventory document number and type fields and the
                    // inventory handler.
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnIVDocNumber,
                        M.EconnIVDocType,
                        GetNextHandlerIV);
                    break;

                case EconnectImportTypes.PM:
                    // PM passes the voucher field and the payables voucher handler.
                    ModuleProcessor.PopulateControlTypeByModule(
                        nodeType,
                        EconnClass.EconnectConnString,
                        M.EconnVoucherWork,
                        GetNextHandlerPM);
                    break;
            }
        }

        /// <summary>
        /// Builds the eConnectType for one bundle. Data with key fields (HasKeys not zero) goes
        /// through PopEconnectModelGroup, and data without keys becomes one document per record.
        /// Either way, the result is the shared EconnectType, and the document array is left in
        /// _currentEconnectDocumentType for non-batch submission.
        /// </summary>
        public virtual eConnectType PopulateEconnectModel(IProcessingBundle bundle)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var eConnectObjects = new List<object>();
                IList<IList<IList<IField>>> data = (IList<IList<IList<IField>>>)bundle.Data;

                // Set first because PopulateControlField and the parent-to-child copy read it
                // while nodes are built.
                this._currentEconnectImportType = bundle.ParentEconnectObject;

                if (data.HasKeys() != 0)
                {
                    return (eConnectType)this.PopEconnectModelGroup(bundle);
                }
                else //no key ....
                {
                    // As in the grouped path, the documents go into the array property of
                    // EconnectType and into _currentEconnectDocumentType for non-batch submission.
                    var documents = this.PopulateEconnectModelNonGrouped(bundle, data).ToArray();
                    // The element type comes from the eConnectType property named by the document
                    // class, so the array matches what that property accepts. Array.Copy then
                    // casts each document and throws InvalidCastException if one is of another
                    // type.
                    var ndTypeArray = Array.CreateInstance(typeof(eConnectType).GetProperty(DocumentClassName(bundle.ParentEconnectObject)).PropertyType.GetElementType(), documents.Length);
                    Array.Copy(documents, ndTypeArray, documents.Length);
                    _currentEconnectDocumentType = ndTypeArray;
                    SetProperty(EconnectType, DocumentClassName(bundle.ParentEconnectObject), ndTypeArray, string.Format($@"{M.ExceptionEconnectDocType}", bundle.ParentEconnectObject.ToString()), ProcessingErrorTypes.Validation);
                    return EconnectType;
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Populate the econnect model (all node types)
        /// </summary>
        /// <param name="parentRecord">parent record</param>
        /// <param name="bundle">populate bundle</param>
        /// <param name="parentNodeType">parent nodeType entity</param>
        /// <returns>eConnect Model</returns>
        [Obsolete("Use PopEconnectModel() Instead.", true)]
        public IEnumerable<object> PopulateEconnectModel(IList<IField> parentRecord, IProcessingBundle bundle, object parentNodeType)
        {
            // Obsolete as an error. For each record group, it returns null at once if the group's
            // first record is null. Otherwise, for each record whose keys equal parentRecord, it
            // builds a node for every child model named in the schema. It uses full namespace
            // names and the Serialization assembly loaded by name, not the one in the Libraries
            // folder.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                PropertyInfo parentPropertyType = parentNodeType.GetType().GetProperty(bundle.EconnectParentNode);
                IList<object> eConnectObjects = new List<object>();

                string[] nodes = null;
                if (_capturedArrayNodes.TryGetValue(bundle.EconnectNode, out nodes) == false)
                {
                    nodes = ((List<object>)ReadEconnectXSDModel(bundle.EconnectNode, false)).Select(r => r.ToString()).ToArray();
                    _capturedArrayNodes.Add(bundle.EconnectNode.ToString(), nodes);
                }
                foreach (var rec in ((IList<IList<IList<IField>>>)bundle.Data))
                {
                    if (rec[0] == null)
                    {
                        return null;
                    }

                    foreach (var fieldRecord in rec.Where(r => r.AreEqualKeys(parentRecord)))
                    {
                        List<string> nodeModels = new List<string>();
                        string mainNode = @"Microsoft.Dynamics.GP.eConnect.Serialization." + bundle.EconnectNode.ToString();
                        nodes.ForEach(a => nodeModels.Add(mainNode + (a.ToCamelCase() ?? string.Empty)));

                        foreach (string nodeModel in nodeModels)
                        {
                            object nodeType = System.Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization", nodeModel).Unwrap();

                            nodeType = PopulateNodeType(nodeType, fieldRecord);
                            CopyParentControlFieldsToChild(parentNodeType, nodeType);
                            PopulateControlField(nodeType);

                            eConnectObjects.Add(nodeType);
                        }
                    }
                }
                return eConnectObjects;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        [Obsolete("Use PopEconnectModelGroup instead", true)]
        public virtual IEnumerable<object> PopulateEconnectModelGroup(IProcessingBundle bundle)
        {
            // Obsolete as an error. It first runs PopEconnectModelGroup, so EconnectType and
            // _currentEconnectDocumentType are replaced. It then builds a separate list with one
            // document entry per sub-record whose keys match a group.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                ///we should use this method, however we'll have to do apply to's
                ///after the fact if we have multiples rec types in the same data section.
                this.PopEconnectModelGroup(bundle);
                IList<object> eConnectObjects = new List<object>();
                var cb = (IList<IList<IList<IField>>>)bundle.Data;

                int index = 0;
                foreach (IList<IKeyField> group in cb.ToGroup())
                {
                    index++;
                    object eConnect = Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization", "Microsoft.Dynamics.GP.eConnect.Serialization" + "." + bundle.ParentEconnectObject.ToString()).Unwrap();

                    int y = 0;
                    IList<IField> rec = cb.ToGroupFirstHeader(group);
                    string serializedModel = @"Microsoft.Dynamics.GP.eConnect.Serialization" + "." + bundle.EconnectNode.ToString();
                    object nodeType = System.Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization", serializedModel).Unwrap();

                    nodeType = PopulateNodeType(nodeType, rec);
                    PopulateControlField(nodeType);

                    UpdateDocType(eConnect.GetType().GetProperty(nodeType.GetType().Name),
                                                          serializedModel,
                                                          new List<object>() { nodeType },
                                                          serializedModel);

                    foreach (IList<IField> subRec in cb.SelectMany(r => r).Where(r => r.GetKeyFields().ToList().CompareTo(group) == 0))
                    {
                        y++;
                        foreach (IProcessingBundle b in bundle.RelatedBundles)
                        {
                            IEnumerable<object> econModelChildren = PopulateEconnectModel(subRec, b, nodeType);
                            String eConChild = "Microsoft.Dynamics.GP.eConnect.Serialization.taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert";
                            String nType = b.EconnectNode.ToString();
                            UpdateDocType(eConnect.GetType().GetProperty(nType), nType, econModelChildren, eConChild);
                        }
                        eConnectObjects.Add(eConnect);
                    }
                }

                return eConnectObjects;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds one document per record. Data is flattened with SelectMany, so every record of
        /// every group counts, and each document gets its header node on the property named by
        /// bundle.EconnectNode. If the document class has no such property, prop is null and
        /// SetValue throws NullReferenceException. Classes are created by assembly name, not from
        /// the Libraries folder.
        /// </summary>
        public virtual IEnumerable<object> PopulateEconnectModelNonGrouped(IProcessingBundle bundle, IList<IList<IList<IField>>> data)
        {
            IList<object> eConnectObjects = new List<object>();

            int index = 0;

            foreach (IList<IField> subRec in data.SelectMany(r => r))
            {
                index++;
                object eConnect = Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization", "Microsoft.Dynamics.GP.eConnect.Serialization" + "." + DocumentClassName(bundle.ParentEconnectObject)).Unwrap();

                int y = 0;

                var prop = eConnect.GetType().GetProperty(bundle.EconnectNode);
                object type = System.Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization", "Microsoft.Dynamics.GP.eConnect.Serialization" + "." + bundle.EconnectNode.ToString()).Unwrap();
                type = PopulateNodeType(type, subRec);

                foreach (IProcessingBundle b in bundle.RelatedBundles)
                {
                    y++;
                }
                prop.SetValue(eConnect, type);

                eConnectObjects.Add(eConnect);
            }
            return eConnectObjects;
        }

        /// <summary>
        /// Copies each field that has an EconField name and a non-null value into the node property
        /// of that name, converting with Convert.ChangeType, and marks the matching Specified flag.
        /// Fields whose name matches no property are skipped silently. Null values leave the
        /// property at its default with its Specified flag untouched. Returns the same node it was
        /// given.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual object PopulateNodeType(object nodeType, IList<IField> record)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            string logMsg = string.Empty;
            try
            {
                foreach (IField field in record.Where(r => !string.IsNullOrEmpty(r.EconField)))
                {
                    logMsg = "Copy Field " + (field.FieldName ?? string.Empty) + " to Econ " + (field.EconField ?? string.Empty);
                    SeriLogLogging.WriteLine(logMsg);

                    string node = field.EconField;
                    if (field.Value != null) //do not set if null value
                    {
                        SeriLogLogging.WriteLine($@"	Value: [{field.Value}]");
                        PropertyInfo prop = nodeType.GetType().GetProperty(field.EconField);
                        if (prop != null)
                        {
                            // Convert.ChangeType uses the current culture, so "12.50" becomes
                            // 12.50m for a decimal property under a culture with a dot separator.
                            // A value such as "abc" throws, and the catch rethrows it as
                            // eConnectException prefixed with the last Copy Field message, which
                            // names the failing field.
                            prop.SetValue(nodeType, Convert.ChangeType(field.Value, prop.PropertyType));

                            SetSpecifiedObjectIndicator(nodeType, field, prop);
                        }
                    }
                }
                return nodeType;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, logMsg);
                throw new eConnectException(logMsg + "\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Serializes a whole eConnectType into EconnClass.XmlDocument, optionally merges custom
        /// XML into it, and submits it in one eConnect call. The transaction type comes from
        /// _currentBundle rather than from the document, so ProcessEconnectBundle must have set it.
        /// args[0] must be the IProcessingBundle, because the DocumentCreated and DocumentErrored
        /// handlers read it from there.
        /// </summary>
        public virtual void ProcessEconnectBatchMode(object[] args, eConnectType eConnectTypeObject, object[] customXmls = null)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (eConnectTypeObject == null)
                {
                    throw new ArgumentNullException(nameof(eConnectTypeObject));
                }
                // EconnClass must already be set, as the config constructor does. A null document
                // throws ArgumentNullException before EconnClass is touched.
                EconnClass.EconnectObject = eConnectTypeObject;
                EconnClass.Serializer = new XmlSerializer(EconnClass.EconnectObject.GetType());
                //Serialize and .NET XmlDocument it...
                EconnClass.XmlDocument = EconnClassHelper.SerializeObject(EconnClass.XmlTempFile,
                    EconnClass.EconnectObject,
                    EconnClass.Serializer);
                //and Merge custom Xml data if necessary...

                if (customXmls != null && customXmls.Count() > 0)
                {
                    #region MergeCustomXml

                    // customXmls[0] must be an object[] of XDocument and customXmls[1] an
                    // IList<ICustomEconnectType>. A one-element array fails on the second index.
                    XmlDocument mergedXml = MergeCustomXml(args, EconnClass.XmlDocument, customXmls,
                       (IList<ICustomEconnectType>)customXmls[1]);
                    EconnClass.XmlDocument = mergedXml;

                    #endregion MergeCustomXml
                }

                var trxType = GetEconnTrxType(_currentBundle.ParentEconnectObject);
                try
                {
                    EvtaNex.TheMissingLink.Econnect.Econnect.EconnectProcess(EconnClass, trxType, EvtaNex.TheMissingLink.Econnect.Econnect.ProcessingMode.NonBatch, SeriLogLogging.Debug, SeriLogLogging.DebugFileName);
                    // DocumentCreated runs inside this try. An exception from its handler, such as
                    // one caused by args[0] not being a bundle, is caught by the general catch
                    // below, which raises DocumentErrored and rethrows.
                    DocumentCreated?.Invoke(eConnectTypeObject, new EconnectDocumentArgs { Document = EconnClass.XmlDocument, Args = args });
                }
                catch (EvtaNex.Exceptions.EconnectException ex)
                {
                    SeriLogLogging.WriteLineException(ex);
                    Exceptions.Add(ex);
                    // Only eConnect errors count toward MaximumErrorCount. DocumentErrored fires
                    // before the policy is checked, so handlers see every failure, including those
                    // that are then swallowed.
                    _errorCount++;
                    DocumentErrored?.Invoke(EconnClass.EconnectObject, new EconnectDocumentErrorArgs { Document = EconnClass.XmlDocument, Args = args, Data = _currentBundle.Data, Message = ex.Message });

                    if (!ContinueOnError) throw;

                    // With the defaults, the tenth eConnect error makes _errorCount 10, which
                    // reaches MaximumErrorCount, and is rethrown. Earlier errors return normally,
                    // so the caller goes on to the next document.
                    if (ContinueOnError && MaximumErrorCount <= _errorCount)
                    {
                        throw;
                    }
                }
                catch (Exception e)
                {
                    SeriLogLogging.WriteLineException(e);
                    Exceptions.Add(e);
                    DocumentErrored?.Invoke(EconnClass.EconnectObject, new EconnectDocumentErrorArgs { Document = EconnClass.XmlDocument, Args = args, Data = _currentBundle.Data, Message = e.Message });
                    throw;
                }
            }
            catch (Exception e)
            {
                Exceptions.Add(e);
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Attaches custom eConnect elements to the serialized document. Each custom document's
        /// root name minus its last character names the custom type, so a root ABCs gives ABC. The
        /// related bundles of that node and their key relations decide how often each custom
        /// element goes to HardFindRelatedData. The result is converted back to an XmlDocument and
        /// returned.
        /// </summary>
        private XmlDocument MergeCustomXml(object[] args, XmlDocument xmlDocument, object[] customXmls, IList<ICustomEconnectType> customEconnectTypes)
        {
            XDocument tempDoc;
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // Edits are made on a deep copy built by the XDocument constructor.
                tempDoc = new XDocument(xmlDocument.ToXDocument());

                //Get the CustomEconnectDocuments
                List<XDocument> custDocs = ((object[])customXmls[0]).Select(r => (XDocument)r).ToList();
                List<string> customRoots = custDocs.Select(r => r.Root.Name.LocalName).ToList();

                foreach (string strRoot in customRoots)
                {
                    //for each root we've found find any customBundles that have that root.
                    string customTypeName = strRoot.Remove(strRoot.Length - 1);

                    // args[0] must be the IProcessingBundle. Only its related bundles whose
                    // EconnectNode equals the custom type name take part.
                    IEnumerable<IProcessingBundle> customBundles = ((IProcessingBundle)args[0]).RelatedBundles.Where(r => r.EconnectNode == customTypeName);
                    if (customBundles != null)
                    {
                        var relKeys = customBundles.Select(r => r.RelatedKeyFields).ToList();

                        string search = string.Empty;
                        string searchChild = string.Empty;
                        int tempCounter = 0, tempCounter2 = 0;
                        foreach (var rKey in relKeys)
                        {
                            foreach (var key in rKey)
                            {
                                // SingleOrDefault throws InvalidOperationException if the custom
                                // type defines more than one field with the same source name.
                                ICustomEconnectTypeField field = customEconnectTypes.Where(
                                    c => c.Name.Equals(customTypeName)).SelectMany(c => c.Fields).
                                        Where(c => c.srcName.Equals(key.SourceKeyField.Field.FieldName)).
                                        SingleOrDefault();

                                if (field != null)
                                {
                                    search += $"{key.SourceKeyField.Field.EconField} = {{{tempCounter++}}} AND ";
                                    searchChild += $"{field.Name} = {{{tempCounter2++}}} AND ";
                                }
                            }
                            // Strips the trailing " AND ", so keys A and B give "A = {0} AND B =
                            // {1}". If no key of this relation had a custom field, there is
                            // nothing to strip.
                            if (search.EndsWith(" AND "))
                            {
                                search = search.Remove(search.Length - " AND ".Length);
                                searchChild = searchChild.Remove(searchChild.Length - " AND ".Length);
                            }
                            // Each custom element is passed once per key relation, and
                            // HardFindRelatedData appends a copy of it under every matching
                            // receipt.
                            foreach (var custDoc in (object[])customXmls[0])
                            {
                                ((XDocument)custDoc).Descendants(customTypeName).ForEach(r => HardFindRelatedData(r, tempDoc, rKey));
                            }
                        }
                    }
                }

                return tempDoc.ToXmlDocument(LoadOptions.None);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        private void FindRelatedData(XElement custXml, XDocument parentXml, IList<IRelatedKeyField> customKeysRelation, string parentSearchString, string childSearchString)
        {
            Func<XElement, string, IEnumerable<XElement>> getElement = (ele, eleName) => ele.Descendants(eleName);

            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                string childSearch = childSearchString;

                bool containsall = false;
                foreach (IRelatedKeyField key in customKeysRelation)
                {
                    var element = getElement(parentXml.Root, key.SourceKeyField.Field.EconField);
                }

                childSearch = string.Format(childSearch, @"'SAMPLECO'", @"'022824'");

                var parentElement = parentXml.XPathSelectElements(childSearch);
                var tempele = custXml.XPathSelectElement("CUSTNMBR");
                var parentCust = parentXml.Descendants("VendorID");

                List<string> test = new List<string>();
                test.Add(custXml.XPathSelectElement("CUSTNMBR").ToString());
                test.Add(custXml.XPathSelectElement("APFRDCNM").ToString());
                var anotherElement = parentXml.XPathSelectElements("//DOCNUMBR");
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// This will search the parentXml for any element with another element.  It then checks to see if
        /// the values of the element are equal to the customer and document numbers of a given object (custxml).
        /// If they are it copies the data of the element to the parentXml by adding it to its parent node
        /// </summary>
        /// <param name="custxml">The element that is checked for the customerID/DocID </param>
        /// <param name="parentXml">The element that is updated with the values of the custxml</param>
        /// <param name="customKeysRelation">The keys to search</param>
        private void HardFindRelatedData(
            XElement custxml,
            XDocument parentXml,
            IList<IRelatedKeyField> customKeysRelation)
        {
            // A missing CUSTNMBR or APFRDCNM on the custom element makes Element return null and
            // throws NullReferenceException. So does a taRMCashReceiptInsert element that lacks a
            // child the comparison reads.
            string customerID = custxml.Element("CUSTNMBR").Value.ToString();
            string appliedFromDocID = custxml.Element("APFRDCNM").Value.ToString();

            var parentelements = parentXml.Descendants("taRMCashReceiptInsert").Where(
                r => r.Element("CUSTNMBR").Value == customerID &&
                r.Element("DOCNUMBR").Value == appliedFromDocID);

            foreach (var parentele in parentelements)
            {
                // LINQ to XML copies an element that already has a parent when it is added
                // elsewhere. Each matching receipt's parent therefore gets its own copy, and the
                // custom document is left unchanged.
                parentele.Parent.Add(custxml);
            }
        }

        /// <summary>
        /// Submits the documents in _currentEconnectDocumentType one per call, with the same error
        /// policy as batch mode. An eConnect error raises DocumentErrored and moves on to the next
        /// document unless ContinueOnError is off or the error limit is reached. If no population
        /// has run, the field is null and reading Length throws NullReferenceException.
        /// </summary>
        public virtual void ProcessEconnectNonBatchMode(object[] args, eConnectType eConnectTypeObject)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Submits every element of the array from the latest PopulateEconnectModel call,
                // with one eConnect call each. eConnectTypeObject is used only as the sender of
                // DocumentCreated.
                var ndTypeArray = _currentEconnectDocumentType as Array;

                for (int i = 0, j = ndTypeArray.Length; i < j; i++)
                {
                    var objType = ndTypeArray.GetValue(i);
                    // Each document is sent in an eConnect envelope of its own.
                    var single = Array.CreateInstance(objType.GetType(), 1);
                    single.SetValue(objType, 0);
                    EconnClass.EconnectObject = new eConnectType();
                    // The envelope property is found by the document's class name, the same rule
                    // DocumentClassName relies on, so a GLTransactionType element goes into the
                    // property named GLTransactionType.
                    SetProperty(EconnClass.EconnectObject, objType.GetType().Name, single, M.ExceptionEconnectDocType, ProcessingErrorTypes.Validation);
                    EconnClass.Serializer = new XmlSerializer(EconnClass.EconnectObject.GetType());
                    //Serialize and .NET XmlDocument it...
                    EconnClass.XmlDocument = EconnClassHelper.SerializeObject(EconnClass.XmlTempFile,
                                                                   EconnClass.EconnectObject,
                                                                   EconnClass.Serializer);
                    // The transaction type is the same for every document in the loop, because it
                    // is taken from _currentBundle.
                    var trxType = GetEconnTrxType(_currentBundle.ParentEconnectObject);
                    try
                    {
                        EvtaNex.TheMissingLink.Econnect.Econnect.EconnectProcess(EconnClass, trxType, EvtaNex.TheMissingLink.Econnect.Econnect.ProcessingMode.NonBatch, SeriLogLogging.Debug, SeriLogLogging.DebugFileName);
                        DocumentCreated?.Invoke(eConnectTypeObject, new EconnectDocumentArgs { Document = EconnClass.XmlDocument, Args = args });
                    }
                    catch (EvtaNex.Exceptions.EconnectException ex)
                    {
                        SeriLogLogging.WriteLineException(ex);
                        Exceptions.Add(ex);
                        _errorCount++;
                        DocumentErrored?.Invoke(EconnClass.EconnectObject, new EconnectDocumentErrorArgs { Document = EconnClass.XmlDocument, Args = args, Data = _currentBundle.Data, Message = ex.Message });

                        // Example: with three documents, ContinueOnError on, and the second
                        // failing in eConnect, DocumentErrored fires for the second and the loop
                        // still submits the third.
                        if (!ContinueOnError) throw;

                        if (ContinueOnError && MaximumErrorCount <= _errorCount)
                        {
                            throw;
                        }
                    }
                    catch (Exception e)
                    {
                        SeriLogLogging.WriteLineException(e);
                        Exceptions.Add(e);
                        DocumentErrored?.Invoke(EconnClass.EconnectObject, new EconnectDocumentErrorArgs { Document = EconnClass.XmlDocument, Args = args, Data = _currentBundle.Data, Message = e.Message });
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Setting the properties are field types are tricky and this method helps to abastract that part out of the way
        /// </summary>
        /// <param name="objectModel">econnect Model to be popped</param>
        /// <param name="propertyName"></param>
        /// <param name="value">value of property to be populaed.</param>
        /// <param name="errorMessage"></param>
        /// <param name="errorType"></param>
        [ExtendedDebug(true)]
        public virtual void SetProperty(object objectModel, string propertyName, object value, string errorMessage, Enum errorType)
        {
            // Looks up a public property by its exact, case-sensitive name. A missing property
            // becomes a ProcessingException carrying the caller's message and error type, not a
            // NullReferenceException. A value of the wrong type still fails in
            // PropertyInfo.SetValue with ArgumentException.
            PropertyInfo prop = objectModel.GetType().GetProperty(propertyName);
            if (prop == null)
            {
                throw new ProcessingException(errorMessage, errorType);
            }
            prop.SetValue(objectModel, value);
        }

        public override string ToString()
        {
            // Reports the processor's properties through Shared.Common.PropertiesToString.
            return Shared.Common.PropertiesToString(this);
        }

        [ExtendedDebug(true)]
        public virtual void UpdateDocType(PropertyInfo propInfo,
                                                   string EconnectNodeType,
                                                   IEnumerable<object> econnModelChildren,
                                                   string serializationType)
        {
            // Called only by the obsolete PopulateEconnectModelGroup. The serializationType
            // instance is created only for its runtime type, which sets the array's element type.
            PropertyInfo prop = propInfo;
            if (prop != null)
            {
                object type = System.Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization", serializationType).Unwrap();
                if (prop.PropertyType.IsArray)
                {
                    var arr = Array.CreateInstance(type.GetType(), econnModelChildren.Count());
                    for (int i = 0; i < econnModelChildren.Count() - 1; i++)
                    {
                        arr.SetValue(econnModelChildren.ToList()[i], i);
                    }
                    prop.SetValue(propInfo, arr);
                }
            }
        }

        /// <summary>
        /// Turns each successful submission into an EconnectProcessingStatus event with
        /// SubmittedToSql, so subscribers get one event per document sent, not per bundle. e.Args
        /// must be an object[] whose first element is the IProcessingBundle; otherwise bundle is
        /// null and reading its folders throws. The folders passed on are new Folder objects that
        /// carry only the locations.
        /// </summary>
        [ExtendedDebug(true)]
        private void EconnectProcessor_DocumentCreated(object sender, EconnectDocumentArgs e)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var bundle = ((object[])e.Args)[0] as IProcessingBundle;
                var bundles = new List<IProcessingBundle> { bundle };

                EconnectProcessingStatus?.Invoke(bundles, new ProcessingEventArgs
                {
                    Status = ProcessingStatusTypes.SubmittedToSql,
                    Bundles = bundles,
                    SuccessFolder = new Folder { Location = bundle.ProcessingFolders.ProcessedFolder.Location },
                    FailureFolder = new Folder { Location = bundle.ProcessingFolders.FailedFolder.Location },
                    Args = new[] { bundles }
                });
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Reports a failed submission as FailedToSubmitToSql, and needs the same e.Args shape as
        /// DocumentCreated. The bundle receives the processor's Exceptions list object itself, not
        /// a copy. It therefore also shows failures from other bundles and any recorded later.
        /// </summary>
        [ExtendedDebug(true)]
        private void EconnectProcessor_DocumentErrored(object sender, EconnectDocumentErrorArgs e)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var bundle = ((object[])e.Args)[0] as IProcessingBundle;
                var bundles = new List<IProcessingBundle> { bundle };
                bundle.Exceptions = this.Exceptions;

                EconnectProcessingStatus?.Invoke(bundles, new ProcessingEventArgs
                {
                    Status = ProcessingStatusTypes.FailedToSubmitToSql,
                    Bundles = bundles,
                    SuccessFolder = new Folder { Location = bundle.ProcessingFolders.ProcessedFolder.Location },
                    FailureFolder = new Folder { Location = bundle.ProcessingFolders.FailedFolder.Location },
                    Args = new[] { bundles }
                });
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Handles schema errors from both XmlSchema.Read and the XmlSchemaSet compile. The
        /// reported bundles and folders are the fields' initial values. The AggregateException
        /// takes a copy of Exceptions at this moment, so later errors do not appear in it.
        /// </summary>
        [ExtendedDebug(true)]
        private void XsdValidationEventHandler(object sender, ValidationEventArgs e)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                this.Exceptions.Add(e.Exception);
                this.EconnectProcessingStatus?.Invoke(sender, new ProcessingEventArgs
                {
                    Bundles = _processingBundles,
                    Exceptions = new AggregateException(this.Exceptions),
                    Status = ProcessingStatusTypes.FailedToSubmitToSql,
                    FailureFolder = _processingFolders.FailedFolder,
                    SuccessFolder = _processingFolders.ProcessedFolder,
                    Args = null
                });
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        #region Custom Eo Logic

        /// <summary>
        /// Next Incremental/Decremental GL Journal entry for GL Module
        /// </summary>
        internal string GetNextHandlerGL(bool incdec, string backofficeString)
        {
            // Every next-number handler maps incdec true to Increment and false to Decrement, and
            // queries with EconnClass.EconnectConnString. ModuleProcessor calls them while filling
            // control fields.
            string x = _gpNextNumberObj.GetNextGLJournalEntryNumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement,
                                                      EconnClass.EconnectConnString);
            return x;
        }

        /// <summary>
        /// Next Incremental/Decremental document number for Inventory Module
        /// </summary>
        /// <param name="incdec">increment/decrement flag</param>
        /// <param name="docType">Integer</param>
        /// <returns>next IV docID</returns>
        internal string GetNextHandlerIV(bool incdec, int docType, string backofficeString)
        {
            // docType is converted to IVDocType by Shared.Common.ToEnumValue, so it must be a
            // value of that enum.
            string x = _gpNextNumberObj.GetNextIVNumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement,
                Shared.Common.ToEnumValue<IVDocType, int>(docType),
                EconnClass.EconnectConnString);
            return x;
        }

        /// <summary>
        /// Next Incremental/Decremental voucher number for Payables Managment Module
        /// </summary>
        internal string GetNextHandlerPM(bool incdec, string backofficeString)
        {
            // Returns the next payables voucher number for the database in
            // EconnClass.EconnectConnString.
            string x = _gpNextNumberObj.GetPMNextVoucherNumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement,
                EconnClass.EconnectConnString);
            return x;
        }

        /// <summary>
        /// Next Incremental/Decremental PO Number for Purchase Order Processing Module
        /// </summary>
        internal string GetNextHandlerPO(bool incdec, string backofficeString)
        {
            // Returns the next purchase order number for the database in
            // EconnClass.EconnectConnString.
            string x = _gpNextNumberObj.GetNextPONumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement,
                EconnClass.EconnectConnString);
            return x;
        }

        /// <summary>
        /// Next Incremental/Decremental receipt number for POP Receipt Module
        /// </summary>
        internal string GetNextHandlerRCT(bool incdec, string backofficeString)
        {
            // Returns the next receipt number for the database in EconnClass.EconnectConnString.
            string x = _gpNextNumberObj.GetNextPOPReceiptNumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement, EconnClass.EconnectConnString);
            return x;
        }

        /// <summary>
        /// Next Incremental/Decremental document number for Receivables Module
        /// </summary>
        /// <param name="incdec">increment/decrement flag</param>
        /// <param name="docType">Integer</param>
        /// <returns>next RM docID</returns>
        internal string GetNextHandlerRM(bool incdec, int docType, string backofficeString)
        {
            // docType is converted to RMPaymentType by Shared.Common.ToEnumValue, so it must be a
            // value of that enum.
            string x = _gpNextNumberObj.GetNextRMNumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement,
                    Shared.Common.ToEnumValue<RMPaymentType, int>(docType),
                    EconnClass.EconnectConnString);
            return x;
        }

        /// <summary>
        /// Passes both the numeric SOP type, converted to SopType, and the document type ID to
        /// GetNextSOPNumber.
        /// </summary>
        internal string GetNextHandlerSOP(bool incdec, int docType, string docTypeID, string backofficeString)
        {
            string x = _gpNextNumberObj.GetNextSOPNumber(incdec ? IncrementDecrement.Increment : IncrementDecrement.Decrement,
                docTypeID,
                Shared.Common.ToEnumValue<SopType, int>(docType), EconnClass.EconnectConnString);
            return x;
        }

        #endregion Custom Eo Logic

        /// <summary>
        /// Depth-first search below an element for a descendant element named nodeName; it returns
        /// that element's schema type, or null. An element whose type is not complex returns null
        /// at once. A complex type's content must be a sequence of elements, or the casts throw
        /// InvalidCastException. Simple-typed children are skipped, and a deeper match under an
        /// earlier child is found before a later sibling.
        /// </summary>
        [ExtendedDebug(true)]
        public virtual XmlSchemaType ReadXsdChildElements(XmlSchemaElement complexXmlSequence, string nodeName)
        {
            try
            {
                #region Comments --

                //NOTE: This method was developed because at some point a reference will be an element. So the idea is to keep calling itself
                //until it's something that it recognizes. There are two situations. a complexXmlSequence and complexXmlType...
                //when it's a complexXmlType, it will contain child XmlSchemaElements that contain a complexXmlType together and can be checked
                //If we find the node we're looking for then we return it's respective Type.
                //https://msdn.microsoft.com/en-us/library/system.xml.schema.xmlschemacomplextype.contenttypeparticle%28v=vs.110%29.aspx?cs-lang=csharp#code-snippet-1
                //https://msdn.microsoft.com/en-us/library/system.xml.schema.xmlschemacomplextype.contenttypeparticle%28v=vs.110%29.aspx?cs-lang=csharp#code-snippet-2

                #endregion Comments --

                if (complexXmlSequence.ElementSchemaType is XmlSchemaComplexType == false) return null;

                foreach (var child in ((XmlSchemaSequence)((XmlSchemaComplexType)complexXmlSequence.ElementSchemaType).ContentTypeParticle).Items.Cast<XmlSchemaElement>().Where(r => r.ElementSchemaType.GetType() != typeof(XmlSchemaSimpleType)))
                {
                    if (child.Name == nodeName)
                    {
                        return child.ElementSchemaType;
                    }

                    // A match from the recursion is passed up only if the returned type's own Name
                    // equals nodeName. An anonymous type has a null Name, so such a deeper match
                    // is dropped here and the search goes on with the next child.
                    var item = ReadXsdChildElements(child, nodeName);
                    if (item != null && item.Name == nodeName)
                    {
                        return item;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Obsolete as an error. Returns the first direct child element named nodeName, or the
        /// element passed in when none matches.
        /// </summary>
        [Obsolete("Not being used?", true)]
        public virtual XmlSchemaElement ReadXsdChildSchemas(XmlSchemaElement complexXmlSequence, string nodeName)
        {
            try
            {
                foreach (var child in ((XmlSchemaSequence)((XmlSchemaComplexType)complexXmlSequence.ElementSchemaType).ContentTypeParticle).Items.Cast<XmlSchemaElement>().Where(x => x.Name == nodeName))
                {
                    return child;
                }
                return complexXmlSequence;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Creates an eConnect serialization class by short name, loading it from
        /// Microsoft.Dynamics.GP.eConnect.Serialization.Reference.dll in the Libraries folder. For
        /// example, typeName GLTransactionType becomes
        /// Microsoft.Dynamics.GP.eConnect.Serialization.GLTransactionType. The result is an
        /// ObjectHandle that callers Unwrap. A missing file or an unknown type is logged with this
        /// method's name and rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        private ObjectHandle ActivatorCreateInstance(string typeName)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                bool lol = true;
                string path = string.Empty;

                // The Libraries folder sits beside the executing assembly.
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path = Path.Combine(directory, "Libraries");

                if (lol) //FOrces the use of a non gp_internal build of the dll
                {
                    return Activator.CreateInstanceFrom(
                        Path.Combine(path,
                        string.Format(@"{0}.{1}", "Microsoft.Dynamics.GP.eConnect.Serialization", "Reference.dll")),
                        string.Format(@"{0}.{1}", "Microsoft.Dynamics.GP.eConnect.Serialization", typeName));
                }
                else
                {
                    return Activator.CreateInstance("Microsoft.Dynamics.GP.eConnect.Serialization",
                         string.Format(@"{0}.{1}", "Microsoft.Dynamics.GP.eConnect.Serialization", typeName));
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, nameof(ActivatorCreateInstance));
                throw;
            }
        }

        /// <summary>
        /// The document class of an import kind. The short kinds share their values with the
        /// document types, so ToString may give either name; each is mapped here explicitly.
        /// </summary>
        private static string DocumentClassName(EconnectImportTypes kind)
        {
            // Kinds with no case return their enum name unchanged, and that name must then match
            // both an eConnectType property and a serialization class.
            switch (kind)
            {
                case EconnectImportTypes.GL: return nameof(GLTransactionType);
                case EconnectImportTypes.PM: return nameof(PMTransactionType);
                case EconnectImportTypes.IV:
                case EconnectImportTypes.BMATrans: return nameof(IVInventoryTransactionType);
                case EconnectImportTypes.POPPO: return nameof(POPTransactionType);
                case EconnectImportTypes.POPReceipt: return nameof(POPReceivingsType);
                case EconnectImportTypes.RMApply: return nameof(RMApplyType);
                case EconnectImportTypes.RMOpenCashReceipt: return nameof(RMCashReceiptsType);
                case EconnectImportTypes.RMCreditMemo:
                case EconnectImportTypes.RMDebitMemo: return nameof(RMTransactionType);
                case EconnectImportTypes.SOPInvoice:
                case EconnectImportTypes.SOPOrder: return nameof(SOPTransactionType);
                case EconnectImportTypes.CustomerMaster: return nameof(RMCustomerMasterType);
                case EconnectImportTypes.VendorMaster: return nameof(PMVendorMasterType);
                case EconnectImportTypes.VendorAddressMaster: return nameof(PMVendorAddressType);
                case EconnectImportTypes.InventoryItemMSTR: return nameof(IVItemMasterType);
                default: return kind.ToString();
            }
        }

        /// <summary>
        /// Maps the four master-record kinds to MstrRecordCreate, and every other kind, listed or
        /// not, to TrxRecordCreate.
        /// </summary>
        [ExtendedDebug(true)]
        private EvtaNex.TheMissingLink.Econnect.Econnect.eConnTrxType GetEconnTrxType(EconnectImportTypes parentEconnectObject)
        {
            switch (parentEconnectObject)
            {
                case EconnectImportTypes.CustomerMaster:
                case EconnectImportTypes.InventoryItemMSTR:
                case EconnectImportTypes.VendorMaster:
                case EconnectImportTypes.VendorAddressMaster:
                    return EvtaNex.TheMissingLink.Econnect.Econnect.eConnTrxType.MstrRecordCreate;

                case EconnectImportTypes.SOPInvoice:
                case EconnectImportTypes.SOPOrder:
                case EconnectImportTypes.BMATrans:
                case EconnectImportTypes.RMApply:
                case EconnectImportTypes.RMCreditMemo:
                case EconnectImportTypes.RMDebitMemo:
                case EconnectImportTypes.RMOpenCashReceipt:
                case EconnectImportTypes.IV:
                case EconnectImportTypes.GL:
                case EconnectImportTypes.POPPO:
                case EconnectImportTypes.POPReceipt:
                case EconnectImportTypes.PM:
                    return EvtaNex.TheMissingLink.Econnect.Econnect.eConnTrxType.TrxRecordCreate;

                default:
                    return EvtaNex.TheMissingLink.Econnect.Econnect.eConnTrxType.TrxRecordCreate;
            }
        }

        /// <summary>
        /// Searches the eConnect schema, embedded as a resource in the assembly that holds M, for
        /// econnectNodeType under each top-level element's sequence items. It loads and compiles
        /// the schema on every call, which is why PopEconnectModel caches the names. It returns a
        /// list of child names when getParent is false and the match is a complex sequence.
        /// Otherwise it returns the name of the top-level item under which the match was found, or
        /// null when nothing matches.
        /// </summary>
        [ExtendedDebug(true)]
        private object ReadEconnectXSDModel(string econnectNodeType, bool getParent)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Assembly assembly = Assembly.GetAssembly(typeof(M));

                // The resource is chosen by a name containing eConnect.xsd. More than one such
                // resource makes SingleOrDefault throw InvalidOperationException. None leaves
                // fileName null, and GetManifestResourceStream then throws ArgumentNullException.
                string fileName = assembly.GetManifestResourceNames().Where(r => r.Contains(@"eConnect.xsd")).SingleOrDefault() as string;
                using (StreamReader streamReader = new StreamReader(assembly.GetManifestResourceStream(fileName)))
                {
                    if (streamReader != null)
                    {
                        using (var tr = new XmlTextReader(streamReader))
                        {
                            var validator = XmlSchema.Read(tr, XsdValidationHandler);
                            var xmlSchemaSet = new XmlSchemaSet();
                            xmlSchemaSet.ValidationEventHandler += XsdValidationEventHandler;
                            xmlSchemaSet.Add(validator);
                            xmlSchemaSet.Compile();
                            foreach (var schema in xmlSchemaSet.Schemas())
                            {
                                foreach (var element in ((XmlSchema)schema).Elements.Values.Cast<XmlSchemaElement>())
                                {
                                    // Each top-level element must be a complex type whose content
                                    // is a sequence. Otherwise the as-casts yield null and reading
                                    // their members throws NullReferenceException.
                                    foreach (var xmlElement in ((((element.ElementSchemaType as XmlSchemaComplexType).ContentTypeParticle as XmlSchemaSequence).Items).Cast<XmlSchemaElement>()))
                                    {
                                        XmlSchemaType xmlType = ReadXsdChildElements(xmlElement, econnectNodeType);
                                        if (xmlType != null)   //Matches Econnect Node
                                        {
                                            string parentName = xmlElement.Name;

                                            if (getParent == false && xmlType is XmlSchemaComplexType && ((XmlSchemaComplexType)xmlType).ContentTypeParticle is XmlSchemaSequence)
                                            {
                                                List<object> names = new List<object>();
                                                foreach (XmlSchemaElement xObj in ((XmlSchemaSequence)((XmlSchemaComplexType)xmlType).ContentTypeParticle).Items.Cast<XmlSchemaElement>())
                                                {
                                                    // A child is kept when a search inside its own type
                                                    // for an element of its own name finds nothing. A
                                                    // simple-typed child is always kept, because that
                                                    // search returns null at once. For example, a simple
                                                    // child a and a complex child b with no element
                                                    // named b inside give [a, b].
                                                    XmlSchemaType xmlEconType = ReadXsdChildElements(xObj, xObj.Name);
                                                    if (xObj != null && xmlEconType == null)
                                                    {
                                                        names.Add(xObj.Name);
                                                    }
                                                }
                                                return names;
                                            }
                                            else
                                            {
                                                return parentName;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Follows the XmlSerializer convention in which a bool property named after another
        /// property plus Specified decides whether that property is written. Setting a value on
        /// Amount therefore sets AmountSpecified to true when that flag exists. Returns whether
        /// such a flag was found, though PopulateNodeType ignores the result.
        /// </summary>
        [ExtendedDebug(true)]
        private bool SetSpecifiedObjectIndicator(object nodeType, IField field, PropertyInfo pi)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                bool SOI = false;
                string specifiedVal = pi.Name + "Specified";
                PropertyInfo soPI = nodeType.GetType().GetProperty(specifiedVal);
                if (soPI != null)
                {
                    soPI.SetValue(nodeType, true);
                    SOI = true;
                }
                return SOI;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        }

        #region Destructor & Dispose

        /// <summary>
        /// Only marks the instance disposed; no resources are released. Dispose and the finalizer
        /// both go through Dispose(bool), and a second call returns at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;
        }

        /// <summary>
        /// Runs Dispose(false) only when Dispose() was never called, since Dispose() suppresses
        /// finalization.
        /// </summary>
        ~EconnectProcessor()
        {
            Dispose(false);
        }
        #endregion Destructor & Dispose

        /// <summary>
        /// Matches elements by XName. A plain string name has no namespace, so elements in a
        /// namespace are not found by it.
        /// </summary>
        internal static bool HasDescendant(XElement ele, string eleName)
        {
            if (ele.Descendants(eleName).Any())
            {
                return true;
            }
            return false;
        }

        #endregion Methods
    }
}
