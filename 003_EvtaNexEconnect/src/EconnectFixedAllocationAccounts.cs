/*
 * Sends general ledger accounts and one fixed allocation account to eConnect for Dynamics GP.
 * EconnectProcessor first wraps each account record in its own GLAccountType through
 * CreateGLAccountType and submits them. It then shapes the caller's allocation through
 * CreateFixedAllocationType and submits that as a second document with the same connection
 * settings. CreateFixedAllocationType stamps every distribution item with the header account
 * number and raises DocumentInProcess before the allocation is sent. Each level logs errors and
 * rethrows them, so callers still receive the original exception.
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
    public abstract class EconnectFixedAllocationAccounts : IDisposable
    {
        /// <summary>
        ///     event raised when a document has been prepared
        ///     for the econnect procedure
        /// </summary>
        public event EventHandler<EconnectDocumentArgs>? DocumentInProcess;
        /// <summary>
        ///     For generating eConnect RequestNO's
        /// </summary>
        private readonly GetNextDocNumbers ngetNext = new();

        private const int maxTransactions = 500;
        /// <summary>
        /// Static, so all instances of every subclass share it. The parameterless constructor
        /// leaves it unchanged, so an instance built after a debug one keeps the earlier setting.
        /// </summary>
        private static bool m_Debug;
        private static Connection? m_dbConnection;
        private static SecureString? m_SecuredConnectionString;
        /// <summary>
        /// Also static: each construction replaces the shared serializer with a new one for
        /// eConnectType.
        /// </summary>
        private static XmlSerializer? m_xSerialize;

        public EconnectFixedAllocationAccounts()
        {
            m_xSerialize = new XmlSerializer(typeof(eConnectType));
        }
        public EconnectFixedAllocationAccounts(bool debug) : this()
        {
            m_Debug = debug;
        }
        
        /// <summary>
        /// Creates a Fixed Allocation Account Distribution type
        /// </summary>
        /// <param name="gLFixedAllocationAccountType"></param>
        /// <remarks>20211217.2206 Adapted from EconnectIVPosTransactionImport</remarks>
        public virtual GLFixedAllocationAccountType CreateFixedAllocationType(GLFixedAllocationAccountType gLFixedAllocationAccountType)
        {
            GLFixedAllocationAccountType localGLFixedAllocationAccountType =  EvtaNex.Data.Common.CopyTo(gLFixedAllocationAccountType, new GLFixedAllocationAccountType(), true);
            // Only the item list and the account record are carried from the CopyTo result into
            // the returned object; every other member keeps its default.
            GLFixedAllocationAccountType fixedAllocationAccountType = new()
            {
                taCreateFixedAllocationAccountRcd_Items = localGLFixedAllocationAccountType.taCreateFixedAllocationAccountRcd_Items,
                taUpdateCreateAccountRcd = localGLFixedAllocationAccountType.taUpdateCreateAccountRcd
            };
            // A null item list is allowed and skips the stamping. taUpdateCreateAccountRcd and its
            // ACTNUMST must be set, because the loop and the event below both read them and would
            // throw on null.
            if (fixedAllocationAccountType.taCreateFixedAllocationAccountRcd_Items != null)
            {
                foreach (var accountRcd in fixedAllocationAccountType.taCreateFixedAllocationAccountRcd_Items)
                {
                    // Every distribution item gets the header account number exactly as stored,
                    // untrimmed, so the items and the header name the same account string.
                    accountRcd.ACTNUMST = fixedAllocationAccountType.taUpdateCreateAccountRcd.ACTNUMST;
                }
            }
            // Subscribers are told before anything reaches eConnect, and DocumentType is always 0.
            // The DocumentID is trimmed, so a header ACTNUMST of "  100-00 " is reported as
            // "100-00" while the items keep the padded value.
            DocumentInProcess?.Invoke(this, new EconnectDocumentArgs
            {
                DocumentProperties = new List<EconnectDocument>
                {
                    new EconnectDocument
                    {
                        DocumentID = fixedAllocationAccountType.taUpdateCreateAccountRcd.ACTNUMST.Trim(),
                        DocumentType = 0
                    }
                }
            });
            return  fixedAllocationAccountType;
        }
        /// <summary>
        /// Create account
        /// </summary>
        /// <param name="taUpdateCreateAccountRcds"></param>
        /// <remarks>20211219</remarks>
        public virtual GLAccountType[] CreateGLAccountType(IEnumerable<taUpdateCreateAccountRcd> taUpdateCreateAccountRcds)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod()!.Name}, {MethodBase.GetCurrentMethod()!.DeclaringType}");
            try
            {
                List<GLAccountType> gLAccountTypes = new();
                // Order is kept one to one, so the first record becomes the first GLAccountType.
                // An empty sequence gives an empty array. A null one throws here and is logged and
                // rethrown below.
                foreach (taUpdateCreateAccountRcd taUpdateCreateAccountRcd in taUpdateCreateAccountRcds)
                {
                    GLAccountType gLAccountType = new GLAccountType()
                    {
                        taUpdateCreateAccountRcd = taUpdateCreateAccountRcd
                    };
                    gLAccountTypes.Add(gLAccountType);
                }
                return gLAccountTypes.ToArray();
            }
            catch (Exception zx)
            {
                Logger.WriteLineException(zx, nameof(CreateGLAccountType));
                throw;
            }
        }
        /// <summary>
        /// Connect record to econnect
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="gLFixedAllocationAccountType"></param>
        public virtual void EconnectProcessor(IConnection connClass, GLFixedAllocationAccountType gLFixedAllocationAccountType, IEnumerable<taUpdateCreateAccountRcd> taUpdateCreateAccountRcds)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod()!.Name}, {MethodBase.GetCurrentMethod()!.DeclaringType}");
            try
            {
                // The secured connection string is converted to plain text twice: once combined
                // with the database name for the eConnect connection, and once as it is.
                Econnect econnect = new()
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(EvtaNex.Authentication.Security.ConvertToUnsecureString(connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = EvtaNex.Authentication.Security.ConvertToUnsecureString(connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };
                try
                {
                    // First submission: only the account records, in a document of their own.
                    eConnectType eConnect = new()
                    {
                        GLAccountType = CreateGLAccountType(taUpdateCreateAccountRcds)
                    };
                    econnect.EconnectObject = eConnect;
                    econnect.Serializer = new XmlSerializer(eConnect.GetType());
                    econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                    // If this call throws, control goes to the handlers and the allocation below
                    // is never submitted.
                    Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
                    // The second submission reuses the same Econnect object. Only the object, the
                    // serializer and the XML are replaced, so the connection settings do not
                    // change.
                    eConnect = new()
                    {
                        GLFixedAllocationAccountType = new GLFixedAllocationAccountType[1]
                    };
                    // One allocation per call. CreateFixedAllocationType raises DocumentInProcess
                    // here, after the accounts have already been processed.
                    eConnect.GLFixedAllocationAccountType[0] = CreateFixedAllocationType(gLFixedAllocationAccountType);
                    econnect.EconnectObject = eConnect;
                    econnect.Serializer = new XmlSerializer(eConnect.GetType());
                    econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                    Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
                }
                catch (EconnectException db)
                {
                    // An exception caught here is logged, then rethrown into the outer handler,
                    // which logs it a second time before it reaches the caller.
                    Logger.WriteLineException(db, nameof(EconnectProcessor));
                    throw;
                }
                catch (Exception ix)
                {
                    Logger.WriteLineException(ix, nameof(EconnectProcessor));
                    throw;
                }
            }
            catch (Exception vb)
            {
                Logger.WriteLineException(vb, nameof(EconnectProcessor));
                throw;
            }
        }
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
        /// No resources are released. The flag only makes repeated calls return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
           if (_disposed == true)
                return;

            
            _disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~EconnectFixedAllocationAccounts()
        {
            Dispose(false);
        }
        #endregion
    }
}
