// Stand-in for Microsoft.Dynamics.GP.eConnect.Serialization: the eConnect document root
// (eConnectType) and the document kinds the callers fill. Written from the callers' use; only the
// members they touch. XmlSerializer writes the root as <eConnect> with each document kind as a
// repeated child element, and each *_Items array as a wrapper element around its item elements.
using System;
using System.Xml.Serialization;

namespace Microsoft.Dynamics.GP.eConnect.Serialization
{
    /// <summary>The root of an eConnect document: one array per document kind.</summary>
    [Serializable]
    [XmlRoot("eConnect")]
    public class eConnectType
    {
        [XmlElement] public RMCustomerMasterType[] RMCustomerMasterType { get; set; }
        [XmlElement] public RMCustomerAddressType[] RMCustomerAddressType { get; set; }
        [XmlElement] public RMDeleteCustomerType[] RMDeleteCustomerType { get; set; }
        [XmlElement] public RMDeleteCustomerAddressType[] RMDeleteCustomerAddressType { get; set; }
        [XmlElement] public RMTransactionType[] RMTransactionType { get; set; }
        [XmlElement] public RMApplyType[] RMApplyType { get; set; }
        [XmlElement] public RMCashReceiptsType[] RMCashReceiptsType { get; set; }
        [XmlElement] public PMVendorMasterType[] PMVendorMasterType { get; set; }
        [XmlElement] public PMVendorAddressType[] PMVendorAddressType { get; set; }
        [XmlElement] public PMTransactionType[] PMTransactionType { get; set; }
        [XmlElement] public SOPTransactionType[] SOPTransactionType { get; set; }
        [XmlElement] public SOPtoPOPTransactionType[] SOPtoPOPTransactionType { get; set; }
        [XmlElement] public POPTransactionType[] POPTransactionType { get; set; }
        [XmlElement] public POPReceivingsType[] POPReceivingsType { get; set; }
        [XmlElement] public IVInventoryTransactionType[] IVInventoryTransactionType { get; set; }
        [XmlElement] public IVItemMasterType[] IVItemMasterType { get; set; }
        [XmlElement] public GLTransactionType[] GLTransactionType { get; set; }
        [XmlElement] public GLAccountType[] GLAccountType { get; set; }
        [XmlElement] public GLFixedAllocationAccountType[] GLFixedAllocationAccountType { get; set; }
        [XmlElement] public BRBankTransactionType[] BRBankTransactionType { get; set; }
        [XmlElement] public UPRCreateEmployeeType[] UPRCreateEmployeeType { get; set; }
    }

    #region Receivables

    [Serializable]
    public class RMCustomerMasterType
    {
        public taUpdateCreateCustomerRcd taUpdateCreateCustomerRcd { get; set; }
        [XmlArrayItem("taCreateCustomerAddress", IsNullable = false)]
        public taCreateCustomerAddress_ItemsTaCreateCustomerAddress[] taCreateCustomerAddress_Items { get; set; }
        [XmlArrayItem("taCreateInternetAddresses", IsNullable = false)]
        public taCreateInternetAddresses_ItemsTaCreateInternetAddresses[] taCreateInternetAddresses_Items { get; set; }
        /// <summary>
        /// The empty taCreateParentID class of this stub makes a set value serialize as a bare
        /// element with no children.
        /// </summary>
        public taCreateParentID taCreateParentID { get; set; }
        [XmlArrayItem("taParentIDChild", IsNullable = false)]
        public taParentIDChild_ItemsTaParentIDChild[] taParentIDChild_Items { get; set; }
    }

    [Serializable]
    public class RMCustomerAddressType
    {
        [XmlArrayItem("taCreateCustomerAddress", IsNullable = false)]
        public taCreateCustomerAddress_ItemsTaCreateCustomerAddress[] taCreateCustomerAddress_Items { get; set; }
        [XmlArrayItem("taCreateInternetAddresses", IsNullable = false)]
        public taCreateInternetAddresses_ItemsTaCreateInternetAddresses[] taCreateInternetAddresses_Items { get; set; }
    }

    /// <summary>Customer removal; carries the customer key.</summary>
    [Serializable]
    public class RMDeleteCustomerType
    {
        public taDeleteCustomer taDeleteCustomer { get; set; }
    }

    /// <summary>Customer address removal; carries the customer and address keys.</summary>
    [Serializable]
    public class RMDeleteCustomerAddressType
    {
        public taDeleteCustomerAddress taDeleteCustomerAddress { get; set; }
    }

