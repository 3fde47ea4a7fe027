/*
 * Builds and sends fixed allocation account delete data for Dynamics GP through eConnect.
 * CreateObject turns two account indexes into a delete record, resolving each one through
 * GLAccountIndexMasterExists and GLAccountIndexMasterGet, which subclasses implement.
 * AddToEconnectXml serializes a collection of such records and grafts them under a named element
 * of an existing XML document. EconnectProcessor sends a single fixed allocation, shaped by
 * CreateFixedAllocationType, which raises DocumentInProcess before submission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml;
using System.Xml.Linq;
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
    /// <remarks>20211218_1834 Adapted from EconnectIVPosTransactionImport</remarks>
    public abstract class GLFixedAllocationAccountDelete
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
        /// Static and shared by all instances. The parameterless constructor does not reset it, so
        /// a value from an earlier debug instance persists.
        /// </summary>
        private static bool m_Debug;
        private static Connection? m_dbConnection;
        private static SecureString? m_SecuredConnectionString;
        private static XmlSerializer? m_xSerialize;

        public GLFixedAllocationAccountDelete()
        {
            m_xSerialize = new XmlSerializer(typeof(eConnectType));
        }
        public GLFixedAllocationAccountDelete(bool debug) : this()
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
            // Only the item list and the account record are moved from the CopyTo result into the
            // returned object.
            GLFixedAllocationAccountType fixedAllocationAccountType = new()
            {
                taCreateFixedAllocationAccountRcd_Items = localGLFixedAllocationAccountType.taCreateFixedAllocationAccountRcd_Items,
                taUpdateCreateAccountRcd = localGLFixedAllocationAccountType.taUpdateCreateAccountRcd
            };
            // A null item list skips the stamping. taUpdateCreateAccountRcd must still be set,
            // since both the loop and the event read its ACTNUMST.
            if (fixedAllocationAccountType.taCreateFixedAllocationAccountRcd_Items != null)
            {
                foreach (var accountRcd in fixedAllocationAccountType.taCreateFixedAllocationAccountRcd_Items)
                {
                    // Every item is given the header's untrimmed account number, so header and
                    // items name the same account.
                    accountRcd.ACTNUMST = fixedAllocationAccountType.taUpdateCreateAccountRcd.ACTNUMST;
                }
            }
            // Raised before the document is sent, always with DocumentType 0. The trimmed ID means
            // "  100-00 " is reported as "100-00".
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
        /// Add document to econnect xml document
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="parentNode"></param>
        /// <param name="ibs"></param>
        /// <remarks>20210901.1521 Adapted from EconnectIVPosTransactionImport</remarks>
        public virtual XmlDocument AddToEconnectXml(XDocument xDoc, string parentNode, IEnumerable<IDeleteFixedAllocationAccount> ibs)
        {
            // The serializer is built from the runtime type of the collection passed in, so that
            // concrete type decides the shape of the serialized XML.
            XmlSerializer x = new XmlSerializer(ibs.GetType());
            // No file name is supplied; null is passed in its place.
            XmlDocument xmlDocument = EconnClassHelper.SerializeObject(null!, ibs, x);
            var xDec = new XDocument();
            using (XmlNodeReader xmlNodeReader = new XmlNodeReader(xmlDocument))
            {
                // MoveToContent skips any XML declaration or leading whitespace, so Load starts at
                // the root element.
                xmlNodeReader.MoveToContent();
                xDec = XDocument.Load(xmlNodeReader);
            }
            // Changes the caller's xDoc in place. The children of the serialized root, not the
            // root itself, are appended to the first direct child of xDoc's root named parentNode.
            // For example, with parentNode "A" and a serialized <L><R1/><R2/></L>,
            // <Root><A/></Root> becomes <Root><A><R1/><R2/></A></Root>. If no such child exists,
            // Element returns null and this line throws.
            xDoc.Root!.Element(parentNode)!.Add(xDec.Root!.Elements());
            XmlDocument xmlDoc = new XmlDocument();
            // Only the root element's text is reloaded, so a declaration on xDoc is not part of
            // the returned document.
            xmlDoc.LoadXml(xDoc.Root.ToString());
            return xmlDoc;
        }
        /// <summary>
        /// Create object
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="masterIndex"></param>
        /// <param name="childIndex"></param>
        /// <remarks>20211218_1834</remarks>
        public virtual IDeleteFixedAllocationAccount CreateObject(IConnection connClass, int masterIndex, int childIndex)
        {
            string masterAccount = string.Empty;
            string childAccount = string.Empty;

            // The master index is checked and resolved first, so a missing master throws before
            // the child index is looked up at all.
            if (GLAccountIndexMasterExists(masterIndex))
            {
                // Only the master account is trimmed. The child account is kept exactly as
                // GLAccountIndexMasterGet returns it.
                masterAccount = GLAccountIndexMasterGet(masterIndex).Trim();
            }
            else
            {
                throw new Exception($"Account index not found in index master: {masterIndex}");
            }

            if (GLAccountIndexMasterExists(childIndex))
            {
                childAccount = GLAccountIndexMasterGet(childIndex);
            }
            else
            {
                throw new Exception($"Account index not found in index master: {childIndex}");
            }

            // UpdateIfExists is not assigned and stays 0.
            TWODeleteFixedAllocationAccount gLFixedAllocationAccount = new TWODeleteFixedAllocationAccount()
            {
                ACTNUMST = masterAccount,
                DISTACTNUMST = childAccount
            };

            return gLFixedAllocationAccount;
        }
        /// <summary>
        /// Connect record to econnect
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="gLFixedAllocationAccountType"></param>
        /// <remarks>20211218_1834 Created</remarks>
        public virtual void EconnectProcessor(IConnection connClass, GLFixedAllocationAccountType gLFixedAllocationAccountType)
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
                    // Exactly one allocation is wrapped in a one-element array.
                    // CreateFixedAllocationType raises DocumentInProcess while filling it.
                    eConnectType eConnect = new();
                    eConnect.GLFixedAllocationAccountType = new GLFixedAllocationAccountType[1];
                    eConnect.GLFixedAllocationAccountType[0] = CreateFixedAllocationType(gLFixedAllocationAccountType);
                    econnect.EconnectObject = eConnect;
                    econnect.Serializer = new XmlSerializer(eConnect.GetType());
                    econnect.XmlDocument = EconnClassHelper.SerializeObject(econnect.XmlTempFile, econnect.EconnectObject, econnect.Serializer);
                    // Sent as TrxRecordCreate in batch mode. Logger.Debug and the fixed path are
                    // passed straight through to EconnectProcess.
                    Econnect.EconnectProcess(econnect, Econnect.eConnTrxType.TrxRecordCreate, Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
                }
                catch (EconnectException db)
                {
                    // Logged here, then rethrown to the outer handler, which logs it again before
                    // the caller sees it.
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
        /// <summary>
        /// Implemented per client. CreateObject always calls this before GLAccountIndexMasterGet
        /// for the same index, so the getter is reached only for indexes reported as present.
        /// </summary>
        public abstract bool GLAccountIndexMasterExists(int accountIndex);
        public abstract string GLAccountIndexMasterGet(int accountIndex);

        /// <summary>
        ///     Returns string of visible and public properties
        /// </summary>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
