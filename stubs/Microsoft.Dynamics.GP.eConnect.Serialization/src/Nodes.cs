// Stand-in for Microsoft.Dynamics.GP.eConnect.Serialization: the ta* nodes inside the eConnect
// document kinds. Written from the callers' use; each node carries only the fields the callers
// read or write, and the keys, dates, amounts, quantities, items and accounts an import layout maps
// by name. Item classes of an *_Items array are named <array><Node> as the callers spell them.
using System;

namespace Microsoft.Dynamics.GP.eConnect.Serialization
{
    #region Shared nodes

    [Serializable]
    public class taAnalyticsDistribution_ItemsTaAnalyticsDistribution
    {
        public string DOCNMBR { get; set; }
        public short DOCTYPE { get; set; }
    }

    /// <summary>
    /// Empty in this stub, so each item serializes as an empty taMdaUpdate element, while the
    /// library's node carries fields of its own.
    /// </summary>
    [Serializable] public class taMdaUpdate_ItemsTaMdaUpdate { }
    [Serializable]
    public class taUpdateCreateItemRcd
    {
        public string ITEMNMBR { get; set; }
        public string ITEMDESC { get; set; }
        public decimal CURRCOST { get; set; }
    }

    [Serializable]
    public class taCreateInternetAddresses_ItemsTaCreateInternetAddresses
    {
        public string Master_ID { get; set; }
        public string Master_Type { get; set; }
    }

    #endregion

    #region Customers and vendors

    [Serializable]
    public class taUpdateCreateCustomerRcd
    {
        public string CUSTNMBR { get; set; }
        public string CUSTNAME { get; set; }
        public string CUSTCLAS { get; set; }
        public string PHNUMBR1 { get; set; }
    }

    [Serializable]
    public class taCreateCustomerAddress_ItemsTaCreateCustomerAddress
    {
        public string CUSTNMBR { get; set; }
        public string ADRSCODE { get; set; }
        public string ADDRESS1 { get; set; }
        public string CITY { get; set; }
        public string STATE { get; set; }
        public string ZIPCODE { get; set; }
    }

    /// <summary>
    /// No members here, so a value set on a document writes only an empty element, unlike the
    /// library's node, which has fields of its own.
    /// </summary>
    [Serializable] public class taCreateParentID { }

    [Serializable]
    public class taParentIDChild_ItemsTaParentIDChild
    {
        public string CUSTNMBR { get; set; }
    }

    [Serializable]
    public class taDeleteCustomer
    {
        public string CUSTNMBR { get; set; }
    }

    [Serializable]
    public class taDeleteCustomerAddress
    {
        public string CUSTNMBR { get; set; }
        public string ADRSCODE { get; set; }
    }

    [Serializable]
    public class taUpdateCreateVendorRcd
    {
        public string VENDORID { get; set; }
        public string VENDNAME { get; set; }
    }

    [Serializable]
    public class taCreateVendorAddress_ItemsTaCreateVendorAddress
    {
        public string VENDORID { get; set; }
        public string ADRSCODE { get; set; }
        public string ADDRESS1 { get; set; }
        public string CITY { get; set; }
        public string STATE { get; set; }
        public string ZIPCODE { get; set; }
    }

    [Serializable]
    public class taUpdateCreatePAVendorRcd
    {
        public string VENDORID { get; set; }
    }

    #endregion

    #region Receivables transactions

    [Serializable]
    public class taRMTransaction
    {
        public short RMDTYPAL { get; set; }
        public string DOCNUMBR { get; set; }
        public string DOCDATE { get; set; }
        public string BACHNUMB { get; set; }
        public string CUSTNMBR { get; set; }
        public decimal DOCAMNT { get; set; }
        public decimal SLSAMNT { get; set; }
        public string SLPRSNID { get; set; }
    }

    [Serializable]
    public class taRMDistribution_ItemsTaRMDistribution
    {
        public int SEQNUMBR { get; set; }
        public string CUSTNMBR { get; set; }
        public string DOCNUMBR { get; set; }
        public short RMDTYPAL { get; set; }
        public short DISTTYPE { get; set; }
        public string ACTNUMST { get; set; }
        public decimal DEBITAMT { get; set; }
        public decimal CRDTAMNT { get; set; }
    }

    [Serializable]
    public class taRMCommissions_ItemsTaRMCommissions
    {
        public int SEQNUMBR { get; set; }
        public string CUSTNMBR { get; set; }
        public string DOCNUMBR { get; set; }
        public short RMDTYPAL { get; set; }
        public string SLPRSNID { get; set; }
    }

    [Serializable]
    public class taRMTransactionTaxInsert_ItemsTaRMTransactionTaxInsert
    {
        public int SEQNUMBR { get; set; }
        public string CUSTNMBR { get; set; }
        public string DOCNUMBR { get; set; }
        public short RMDTYPAL { get; set; }
    }