    [Serializable]
    public class RMTransactionType
    {
        public taUpdateCreateCustomerRcd taUpdateCreateCustomerRcd { get; set; }
        [XmlArrayItem("taCreateCustomerAddress", IsNullable = false)]
        public taCreateCustomerAddress_ItemsTaCreateCustomerAddress[] taCreateCustomerAddress_Items { get; set; }
        [XmlArrayItem("taRMTransactionTaxInsert", IsNullable = false)]
        public taRMTransactionTaxInsert_ItemsTaRMTransactionTaxInsert[] taRMTransactionTaxInsert_Items { get; set; }
        [XmlArrayItem("taRMDistribution", IsNullable = false)]
        public taRMDistribution_ItemsTaRMDistribution[] taRMDistribution_Items { get; set; }
        [XmlArrayItem("taRMCommissions", IsNullable = false)]
        public taRMCommissions_ItemsTaRMCommissions[] taRMCommissions_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        /// <summary>
        /// Items of the empty taMdaUpdate class of this stub serialize as bare elements inside the
        /// wrapper, where the library's items carry their own fields.
        /// </summary>
        [XmlArrayItem("taMdaUpdate", IsNullable = false)]
        public taMdaUpdate_ItemsTaMdaUpdate[] taMdaUpdate_Items { get; set; }
        public taRMTransaction taRMTransaction { get; set; }
    }

    [Serializable]
    public class RMApplyType
    {
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        public taRMApply taRMApply { get; set; }
    }

    [Serializable]
    public class RMCashReceiptsType
    {
        public taRMCashReceiptInsert taRMCashReceiptInsert { get; set; }
    }

    #endregion

    #region Payables

    [Serializable]
    public class PMVendorMasterType
    {
        public taUpdateCreateVendorRcd taUpdateCreateVendorRcd { get; set; }
        [XmlArrayItem("taCreateVendorAddress", IsNullable = false)]
        public taCreateVendorAddress_ItemsTaCreateVendorAddress[] taCreateVendorAddress_Items { get; set; }
        [XmlArrayItem("taCreateInternetAddresses", IsNullable = false)]
        public taCreateInternetAddresses_ItemsTaCreateInternetAddresses[] taCreateInternetAddresses_Items { get; set; }
        public taUpdateCreatePAVendorRcd taUpdateCreatePAVendorRcd { get; set; }
    }

    [Serializable]
    public class PMVendorAddressType
    {
        [XmlArrayItem("taCreateVendorAddress", IsNullable = false)]
        public taCreateVendorAddress_ItemsTaCreateVendorAddress[] taCreateVendorAddress_Items { get; set; }
        [XmlArrayItem("taCreateInternetAddresses", IsNullable = false)]
        public taCreateInternetAddresses_ItemsTaCreateInternetAddresses[] taCreateInternetAddresses_Items { get; set; }
    }

    [Serializable]
    public class PMTransactionType
    {
        public taUpdateCreateVendorRcd taUpdateCreateVendorRcd { get; set; }
        [XmlArrayItem("taCreateVendorAddress", IsNullable = false)]
        public taCreateVendorAddress_ItemsTaCreateVendorAddress[] taCreateVendorAddress_Items { get; set; }
        [XmlArrayItem("taPMTransactionTaxInsert", IsNullable = false)]
        public taPMTransactionTaxInsert_ItemsTaPMTransactionTaxInsert[] taPMTransactionTaxInsert_Items { get; set; }
        [XmlArrayItem("taPMDistribution", IsNullable = false)]
        public taPMDistribution_ItemsTaPMDistribution[] taPMDistribution_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        [XmlArrayItem("taMdaUpdate", IsNullable = false)]
        public taMdaUpdate_ItemsTaMdaUpdate[] taMdaUpdate_Items { get; set; }
        public taPMTransactionInsert taPMTransactionInsert { get; set; }
    }

    #endregion

    #region Sales and purchasing

