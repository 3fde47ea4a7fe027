// Stand-in for Microsoft.Dynamics.GP.eConnect.eConnectMethods. Instead of writing to the company
// database it checks each document and records the accepted ones as XML files in the stand-in
// folder (see StandInStore: appSettings "eConnectStandInFolder", else ECONNECT_STANDIN_FOLDER, else
// <temp>/eConnectStandIn); GetEntity reads them back.
// A document is refused with eConnectException when it is not well-formed XML, its root is not
// <eConnect>, it holds no document, or a document lacks a node or key that the callers fill in.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Dynamics.GP.eConnect
{
    /// <summary>
    /// Checks eConnect documents only for the root element, the listed nodes and keys that are not
    /// blank and not zero, then records each accepted call as a numbered XML file through
    /// StandInStore. Unlike eConnect, it checks no schema and nothing reaches a database. GetEntity
    /// filters those recorded files instead of querying the company.
    /// </summary>
    public class eConnectMethods : IDisposable
    {
        #region Rules

        private const string RootName = "eConnect";

        /// <summary>Nodes each document kind must hold (at any depth).</summary>
        private static readonly Dictionary<string, string[]> RequiredNodes = new Dictionary<string, string[]>
        {
            ["GLTransactionType"] = new[] { "taGLTransactionHeaderInsert", "taGLTransactionLineInsert" },
            ["GLAccountType"] = new[] { "taUpdateCreateAccountRcd" },
            ["GLFixedAllocationAccountType"] = new[] { "taUpdateCreateAccountRcd" },
            ["RMCustomerMasterType"] = new[] { "taUpdateCreateCustomerRcd" },
            ["RMCustomerAddressType"] = new[] { "taCreateCustomerAddress" },
            ["RMDeleteCustomerType"] = new[] { "taDeleteCustomer" },
            ["RMDeleteCustomerAddressType"] = new[] { "taDeleteCustomerAddress" },
            ["RMTransactionType"] = new[] { "taRMTransaction" },
            ["RMApplyType"] = new[] { "taRMApply" },
            ["RMCashReceiptsType"] = new[] { "taRMCashReceiptInsert" },
            ["PMVendorMasterType"] = new[] { "taUpdateCreateVendorRcd" },
            ["PMVendorAddressType"] = new[] { "taCreateVendorAddress" },
            ["PMTransactionType"] = new[] { "taPMTransactionInsert" },
            ["SOPTransactionType"] = new[] { "taSopHdrIvcInsert" },
            ["SOPtoPOPTransactionType"] = new[] { "taSopToPopLink" },
            ["POPTransactionType"] = new[] { "taPoHdr" },
            ["POPReceivingsType"] = new[] { "taPopRcptHdrInsert" },
            ["IVInventoryTransactionType"] = new[] { "taIVTransactionHeaderInsert" },
            ["IVItemMasterType"] = new[] { "taUpdateCreateItemRcd" },
            ["BRBankTransactionType"] = new[] { "taBRBankTransactionHeader" },
            ["UPRCreateEmployeeType"] = new[] { "taCreateEmployee" },
        };

        /// <summary>Keys each node must carry with a value.</summary>
        private static readonly Dictionary<string, string[]> RequiredKeys = new Dictionary<string, string[]>
        {
            ["taGLTransactionHeaderInsert"] = new[] { "BACHNUMB", "JRNENTRY", "TRXDATE" },
            ["taGLTransactionLineInsert"] = new[] { "ACTNUMST" },
            ["taUpdateCreateAccountRcd"] = new[] { "ACTNUMST" },
            ["taCreateFixedAllocationAccountRcd"] = new[] { "ACTNUMST" },
            ["taUpdateCreateCustomerRcd"] = new[] { "CUSTNMBR" },
            ["taCreateCustomerAddress"] = new[] { "CUSTNMBR", "ADRSCODE" },
            ["taDeleteCustomer"] = new[] { "CUSTNMBR" },
            ["taDeleteCustomerAddress"] = new[] { "CUSTNMBR", "ADRSCODE" },
            ["taRMTransaction"] = new[] { "CUSTNMBR", "DOCNUMBR", "RMDTYPAL" },
            ["taRMApply"] = new[] { "APFRDCNM", "APTODCNM" },
            ["taRMCashReceiptInsert"] = new[] { "CUSTNMBR", "DOCNUMBR" },
            ["taUpdateCreateVendorRcd"] = new[] { "VENDORID" },
            ["taCreateVendorAddress"] = new[] { "VENDORID", "ADRSCODE" },
            ["taUpdateCreatePAVendorRcd"] = new[] { "VENDORID" },
            ["taPMTransactionInsert"] = new[] { "VENDORID", "VCHNUMWK", "DOCNUMBR" },
            ["taSopHdrIvcInsert"] = new[] { "SOPTYPE", "SOPNUMBE", "CUSTNMBR" },
            ["taSopToPopLink"] = new[] { "SOPTYPE", "SOPNUMBE" },
            ["taPoHdr"] = new[] { "PONUMBER" },
            ["taPoLine"] = new[] { "PONUMBER", "ITEMNMBR" },
            ["taPopRcptHdrInsert"] = new[] { "POPRCTNM" },
            ["taPopRcptLineInsert"] = new[] { "POPRCTNM", "ITEMNMBR" },
            ["taIVTransactionHeaderInsert"] = new[] { "IVDOCNBR" },
            ["taIVTransactionLineInsert"] = new[] { "IVDOCNBR", "ITEMNMBR" },
            ["taSopLineIvcInsert"] = new[] { "SOPNUMBE", "ITEMNMBR" },
            ["taUpdateCreateItemRcd"] = new[] { "ITEMNMBR" },
            ["taBRBankTransactionHeader"] = new[] { "CMTrxNum" },
            ["taCreateEmployee"] = new[] { "EMPLOYID" },
        };

        #endregion

        #region Entity methods

        public bool CreateEntity(string connectionString, string xml) => Accept(nameof(CreateEntity), connectionString, xml);

        public bool UpdateEntity(string connectionString, string xml) => Accept(nameof(UpdateEntity), connectionString, xml);

        public bool DeleteEntity(string connectionString, string xml) => Accept(nameof(DeleteEntity), connectionString, xml);

        public bool CreateTransactionEntity(string connectionString, string xml) => Accept(nameof(CreateTransactionEntity), connectionString, xml);

        public bool UpdateTransactionEntity(string connectionString, string xml) => Accept(nameof(UpdateTransactionEntity), connectionString, xml);

        public bool DeleteTransactionEntity(string connectionString, string xml) => Accept(nameof(DeleteTransactionEntity), connectionString, xml);

        /// <summary>
        /// Reads recorded documents back. The request is an eConnect document: each of its document
        /// nodes names a kind, and its fields that hold a value (other than a zero number) must all
        /// match a field of the same name in a recorded document of that kind. Returns an eConnect
        /// document with the matching recorded document nodes, oldest first.
        /// </summary>
        public string GetEntity(string connectionString, string xml)
        {
            CheckConnectionString(connectionString);
            XElement request = ParseDocument(xml);
            var result = new XElement(RootName);
            // Every recorded file is searched whatever operation recorded it, so a document sent
            // through DeleteEntity is still returned here, where a real delete would remove the
            // record.
            var recorded = StandInStore.RecordedFiles().Select(f => XDocument.Load(f).Root).ToList();
            foreach (XElement asked in request.Elements())
            {
                var filters = asked.Descendants().Where(e => !e.HasElements && HasValue(e.Value)).ToList();
                result.Add(recorded.SelectMany(r => r.Elements(asked.Name))
                                   .Where(doc => filters.All(f => doc.Descendants(f.Name).Any(d => d.Value.Trim() == f.Value.Trim())))
                                   .Select(doc => new XElement(doc)));
            }
            return result.ToString();
        }

        public void Dispose()
        {
        }

        #endregion

        #region Checks

        private static bool Accept(string operation, string connectionString, string xml)
        {
            CheckConnectionString(connectionString);
            XElement root = ParseDocument(xml);
            if (!root.HasElements)
                throw new eConnectException("The eConnect document holds no document.");

            int index = 0;
            foreach (XElement document in root.Elements())
            {
                index++;
                string kind = document.Name.LocalName;
                if (RequiredNodes.TryGetValue(kind, out string[] nodes))
                {
                    foreach (string node in nodes.Where(n => !document.Descendants(n).Any()))
                        throw new eConnectException(string.Format(CultureInfo.InvariantCulture, "Document {1} ({0}) has no {2}.", kind, index, node));
                }
                foreach (XElement node in document.DescendantsAndSelf().Where(e => RequiredKeys.ContainsKey(e.Name.LocalName)))
                {
                    foreach (string key in RequiredKeys[node.Name.LocalName].Where(k => !HasValue((string)node.Element(k))))
                        throw new eConnectException(string.Format(CultureInfo.InvariantCulture, "Document {1} ({0}): {2} lacks {3}.", kind, index, node.Name.LocalName, key));
                }
            }
            StandInStore.Record(operation, root.ToString());
            return true;
        }

        /// <summary>A value counts when it is not blank and not a number equal to zero.</summary>
        private static bool HasValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            // A number equal to zero counts as blank, so a key holding 0 or 0.00 is refused by
            // Accept and is skipped as a GetEntity filter. This rule belongs to the stub alone.
            return !decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number) || number != 0;
        }

        private static void CheckConnectionString(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                throw new eConnectException("No connection string was given.");
            try
            {
                // Only the syntax of the connection string is parsed, and no connection is opened,
                // so an unreachable server is not reported here as it would be by eConnect.
                new DbConnectionStringBuilder { ConnectionString = connectionString };
            }
            catch (ArgumentException ex)
            {
                throw new eConnectException("The connection string is not valid: " + ex.Message, ex);
            }
        }

        private static XElement ParseDocument(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                throw new eConnectException("No eConnect document was given.");
            XDocument document;
            try
            {
                document = XDocument.Parse(xml);
            }
            catch (XmlException ex)
            {
                throw new eConnectException("The eConnect document is not well-formed XML: " + ex.Message, ex);
            }
            if (document.Root.Name.LocalName != RootName)
                throw new eConnectException("The document root is <" + document.Root.Name.LocalName + ">, not <" + RootName + ">.");
            return document.Root;
        }

        #endregion
    }
}