    [Serializable]
    public class taRMApply
    {
        public string APTODCNM { get; set; }
        public string APFRDCNM { get; set; }
        public decimal APPTOAMT { get; set; }
        public int APFRDCTY { get; set; }
        public int APTODCTY { get; set; }
        public string APPLYDATE { get; set; }
    }

    [Serializable]
    public class taRMCashReceiptInsert
    {
        public string CUSTNMBR { get; set; }
        public string DOCNUMBR { get; set; }
        public string DOCDATE { get; set; }
        public decimal ORTRXAMT { get; set; }
        public short CSHRCTYP { get; set; }
        public string CHEKBKID { get; set; }
        public string BACHNUMB { get; set; }
    }

    #endregion

    #region Payables transactions

    [Serializable]
    public class taPMTransactionInsert
    {
        public string BACHNUMB { get; set; }
        public string VCHNUMWK { get; set; }
        public string VENDORID { get; set; }
        public string DOCNUMBR { get; set; }
        public short DOCTYPE { get; set; }
        public string DOCDATE { get; set; }
        public decimal DOCAMNT { get; set; }
        public decimal PRCHAMNT { get; set; }
    }

    [Serializable]
    public class taPMDistribution_ItemsTaPMDistribution
    {
        public string VCHRNMBR { get; set; }
        public string VENDORID { get; set; }
        public short DOCTYPE { get; set; }
        public short DISTTYPE { get; set; }
        public string ACTNUMST { get; set; }
        public decimal DEBITAMT { get; set; }
        public decimal CRDTAMNT { get; set; }
    }

    [Serializable]
    public class taPMTransactionTaxInsert_ItemsTaPMTransactionTaxInsert
    {
        public string VCHRNMBR { get; set; }
        public string VENDORID { get; set; }
        public short DOCTYPE { get; set; }
    }

    #endregion

    #region Sales transactions

    /// <summary>Common keys of the SOP nodes that belong to one document.</summary>
    [Serializable]
    public abstract class SopDocumentNode
    {
        /// <summary>
        /// The library's SOP nodes are separate classes with no shared base. Here XmlSerializer
        /// writes these inherited keys ahead of each subclass's own elements.
        /// </summary>
        public short SOPTYPE { get; set; }
        public string SOPNUMBE { get; set; }
    }

    /// <summary>SOP nodes that also carry the document's customer.</summary>
    [Serializable]
    public abstract class SopCustomerNode : SopDocumentNode
    {
        public string CUSTNMBR { get; set; }
    }

    [Serializable]
    public class taSopHdrIvcInsert : SopCustomerNode
    {
        public string DOCID { get; set; }
        public string BACHNUMB { get; set; }
        public string DOCDATE { get; set; }
        public string CUSTNAME { get; set; }
        public string CURNCYID { get; set; }
        public string LOCNCODE { get; set; }
        public decimal SUBTOTAL { get; set; }
        public decimal DOCAMNT { get; set; }
    }

    [Serializable]
    public class taSopLineIvcInsert_ItemsTaSopLineIvcInsert : SopCustomerNode
    {
        public string DOCDATE { get; set; }
        public string ITEMNMBR { get; set; }
        public string ITEMDESC { get; set; }
        public decimal QUANTITY { get; set; }
        public decimal UNITPRCE { get; set; }
        public decimal XTNDPRCE { get; set; }
        public string LOCNCODE { get; set; }
    }
    /// <summary>
    /// From here to taSopCommissions, each node is empty apart from its base class. It writes only
    /// SOPTYPE and SOPNUMBE, plus CUSTNMBR for the SopCustomerNode ones. The library's nodes hold
    /// further fields.
    /// </summary>
    [Serializable] public class taSopUserDefined : SopDocumentNode { }
    [Serializable] public class taSopUpdateCreateProcessHold : SopDocumentNode { }
    [Serializable] public class taCreateSOPTrackingInfo : SopDocumentNode { }
    [Serializable] public class taSopTrackingNum_ItemsTaSopTrackingNum : SopDocumentNode { }
    [Serializable] public class taSopSerial_ItemsTaSopSerial : SopDocumentNode { }
    [Serializable] public class taSopMultiBin_ItemsTaSopMultiBin : SopDocumentNode { }
    [Serializable] public class taSopLotAuto_ItemsTaSopLotAuto : SopDocumentNode { }
    [Serializable] public class taSopLineIvcTaxInsert_ItemsTaSopLineIvcTaxInsert : SopCustomerNode { }
    [Serializable] public class taSopLineIvcInsertComponent_ItemsTaSopLineIvcInsertComponent : SopCustomerNode { }
    [Serializable] public class taSopDistribution_ItemsTaSopDistribution : SopCustomerNode { }
    [Serializable] public class taSopCommissions_ItemsTaSopCommissions : SopCustomerNode { }