    [Serializable]
    public class SOPTransactionType
    {
        /// <summary>
        /// Unlike the library's SOPTransactionType, this class has no eConnectProcessInfo or
        /// taRequesterTrxDisabler_Items member, so a document built on it cannot carry those
        /// settings.
        /// </summary>
        public taUpdateCreateItemRcd taUpdateCreateItemRcd { get; set; }
        public taUpdateCreateCustomerRcd taUpdateCreateCustomerRcd { get; set; }
        [XmlArrayItem("taCreateCustomerAddress", IsNullable = false)]
        public taCreateCustomerAddress_ItemsTaCreateCustomerAddress[] taCreateCustomerAddress_Items { get; set; }
        /// <summary>
        /// The item classes of the serial, lot, component, tax, commission, tracking, distribution
        /// and multi-bin arrays carry only their inherited keys here. That is SOPTYPE and SOPNUMBE,
        /// plus CUSTNMBR where the node derives from SopCustomerNode, so each entry writes fewer
        /// elements than the library's would.
        /// </summary>
        [XmlArrayItem("taSopSerial", IsNullable = false)]
        public taSopSerial_ItemsTaSopSerial[] taSopSerial_Items { get; set; }
        [XmlArrayItem("taSopLotAuto", IsNullable = false)]
        public taSopLotAuto_ItemsTaSopLotAuto[] taSopLotAuto_Items { get; set; }
        [XmlArrayItem("taSopLineIvcInsert", IsNullable = false)]
        public taSopLineIvcInsert_ItemsTaSopLineIvcInsert[] taSopLineIvcInsert_Items { get; set; }
        [XmlArrayItem("taSopLineIvcInsertComponent", IsNullable = false)]
        public taSopLineIvcInsertComponent_ItemsTaSopLineIvcInsertComponent[] taSopLineIvcInsertComponent_Items { get; set; }
        [XmlArrayItem("taSopLineIvcTaxInsert", IsNullable = false)]
        public taSopLineIvcTaxInsert_ItemsTaSopLineIvcTaxInsert[] taSopLineIvcTaxInsert_Items { get; set; }
        [XmlArrayItem("taSopCommissions", IsNullable = false)]
        public taSopCommissions_ItemsTaSopCommissions[] taSopCommissions_Items { get; set; }
        [XmlArrayItem("taSopTrackingNum", IsNullable = false)]
        public taSopTrackingNum_ItemsTaSopTrackingNum[] taSopTrackingNum_Items { get; set; }
        [XmlArrayItem("taCreateSopPaymentInsertRecord", IsNullable = false)]
        public taCreateSopPaymentInsertRecord_ItemsTaCreateSopPaymentInsertRecord[] taCreateSopPaymentInsertRecord_Items { get; set; }
        /// <summary>
        /// With the stub's node, this element holds just SOPTYPE and SOPNUMBE, as do
        /// taSopUpdateCreateProcessHold and taCreateSOPTrackingInfo below.
        /// </summary>
        public taSopUserDefined taSopUserDefined { get; set; }
        [XmlArrayItem("taSopDistribution", IsNullable = false)]
        public taSopDistribution_ItemsTaSopDistribution[] taSopDistribution_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        [XmlArrayItem("taSopMultiBin", IsNullable = false)]
        public taSopMultiBin_ItemsTaSopMultiBin[] taSopMultiBin_Items { get; set; }
        public taSopUpdateCreateProcessHold taSopUpdateCreateProcessHold { get; set; }
        public taCreateSOPTrackingInfo taCreateSOPTrackingInfo { get; set; }
        [XmlArrayItem("taMdaUpdate", IsNullable = false)]
        public taMdaUpdate_ItemsTaMdaUpdate[] taMdaUpdate_Items { get; set; }
        public taSopHdrIvcInsert taSopHdrIvcInsert { get; set; }
        public taSopToPopLink taSopToPopLink { get; set; }
    }

    [Serializable]
    public class SOPtoPOPTransactionType
    {
        public taSopToPopLink taSopToPopLink { get; set; }
    }

    [Serializable]
    public class POPTransactionType
    {
        public taUpdateCreateItemRcd taUpdateCreateItemRcd { get; set; }
        public taUpdateCreateVendorRcd taUpdateCreateVendorRcd { get; set; }
        [XmlArrayItem("taCreateVendorAddress", IsNullable = false)]
        public taCreateVendorAddress_ItemsTaCreateVendorAddress[] taCreateVendorAddress_Items { get; set; }
        public taUpdateCreateCustomerRcd taUpdateCreateCustomerRcd { get; set; }
        [XmlArrayItem("taCreateCustomerAddress", IsNullable = false)]
        public taCreateCustomerAddress_ItemsTaCreateCustomerAddress[] taCreateCustomerAddress_Items { get; set; }
        [XmlArrayItem("taPoLine", IsNullable = false)]
        public taPoLine_ItemsTaPoLine[] taPoLine_Items { get; set; }
        /// <summary>
        /// The tax and distribution item classes are both empty in this stub, so their entries
        /// write bare elements, whereas the library's items hold fields.
        /// </summary>
        [XmlArrayItem("taPopIvcTaxInsert", IsNullable = false)]
        public taPopIvcTaxInsert_ItemsTaPopIvcTaxInsert[] taPopIvcTaxInsert_Items { get; set; }
        [XmlArrayItem("taPopDistribution", IsNullable = false)]
        public taPopDistribution_ItemsTaPopDistribution[] taPopDistribution_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        public taPoHdr taPoHdr { get; set; }
    }

