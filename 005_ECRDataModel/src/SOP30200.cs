/*
 * Maps each row of the dbo.SOP30200 table to a LINQ to SQL entity, with one member per column and
 * the pair SOPTYPE and SOPNUMBE as the composite key. Each column has a private backing field and
 * a public property. The property's ColumnAttribute names that field as Storage and gives the SQL
 * type, nullability and any key or identity role. LINQ to SQL fills the backing fields directly
 * when it loads a row. Code that sets a property goes through a setter that does nothing for an
 * equal value; otherwise it calls the column's partial Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged and calls the Changed hook, in that order. The two
 * protected helpers at the end of the class raise the events, which let a DataContext notice edits
 * and let bound views refresh.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SOP30200")]
	public partial class SOP30200 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, immutable instance is sent with every PropertyChanging event, so no
		/// allocation happens per edit. Its property name is empty, so a listener learns that this
		/// entity is about to change but not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL reads and writes these fields by the names given as Storage in the
		/// ColumnAttributes below, bypassing the setters. Renaming a field without changing its
		/// Storage string breaks the mapping for that column.
		/// </summary>
		private short _SOPTYPE;
		
		/// <summary>
		/// Starts as null, like every string field here, although the column is NOT NULL; a new
		/// entity must have its string columns assigned before it is inserted.
		/// </summary>
		private string _SOPNUMBE;
		
		private short _ORIGTYPE;
		
		private string _ORIGNUMB;
		
		private string _DOCID;
		
		/// <summary>
		/// Starts as DateTime.MinValue, which lies before the earliest value the SQL datetime type
		/// can store, so a new entity must have every date assigned before it is inserted.
		/// </summary>
		private System.DateTime _DOCDATE;
		
		private System.DateTime _GLPOSTDT;
		
		private System.DateTime _QUOTEDAT;
		
		private System.DateTime _QUOEXPDA;
		
		private System.DateTime _ORDRDATE;
		
		private System.DateTime _INVODATE;
		
		private System.DateTime _BACKDATE;
		
		private System.DateTime _RETUDATE;
		
		private System.DateTime _ReqShipDate;
		
		private System.DateTime _FUFILDAT;
		
		private System.DateTime _ACTLSHIP;
		
		private System.DateTime _DISCDATE;
		
		private System.DateTime _DUEDATE;
		
		private byte _REPTING;
		
		private short _TRXFREQU;
		
		private short _TIMEREPD;
		
		private short _TIMETREP;
		
		private short _DYSTINCR;
		
		private System.DateTime _DTLSTREP;
		
		private string _DSTBTCH1;
		
		private string _DSTBTCH2;
		
		private string _USDOCID1;
		
		private string _USDOCID2;
		
		private decimal _DISCFRGT;
		
		private decimal _ORDAVFRT;
		
		private decimal _DISCMISC;
		
		private decimal _ORDAVMSC;
		
		private decimal _DISAVAMT;
		
		private decimal _ORDAVAMT;
		
		private decimal _DISCRTND;
		
		private decimal _ORDISRTD;
		
		private decimal _DISTKNAM;
		
		private decimal _ORDISTKN;
		
		private short _DSCPCTAM;
		
		private decimal _DSCDLRAM;
		
		private decimal _ORDDLRAT;
		
		private decimal _DISAVTKN;
		
		private decimal _ORDATKN;
		
		private string _PYMTRMID;
		
		private string _PRCLEVEL;
		
		private string _LOCNCODE;
		
		private string _BCHSOURC;
		
		private string _BACHNUMB;
		
		private string _CUSTNMBR;
		
		private string _CUSTNAME;
		
		private string _CSTPONBR;
		
		private short _PROSPECT;
		
		private int _MSTRNUMB;
		
		private string _PCKSLPNO;
		
		private string _PICTICNU;
		
		private decimal _MRKDNAMT;
		
		private decimal _ORMRKDAM;
		
		private string _PRBTADCD;
		
		private string _PRSTADCD;
		
		private string _CNTCPRSN;
		
		private string _ShipToName;
		
		private string _ADDRESS1;
		
		private string _ADDRESS2;
		
		private string _ADDRESS3;
		
		private string _CITY;
		
		private string _STATE;
		
		private string _ZIPCODE;
		
		private string _CCode;
		
		private string _COUNTRY;
		
		private string _PHNUMBR1;
		
		private string _PHNUMBR2;
		
		private string _PHONE3;
		
		private string _FAXNUMBR;
		
		private short _COMAPPTO;
		
		private decimal _COMMAMNT;
		
		private decimal _OCOMMAMT;
		
		private decimal _CMMSLAMT;
		
		private decimal _ORCOSAMT;
		
		private decimal _NCOMAMNT;
		
		private decimal _ORNCMAMT;
		
		private string _SHIPMTHD;
		
		private decimal _TRDISAMT;
		
		private decimal _ORTDISAM;
		
		private short _TRDISPCT;
		
		private decimal _SUBTOTAL;
		
		private decimal _ORSUBTOT;
		
		private decimal _REMSUBTO;
		
		private decimal _OREMSUBT;
		
		private decimal _EXTDCOST;
		
		private decimal _OREXTCST;
		
		private decimal _FRTAMNT;
		
		private decimal _ORFRTAMT;
		
		private decimal _MISCAMNT;
		
		private decimal _ORMISCAMT;
		
		private byte _TXENGCLD;
		
		private string _TAXEXMT1;
		
		private string _TAXEXMT2;
		
		private string _TXRGNNUM;
		
		private string _TAXSCHID;
		
		private short _TXSCHSRC;
		
		private byte _BSIVCTTL;
		
		private string _FRTSCHID;
		
		private decimal _FRTTXAMT;
		
		private decimal _ORFRTTAX;
		
		private short _FRGTTXBL;
		
		private string _MSCSCHID;
		
		private decimal _MSCTXAMT;
		
		private decimal _ORMSCTAX;
		
		private short _MISCTXBL;
		
		private decimal _BKTFRTAM;
		
		private decimal _ORBKTFRT;
		
		private decimal _BKTMSCAM;
		
		private decimal _ORBKTMSC;
		
		private decimal _BCKTXAMT;
		
		private decimal _OBTAXAMT;
		
		private decimal _TXBTXAMT;
		
		private decimal _OTAXTAMT;
		
		private decimal _TAXAMNT;
		
		private decimal _ORTAXAMT;
		
		private byte _ECTRX;
		
		private decimal _DOCAMNT;
		
		private decimal _ORDOCAMT;
		
		private decimal _PYMTRCVD;
		
		private decimal _ORPMTRVD;
		
		private decimal _DEPRECVD;
		
		private decimal _ORDEPRVD;
		
		private decimal _CODAMNT;
		
		private decimal _ORCODAMT;
		
		private decimal _ACCTAMNT;
		
		private decimal _ORACTAMT;
		
		private string _SALSTERR;
		
		private string _SLPRSNID;
		
		private string _UPSZONE;
		
		private short _TIMESPRT;
		
		private short _PSTGSTUS;
		
		private short _VOIDSTTS;
		
		private short _ALLOCABY;
		
		private decimal _NOTEINDX;
		
		private string _CURNCYID;
		
		private short _CURRNIDX;
		
		private string _RATETPID;
		
		private string _EXGTBLID;
		
		private decimal _XCHGRATE;
		
		private decimal _DENXRATE;
		
		private System.DateTime _EXCHDATE;
		
		private System.DateTime _TIME1;
		
		private short _RTCLCMTD;
		
		private short _MCTRXSTT;
		
		private string _TRXSORCE;
		
		/// <summary>
		/// Starts as null, although the column is a NOT NULL Binary(4), so a new entity must be
		/// given a four-byte value before it is inserted.
		/// </summary>
		private System.Data.Linq.Binary _SOPHDRE1;
		
		private System.Data.Linq.Binary _SOPHDRE2;
		
		private System.Data.Linq.Binary _SOPLNERR;
		
		private System.Data.Linq.Binary _SOPHDRFL;
		
		private string _COMMNTID;
		
		private string _REFRENCE;
		
		private System.DateTime _POSTEDDT;
		
		private string _PTDUSRID;
		
		private string _USER2ENT;
		
		private System.DateTime _CREATDDT;
		
		private System.DateTime _MODIFDT;
		
		private System.DateTime _Tax_Date;
		
		private byte _APLYWITH;
		
		private decimal _WITHHAMT;
		
		private byte _SHPPGDOC;
		
		private byte _CORRCTN;
		
		private byte _SIMPLIFD;
		
		private string _DOCNCORR;
		
		private short _SEQNCORR;
		
		private System.DateTime _SALEDATE;
		
		private byte _EXCEPTIONALDEMAND;
		
		private short _Flags;
		
		private short _SOPSTATUS;
		
		private byte _SHIPCOMPLETE;
		
		private byte _DIRECTDEBIT;
		
		private short _WorkflowApprStatCreditLm;
		
		private short _WorkflowPriorityCreditLm;
		
		private short _WorkflowApprStatusQuote;
		
		private short _WorkflowPriorityQuote;
		
		private short _Workflow_Status;
		
		private short _ContractExchangeRateStat;
		
		private short _Print_Phone_NumberGB;
		
		private System.DateTime _DEX_ROW_TS;
		
		/// <summary>
		/// Holds zero on a new entity and is filled in from the database identity value once the
		/// row has been written.
		/// </summary>
		private int _DEX_ROW_ID;

    #region Extensibility Method Definitions
    
    /// <summary>
    /// LINQ to SQL calls this after it has filled the backing fields of an entity loaded from the
    /// database. A partial method with no implementing declaration is removed by the compiler
    /// together with every call to it.
    /// </summary>
    partial void OnLoaded();
    
    /// <summary>
    /// Called during SubmitChanges with the insert, update or delete about to be sent for this
    /// entity; an implementation that throws here stops the submit.
    /// </summary>
    partial void OnValidate(global::System.Data.Linq.ChangeAction action);
    
    /// <summary>
    /// Runs from the constructor before any column has a value, so an implementation sees only
    /// default field values: null strings and binaries, zero numbers, and DateTime.MinValue for
    /// dates.
    /// </summary>
    partial void OnCreated();
    
    /// <summary>
    /// Receives the proposed value while the field still holds the old one, so an implementation
    /// can compare the two or throw to reject the edit before any event is raised.
    /// </summary>
    partial void OnSOPTYPEChanging(short value);
    
    /// <summary>
    /// Runs after the field is updated and PropertyChanged has been raised, so an implementation
    /// reads the new value through the property.
    /// </summary>
    partial void OnSOPTYPEChanged();
    
    partial void OnSOPNUMBEChanging(string value);
    
    partial void OnSOPNUMBEChanged();
    
    partial void OnORIGTYPEChanging(short value);
    
    partial void OnORIGTYPEChanged();
    
    partial void OnORIGNUMBChanging(string value);
    
    partial void OnORIGNUMBChanged();
    
    partial void OnDOCIDChanging(string value);
    
    partial void OnDOCIDChanged();
    
    partial void OnDOCDATEChanging(System.DateTime value);
    
    partial void OnDOCDATEChanged();
    
    partial void OnGLPOSTDTChanging(System.DateTime value);
    
    partial void OnGLPOSTDTChanged();
    
    partial void OnQUOTEDATChanging(System.DateTime value);
    
    partial void OnQUOTEDATChanged();
    
    partial void OnQUOEXPDAChanging(System.DateTime value);
    
    partial void OnQUOEXPDAChanged();
    
    partial void OnORDRDATEChanging(System.DateTime value);
    
    partial void OnORDRDATEChanged();
    
    partial void OnINVODATEChanging(System.DateTime value);
    
    partial void OnINVODATEChanged();
    
    partial void OnBACKDATEChanging(System.DateTime value);
    
    partial void OnBACKDATEChanged();
    
    partial void OnRETUDATEChanging(System.DateTime value);
    
    partial void OnRETUDATEChanged();
    
    partial void OnReqShipDateChanging(System.DateTime value);
    
    partial void OnReqShipDateChanged();
    
    partial void OnFUFILDATChanging(System.DateTime value);
    
    partial void OnFUFILDATChanged();
    
    partial void OnACTLSHIPChanging(System.DateTime value);
    
    partial void OnACTLSHIPChanged();
    
    partial void OnDISCDATEChanging(System.DateTime value);
    
    partial void OnDISCDATEChanged();
    
    partial void OnDUEDATEChanging(System.DateTime value);
    
    partial void OnDUEDATEChanged();
    
    partial void OnREPTINGChanging(byte value);
    
    partial void OnREPTINGChanged();
    
    partial void OnTRXFREQUChanging(short value);
    
    partial void OnTRXFREQUChanged();
    
    partial void OnTIMEREPDChanging(short value);
    
    partial void OnTIMEREPDChanged();
    
    partial void OnTIMETREPChanging(short value);
    
    partial void OnTIMETREPChanged();
    
    partial void OnDYSTINCRChanging(short value);
    
    partial void OnDYSTINCRChanged();
    
    partial void OnDTLSTREPChanging(System.DateTime value);
    
    partial void OnDTLSTREPChanged();
    
    partial void OnDSTBTCH1Changing(string value);
    
    partial void OnDSTBTCH1Changed();
    
    partial void OnDSTBTCH2Changing(string value);
    
    partial void OnDSTBTCH2Changed();
    
    partial void OnUSDOCID1Changing(string value);
    
    partial void OnUSDOCID1Changed();
    
    partial void OnUSDOCID2Changing(string value);
    
    partial void OnUSDOCID2Changed();
    
    partial void OnDISCFRGTChanging(decimal value);
    
    partial void OnDISCFRGTChanged();
    
    partial void OnORDAVFRTChanging(decimal value);
    
    partial void OnORDAVFRTChanged();
    
    partial void OnDISCMISCChanging(decimal value);
    
    partial void OnDISCMISCChanged();
    
    partial void OnORDAVMSCChanging(decimal value);
    
    partial void OnORDAVMSCChanged();
    
    partial void OnDISAVAMTChanging(decimal value);
    
    partial void OnDISAVAMTChanged();
    
    partial void OnORDAVAMTChanging(decimal value);
    
    partial void OnORDAVAMTChanged();
    
    partial void OnDISCRTNDChanging(decimal value);
    
    partial void OnDISCRTNDChanged();
    
    partial void OnORDISRTDChanging(decimal value);
    
    partial void OnORDISRTDChanged();
    
    partial void OnDISTKNAMChanging(decimal value);
    
    partial void OnDISTKNAMChanged();
    
    partial void OnORDISTKNChanging(decimal value);
    
    partial void OnORDISTKNChanged();
    
    partial void OnDSCPCTAMChanging(short value);
    
    partial void OnDSCPCTAMChanged();
    
    partial void OnDSCDLRAMChanging(decimal value);
    
    partial void OnDSCDLRAMChanged();
    
    partial void OnORDDLRATChanging(decimal value);
    
    partial void OnORDDLRATChanged();
    
    partial void OnDISAVTKNChanging(decimal value);
    
    partial void OnDISAVTKNChanged();
    
    partial void OnORDATKNChanging(decimal value);
    
    partial void OnORDATKNChanged();
    
    partial void OnPYMTRMIDChanging(string value);
    
    partial void OnPYMTRMIDChanged();
    
    partial void OnPRCLEVELChanging(string value);
    
    partial void OnPRCLEVELChanged();
    
    partial void OnLOCNCODEChanging(string value);
    
    partial void OnLOCNCODEChanged();
    
    partial void OnBCHSOURCChanging(string value);
    
    partial void OnBCHSOURCChanged();
    
    partial void OnBACHNUMBChanging(string value);
    
    partial void OnBACHNUMBChanged();
    
    partial void OnCUSTNMBRChanging(string value);
    
    partial void OnCUSTNMBRChanged();
    
    partial void OnCUSTNAMEChanging(string value);
    
    partial void OnCUSTNAMEChanged();
    
    partial void OnCSTPONBRChanging(string value);
    
    partial void OnCSTPONBRChanged();
    
    partial void OnPROSPECTChanging(short value);
    
    partial void OnPROSPECTChanged();
    
    partial void OnMSTRNUMBChanging(int value);
    
    partial void OnMSTRNUMBChanged();
    
    partial void OnPCKSLPNOChanging(string value);
    
    partial void OnPCKSLPNOChanged();
    
    partial void OnPICTICNUChanging(string value);
    
    partial void OnPICTICNUChanged();
    
    partial void OnMRKDNAMTChanging(decimal value);
    
    partial void OnMRKDNAMTChanged();
    
    partial void OnORMRKDAMChanging(decimal value);
    
    partial void OnORMRKDAMChanged();
    
    partial void OnPRBTADCDChanging(string value);
    
    partial void OnPRBTADCDChanged();
    
    partial void OnPRSTADCDChanging(string value);
    
    partial void OnPRSTADCDChanged();
    
    partial void OnCNTCPRSNChanging(string value);
    
    partial void OnCNTCPRSNChanged();
    
    partial void OnShipToNameChanging(string value);
    
    partial void OnShipToNameChanged();
    
    partial void OnADDRESS1Changing(string value);
    
    partial void OnADDRESS1Changed();
    
    partial void OnADDRESS2Changing(string value);
    
    partial void OnADDRESS2Changed();
    
    partial void OnADDRESS3Changing(string value);
    
    partial void OnADDRESS3Changed();
    
    partial void OnCITYChanging(string value);
    
    partial void OnCITYChanged();
    
    partial void OnSTATEChanging(string value);
    
    partial void OnSTATEChanged();
    
    partial void OnZIPCODEChanging(string value);
    
    partial void OnZIPCODEChanged();
    
    partial void OnCCodeChanging(string value);
    
    partial void OnCCodeChanged();
    
    partial void OnCOUNTRYChanging(string value);
    
    partial void OnCOUNTRYChanged();
    
    partial void OnPHNUMBR1Changing(string value);
    
    partial void OnPHNUMBR1Changed();
    
    partial void OnPHNUMBR2Changing(string value);
    
    partial void OnPHNUMBR2Changed();
    
    partial void OnPHONE3Changing(string value);
    
    partial void OnPHONE3Changed();
    
    partial void OnFAXNUMBRChanging(string value);
    
    partial void OnFAXNUMBRChanged();
    
    partial void OnCOMAPPTOChanging(short value);
    
    partial void OnCOMAPPTOChanged();
    
    partial void OnCOMMAMNTChanging(decimal value);
    
    partial void OnCOMMAMNTChanged();
    
    partial void OnOCOMMAMTChanging(decimal value);
    
    partial void OnOCOMMAMTChanged();
    
    partial void OnCMMSLAMTChanging(decimal value);
    
    partial void OnCMMSLAMTChanged();
    
    partial void OnORCOSAMTChanging(decimal value);
    
    partial void OnORCOSAMTChanged();
    
    partial void OnNCOMAMNTChanging(decimal value);
    
    partial void OnNCOMAMNTChanged();
    
    partial void OnORNCMAMTChanging(decimal value);
    
    partial void OnORNCMAMTChanged();
    
    partial void OnSHIPMTHDChanging(string value);
    
    partial void OnSHIPMTHDChanged();
    
    partial void OnTRDISAMTChanging(decimal value);
    
    partial void OnTRDISAMTChanged();
    
    partial void OnORTDISAMChanging(decimal value);
    
    partial void OnORTDISAMChanged();
    
    partial void OnTRDISPCTChanging(short value);
    
    partial void OnTRDISPCTChanged();
    
    partial void OnSUBTOTALChanging(decimal value);
    
    partial void OnSUBTOTALChanged();
    
    partial void OnORSUBTOTChanging(decimal value);
    
    partial void OnORSUBTOTChanged();
    
    partial void OnREMSUBTOChanging(decimal value);
    
    partial void OnREMSUBTOChanged();
    
    partial void OnOREMSUBTChanging(decimal value);
    
    partial void OnOREMSUBTChanged();
    
    partial void OnEXTDCOSTChanging(decimal value);
    
    partial void OnEXTDCOSTChanged();
    
    partial void OnOREXTCSTChanging(decimal value);
    
    partial void OnOREXTCSTChanged();
    
    partial void OnFRTAMNTChanging(decimal value);
    
    partial void OnFRTAMNTChanged();
    
    partial void OnORFRTAMTChanging(decimal value);
    
    partial void OnORFRTAMTChanged();
    
    partial void OnMISCAMNTChanging(decimal value);
    
    partial void OnMISCAMNTChanged();
    
    partial void OnORMISCAMTChanging(decimal value);
    
    partial void OnORMISCAMTChanged();
    
    partial void OnTXENGCLDChanging(byte value);
    
    partial void OnTXENGCLDChanged();
    
    partial void OnTAXEXMT1Changing(string value);
    
    partial void OnTAXEXMT1Changed();
    
    partial void OnTAXEXMT2Changing(string value);
    
    partial void OnTAXEXMT2Changed();
    
    partial void OnTXRGNNUMChanging(string value);
    
    partial void OnTXRGNNUMChanged();
    
    partial void OnTAXSCHIDChanging(string value);
    
    partial void OnTAXSCHIDChanged();
    
    partial void OnTXSCHSRCChanging(short value);
    
    partial void OnTXSCHSRCChanged();
    
    partial void OnBSIVCTTLChanging(byte value);
    
    partial void OnBSIVCTTLChanged();
    
    partial void OnFRTSCHIDChanging(string value);
    
    partial void OnFRTSCHIDChanged();
    
    partial void OnFRTTXAMTChanging(decimal value);
    
    partial void OnFRTTXAMTChanged();
    
    partial void OnORFRTTAXChanging(decimal value);
    
    partial void OnORFRTTAXChanged();
    
    partial void OnFRGTTXBLChanging(short value);
    
    partial void OnFRGTTXBLChanged();
    
    partial void OnMSCSCHIDChanging(string value);
    
    partial void OnMSCSCHIDChanged();
    
    partial void OnMSCTXAMTChanging(decimal value);
    
    partial void OnMSCTXAMTChanged();
    
    partial void OnORMSCTAXChanging(decimal value);
    
    partial void OnORMSCTAXChanged();
    
    partial void OnMISCTXBLChanging(short value);
    
    partial void OnMISCTXBLChanged();
    
    partial void OnBKTFRTAMChanging(decimal value);
    
    partial void OnBKTFRTAMChanged();
    
    partial void OnORBKTFRTChanging(decimal value);
    
    partial void OnORBKTFRTChanged();
    
    partial void OnBKTMSCAMChanging(decimal value);
    
    partial void OnBKTMSCAMChanged();
    
    partial void OnORBKTMSCChanging(decimal value);
    
    partial void OnORBKTMSCChanged();
    
    partial void OnBCKTXAMTChanging(decimal value);
    
    partial void OnBCKTXAMTChanged();
    
    partial void OnOBTAXAMTChanging(decimal value);
    
    partial void OnOBTAXAMTChanged();
    
    partial void OnTXBTXAMTChanging(decimal value);
    
    partial void OnTXBTXAMTChanged();
    
    partial void OnOTAXTAMTChanging(decimal value);
    
    partial void OnOTAXTAMTChanged();
    
    partial void OnTAXAMNTChanging(decimal value);
    
    partial void OnTAXAMNTChanged();
    
    partial void OnORTAXAMTChanging(decimal value);
    
    partial void OnORTAXAMTChanged();
    
    partial void OnECTRXChanging(byte value);
    
    partial void OnECTRXChanged();
    
    partial void OnDOCAMNTChanging(decimal value);
    
    partial void OnDOCAMNTChanged();
    
    partial void OnORDOCAMTChanging(decimal value);
    
    partial void OnORDOCAMTChanged();
    
    partial void OnPYMTRCVDChanging(decimal value);
    
    partial void OnPYMTRCVDChanged();
    
    partial void OnORPMTRVDChanging(decimal value);
    
    partial void OnORPMTRVDChanged();
    
    partial void OnDEPRECVDChanging(decimal value);
    
    partial void OnDEPRECVDChanged();
    
    partial void OnORDEPRVDChanging(decimal value);
    
    partial void OnORDEPRVDChanged();
    
    partial void OnCODAMNTChanging(decimal value);
    
    partial void OnCODAMNTChanged();
    
    partial void OnORCODAMTChanging(decimal value);
    
    partial void OnORCODAMTChanged();
    
    partial void OnACCTAMNTChanging(decimal value);
    
    partial void OnACCTAMNTChanged();
    
    partial void OnORACTAMTChanging(decimal value);
    
    partial void OnORACTAMTChanged();
    
    partial void OnSALSTERRChanging(string value);
    
    partial void OnSALSTERRChanged();
    
    partial void OnSLPRSNIDChanging(string value);
    
    partial void OnSLPRSNIDChanged();
    
    partial void OnUPSZONEChanging(string value);
    
    partial void OnUPSZONEChanged();
    
    partial void OnTIMESPRTChanging(short value);
    
    partial void OnTIMESPRTChanged();
    
    partial void OnPSTGSTUSChanging(short value);
    
    partial void OnPSTGSTUSChanged();
    
    partial void OnVOIDSTTSChanging(short value);
    
    partial void OnVOIDSTTSChanged();
    
    partial void OnALLOCABYChanging(short value);
    
    partial void OnALLOCABYChanged();
    
    partial void OnNOTEINDXChanging(decimal value);
    
    partial void OnNOTEINDXChanged();
    
    partial void OnCURNCYIDChanging(string value);
    
    partial void OnCURNCYIDChanged();
    
    partial void OnCURRNIDXChanging(short value);
    
    partial void OnCURRNIDXChanged();
    
    partial void OnRATETPIDChanging(string value);
    
    partial void OnRATETPIDChanged();
    
    partial void OnEXGTBLIDChanging(string value);
    
    partial void OnEXGTBLIDChanged();
    
    partial void OnXCHGRATEChanging(decimal value);
    
    partial void OnXCHGRATEChanged();
    
    partial void OnDENXRATEChanging(decimal value);
    
    partial void OnDENXRATEChanged();
    
    partial void OnEXCHDATEChanging(System.DateTime value);
    
    partial void OnEXCHDATEChanged();
    
    partial void OnTIME1Changing(System.DateTime value);
    
    partial void OnTIME1Changed();
    
    partial void OnRTCLCMTDChanging(short value);
    
    partial void OnRTCLCMTDChanged();
    
    partial void OnMCTRXSTTChanging(short value);
    
    partial void OnMCTRXSTTChanged();
    
    partial void OnTRXSORCEChanging(string value);
    
    partial void OnTRXSORCEChanged();
    
    partial void OnSOPHDRE1Changing(System.Data.Linq.Binary value);
    
    partial void OnSOPHDRE1Changed();
    
    partial void OnSOPHDRE2Changing(System.Data.Linq.Binary value);
    
    partial void OnSOPHDRE2Changed();
    
    partial void OnSOPLNERRChanging(System.Data.Linq.Binary value);
    
    partial void OnSOPLNERRChanged();
    
    partial void OnSOPHDRFLChanging(System.Data.Linq.Binary value);
    
    partial void OnSOPHDRFLChanged();
    
    partial void OnCOMMNTIDChanging(string value);
    
    partial void OnCOMMNTIDChanged();
    
    partial void OnREFRENCEChanging(string value);
    
    partial void OnREFRENCEChanged();
    
    partial void OnPOSTEDDTChanging(System.DateTime value);
    
    partial void OnPOSTEDDTChanged();
    
    partial void OnPTDUSRIDChanging(string value);
    
    partial void OnPTDUSRIDChanged();
    
    partial void OnUSER2ENTChanging(string value);
    
    partial void OnUSER2ENTChanged();
    
    partial void OnCREATDDTChanging(System.DateTime value);
    
    partial void OnCREATDDTChanged();
    
    partial void OnMODIFDTChanging(System.DateTime value);
    
    partial void OnMODIFDTChanged();
    
    partial void OnTax_DateChanging(System.DateTime value);
    
    partial void OnTax_DateChanged();
    
    partial void OnAPLYWITHChanging(byte value);
    
    partial void OnAPLYWITHChanged();
    
    partial void OnWITHHAMTChanging(decimal value);
    
    partial void OnWITHHAMTChanged();
    
    partial void OnSHPPGDOCChanging(byte value);
    
    partial void OnSHPPGDOCChanged();
    
    partial void OnCORRCTNChanging(byte value);
    
    partial void OnCORRCTNChanged();
    
    partial void OnSIMPLIFDChanging(byte value);
    
    partial void OnSIMPLIFDChanged();
    
    partial void OnDOCNCORRChanging(string value);
    
    partial void OnDOCNCORRChanged();
    
    partial void OnSEQNCORRChanging(short value);
    
    partial void OnSEQNCORRChanged();
    
    partial void OnSALEDATEChanging(System.DateTime value);
    
    partial void OnSALEDATEChanged();
    
    partial void OnEXCEPTIONALDEMANDChanging(byte value);
    
    partial void OnEXCEPTIONALDEMANDChanged();
    
    partial void OnFlagsChanging(short value);
    
    partial void OnFlagsChanged();
    
    partial void OnSOPSTATUSChanging(short value);
    
    partial void OnSOPSTATUSChanged();
    
    partial void OnSHIPCOMPLETEChanging(byte value);
    
    partial void OnSHIPCOMPLETEChanged();
    
    partial void OnDIRECTDEBITChanging(byte value);
    
    partial void OnDIRECTDEBITChanged();
    
    partial void OnWorkflowApprStatCreditLmChanging(short value);
    
    partial void OnWorkflowApprStatCreditLmChanged();
    
    partial void OnWorkflowPriorityCreditLmChanging(short value);
    
    partial void OnWorkflowPriorityCreditLmChanged();
    
    partial void OnWorkflowApprStatusQuoteChanging(short value);
    
    partial void OnWorkflowApprStatusQuoteChanged();
    
    partial void OnWorkflowPriorityQuoteChanging(short value);
    
    partial void OnWorkflowPriorityQuoteChanged();
    
    partial void OnWorkflow_StatusChanging(short value);
    
    partial void OnWorkflow_StatusChanged();
    
    partial void OnContractExchangeRateStatChanging(short value);
    
    partial void OnContractExchangeRateStatChanged();
    
    partial void OnPrint_Phone_NumberGBChanging(short value);
    
    partial void OnPrint_Phone_NumberGBChanged();
    
    partial void OnDEX_ROW_TSChanging(System.DateTime value);
    
    partial void OnDEX_ROW_TSChanged();
    
    /// <summary>
    /// The identity column has the same hooks, but they run only when code assigns DEX_ROW_ID
    /// through its setter.
    /// </summary>
    partial void OnDEX_ROW_IDChanging(int value);
    
    partial void OnDEX_ROW_IDChanged();
    #endregion
		
		/// <summary>
		/// LINQ to SQL creates loaded entities through this parameterless constructor as well, so
		/// OnCreated runs for rows read from the database and not only for new ones.
		/// </summary>
		public SOP30200()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First half of the composite primary key. LINQ to SQL identifies a tracked entity by
		/// SOPTYPE and SOPNUMBE together, and it does not allow key members of a tracked entity to
		/// change. To move a row to another key, delete it and insert a new one. SmallInt maps to
		/// short, range -32768 to 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPTYPE", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short SOPTYPE
		{
			get
			{
				return this._SOPTYPE;
			}
			set
			{
				// An equal value returns without calling hooks or raising events, so assigning the
				// current value never marks the entity as edited. For example, with the field at
				// 3, setting 3 does nothing and setting 4 runs the five steps below.
				if ((this._SOPTYPE != value))
				{
					// Runs before PropertyChanging so a hook that throws leaves the field, the
					// events and the DataContext's change tracking untouched.
					this.OnSOPTYPEChanging(value);
					// Must come before the assignment: the DataContext snapshots the original
					// values on the first PropertyChanging it sees, and a later order would record
					// the new value as the original.
					this.SendPropertyChanging();
					// This is the only line that mutates state; everything around it only
					// notifies.
					this._SOPTYPE = value;
					// The literal must equal the property name, because bound views look the
					// property up by this string; renaming SOPTYPE without updating it would leave
					// views showing stale data.
					this.SendPropertyChanged("SOPTYPE");
					this.OnSOPTYPEChanged();
				}
			}
		}
		
		/// <summary>
		/// Second half of the composite key. Char(21) is fixed width, so SQL Server pads shorter
		/// values with spaces: "ABC" is stored and read back as "ABC" followed by 18 spaces.
		/// Lookups should pad or trim their side consistently with what was written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPNUMBE", DbType="Char(21) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SOPNUMBE
		{
			get
			{
				return this._SOPNUMBE;
			}
			set
			{
				// String != compares characters ordinally, so "ABC" and the padded value read from
				// the database count as different, and assigning the trimmed form to a loaded
				// entity raises events and marks it edited.
				if ((this._SOPNUMBE != value))
				{
					this.OnSOPNUMBEChanging(value);
					this.SendPropertyChanging();
					this._SOPNUMBE = value;
					this.SendPropertyChanged("SOPNUMBE");
					this.OnSOPNUMBEChanged();
				}
			}
		}
		
		/// <summary>
		/// Not part of the key, so changing it on a tracked entity is an ordinary update. Its
		/// SmallInt type matches SOPTYPE's.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORIGTYPE", DbType="SmallInt NOT NULL")]
		public short ORIGTYPE
		{
			get
			{
				return this._ORIGTYPE;
			}
			set
			{
				if ((this._ORIGTYPE != value))
				{
					this.OnORIGTYPEChanging(value);
					this.SendPropertyChanging();
					this._ORIGTYPE = value;
					this.SendPropertyChanged("ORIGTYPE");
					this.OnORIGTYPEChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21) NOT NULL with the same width as SOPNUMBE; a value of 22 characters or more does
		/// not fit the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORIGNUMB", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string ORIGNUMB
		{
			get
			{
				return this._ORIGNUMB;
			}
			set
			{
				if ((this._ORIGNUMB != value))
				{
					this.OnORIGNUMBChanging(value);
					this.SendPropertyChanging();
					this._ORIGNUMB = value;
					this.SendPropertyChanged("ORIGNUMB");
					this.OnORIGNUMBChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15): "D1" is stored as "D1" followed by 13 spaces, and that padded form is what a
		/// reload returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string DOCID
		{
			get
			{
				return this._DOCID;
			}
			set
			{
				if ((this._DOCID != value))
				{
					this.OnDOCIDChanging(value);
					this.SendPropertyChanging();
					this._DOCID = value;
					this.SendPropertyChanged("DOCID");
					this.OnDOCIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The first of many NOT NULL DateTime columns. DateTime equality compares ticks only and
		/// ignores Kind, so a Local and a Utc value with the same ticks count as equal and the
		/// setter does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCDATE", DbType="DateTime NOT NULL")]
		public System.DateTime DOCDATE
		{
			get
			{
				return this._DOCDATE;
			}
			set
			{
				// SQL datetime keeps time in steps of about three milliseconds. A value set with
				// other milliseconds can read back slightly changed, and assigning the original
				// again then compares unequal and marks the entity edited.
				if ((this._DOCDATE != value))
				{
					this.OnDOCDATEChanging(value);
					this.SendPropertyChanging();
					this._DOCDATE = value;
					this.SendPropertyChanged("DOCDATE");
					this.OnDOCDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime with the same precision limits as DOCDATE; leaving it at
		/// DateTime.MinValue on a new entity makes the insert fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GLPOSTDT", DbType="DateTime NOT NULL")]
		public System.DateTime GLPOSTDT
		{
			get
			{
				return this._GLPOSTDT;
			}
			set
			{
				if ((this._GLPOSTDT != value))
				{
					this.OnGLPOSTDTChanging(value);
					this.SendPropertyChanging();
					this._GLPOSTDT = value;
					this.SendPropertyChanged("GLPOSTDT");
					this.OnGLPOSTDTChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime column, compared in the setter to the full tick, so a value that differs only
		/// in its time of day still counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QUOTEDAT", DbType="DateTime NOT NULL")]
		public System.DateTime QUOTEDAT
		{
			get
			{
				return this._QUOTEDAT;
			}
			set
			{
				if ((this._QUOTEDAT != value))
				{
					this.OnQUOTEDATChanging(value);
					this.SendPropertyChanging();
					this._QUOTEDAT = value;
					this.SendPropertyChanged("QUOTEDAT");
					this.OnQUOTEDATChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime column; equality in the setter ignores DateTimeKind, so only the tick count
		/// decides whether the events fire.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QUOEXPDA", DbType="DateTime NOT NULL")]
		public System.DateTime QUOEXPDA
		{
			get
			{
				return this._QUOEXPDA;
			}
			set
			{
				if ((this._QUOEXPDA != value))
				{
					this.OnQUOEXPDAChanging(value);
					this.SendPropertyChanging();
					this._QUOEXPDA = value;
					this.SendPropertyChanged("QUOEXPDA");
					this.OnQUOEXPDAChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; with no nullable DateTime type here, the entity cannot hold a missing
		/// date and needs some real value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDRDATE", DbType="DateTime NOT NULL")]
		public System.DateTime ORDRDATE
		{
			get
			{
				return this._ORDRDATE;
			}
			set
			{
				if ((this._ORDRDATE != value))
				{
					this.OnORDRDATEChanging(value);
					this.SendPropertyChanging();
					this._ORDRDATE = value;
					this.SendPropertyChanged("ORDRDATE");
					this.OnORDRDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime column, stored to about three milliseconds, so ticks finer than that do not
		/// survive a round trip through the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INVODATE", DbType="DateTime NOT NULL")]
		public System.DateTime INVODATE
		{
			get
			{
				return this._INVODATE;
			}
			set
			{
				if ((this._INVODATE != value))
				{
					this.OnINVODATEChanging(value);
					this.SendPropertyChanging();
					this._INVODATE = value;
					this.SendPropertyChanged("INVODATE");
					this.OnINVODATEChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; on a new entity it must be set, because its default DateTime.MinValue
		/// is below the SQL datetime range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BACKDATE", DbType="DateTime NOT NULL")]
		public System.DateTime BACKDATE
		{
			get
			{
				return this._BACKDATE;
			}
			set
			{
				if ((this._BACKDATE != value))
				{
					this.OnBACKDATEChanging(value);
					this.SendPropertyChanging();
					this._BACKDATE = value;
					this.SendPropertyChanged("BACKDATE");
					this.OnBACKDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime column; because the comparison is on ticks, setting a date with a midnight time
		/// over a loaded value with a time of day raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RETUDATE", DbType="DateTime NOT NULL")]
		public System.DateTime RETUDATE
		{
			get
			{
				return this._RETUDATE;
			}
			set
			{
				if ((this._RETUDATE != value))
				{
					this.OnRETUDATEChanging(value);
					this.SendPropertyChanging();
					this._RETUDATE = value;
					this.SendPropertyChanged("RETUDATE");
					this.OnRETUDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// Mixed-case name, but mapped the same way as the upper-case columns; the string passed to
		/// SendPropertyChanged below keeps the same casing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReqShipDate", DbType="DateTime NOT NULL")]
		public System.DateTime ReqShipDate
		{
			get
			{
				return this._ReqShipDate;
			}
			set
			{
				if ((this._ReqShipDate != value))
				{
					this.OnReqShipDateChanging(value);
					this.SendPropertyChanging();
					this._ReqShipDate = value;
					this.SendPropertyChanged("ReqShipDate");
					this.OnReqShipDateChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime with the same equality and precision rules as the other date columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FUFILDAT", DbType="DateTime NOT NULL")]
		public System.DateTime FUFILDAT
		{
			get
			{
				return this._FUFILDAT;
			}
			set
			{
				if ((this._FUFILDAT != value))
				{
					this.OnFUFILDATChanging(value);
					this.SendPropertyChanging();
					this._FUFILDAT = value;
					this.SendPropertyChanged("FUFILDAT");
					this.OnFUFILDATChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime column; a new entity must assign it before insert, since DateTime.MinValue lies
		/// outside the SQL datetime range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTLSHIP", DbType="DateTime NOT NULL")]
		public System.DateTime ACTLSHIP
		{
			get
			{
				return this._ACTLSHIP;
			}
			set
			{
				if ((this._ACTLSHIP != value))
				{
					this.OnACTLSHIPChanging(value);
					this.SendPropertyChanging();
					this._ACTLSHIP = value;
					this.SendPropertyChanged("ACTLSHIP");
					this.OnACTLSHIPChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime column compared by ticks in the setter; an unchanged date assigned again leaves
		/// the entity unmarked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISCDATE", DbType="DateTime NOT NULL")]
		public System.DateTime DISCDATE
		{
			get
			{
				return this._DISCDATE;
			}
			set
			{
				if ((this._DISCDATE != value))
				{
					this.OnDISCDATEChanging(value);
					this.SendPropertyChanging();
					this._DISCDATE = value;
					this.SendPropertyChanged("DISCDATE");
					this.OnDISCDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; reading it back can shift its milliseconds slightly because of SQL
		/// datetime's coarse time steps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DUEDATE", DbType="DateTime NOT NULL")]
		public System.DateTime DUEDATE
		{
			get
			{
				return this._DUEDATE;
			}
			set
			{
				if ((this._DUEDATE != value))
				{
					this.OnDUEDATEChanging(value);
					this.SendPropertyChanging();
					this._DUEDATE = value;
					this.SendPropertyChanged("DUEDATE");
					this.OnDUEDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, range 0 to 255. A larger int converted with an unchecked cast
		/// wraps silently, so (byte)256 stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REPTING", DbType="TinyInt NOT NULL")]
		public byte REPTING
		{
			get
			{
				return this._REPTING;
			}
			set
			{
				if ((this._REPTING != value))
				{
					this.OnREPTINGChanging(value);
					this.SendPropertyChanging();
					this._REPTING = value;
					this.SendPropertyChanged("REPTING");
					this.OnREPTINGChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short; an int above 32767 needs an explicit cast, and an unchecked cast
		/// wraps, so 32768 becomes -32768.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXFREQU", DbType="SmallInt NOT NULL")]
		public short TRXFREQU
		{
			get
			{
				return this._TRXFREQU;
			}
			set
			{
				if ((this._TRXFREQU != value))
				{
					this.OnTRXFREQUChanging(value);
					this.SendPropertyChanging();
					this._TRXFREQU = value;
					this.SendPropertyChanged("TRXFREQU");
					this.OnTRXFREQUChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt column with the short range -32768 to 32767; no bounds beyond that type's are
		/// enforced in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIMEREPD", DbType="SmallInt NOT NULL")]
		public short TIMEREPD
		{
			get
			{
				return this._TIMEREPD;
			}
			set
			{
				if ((this._TIMEREPD != value))
				{
					this.OnTIMEREPDChanging(value);
					this.SendPropertyChanging();
					this._TIMEREPD = value;
					this.SendPropertyChanged("TIMEREPD");
					this.OnTIMEREPDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt column; the setter stores any short value, and only the database can add
		/// further constraints.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIMETREP", DbType="SmallInt NOT NULL")]
		public short TIMETREP
		{
			get
			{
				return this._TIMETREP;
			}
			set
			{
				if ((this._TIMETREP != value))
				{
					this.OnTIMETREPChanging(value);
					this.SendPropertyChanging();
					this._TIMETREP = value;
					this.SendPropertyChanged("TIMETREP");
					this.OnTIMETREPChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt column, so arithmetic done in int must be narrowed back to short before
		/// assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DYSTINCR", DbType="SmallInt NOT NULL")]
		public short DYSTINCR
		{
			get
			{
				return this._DYSTINCR;
			}
			set
			{
				if ((this._DYSTINCR != value))
				{
					this.OnDYSTINCRChanging(value);
					this.SendPropertyChanging();
					this._DYSTINCR = value;
					this.SendPropertyChanged("DYSTINCR");
					this.OnDYSTINCRChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; like every date here, it must be set to a value inside the SQL
		/// datetime range before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DTLSTREP", DbType="DateTime NOT NULL")]
		public System.DateTime DTLSTREP
		{
			get
			{
				return this._DTLSTREP;
			}
			set
			{
				if ((this._DTLSTREP != value))
				{
					this.OnDTLSTREPChanging(value);
					this.SendPropertyChanging();
					this._DTLSTREP = value;
					this.SendPropertyChanged("DTLSTREP");
					this.OnDTLSTREPChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15): an empty string is stored as 15 spaces, so a reload never returns the empty
		/// string for this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSTBTCH1", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string DSTBTCH1
		{
			get
			{
				return this._DSTBTCH1;
			}
			set
			{
				if ((this._DSTBTCH1 != value))
				{
					this.OnDSTBTCH1Changing(value);
					this.SendPropertyChanging();
					this._DSTBTCH1 = value;
					this.SendPropertyChanged("DSTBTCH1");
					this.OnDSTBTCH1Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(15) NOT NULL; null is not a valid value to write, while blanks are kept as padding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSTBTCH2", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string DSTBTCH2
		{
			get
			{
				return this._DSTBTCH2;
			}
			set
			{
				if ((this._DSTBTCH2 != value))
				{
					this.OnDSTBTCH2Changing(value);
					this.SendPropertyChanging();
					this._DSTBTCH2 = value;
					this.SendPropertyChanged("DSTBTCH2");
					this.OnDSTBTCH2Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(15); a 16-character value does not fit the column width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USDOCID1", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USDOCID1
		{
			get
			{
				return this._USDOCID1;
			}
			set
			{
				if ((this._USDOCID1 != value))
				{
					this.OnUSDOCID1Changing(value);
					this.SendPropertyChanging();
					this._USDOCID1 = value;
					this.SendPropertyChanged("USDOCID1");
					this.OnUSDOCID1Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(15), same width and padding rules as USDOCID1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USDOCID2", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USDOCID2
		{
			get
			{
				return this._USDOCID2;
			}
			set
			{
				if ((this._USDOCID2 != value))
				{
					this.OnUSDOCID2Changing(value);
					this.SendPropertyChanging();
					this._USDOCID2 = value;
					this.SendPropertyChanged("USDOCID2");
					this.OnUSDOCID2Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) holds 19 digits with 5 after the point, so at most 14 before it. C#
		/// decimal can carry more, so 12.345678, with six decimals, has more precision than the
		/// column keeps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISCFRGT", DbType="Decimal(19,5) NOT NULL")]
		public decimal DISCFRGT
		{
			get
			{
				return this._DISCFRGT;
			}
			set
			{
				// Decimal equality compares numeric value, not scale, so 1.5 and 1.50000 are equal
				// here and reassigning a reloaded value with different trailing zeros raises no
				// events.
				if ((this._DISCFRGT != value))
				{
					this.OnDISCFRGTChanging(value);
					this.SendPropertyChanging();
					this._DISCFRGT = value;
					this.SendPropertyChanged("DISCFRGT");
					this.OnDISCFRGTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); values of 10^14 or more exceed the 14 integer digits the column allows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDAVFRT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDAVFRT
		{
			get
			{
				return this._ORDAVFRT;
			}
			set
			{
				if ((this._ORDAVFRT != value))
				{
					this.OnORDAVFRTChanging(value);
					this.SendPropertyChanging();
					this._ORDAVFRT = value;
					this.SendPropertyChanged("ORDAVFRT");
					this.OnORDAVFRTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); a value read back always has five decimal places, for example 7 comes
		/// back as 7.00000, which still equals 7 in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISCMISC", DbType="Decimal(19,5) NOT NULL")]
		public decimal DISCMISC
		{
			get
			{
				return this._DISCMISC;
			}
			set
			{
				if ((this._DISCMISC != value))
				{
					this.OnDISCMISCChanging(value);
					this.SendPropertyChanging();
					this._DISCMISC = value;
					this.SendPropertyChanged("DISCMISC");
					this.OnDISCMISCChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) NOT NULL; the field starts at 0, so an untouched new entity inserts zero
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDAVMSC", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDAVMSC
		{
			get
			{
				return this._ORDAVMSC;
			}
			set
			{
				if ((this._ORDAVMSC != value))
				{
					this.OnORDAVMSCChanging(value);
					this.SendPropertyChanging();
					this._ORDAVMSC = value;
					this.SendPropertyChanged("ORDAVMSC");
					this.OnORDAVMSCChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) column; digits past the fifth decimal place are not kept by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISAVAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal DISAVAMT
		{
			get
			{
				return this._DISAVAMT;
			}
			set
			{
				if ((this._DISAVAMT != value))
				{
					this.OnDISAVAMTChanging(value);
					this.SendPropertyChanging();
					this._DISAVAMT = value;
					this.SendPropertyChanged("DISAVAMT");
					this.OnDISAVAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); as for every decimal column, the setter accepts any C# decimal and only
		/// the write can fail on size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDAVAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDAVAMT
		{
			get
			{
				return this._ORDAVAMT;
			}
			set
			{
				if ((this._ORDAVAMT != value))
				{
					this.OnORDAVAMTChanging(value);
					this.SendPropertyChanging();
					this._ORDAVAMT = value;
					this.SendPropertyChanged("ORDAVAMT");
					this.OnORDAVAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) with a zero default on new entities.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISCRTND", DbType="Decimal(19,5) NOT NULL")]
		public decimal DISCRTND
		{
			get
			{
				return this._DISCRTND;
			}
			set
			{
				if ((this._DISCRTND != value))
				{
					this.OnDISCRTNDChanging(value);
					this.SendPropertyChanging();
					this._DISCRTND = value;
					this.SendPropertyChanged("DISCRTND");
					this.OnDISCRTNDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); comparison in the setter is by value, so -0.00 and 0 count as the same
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDISRTD", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDISRTD
		{
			get
			{
				return this._ORDISRTD;
			}
			set
			{
				if ((this._ORDISRTD != value))
				{
					this.OnORDISRTDChanging(value);
					this.SendPropertyChanging();
					this._ORDISRTD = value;
					this.SendPropertyChanged("ORDISRTD");
					this.OnORDISRTDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); a value like 99999999999999.99999 is the largest positive number the
		/// column can hold.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISTKNAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal DISTKNAM
		{
			get
			{
				return this._DISTKNAM;
			}
			set
			{
				if ((this._DISTKNAM != value))
				{
					this.OnDISTKNAMChanging(value);
					this.SendPropertyChanging();
					this._DISTKNAM = value;
					this.SendPropertyChanged("DISTKNAM");
					this.OnDISTKNAMChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) column, scale five.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDISTKN", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDISTKN
		{
			get
			{
				return this._ORDISTKN;
			}
			set
			{
				if ((this._ORDISTKN != value))
				{
					this.OnORDISTKNChanging(value);
					this.SendPropertyChanging();
					this._ORDISTKN = value;
					this.SendPropertyChanged("ORDISTKN");
					this.OnORDISTKNChanged();
				}
			}
		}
		
		/// <summary>
		/// A SmallInt among decimal columns, so this column holds whole numbers only in the short
		/// range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSCPCTAM", DbType="SmallInt NOT NULL")]
		public short DSCPCTAM
		{
			get
			{
				return this._DSCPCTAM;
			}
			set
			{
				if ((this._DSCPCTAM != value))
				{
					this.OnDSCPCTAMChanging(value);
					this.SendPropertyChanging();
					this._DSCPCTAM = value;
					this.SendPropertyChanged("DSCPCTAM");
					this.OnDSCPCTAMChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); new entities start at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSCDLRAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal DSCDLRAM
		{
			get
			{
				return this._DSCDLRAM;
			}
			set
			{
				if ((this._DSCDLRAM != value))
				{
					this.OnDSCDLRAMChanging(value);
					this.SendPropertyChanging();
					this._DSCDLRAM = value;
					this.SendPropertyChanged("DSCDLRAM");
					this.OnDSCDLRAMChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) with the same limits as DSCDLRAM.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDDLRAT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDDLRAT
		{
			get
			{
				return this._ORDDLRAT;
			}
			set
			{
				if ((this._ORDDLRAT != value))
				{
					this.OnORDDLRATChanging(value);
					this.SendPropertyChanging();
					this._ORDDLRAT = value;
					this.SendPropertyChanged("ORDDLRAT");
					this.OnORDDLRATChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); 0.000001 is below the column's smallest step of 0.00001.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISAVTKN", DbType="Decimal(19,5) NOT NULL")]
		public decimal DISAVTKN
		{
			get
			{
				return this._DISAVTKN;
			}
			set
			{
				if ((this._DISAVTKN != value))
				{
					this.OnDISAVTKNChanging(value);
					this.SendPropertyChanging();
					this._DISAVTKN = value;
					this.SendPropertyChanged("DISAVTKN");
					this.OnDISAVTKNChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDATKN", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDATKN
		{
			get
			{
				return this._ORDATKN;
			}
			set
			{
				if ((this._ORDATKN != value))
				{
					this.OnORDATKNChanging(value);
					this.SendPropertyChanging();
					this._ORDATKN = value;
					this.SendPropertyChanged("ORDATKN");
					this.OnORDATKNChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21): "NET" is stored as "NET" plus 18 spaces, and code comparing it to a trimmed
		/// value must trim first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PYMTRMID", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PYMTRMID
		{
			get
			{
				return this._PYMTRMID;
			}
			set
			{
				if ((this._PYMTRMID != value))
				{
					this.OnPYMTRMIDChanging(value);
					this.SendPropertyChanging();
					this._PYMTRMID = value;
					this.SendPropertyChanged("PYMTRMID");
					this.OnPYMTRMIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(11); an eleven-character value fills the column with no padding, a twelve-character
		/// one does not fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRCLEVEL", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string PRCLEVEL
		{
			get
			{
				return this._PRCLEVEL;
			}
			set
			{
				if ((this._PRCLEVEL != value))
				{
					this.OnPRCLEVELChanging(value);
					this.SendPropertyChanging();
					this._PRCLEVEL = value;
					this.SendPropertyChanged("PRCLEVEL");
					this.OnPRCLEVELChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(11), padded with spaces up to eleven characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOCNCODE", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string LOCNCODE
		{
			get
			{
				return this._LOCNCODE;
			}
			set
			{
				if ((this._LOCNCODE != value))
				{
					this.OnLOCNCODEChanging(value);
					this.SendPropertyChanging();
					this._LOCNCODE = value;
					this.SendPropertyChanged("LOCNCODE");
					this.OnLOCNCODEChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BCHSOURC", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string BCHSOURC
		{
			get
			{
				return this._BCHSOURC;
			}
			set
			{
				if ((this._BCHSOURC != value))
				{
					this.OnBCHSOURCChanging(value);
					this.SendPropertyChanging();
					this._BCHSOURC = value;
					this.SendPropertyChanged("BCHSOURC");
					this.OnBCHSOURCChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15); padding means equality with a literal only holds after trimming the value read
		/// back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BACHNUMB", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string BACHNUMB
		{
			get
			{
				return this._BACHNUMB;
			}
			set
			{
				if ((this._BACHNUMB != value))
				{
					this.OnBACHNUMBChanging(value);
					this.SendPropertyChanging();
					this._BACHNUMB = value;
					this.SendPropertyChanged("BACHNUMB");
					this.OnBACHNUMBChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15): "C100" comes back as "C100" followed by 11 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUSTNMBR", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CUSTNMBR
		{
			get
			{
				return this._CUSTNMBR;
			}
			set
			{
				if ((this._CUSTNMBR != value))
				{
					this.OnCUSTNMBRChanging(value);
					this.SendPropertyChanging();
					this._CUSTNMBR = value;
					this.SendPropertyChanged("CUSTNMBR");
					this.OnCUSTNMBRChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(65), the widest text columns in the row together with ShipToName; a 66-character
		/// name does not fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUSTNAME", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string CUSTNAME
		{
			get
			{
				return this._CUSTNAME;
			}
			set
			{
				if ((this._CUSTNAME != value))
				{
					this.OnCUSTNAMEChanging(value);
					this.SendPropertyChanging();
					this._CUSTNAME = value;
					this.SendPropertyChanged("CUSTNAME");
					this.OnCUSTNAMEChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21) NOT NULL, padded to 21 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSTPONBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CSTPONBR
		{
			get
			{
				return this._CSTPONBR;
			}
			set
			{
				if ((this._CSTPONBR != value))
				{
					this.OnCSTPONBRChanging(value);
					this.SendPropertyChanging();
					this._CSTPONBR = value;
					this.SendPropertyChanged("CSTPONBR");
					this.OnCSTPONBRChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt, short range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROSPECT", DbType="SmallInt NOT NULL")]
		public short PROSPECT
		{
			get
			{
				return this._PROSPECT;
			}
			set
			{
				if ((this._PROSPECT != value))
				{
					this.OnPROSPECTChanging(value);
					this.SendPropertyChanging();
					this._PROSPECT = value;
					this.SendPropertyChanged("PROSPECT");
					this.OnPROSPECTChanged();
				}
			}
		}
		
		/// <summary>
		/// The only plain Int column besides the identity; it maps to int with the full 32-bit
		/// range and is not generated by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSTRNUMB", DbType="Int NOT NULL")]
		public int MSTRNUMB
		{
			get
			{
				return this._MSTRNUMB;
			}
			set
			{
				if ((this._MSTRNUMB != value))
				{
					this.OnMSTRNUMBChanging(value);
					this.SendPropertyChanging();
					this._MSTRNUMB = value;
					this.SendPropertyChanged("MSTRNUMB");
					this.OnMSTRNUMBChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PCKSLPNO", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PCKSLPNO
		{
			get
			{
				return this._PCKSLPNO;
			}
			set
			{
				if ((this._PCKSLPNO != value))
				{
					this.OnPCKSLPNOChanging(value);
					this.SendPropertyChanging();
					this._PCKSLPNO = value;
					this.SendPropertyChanged("PCKSLPNO");
					this.OnPCKSLPNOChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21) NOT NULL with the same width as PCKSLPNO.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PICTICNU", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PICTICNU
		{
			get
			{
				return this._PICTICNU;
			}
			set
			{
				if ((this._PICTICNU != value))
				{
					this.OnPICTICNUChanging(value);
					this.SendPropertyChanging();
					this._PICTICNU = value;
					this.SendPropertyChanged("PICTICNU");
					this.OnPICTICNUChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRKDNAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal MRKDNAMT
		{
			get
			{
				return this._MRKDNAMT;
			}
			set
			{
				if ((this._MRKDNAMT != value))
				{
					this.OnMRKDNAMTChanging(value);
					this.SendPropertyChanging();
					this._MRKDNAMT = value;
					this.SendPropertyChanged("MRKDNAMT");
					this.OnMRKDNAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5), zero by default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORMRKDAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORMRKDAM
		{
			get
			{
				return this._ORMRKDAM;
			}
			set
			{
				if ((this._ORMRKDAM != value))
				{
					this.OnORMRKDAMChanging(value);
					this.SendPropertyChanging();
					this._ORMRKDAM = value;
					this.SendPropertyChanged("ORMRKDAM");
					this.OnORMRKDAMChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15), padded with spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRBTADCD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PRBTADCD
		{
			get
			{
				return this._PRBTADCD;
			}
			set
			{
				if ((this._PRBTADCD != value))
				{
					this.OnPRBTADCDChanging(value);
					this.SendPropertyChanging();
					this._PRBTADCD = value;
					this.SendPropertyChanged("PRBTADCD");
					this.OnPRBTADCDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15), same width as PRBTADCD.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRSTADCD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PRSTADCD
		{
			get
			{
				return this._PRSTADCD;
			}
			set
			{
				if ((this._PRSTADCD != value))
				{
					this.OnPRSTADCDChanging(value);
					this.SendPropertyChanging();
					this._PRSTADCD = value;
					this.SendPropertyChanged("PRSTADCD");
					this.OnPRSTADCDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(61): a 10-character value is stored with 51 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CNTCPRSN", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string CNTCPRSN
		{
			get
			{
				return this._CNTCPRSN;
			}
			set
			{
				if ((this._CNTCPRSN != value))
				{
					this.OnCNTCPRSNChanging(value);
					this.SendPropertyChanging();
					this._CNTCPRSN = value;
					this.SendPropertyChanged("CNTCPRSN");
					this.OnCNTCPRSNChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(65) with mixed-case naming; the name passed to SendPropertyChanged keeps the same
		/// casing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipToName", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string ShipToName
		{
			get
			{
				return this._ShipToName;
			}
			set
			{
				if ((this._ShipToName != value))
				{
					this.OnShipToNameChanging(value);
					this.SendPropertyChanging();
					this._ShipToName = value;
					this.SendPropertyChanged("ShipToName");
					this.OnShipToNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(61); the three address lines share this width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS1", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADDRESS1
		{
			get
			{
				return this._ADDRESS1;
			}
			set
			{
				if ((this._ADDRESS1 != value))
				{
					this.OnADDRESS1Changing(value);
					this.SendPropertyChanging();
					this._ADDRESS1 = value;
					this.SendPropertyChanged("ADDRESS1");
					this.OnADDRESS1Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(61), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS2", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADDRESS2
		{
			get
			{
				return this._ADDRESS2;
			}
			set
			{
				if ((this._ADDRESS2 != value))
				{
					this.OnADDRESS2Changing(value);
					this.SendPropertyChanging();
					this._ADDRESS2 = value;
					this.SendPropertyChanged("ADDRESS2");
					this.OnADDRESS2Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(61), padded, NOT NULL, so a blank line is stored as 61 spaces rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS3", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADDRESS3
		{
			get
			{
				return this._ADDRESS3;
			}
			set
			{
				if ((this._ADDRESS3 != value))
				{
					this.OnADDRESS3Changing(value);
					this.SendPropertyChanging();
					this._ADDRESS3 = value;
					this.SendPropertyChanged("ADDRESS3");
					this.OnADDRESS3Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(35) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CITY", DbType="Char(35) NOT NULL", CanBeNull=false)]
		public string CITY
		{
			get
			{
				return this._CITY;
			}
			set
			{
				if ((this._CITY != value))
				{
					this.OnCITYChanging(value);
					this.SendPropertyChanging();
					this._CITY = value;
					this.SendPropertyChanged("CITY");
					this.OnCITYChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(29): a two-letter value is stored followed by 27 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE", DbType="Char(29) NOT NULL", CanBeNull=false)]
		public string STATE
		{
			get
			{
				return this._STATE;
			}
			set
			{
				if ((this._STATE != value))
				{
					this.OnSTATEChanging(value);
					this.SendPropertyChanging();
					this._STATE = value;
					this.SendPropertyChanged("STATE");
					this.OnSTATEChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(11), so an eleven-character value is the longest that fits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZIPCODE", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string ZIPCODE
		{
			get
			{
				return this._ZIPCODE;
			}
			set
			{
				if ((this._ZIPCODE != value))
				{
					this.OnZIPCODEChanging(value);
					this.SendPropertyChanging();
					this._ZIPCODE = value;
					this.SendPropertyChanged("ZIPCODE");
					this.OnZIPCODEChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(7), the narrowest text column in this row apart from UPSZONE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCode", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string CCode
		{
			get
			{
				return this._CCode;
			}
			set
			{
				if ((this._CCode != value))
				{
					this.OnCCodeChanging(value);
					this.SendPropertyChanging();
					this._CCode = value;
					this.SendPropertyChanged("CCode");
					this.OnCCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(61) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COUNTRY", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string COUNTRY
		{
			get
			{
				return this._COUNTRY;
			}
			set
			{
				if ((this._COUNTRY != value))
				{
					this.OnCOUNTRYChanging(value);
					this.SendPropertyChanging();
					this._COUNTRY = value;
					this.SendPropertyChanged("COUNTRY");
					this.OnCOUNTRYChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21); the four phone and fax columns all have this width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHNUMBR1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHNUMBR1
		{
			get
			{
				return this._PHNUMBR1;
			}
			set
			{
				if ((this._PHNUMBR1 != value))
				{
					this.OnPHNUMBR1Changing(value);
					this.SendPropertyChanging();
					this._PHNUMBR1 = value;
					this.SendPropertyChanged("PHNUMBR1");
					this.OnPHNUMBR1Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(21), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHNUMBR2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHNUMBR2
		{
			get
			{
				return this._PHNUMBR2;
			}
			set
			{
				if ((this._PHNUMBR2 != value))
				{
					this.OnPHNUMBR2Changing(value);
					this.SendPropertyChanging();
					this._PHNUMBR2 = value;
					this.SendPropertyChanged("PHNUMBR2");
					this.OnPHNUMBR2Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(21), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHONE3", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE3
		{
			get
			{
				return this._PHONE3;
			}
			set
			{
				if ((this._PHONE3 != value))
				{
					this.OnPHONE3Changing(value);
					this.SendPropertyChanging();
					this._PHONE3 = value;
					this.SendPropertyChanged("PHONE3");
					this.OnPHONE3Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(21) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FAXNUMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string FAXNUMBR
		{
			get
			{
				return this._FAXNUMBR;
			}
			set
			{
				if ((this._FAXNUMBR != value))
				{
					this.OnFAXNUMBRChanging(value);
					this.SendPropertyChanging();
					this._FAXNUMBR = value;
					this.SendPropertyChanged("FAXNUMBR");
					this.OnFAXNUMBRChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt, short range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMAPPTO", DbType="SmallInt NOT NULL")]
		public short COMAPPTO
		{
			get
			{
				return this._COMAPPTO;
			}
			set
			{
				if ((this._COMAPPTO != value))
				{
					this.OnCOMAPPTOChanging(value);
					this.SendPropertyChanging();
					this._COMAPPTO = value;
					this.SendPropertyChanged("COMAPPTO");
					this.OnCOMAPPTOChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMMAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal COMMAMNT
		{
			get
			{
				return this._COMMAMNT;
			}
			set
			{
				if ((this._COMMAMNT != value))
				{
					this.OnCOMMAMNTChanging(value);
					this.SendPropertyChanging();
					this._COMMAMNT = value;
					this.SendPropertyChanged("COMMAMNT");
					this.OnCOMMAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OCOMMAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal OCOMMAMT
		{
			get
			{
				return this._OCOMMAMT;
			}
			set
			{
				if ((this._OCOMMAMT != value))
				{
					this.OnOCOMMAMTChanging(value);
					this.SendPropertyChanging();
					this._OCOMMAMT = value;
					this.SendPropertyChanged("OCOMMAMT");
					this.OnOCOMMAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); stored with five decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMMSLAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal CMMSLAMT
		{
			get
			{
				return this._CMMSLAMT;
			}
			set
			{
				if ((this._CMMSLAMT != value))
				{
					this.OnCMMSLAMTChanging(value);
					this.SendPropertyChanging();
					this._CMMSLAMT = value;
					this.SendPropertyChanged("CMMSLAMT");
					this.OnCMMSLAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORCOSAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORCOSAMT
		{
			get
			{
				return this._ORCOSAMT;
			}
			set
			{
				if ((this._ORCOSAMT != value))
				{
					this.OnORCOSAMTChanging(value);
					this.SendPropertyChanging();
					this._ORCOSAMT = value;
					this.SendPropertyChanged("ORCOSAMT");
					this.OnORCOSAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NCOMAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal NCOMAMNT
		{
			get
			{
				return this._NCOMAMNT;
			}
			set
			{
				if ((this._NCOMAMNT != value))
				{
					this.OnNCOMAMNTChanging(value);
					this.SendPropertyChanging();
					this._NCOMAMNT = value;
					this.SendPropertyChanged("NCOMAMNT");
					this.OnNCOMAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORNCMAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORNCMAMT
		{
			get
			{
				return this._ORNCMAMT;
			}
			set
			{
				if ((this._ORNCMAMT != value))
				{
					this.OnORNCMAMTChanging(value);
					this.SendPropertyChanging();
					this._ORNCMAMT = value;
					this.SendPropertyChanged("ORNCMAMT");
					this.OnORNCMAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHIPMTHD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SHIPMTHD
		{
			get
			{
				return this._SHIPMTHD;
			}
			set
			{
				if ((this._SHIPMTHD != value))
				{
					this.OnSHIPMTHDChanging(value);
					this.SendPropertyChanging();
					this._SHIPMTHD = value;
					this.SendPropertyChanged("SHIPMTHD");
					this.OnSHIPMTHDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRDISAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal TRDISAMT
		{
			get
			{
				return this._TRDISAMT;
			}
			set
			{
				if ((this._TRDISAMT != value))
				{
					this.OnTRDISAMTChanging(value);
					this.SendPropertyChanging();
					this._TRDISAMT = value;
					this.SendPropertyChanged("TRDISAMT");
					this.OnTRDISAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORTDISAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORTDISAM
		{
			get
			{
				return this._ORTDISAM;
			}
			set
			{
				if ((this._ORTDISAM != value))
				{
					this.OnORTDISAMChanging(value);
					this.SendPropertyChanging();
					this._ORTDISAM = value;
					this.SendPropertyChanged("ORTDISAM");
					this.OnORTDISAMChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt: a whole number in the short range, unlike the decimal columns around it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRDISPCT", DbType="SmallInt NOT NULL")]
		public short TRDISPCT
		{
			get
			{
				return this._TRDISPCT;
			}
			set
			{
				if ((this._TRDISPCT != value))
				{
					this.OnTRDISPCTChanging(value);
					this.SendPropertyChanging();
					this._TRDISPCT = value;
					this.SendPropertyChanged("TRDISPCT");
					this.OnTRDISPCTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); nothing in this class keeps it consistent with any other amount column,
		/// so callers must set related columns themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUBTOTAL", DbType="Decimal(19,5) NOT NULL")]
		public decimal SUBTOTAL
		{
			get
			{
				return this._SUBTOTAL;
			}
			set
			{
				if ((this._SUBTOTAL != value))
				{
					this.OnSUBTOTALChanging(value);
					this.SendPropertyChanging();
					this._SUBTOTAL = value;
					this.SendPropertyChanged("SUBTOTAL");
					this.OnSUBTOTALChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORSUBTOT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORSUBTOT
		{
			get
			{
				return this._ORSUBTOT;
			}
			set
			{
				if ((this._ORSUBTOT != value))
				{
					this.OnORSUBTOTChanging(value);
					this.SendPropertyChanging();
					this._ORSUBTOT = value;
					this.SendPropertyChanged("ORSUBTOT");
					this.OnORSUBTOTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REMSUBTO", DbType="Decimal(19,5) NOT NULL")]
		public decimal REMSUBTO
		{
			get
			{
				return this._REMSUBTO;
			}
			set
			{
				if ((this._REMSUBTO != value))
				{
					this.OnREMSUBTOChanging(value);
					this.SendPropertyChanging();
					this._REMSUBTO = value;
					this.SendPropertyChanged("REMSUBTO");
					this.OnREMSUBTOChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OREMSUBT", DbType="Decimal(19,5) NOT NULL")]
		public decimal OREMSUBT
		{
			get
			{
				return this._OREMSUBT;
			}
			set
			{
				if ((this._OREMSUBT != value))
				{
					this.OnOREMSUBTChanging(value);
					this.SendPropertyChanging();
					this._OREMSUBT = value;
					this.SendPropertyChanged("OREMSUBT");
					this.OnOREMSUBTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXTDCOST", DbType="Decimal(19,5) NOT NULL")]
		public decimal EXTDCOST
		{
			get
			{
				return this._EXTDCOST;
			}
			set
			{
				if ((this._EXTDCOST != value))
				{
					this.OnEXTDCOSTChanging(value);
					this.SendPropertyChanging();
					this._EXTDCOST = value;
					this.SendPropertyChanged("EXTDCOST");
					this.OnEXTDCOSTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OREXTCST", DbType="Decimal(19,5) NOT NULL")]
		public decimal OREXTCST
		{
			get
			{
				return this._OREXTCST;
			}
			set
			{
				if ((this._OREXTCST != value))
				{
					this.OnOREXTCSTChanging(value);
					this.SendPropertyChanging();
					this._OREXTCST = value;
					this.SendPropertyChanged("OREXTCST");
					this.OnOREXTCSTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FRTAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal FRTAMNT
		{
			get
			{
				return this._FRTAMNT;
			}
			set
			{
				if ((this._FRTAMNT != value))
				{
					this.OnFRTAMNTChanging(value);
					this.SendPropertyChanging();
					this._FRTAMNT = value;
					this.SendPropertyChanged("FRTAMNT");
					this.OnFRTAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORFRTAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORFRTAMT
		{
			get
			{
				return this._ORFRTAMT;
			}
			set
			{
				if ((this._ORFRTAMT != value))
				{
					this.OnORFRTAMTChanging(value);
					this.SendPropertyChanging();
					this._ORFRTAMT = value;
					this.SendPropertyChanged("ORFRTAMT");
					this.OnORFRTAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MISCAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal MISCAMNT
		{
			get
			{
				return this._MISCAMNT;
			}
			set
			{
				if ((this._MISCAMNT != value))
				{
					this.OnMISCAMNTChanging(value);
					this.SendPropertyChanging();
					this._MISCAMNT = value;
					this.SendPropertyChanged("MISCAMNT");
					this.OnMISCAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5); the property name has one letter more than most other names here and must
		/// still match the literal passed to SendPropertyChanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORMISCAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORMISCAMT
		{
			get
			{
				return this._ORMISCAMT;
			}
			set
			{
				if ((this._ORMISCAMT != value))
				{
					this.OnORMISCAMTChanging(value);
					this.SendPropertyChanging();
					this._ORMISCAMT = value;
					this.SendPropertyChanged("ORMISCAMT");
					this.OnORMISCAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt, so a byte from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXENGCLD", DbType="TinyInt NOT NULL")]
		public byte TXENGCLD
		{
			get
			{
				return this._TXENGCLD;
			}
			set
			{
				if ((this._TXENGCLD != value))
				{
					this.OnTXENGCLDChanging(value);
					this.SendPropertyChanging();
					this._TXENGCLD = value;
					this.SendPropertyChanged("TXENGCLD");
					this.OnTXENGCLDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(25): a 5-character value comes back with 20 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXEXMT1", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TAXEXMT1
		{
			get
			{
				return this._TAXEXMT1;
			}
			set
			{
				if ((this._TAXEXMT1 != value))
				{
					this.OnTAXEXMT1Changing(value);
					this.SendPropertyChanging();
					this._TAXEXMT1 = value;
					this.SendPropertyChanged("TAXEXMT1");
					this.OnTAXEXMT1Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(25), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXEXMT2", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TAXEXMT2
		{
			get
			{
				return this._TAXEXMT2;
			}
			set
			{
				if ((this._TAXEXMT2 != value))
				{
					this.OnTAXEXMT2Changing(value);
					this.SendPropertyChanging();
					this._TAXEXMT2 = value;
					this.SendPropertyChanged("TAXEXMT2");
					this.OnTAXEXMT2Changed();
				}
			}
		}
		
		/// <summary>
		/// Char(25) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXRGNNUM", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TXRGNNUM
		{
			get
			{
				return this._TXRGNNUM;
			}
			set
			{
				if ((this._TXRGNNUM != value))
				{
					this.OnTXRGNNUMChanging(value);
					this.SendPropertyChanging();
					this._TXRGNNUM = value;
					this.SendPropertyChanged("TXRGNNUM");
					this.OnTXRGNNUMChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15), padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXSCHID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string TAXSCHID
		{
			get
			{
				return this._TAXSCHID;
			}
			set
			{
				if ((this._TAXSCHID != value))
				{
					this.OnTAXSCHIDChanging(value);
					this.SendPropertyChanging();
					this._TAXSCHID = value;
					this.SendPropertyChanged("TAXSCHID");
					this.OnTAXSCHIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt, short range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXSCHSRC", DbType="SmallInt NOT NULL")]
		public short TXSCHSRC
		{
			get
			{
				return this._TXSCHSRC;
			}
			set
			{
				if ((this._TXSCHSRC != value))
				{
					this.OnTXSCHSRCChanging(value);
					this.SendPropertyChanging();
					this._TXSCHSRC = value;
					this.SendPropertyChanged("TXSCHSRC");
					this.OnTXSCHSRCChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt, byte range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BSIVCTTL", DbType="TinyInt NOT NULL")]
		public byte BSIVCTTL
		{
			get
			{
				return this._BSIVCTTL;
			}
			set
			{
				if ((this._BSIVCTTL != value))
				{
					this.OnBSIVCTTLChanging(value);
					this.SendPropertyChanging();
					this._BSIVCTTL = value;
					this.SendPropertyChanged("BSIVCTTL");
					this.OnBSIVCTTLChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FRTSCHID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string FRTSCHID
		{
			get
			{
				return this._FRTSCHID;
			}
			set
			{
				if ((this._FRTSCHID != value))
				{
					this.OnFRTSCHIDChanging(value);
					this.SendPropertyChanging();
					this._FRTSCHID = value;
					this.SendPropertyChanged("FRTSCHID");
					this.OnFRTSCHIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FRTTXAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal FRTTXAMT
		{
			get
			{
				return this._FRTTXAMT;
			}
			set
			{
				if ((this._FRTTXAMT != value))
				{
					this.OnFRTTXAMTChanging(value);
					this.SendPropertyChanging();
					this._FRTTXAMT = value;
					this.SendPropertyChanged("FRTTXAMT");
					this.OnFRTTXAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORFRTTAX", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORFRTTAX
		{
			get
			{
				return this._ORFRTTAX;
			}
			set
			{
				if ((this._ORFRTTAX != value))
				{
					this.OnORFRTTAXChanging(value);
					this.SendPropertyChanging();
					this._ORFRTTAX = value;
					this.SendPropertyChanged("ORFRTTAX");
					this.OnORFRTTAXChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FRGTTXBL", DbType="SmallInt NOT NULL")]
		public short FRGTTXBL
		{
			get
			{
				return this._FRGTTXBL;
			}
			set
			{
				if ((this._FRGTTXBL != value))
				{
					this.OnFRGTTXBLChanging(value);
					this.SendPropertyChanging();
					this._FRGTTXBL = value;
					this.SendPropertyChanged("FRGTTXBL");
					this.OnFRGTTXBLChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSCSCHID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string MSCSCHID
		{
			get
			{
				return this._MSCSCHID;
			}
			set
			{
				if ((this._MSCSCHID != value))
				{
					this.OnMSCSCHIDChanging(value);
					this.SendPropertyChanging();
					this._MSCSCHID = value;
					this.SendPropertyChanged("MSCSCHID");
					this.OnMSCSCHIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSCTXAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal MSCTXAMT
		{
			get
			{
				return this._MSCTXAMT;
			}
			set
			{
				if ((this._MSCTXAMT != value))
				{
					this.OnMSCTXAMTChanging(value);
					this.SendPropertyChanging();
					this._MSCTXAMT = value;
					this.SendPropertyChanged("MSCTXAMT");
					this.OnMSCTXAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORMSCTAX", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORMSCTAX
		{
			get
			{
				return this._ORMSCTAX;
			}
			set
			{
				if ((this._ORMSCTAX != value))
				{
					this.OnORMSCTAXChanging(value);
					this.SendPropertyChanging();
					this._ORMSCTAX = value;
					this.SendPropertyChanged("ORMSCTAX");
					this.OnORMSCTAXChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MISCTXBL", DbType="SmallInt NOT NULL")]
		public short MISCTXBL
		{
			get
			{
				return this._MISCTXBL;
			}
			set
			{
				if ((this._MISCTXBL != value))
				{
					this.OnMISCTXBLChanging(value);
					this.SendPropertyChanging();
					this._MISCTXBL = value;
					this.SendPropertyChanged("MISCTXBL");
					this.OnMISCTXBLChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BKTFRTAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal BKTFRTAM
		{
			get
			{
				return this._BKTFRTAM;
			}
			set
			{
				if ((this._BKTFRTAM != value))
				{
					this.OnBKTFRTAMChanging(value);
					this.SendPropertyChanging();
					this._BKTFRTAM = value;
					this.SendPropertyChanged("BKTFRTAM");
					this.OnBKTFRTAMChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORBKTFRT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORBKTFRT
		{
			get
			{
				return this._ORBKTFRT;
			}
			set
			{
				if ((this._ORBKTFRT != value))
				{
					this.OnORBKTFRTChanging(value);
					this.SendPropertyChanging();
					this._ORBKTFRT = value;
					this.SendPropertyChanged("ORBKTFRT");
					this.OnORBKTFRTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BKTMSCAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal BKTMSCAM
		{
			get
			{
				return this._BKTMSCAM;
			}
			set
			{
				if ((this._BKTMSCAM != value))
				{
					this.OnBKTMSCAMChanging(value);
					this.SendPropertyChanging();
					this._BKTMSCAM = value;
					this.SendPropertyChanged("BKTMSCAM");
					this.OnBKTMSCAMChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORBKTMSC", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORBKTMSC
		{
			get
			{
				return this._ORBKTMSC;
			}
			set
			{
				if ((this._ORBKTMSC != value))
				{
					this.OnORBKTMSCChanging(value);
					this.SendPropertyChanging();
					this._ORBKTMSC = value;
					this.SendPropertyChanged("ORBKTMSC");
					this.OnORBKTMSCChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BCKTXAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal BCKTXAMT
		{
			get
			{
				return this._BCKTXAMT;
			}
			set
			{
				if ((this._BCKTXAMT != value))
				{
					this.OnBCKTXAMTChanging(value);
					this.SendPropertyChanging();
					this._BCKTXAMT = value;
					this.SendPropertyChanged("BCKTXAMT");
					this.OnBCKTXAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OBTAXAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal OBTAXAMT
		{
			get
			{
				return this._OBTAXAMT;
			}
			set
			{
				if ((this._OBTAXAMT != value))
				{
					this.OnOBTAXAMTChanging(value);
					this.SendPropertyChanging();
					this._OBTAXAMT = value;
					this.SendPropertyChanged("OBTAXAMT");
					this.OnOBTAXAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXBTXAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal TXBTXAMT
		{
			get
			{
				return this._TXBTXAMT;
			}
			set
			{
				if ((this._TXBTXAMT != value))
				{
					this.OnTXBTXAMTChanging(value);
					this.SendPropertyChanging();
					this._TXBTXAMT = value;
					this.SendPropertyChanged("TXBTXAMT");
					this.OnTXBTXAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OTAXTAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal OTAXTAMT
		{
			get
			{
				return this._OTAXTAMT;
			}
			set
			{
				if ((this._OTAXTAMT != value))
				{
					this.OnOTAXTAMTChanging(value);
					this.SendPropertyChanging();
					this._OTAXTAMT = value;
					this.SendPropertyChanged("OTAXTAMT");
					this.OnOTAXTAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal TAXAMNT
		{
			get
			{
				return this._TAXAMNT;
			}
			set
			{
				if ((this._TAXAMNT != value))
				{
					this.OnTAXAMNTChanging(value);
					this.SendPropertyChanging();
					this._TAXAMNT = value;
					this.SendPropertyChanged("TAXAMNT");
					this.OnTAXAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORTAXAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORTAXAMT
		{
			get
			{
				return this._ORTAXAMT;
			}
			set
			{
				if ((this._ORTAXAMT != value))
				{
					this.OnORTAXAMTChanging(value);
					this.SendPropertyChanging();
					this._ORTAXAMT = value;
					this.SendPropertyChanged("ORTAXAMT");
					this.OnORTAXAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt, byte range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ECTRX", DbType="TinyInt NOT NULL")]
		public byte ECTRX
		{
			get
			{
				return this._ECTRX;
			}
			set
			{
				if ((this._ECTRX != value))
				{
					this.OnECTRXChanging(value);
					this.SendPropertyChanging();
					this._ECTRX = value;
					this.SendPropertyChanged("ECTRX");
					this.OnECTRXChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal DOCAMNT
		{
			get
			{
				return this._DOCAMNT;
			}
			set
			{
				if ((this._DOCAMNT != value))
				{
					this.OnDOCAMNTChanging(value);
					this.SendPropertyChanging();
					this._DOCAMNT = value;
					this.SendPropertyChanged("DOCAMNT");
					this.OnDOCAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDOCAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDOCAMT
		{
			get
			{
				return this._ORDOCAMT;
			}
			set
			{
				if ((this._ORDOCAMT != value))
				{
					this.OnORDOCAMTChanging(value);
					this.SendPropertyChanging();
					this._ORDOCAMT = value;
					this.SendPropertyChanged("ORDOCAMT");
					this.OnORDOCAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PYMTRCVD", DbType="Decimal(19,5) NOT NULL")]
		public decimal PYMTRCVD
		{
			get
			{
				return this._PYMTRCVD;
			}
			set
			{
				if ((this._PYMTRCVD != value))
				{
					this.OnPYMTRCVDChanging(value);
					this.SendPropertyChanging();
					this._PYMTRCVD = value;
					this.SendPropertyChanged("PYMTRCVD");
					this.OnPYMTRCVDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORPMTRVD", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORPMTRVD
		{
			get
			{
				return this._ORPMTRVD;
			}
			set
			{
				if ((this._ORPMTRVD != value))
				{
					this.OnORPMTRVDChanging(value);
					this.SendPropertyChanging();
					this._ORPMTRVD = value;
					this.SendPropertyChanged("ORPMTRVD");
					this.OnORPMTRVDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEPRECVD", DbType="Decimal(19,5) NOT NULL")]
		public decimal DEPRECVD
		{
			get
			{
				return this._DEPRECVD;
			}
			set
			{
				if ((this._DEPRECVD != value))
				{
					this.OnDEPRECVDChanging(value);
					this.SendPropertyChanging();
					this._DEPRECVD = value;
					this.SendPropertyChanged("DEPRECVD");
					this.OnDEPRECVDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDEPRVD", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDEPRVD
		{
			get
			{
				return this._ORDEPRVD;
			}
			set
			{
				if ((this._ORDEPRVD != value))
				{
					this.OnORDEPRVDChanging(value);
					this.SendPropertyChanging();
					this._ORDEPRVD = value;
					this.SendPropertyChanged("ORDEPRVD");
					this.OnORDEPRVDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CODAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal CODAMNT
		{
			get
			{
				return this._CODAMNT;
			}
			set
			{
				if ((this._CODAMNT != value))
				{
					this.OnCODAMNTChanging(value);
					this.SendPropertyChanging();
					this._CODAMNT = value;
					this.SendPropertyChanged("CODAMNT");
					this.OnCODAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORCODAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORCODAMT
		{
			get
			{
				return this._ORCODAMT;
			}
			set
			{
				if ((this._ORCODAMT != value))
				{
					this.OnORCODAMTChanging(value);
					this.SendPropertyChanging();
					this._ORCODAMT = value;
					this.SendPropertyChanged("ORCODAMT");
					this.OnORCODAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACCTAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ACCTAMNT
		{
			get
			{
				return this._ACCTAMNT;
			}
			set
			{
				if ((this._ACCTAMNT != value))
				{
					this.OnACCTAMNTChanging(value);
					this.SendPropertyChanging();
					this._ACCTAMNT = value;
					this.SendPropertyChanged("ACCTAMNT");
					this.OnACCTAMNTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORACTAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORACTAMT
		{
			get
			{
				return this._ORACTAMT;
			}
			set
			{
				if ((this._ORACTAMT != value))
				{
					this.OnORACTAMTChanging(value);
					this.SendPropertyChanging();
					this._ORACTAMT = value;
					this.SendPropertyChanged("ORACTAMT");
					this.OnORACTAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SALSTERR", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SALSTERR
		{
			get
			{
				return this._SALSTERR;
			}
			set
			{
				if ((this._SALSTERR != value))
				{
					this.OnSALSTERRChanging(value);
					this.SendPropertyChanging();
					this._SALSTERR = value;
					this.SendPropertyChanged("SALSTERR");
					this.OnSALSTERRChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SLPRSNID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SLPRSNID
		{
			get
			{
				return this._SLPRSNID;
			}
			set
			{
				if ((this._SLPRSNID != value))
				{
					this.OnSLPRSNIDChanging(value);
					this.SendPropertyChanging();
					this._SLPRSNID = value;
					this.SendPropertyChanged("SLPRSNID");
					this.OnSLPRSNIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(3), the narrowest text column: "A" is stored as "A" plus two spaces, and a
		/// four-character value does not fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UPSZONE", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string UPSZONE
		{
			get
			{
				return this._UPSZONE;
			}
			set
			{
				if ((this._UPSZONE != value))
				{
					this.OnUPSZONEChanging(value);
					this.SendPropertyChanging();
					this._UPSZONE = value;
					this.SendPropertyChanged("UPSZONE");
					this.OnUPSZONEChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt; an increment done in int, such as TIMESPRT + 1, yields an int and needs a cast
		/// back to short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIMESPRT", DbType="SmallInt NOT NULL")]
		public short TIMESPRT
		{
			get
			{
				return this._TIMESPRT;
			}
			set
			{
				if ((this._TIMESPRT != value))
				{
					this.OnTIMESPRTChanging(value);
					this.SendPropertyChanging();
					this._TIMESPRT = value;
					this.SendPropertyChanged("TIMESPRT");
					this.OnTIMESPRTChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PSTGSTUS", DbType="SmallInt NOT NULL")]
		public short PSTGSTUS
		{
			get
			{
				return this._PSTGSTUS;
			}
			set
			{
				if ((this._PSTGSTUS != value))
				{
					this.OnPSTGSTUSChanging(value);
					this.SendPropertyChanging();
					this._PSTGSTUS = value;
					this.SendPropertyChanged("PSTGSTUS");
					this.OnPSTGSTUSChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VOIDSTTS", DbType="SmallInt NOT NULL")]
		public short VOIDSTTS
		{
			get
			{
				return this._VOIDSTTS;
			}
			set
			{
				if ((this._VOIDSTTS != value))
				{
					this.OnVOIDSTTSChanging(value);
					this.SendPropertyChanging();
					this._VOIDSTTS = value;
					this.SendPropertyChanged("VOIDSTTS");
					this.OnVOIDSTTSChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ALLOCABY", DbType="SmallInt NOT NULL")]
		public short ALLOCABY
		{
			get
			{
				return this._ALLOCABY;
			}
			set
			{
				if ((this._ALLOCABY != value))
				{
					this.OnALLOCABYChanging(value);
					this.SendPropertyChanging();
					this._ALLOCABY = value;
					this.SendPropertyChanged("ALLOCABY");
					this.OnALLOCABYChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) column even though its name suggests an index; it is compared by numeric
		/// value like every other decimal here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NOTEINDX", DbType="Decimal(19,5) NOT NULL")]
		public decimal NOTEINDX
		{
			get
			{
				return this._NOTEINDX;
			}
			set
			{
				if ((this._NOTEINDX != value))
				{
					this.OnNOTEINDXChanging(value);
					this.SendPropertyChanging();
					this._NOTEINDX = value;
					this.SendPropertyChanged("NOTEINDX");
					this.OnNOTEINDXChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CURNCYID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CURNCYID
		{
			get
			{
				return this._CURNCYID;
			}
			set
			{
				if ((this._CURNCYID != value))
				{
					this.OnCURNCYIDChanging(value);
					this.SendPropertyChanging();
					this._CURNCYID = value;
					this.SendPropertyChanged("CURNCYID");
					this.OnCURNCYIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CURRNIDX", DbType="SmallInt NOT NULL")]
		public short CURRNIDX
		{
			get
			{
				return this._CURRNIDX;
			}
			set
			{
				if ((this._CURRNIDX != value))
				{
					this.OnCURRNIDXChanging(value);
					this.SendPropertyChanging();
					this._CURRNIDX = value;
					this.SendPropertyChanged("CURRNIDX");
					this.OnCURRNIDXChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RATETPID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string RATETPID
		{
			get
			{
				return this._RATETPID;
			}
			set
			{
				if ((this._RATETPID != value))
				{
					this.OnRATETPIDChanging(value);
					this.SendPropertyChanging();
					this._RATETPID = value;
					this.SendPropertyChanged("RATETPID");
					this.OnRATETPIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXGTBLID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string EXGTBLID
		{
			get
			{
				return this._EXGTBLID;
			}
			set
			{
				if ((this._EXGTBLID != value))
				{
					this.OnEXGTBLIDChanging(value);
					this.SendPropertyChanging();
					this._EXGTBLID = value;
					this.SendPropertyChanged("EXGTBLID");
					this.OnEXGTBLIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,7), one of two columns with seven decimal places instead of five, leaving 12
		/// digits before the point. A value such as 1.23456789 has eight decimals, one more than
		/// the column keeps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XCHGRATE", DbType="Decimal(19,7) NOT NULL")]
		public decimal XCHGRATE
		{
			get
			{
				return this._XCHGRATE;
			}
			set
			{
				if ((this._XCHGRATE != value))
				{
					this.OnXCHGRATEChanging(value);
					this.SendPropertyChanging();
					this._XCHGRATE = value;
					this.SendPropertyChanged("XCHGRATE");
					this.OnXCHGRATEChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,7), the same precision and scale as XCHGRATE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DENXRATE", DbType="Decimal(19,7) NOT NULL")]
		public decimal DENXRATE
		{
			get
			{
				return this._DENXRATE;
			}
			set
			{
				if ((this._DENXRATE != value))
				{
					this.OnDENXRATEChanging(value);
					this.SendPropertyChanging();
					this._DENXRATE = value;
					this.SendPropertyChanged("DENXRATE");
					this.OnDENXRATEChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime, so it needs a value in the SQL datetime range on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXCHDATE", DbType="DateTime NOT NULL")]
		public System.DateTime EXCHDATE
		{
			get
			{
				return this._EXCHDATE;
			}
			set
			{
				if ((this._EXCHDATE != value))
				{
					this.OnEXCHDATEChanging(value);
					this.SendPropertyChanging();
					this._EXCHDATE = value;
					this.SendPropertyChanged("EXCHDATE");
					this.OnEXCHDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; as with every date column, the full value including its time of day
		/// is compared in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIME1", DbType="DateTime NOT NULL")]
		public System.DateTime TIME1
		{
			get
			{
				return this._TIME1;
			}
			set
			{
				if ((this._TIME1 != value))
				{
					this.OnTIME1Changing(value);
					this.SendPropertyChanging();
					this._TIME1 = value;
					this.SendPropertyChanged("TIME1");
					this.OnTIME1Changed();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTCLCMTD", DbType="SmallInt NOT NULL")]
		public short RTCLCMTD
		{
			get
			{
				return this._RTCLCMTD;
			}
			set
			{
				if ((this._RTCLCMTD != value))
				{
					this.OnRTCLCMTDChanging(value);
					this.SendPropertyChanging();
					this._RTCLCMTD = value;
					this.SendPropertyChanged("RTCLCMTD");
					this.OnRTCLCMTDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MCTRXSTT", DbType="SmallInt NOT NULL")]
		public short MCTRXSTT
		{
			get
			{
				return this._MCTRXSTT;
			}
			set
			{
				if ((this._MCTRXSTT != value))
				{
					this.OnMCTRXSTTChanging(value);
					this.SendPropertyChanging();
					this._MCTRXSTT = value;
					this.SendPropertyChanged("MCTRXSTT");
					this.OnMCTRXSTTChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(13): "X" is stored with 12 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXSORCE", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string TRXSORCE
		{
			get
			{
				return this._TRXSORCE;
			}
			set
			{
				if ((this._TRXSORCE != value))
				{
					this.OnTRXSORCEChanging(value);
					this.SendPropertyChanging();
					this._TRXSORCE = value;
					this.SendPropertyChanged("TRXSORCE");
					this.OnTRXSORCEChanged();
				}
			}
		}
		
		/// <summary>
		/// Binary(4) holds exactly four bytes. UpdateCheck.Never leaves this column out of the
		/// optimistic concurrency check. With no version column in this class, every other column
		/// uses the default, UpdateCheck.Always: SubmitChanges adds their original values to the
		/// WHERE clause of each UPDATE and DELETE, so a row edited elsewhere makes SubmitChanges
		/// raise a ChangeConflictException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRE1", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPHDRE1
		{
			get
			{
				return this._SOPHDRE1;
			}
			set
			{
				// Compares the old and new Binary values with the != operator that
				// System.Data.Linq.Binary defines.
				if ((this._SOPHDRE1 != value))
				{
					this.OnSOPHDRE1Changing(value);
					this.SendPropertyChanging();
					this._SOPHDRE1 = value;
					this.SendPropertyChanged("SOPHDRE1");
					this.OnSOPHDRE1Changed();
				}
			}
		}
		
		/// <summary>
		/// Binary(4), also excluded from concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRE2", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPHDRE2
		{
			get
			{
				return this._SOPHDRE2;
			}
			set
			{
				if ((this._SOPHDRE2 != value))
				{
					this.OnSOPHDRE2Changing(value);
					this.SendPropertyChanging();
					this._SOPHDRE2 = value;
					this.SendPropertyChanged("SOPHDRE2");
					this.OnSOPHDRE2Changed();
				}
			}
		}
		
		/// <summary>
		/// Binary(4), also excluded from concurrency checks; four columns in this class carry
		/// UpdateCheck.Never, all of them Binary(4).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPLNERR", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPLNERR
		{
			get
			{
				return this._SOPLNERR;
			}
			set
			{
				if ((this._SOPLNERR != value))
				{
					this.OnSOPLNERRChanging(value);
					this.SendPropertyChanging();
					this._SOPLNERR = value;
					this.SendPropertyChanged("SOPLNERR");
					this.OnSOPLNERRChanged();
				}
			}
		}
		
		/// <summary>
		/// Binary(4), the last of the four columns excluded from concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRFL", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPHDRFL
		{
			get
			{
				return this._SOPHDRFL;
			}
			set
			{
				if ((this._SOPHDRFL != value))
				{
					this.OnSOPHDRFLChanging(value);
					this.SendPropertyChanging();
					this._SOPHDRFL = value;
					this.SendPropertyChanged("SOPHDRFL");
					this.OnSOPHDRFLChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMMNTID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string COMMNTID
		{
			get
			{
				return this._COMMNTID;
			}
			set
			{
				if ((this._COMMNTID != value))
				{
					this.OnCOMMNTIDChanging(value);
					this.SendPropertyChanging();
					this._COMMNTID = value;
					this.SendPropertyChanged("COMMNTID");
					this.OnCOMMNTIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(31): a 10-character value is stored with 21 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REFRENCE", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string REFRENCE
		{
			get
			{
				return this._REFRENCE;
			}
			set
			{
				if ((this._REFRENCE != value))
				{
					this.OnREFRENCEChanging(value);
					this.SendPropertyChanging();
					this._REFRENCE = value;
					this.SendPropertyChanged("REFRENCE");
					this.OnREFRENCEChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTEDDT", DbType="DateTime NOT NULL")]
		public System.DateTime POSTEDDT
		{
			get
			{
				return this._POSTEDDT;
			}
			set
			{
				if ((this._POSTEDDT != value))
				{
					this.OnPOSTEDDTChanging(value);
					this.SendPropertyChanging();
					this._POSTEDDT = value;
					this.SendPropertyChanged("POSTEDDT");
					this.OnPOSTEDDTChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PTDUSRID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PTDUSRID
		{
			get
			{
				return this._PTDUSRID;
			}
			set
			{
				if ((this._PTDUSRID != value))
				{
					this.OnPTDUSRIDChanging(value);
					this.SendPropertyChanging();
					this._PTDUSRID = value;
					this.SendPropertyChanged("PTDUSRID");
					this.OnPTDUSRIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(15).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER2ENT", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USER2ENT
		{
			get
			{
				return this._USER2ENT;
			}
			set
			{
				if ((this._USER2ENT != value))
				{
					this.OnUSER2ENTChanging(value);
					this.SendPropertyChanging();
					this._USER2ENT = value;
					this.SendPropertyChanged("USER2ENT");
					this.OnUSER2ENTChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; the setter does not fill it automatically, so callers must assign it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CREATDDT", DbType="DateTime NOT NULL")]
		public System.DateTime CREATDDT
		{
			get
			{
				return this._CREATDDT;
			}
			set
			{
				if ((this._CREATDDT != value))
				{
					this.OnCREATDDTChanging(value);
					this.SendPropertyChanging();
					this._CREATDDT = value;
					this.SendPropertyChanged("CREATDDT");
					this.OnCREATDDTChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; nothing in this class updates it when other columns change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MODIFDT", DbType="DateTime NOT NULL")]
		public System.DateTime MODIFDT
		{
			get
			{
				return this._MODIFDT;
			}
			set
			{
				if ((this._MODIFDT != value))
				{
					this.OnMODIFDTChanging(value);
					this.SendPropertyChanging();
					this._MODIFDT = value;
					this.SendPropertyChanged("MODIFDT");
					this.OnMODIFDTChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; the underscore in the name is part of both the column name and the
		/// literal passed to SendPropertyChanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tax_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Tax_Date
		{
			get
			{
				return this._Tax_Date;
			}
			set
			{
				if ((this._Tax_Date != value))
				{
					this.OnTax_DateChanging(value);
					this.SendPropertyChanging();
					this._Tax_Date = value;
					this.SendPropertyChanged("Tax_Date");
					this.OnTax_DateChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APLYWITH", DbType="TinyInt NOT NULL")]
		public byte APLYWITH
		{
			get
			{
				return this._APLYWITH;
			}
			set
			{
				if ((this._APLYWITH != value))
				{
					this.OnAPLYWITHChanging(value);
					this.SendPropertyChanging();
					this._APLYWITH = value;
					this.SendPropertyChanged("APLYWITH");
					this.OnAPLYWITHChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WITHHAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal WITHHAMT
		{
			get
			{
				return this._WITHHAMT;
			}
			set
			{
				if ((this._WITHHAMT != value))
				{
					this.OnWITHHAMTChanging(value);
					this.SendPropertyChanging();
					this._WITHHAMT = value;
					this.SendPropertyChanged("WITHHAMT");
					this.OnWITHHAMTChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHPPGDOC", DbType="TinyInt NOT NULL")]
		public byte SHPPGDOC
		{
			get
			{
				return this._SHPPGDOC;
			}
			set
			{
				if ((this._SHPPGDOC != value))
				{
					this.OnSHPPGDOCChanging(value);
					this.SendPropertyChanging();
					this._SHPPGDOC = value;
					this.SendPropertyChanged("SHPPGDOC");
					this.OnSHPPGDOCChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CORRCTN", DbType="TinyInt NOT NULL")]
		public byte CORRCTN
		{
			get
			{
				return this._CORRCTN;
			}
			set
			{
				if ((this._CORRCTN != value))
				{
					this.OnCORRCTNChanging(value);
					this.SendPropertyChanging();
					this._CORRCTN = value;
					this.SendPropertyChanged("CORRCTN");
					this.OnCORRCTNChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SIMPLIFD", DbType="TinyInt NOT NULL")]
		public byte SIMPLIFD
		{
			get
			{
				return this._SIMPLIFD;
			}
			set
			{
				if ((this._SIMPLIFD != value))
				{
					this.OnSIMPLIFDChanging(value);
					this.SendPropertyChanging();
					this._SIMPLIFD = value;
					this.SendPropertyChanged("SIMPLIFD");
					this.OnSIMPLIFDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCNCORR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string DOCNCORR
		{
			get
			{
				return this._DOCNCORR;
			}
			set
			{
				if ((this._DOCNCORR != value))
				{
					this.OnDOCNCORRChanging(value);
					this.SendPropertyChanging();
					this._DOCNCORR = value;
					this.SendPropertyChanged("DOCNCORR");
					this.OnDOCNCORRChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNCORR", DbType="SmallInt NOT NULL")]
		public short SEQNCORR
		{
			get
			{
				return this._SEQNCORR;
			}
			set
			{
				if ((this._SEQNCORR != value))
				{
					this.OnSEQNCORRChanging(value);
					this.SendPropertyChanging();
					this._SEQNCORR = value;
					this.SendPropertyChanged("SEQNCORR");
					this.OnSEQNCORRChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SALEDATE", DbType="DateTime NOT NULL")]
		public System.DateTime SALEDATE
		{
			get
			{
				return this._SALEDATE;
			}
			set
			{
				if ((this._SALEDATE != value))
				{
					this.OnSALEDATEChanging(value);
					this.SendPropertyChanging();
					this._SALEDATE = value;
					this.SendPropertyChanged("SALEDATE");
					this.OnSALEDATEChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXCEPTIONALDEMAND", DbType="TinyInt NOT NULL")]
		public byte EXCEPTIONALDEMAND
		{
			get
			{
				return this._EXCEPTIONALDEMAND;
			}
			set
			{
				if ((this._EXCEPTIONALDEMAND != value))
				{
					this.OnEXCEPTIONALDEMANDChanging(value);
					this.SendPropertyChanging();
					this._EXCEPTIONALDEMAND = value;
					this.SendPropertyChanged("EXCEPTIONALDEMAND");
					this.OnEXCEPTIONALDEMANDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt stored as a whole short value; the setter compares the entire value, so
		/// changing any part of it raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="SmallInt NOT NULL")]
		public short Flags
		{
			get
			{
				return this._Flags;
			}
			set
			{
				if ((this._Flags != value))
				{
					this.OnFlagsChanging(value);
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
					this.OnFlagsChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPSTATUS", DbType="SmallInt NOT NULL")]
		public short SOPSTATUS
		{
			get
			{
				return this._SOPSTATUS;
			}
			set
			{
				if ((this._SOPSTATUS != value))
				{
					this.OnSOPSTATUSChanging(value);
					this.SendPropertyChanging();
					this._SOPSTATUS = value;
					this.SendPropertyChanged("SOPSTATUS");
					this.OnSOPSTATUSChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHIPCOMPLETE", DbType="TinyInt NOT NULL")]
		public byte SHIPCOMPLETE
		{
			get
			{
				return this._SHIPCOMPLETE;
			}
			set
			{
				if ((this._SHIPCOMPLETE != value))
				{
					this.OnSHIPCOMPLETEChanging(value);
					this.SendPropertyChanging();
					this._SHIPCOMPLETE = value;
					this.SendPropertyChanged("SHIPCOMPLETE");
					this.OnSHIPCOMPLETEChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DIRECTDEBIT", DbType="TinyInt NOT NULL")]
		public byte DIRECTDEBIT
		{
			get
			{
				return this._DIRECTDEBIT;
			}
			set
			{
				if ((this._DIRECTDEBIT != value))
				{
					this.OnDIRECTDEBITChanging(value);
					this.SendPropertyChanging();
					this._DIRECTDEBIT = value;
					this.SendPropertyChanged("DIRECTDEBIT");
					this.OnDIRECTDEBITChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowApprStatCreditLm", DbType="SmallInt NOT NULL")]
		public short WorkflowApprStatCreditLm
		{
			get
			{
				return this._WorkflowApprStatCreditLm;
			}
			set
			{
				if ((this._WorkflowApprStatCreditLm != value))
				{
					this.OnWorkflowApprStatCreditLmChanging(value);
					this.SendPropertyChanging();
					this._WorkflowApprStatCreditLm = value;
					this.SendPropertyChanged("WorkflowApprStatCreditLm");
					this.OnWorkflowApprStatCreditLmChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowPriorityCreditLm", DbType="SmallInt NOT NULL")]
		public short WorkflowPriorityCreditLm
		{
			get
			{
				return this._WorkflowPriorityCreditLm;
			}
			set
			{
				if ((this._WorkflowPriorityCreditLm != value))
				{
					this.OnWorkflowPriorityCreditLmChanging(value);
					this.SendPropertyChanging();
					this._WorkflowPriorityCreditLm = value;
					this.SendPropertyChanged("WorkflowPriorityCreditLm");
					this.OnWorkflowPriorityCreditLmChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowApprStatusQuote", DbType="SmallInt NOT NULL")]
		public short WorkflowApprStatusQuote
		{
			get
			{
				return this._WorkflowApprStatusQuote;
			}
			set
			{
				if ((this._WorkflowApprStatusQuote != value))
				{
					this.OnWorkflowApprStatusQuoteChanging(value);
					this.SendPropertyChanging();
					this._WorkflowApprStatusQuote = value;
					this.SendPropertyChanged("WorkflowApprStatusQuote");
					this.OnWorkflowApprStatusQuoteChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowPriorityQuote", DbType="SmallInt NOT NULL")]
		public short WorkflowPriorityQuote
		{
			get
			{
				return this._WorkflowPriorityQuote;
			}
			set
			{
				if ((this._WorkflowPriorityQuote != value))
				{
					this.OnWorkflowPriorityQuoteChanging(value);
					this.SendPropertyChanging();
					this._WorkflowPriorityQuote = value;
					this.SendPropertyChanged("WorkflowPriorityQuote");
					this.OnWorkflowPriorityQuoteChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Workflow_Status", DbType="SmallInt NOT NULL")]
		public short Workflow_Status
		{
			get
			{
				return this._Workflow_Status;
			}
			set
			{
				if ((this._Workflow_Status != value))
				{
					this.OnWorkflow_StatusChanging(value);
					this.SendPropertyChanging();
					this._Workflow_Status = value;
					this.SendPropertyChanged("Workflow_Status");
					this.OnWorkflow_StatusChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractExchangeRateStat", DbType="SmallInt NOT NULL")]
		public short ContractExchangeRateStat
		{
			get
			{
				return this._ContractExchangeRateStat;
			}
			set
			{
				if ((this._ContractExchangeRateStat != value))
				{
					this.OnContractExchangeRateStatChanging(value);
					this.SendPropertyChanging();
					this._ContractExchangeRateStat = value;
					this.SendPropertyChanged("ContractExchangeRateStat");
					this.OnContractExchangeRateStatChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Print_Phone_NumberGB", DbType="SmallInt NOT NULL")]
		public short Print_Phone_NumberGB
		{
			get
			{
				return this._Print_Phone_NumberGB;
			}
			set
			{
				if ((this._Print_Phone_NumberGB != value))
				{
					this.OnPrint_Phone_NumberGBChanging(value);
					this.SendPropertyChanging();
					this._Print_Phone_NumberGB = value;
					this.SendPropertyChanged("Print_Phone_NumberGB");
					this.OnPrint_Phone_NumberGBChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime with no database-generated or AutoSync setting, so LINQ to SQL writes
		/// whatever value the entity holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_TS", DbType="DateTime NOT NULL")]
		public System.DateTime DEX_ROW_TS
		{
			get
			{
				return this._DEX_ROW_TS;
			}
			set
			{
				if ((this._DEX_ROW_TS != value))
				{
					this.OnDEX_ROW_TSChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_TS = value;
					this.SendPropertyChanged("DEX_ROW_TS");
					this.OnDEX_ROW_TSChanged();
				}
			}
		}
		
		/// <summary>
		/// Filled by the database as an IDENTITY column, so LINQ to SQL leaves it out of INSERT
		/// statements. AutoSync.Always reads the value back after every insert and update, so the
		/// property shows the identity the database assigned, for example 0 before SubmitChanges
		/// and the new row's number after it. It is not the key; SOPTYPE and SOPNUMBE are.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int DEX_ROW_ID
		{
			get
			{
				return this._DEX_ROW_ID;
			}
			set
			{
				if ((this._DEX_ROW_ID != value))
				{
					this.OnDEX_ROW_IDChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
					this.OnDEX_ROW_IDChanged();
				}
			}
		}
		
		/// <summary>
		/// A DataContext subscribes to this to learn that an entity is about to be edited; every
		/// raise carries the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Each raise carries the name of the property that changed, so bound views can refresh
		/// that one column.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can add work around the notification. It runs only when a
		/// setter sees a real change and only while some handler is attached; with none attached,
		/// the edit still happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Sends the one static instance instead of a per-property instance, so listeners
				// cannot tell which column is changing.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new event arguments on each call with the name given by the setter, so the
		/// name a listener sees depends entirely on that literal.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