    [Serializable]
    public class taCreateSopPaymentInsertRecord_ItemsTaCreateSopPaymentInsertRecord : SopCustomerNode
    {
        public string CUSTNAME { get; set; }
        public int SEQNUMBR { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool SEQNUMBRSpecified { get; set; }
    }

    [Serializable]
    public class taSopToPopLink : SopDocumentNode
    {
        public string DOCDATE { get; set; }
        public string CURNCYID { get; set; }
    }

    #endregion

    #region Purchasing and inventory

    [Serializable]
    public class taPoHdr
    {
        public short POTYPE { get; set; }
        public string PONUMBER { get; set; }
        public string VENDORID { get; set; }
        public string DOCDATE { get; set; }
    }

    [Serializable]
    public class taPoLine_ItemsTaPoLine
    {
        public string PONUMBER { get; set; }
        public string VENDORID { get; set; }
        public string ITEMNMBR { get; set; }
        public decimal QUANTITY { get; set; }
        public decimal UNITCOST { get; set; }
        public string LOCNCODE { get; set; }
    }

    [Serializable]
    public class taPopRcptHdrInsert
    {
        public short POPTYPE { get; set; }
        public string POPRCTNM { get; set; }
        public string VENDORID { get; set; }
        public string receiptdate { get; set; }
        public string BACHNUMB { get; set; }
    }

    [Serializable]
    public class taPopRcptLineInsert_ItemsTaPopRcptLineInsert
    {
        public string POPRCTNM { get; set; }
        public string PONUMBER { get; set; }
        public string VENDORID { get; set; }
        public string ITEMNMBR { get; set; }
        public decimal QTYSHPPD { get; set; }
        public decimal UNITCOST { get; set; }
        public string LOCNCODE { get; set; }
    }
    /// <summary>
    /// Both classes are empty in this stub and serialize as empty elements; the library's nodes
    /// hold fields of their own.
    /// </summary>
    [Serializable] public class taPopIvcTaxInsert_ItemsTaPopIvcTaxInsert { }
    [Serializable] public class taPopDistribution_ItemsTaPopDistribution { }

    [Serializable]
    public class taIVTransactionHeaderInsert
    {
        public string BACHNUMB { get; set; }
        public string IVDOCNBR { get; set; }
        public short IVDOCTYP { get; set; }
        public string DOCDATE { get; set; }
    }

    [Serializable]
    public class taIVTransactionLineInsert_ItemsTaIVTransactionLineInsert
    {
        public string IVDOCNBR { get; set; }
        public short IVDOCTYP { get; set; }
        public string ITEMNMBR { get; set; }
        public decimal TRXQTY { get; set; }
        public decimal UNITCOST { get; set; }
        public string TRXLOCTN { get; set; }
    }
    /// <summary>
    /// These three item classes have no members here, so every entry writes an empty element,
    /// unlike the library's nodes, which carry their own fields.
    /// </summary>
    [Serializable] public class taIVTransactionLotInsert_ItemsTaIVTransactionLotInsert { }
    [Serializable] public class taIVTransactionSerialInsert_ItemsTaIVTransactionSerialInsert { }
    [Serializable] public class taIVTransactionMultiBinInsert_ItemsTaIVTransactionMultiBinInsert { }

    #endregion

    #region General ledger

    [Serializable]
    public class taGLTransactionHeaderInsert
    {
        public string BACHNUMB { get; set; }
        public int JRNENTRY { get; set; }
        public string REFRENCE { get; set; }
        public string TRXDATE { get; set; }
        public short TRXTYPE { get; set; }
        public short SERIES { get; set; }
        public string SOURCDOC { get; set; }
        public string CURNCYID { get; set; }
        public string NOTETEXT { get; set; }
        public string USERID { get; set; }
    }

    [Serializable]
    public class taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert
    {
        public string BACHNUMB { get; set; }
        public int JRNENTRY { get; set; }
        public decimal SQNCLINE { get; set; }
        public string ACTNUMST { get; set; }
        public decimal DEBITAMT { get; set; }
        public decimal CRDTAMNT { get; set; }
        public string DSCRIPTN { get; set; }
        public string DOCDATE { get; set; }
    }

    [Serializable]
    public class taUpdateCreateAccountRcd
    {
        public string ACTNUMST { get; set; }
    }

    [Serializable]
    public class taCreateFixedAllocationAccountRcd_ItemsTaCreateFixedAllocationAccountRcd
    {
        public string ACTNUMST { get; set; }
    }

    #endregion

    #region Bank and payroll

    [Serializable]
    public class taBRBankTransactionHeader
    {
        public short Option { get; set; }
        public string CMTrxNum { get; set; }
        public short CMTrxType { get; set; }
    }

    [Serializable]
    public class taBRBankTransactionDist_ItemsTaBRBankTransactionDist
    {
        public short Option { get; set; }
    }

    [Serializable]
    public class taCreateEmployee
    {
        public string EMPLOYID { get; set; }
    }

    #endregion
}