    [Serializable]
    public class POPReceivingsType
    {
        [XmlArrayItem("taPopRcptLineInsert", IsNullable = false)]
        public taPopRcptLineInsert_ItemsTaPopRcptLineInsert[] taPopRcptLineInsert_Items { get; set; }
        public taPopRcptHdrInsert taPopRcptHdrInsert { get; set; }
    }

    #endregion

    #region Inventory, ledger, bank and payroll

    [Serializable]
    public class IVInventoryTransactionType
    {
        public taUpdateCreateItemRcd taUpdateCreateItemRcd { get; set; }
        /// <summary>
        /// The serial, lot and multi-bin item classes are empty here, so their entries serialize as
        /// bare elements inside the wrappers, unlike the library's, which carry fields.
        /// </summary>
        [XmlArrayItem("taIVTransactionSerialInsert", IsNullable = false)]
        public taIVTransactionSerialInsert_ItemsTaIVTransactionSerialInsert[] taIVTransactionSerialInsert_Items { get; set; }
        [XmlArrayItem("taIVTransactionLotInsert", IsNullable = false)]
        public taIVTransactionLotInsert_ItemsTaIVTransactionLotInsert[] taIVTransactionLotInsert_Items { get; set; }
        [XmlArrayItem("taIVTransactionLineInsert", IsNullable = false)]
        public taIVTransactionLineInsert_ItemsTaIVTransactionLineInsert[] taIVTransactionLineInsert_Items { get; set; }
        [XmlArrayItem("taIVTransactionMultiBinInsert", IsNullable = false)]
        public taIVTransactionMultiBinInsert_ItemsTaIVTransactionMultiBinInsert[] taIVTransactionMultiBinInsert_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        public taIVTransactionHeaderInsert taIVTransactionHeaderInsert { get; set; }
    }

    [Serializable]
    public class IVItemMasterType
    {
        public taUpdateCreateItemRcd taUpdateCreateItemRcd { get; set; }
    }

    [Serializable]
    public class GLTransactionType
    {
        [XmlArrayItem("taGLTransactionLineInsert", IsNullable = false)]
        public taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert[] taGLTransactionLineInsert_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        [XmlArrayItem("taMdaUpdate", IsNullable = false)]
        public taMdaUpdate_ItemsTaMdaUpdate[] taMdaUpdate_Items { get; set; }
        public taGLTransactionHeaderInsert taGLTransactionHeaderInsert { get; set; }
    }

    [Serializable]
    public class GLAccountType
    {
        public taUpdateCreateAccountRcd taUpdateCreateAccountRcd { get; set; }
    }

    [Serializable]
    public class GLFixedAllocationAccountType
    {
        public taUpdateCreateAccountRcd taUpdateCreateAccountRcd { get; set; }
        [XmlArrayItem("taCreateFixedAllocationAccountRcd", IsNullable = false)]
        public taCreateFixedAllocationAccountRcd_ItemsTaCreateFixedAllocationAccountRcd[] taCreateFixedAllocationAccountRcd_Items { get; set; }
    }

    [Serializable]
    public class BRBankTransactionType
    {
        [XmlArrayItem("taBRBankTransactionDist", IsNullable = false)]
        public taBRBankTransactionDist_ItemsTaBRBankTransactionDist[] taBRBankTransactionDist_Items { get; set; }
        [XmlArrayItem("taAnalyticsDistribution", IsNullable = false)]
        public taAnalyticsDistribution_ItemsTaAnalyticsDistribution[] taAnalyticsDistribution_Items { get; set; }
        public taBRBankTransactionHeader taBRBankTransactionHeader { get; set; }
    }

    [Serializable]
    public class UPRCreateEmployeeType
    {
        public taCreateEmployee taCreateEmployee { get; set; }
        [XmlArrayItem("taCreateInternetAddresses", IsNullable = false)]
        public taCreateInternetAddresses_ItemsTaCreateInternetAddresses[] taCreateInternetAddresses_Items { get; set; }
    }

    #endregion
}
