namespace QuasaVia.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UPR00100")]
	internal partial class UPR00100 : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
        #region Extensibility Method Definitions
    	partial void OnLoaded();
    	partial void OnValidate(System.Data.Linq.ChangeAction action);
    	partial void OnCreated();
    	partial void OnEMPLOYIDChanging(string value);
    	partial void OnEMPLOYIDChanged();
    	partial void OnEMPLCLASChanging(string value);
    	partial void OnEMPLCLASChanged();
    	partial void OnINACTIVEChanging(byte value);
    	partial void OnINACTIVEChanged();
    	partial void OnLASTNAMEChanging(string value);
    	partial void OnLASTNAMEChanged();
    	partial void OnFRSTNAMEChanging(string value);
    	partial void OnFRSTNAMEChanged();
    	partial void OnMIDLNAMEChanging(string value);
    	partial void OnMIDLNAMEChanged();
    	partial void OnADRSCODEChanging(string value);
    	partial void OnADRSCODEChanged();
    	partial void OnSOCSCNUMChanging(string value);
    	partial void OnSOCSCNUMChanged();
    	partial void OnBRTHDATEChanging(System.DateTime value);
    	partial void OnBRTHDATEChanged();
    	partial void OnGENDERChanging(short value);
    	partial void OnGENDERChanged();
    	partial void OnETHNORGNChanging(short value);
    	partial void OnETHNORGNChanged();
    	partial void OnCalc_Min_Wage_BalChanging(byte value);
    	partial void OnCalc_Min_Wage_BalChanged();
    	partial void OnDIVISIONCODE_IChanging(string value);
    	partial void OnDIVISIONCODE_IChanged();
    	partial void OnDEPRTMNTChanging(string value);
    	partial void OnDEPRTMNTChanged();
    	partial void OnJOBTITLEChanging(string value);
    	partial void OnJOBTITLEChanged();
    	partial void OnSUPERVISORCODE_IChanging(string value);
    	partial void OnSUPERVISORCODE_IChanged();
    	partial void OnLOCATNIDChanging(string value);
    	partial void OnLOCATNIDChanged();
    	partial void OnWCACFPAYChanging(short value);
    	partial void OnWCACFPAYChanged();
    	partial void OnACTINDXChanging(int value);
    	partial void OnACTINDXChanged();
    	partial void OnWKHRPRYRChanging(short value);
    	partial void OnWKHRPRYRChanged();
    	partial void OnSTRTDATEChanging(System.DateTime value);
    	partial void OnSTRTDATEChanged();
    	partial void OnDEMPINACChanging(System.DateTime value);
    	partial void OnDEMPINACChanged();
    	partial void OnRSNEMPINChanging(string value);
    	partial void OnRSNEMPINChanged();
    	partial void OnMINETPAYChanging(decimal value);
    	partial void OnMINETPAYChanged();
    	partial void OnSUTASTATChanging(string value);
    	partial void OnSUTASTATChanged();
    	partial void OnWRKRCOMPChanging(string value);
    	partial void OnWRKRCOMPChanged();
    	partial void OnATACRVACChanging(byte value);
    	partial void OnATACRVACChanged();
    	partial void OnVACCRAMTChanging(int value);
    	partial void OnVACCRAMTChanged();
    	partial void OnVACCRMTHChanging(short value);
    	partial void OnVACCRMTHChanged();
    	partial void OnVACAPRYRChanging(int value);
    	partial void OnVACAPRYRChanged();
    	partial void OnVACAVLBLChanging(int value);
    	partial void OnVACAVLBLChanged();
    	partial void OnWRNVCNFLSBLWZRChanging(byte value);
    	partial void OnWRNVCNFLSBLWZRChanged();
    	partial void OnATACRSTMChanging(byte value);
    	partial void OnATACRSTMChanged();
    	partial void OnSTMACMTHChanging(short value);
    	partial void OnSTMACMTHChanged();
    	partial void OnSKTMACAMChanging(int value);
    	partial void OnSKTMACAMChanged();
    	partial void OnSIKTIMAVChanging(int value);
    	partial void OnSIKTIMAVChanged();
    	partial void OnSKTMHPYRChanging(int value);
    	partial void OnSKTMHPYRChanged();
    	partial void OnWRNSTFLSBLWZRChanging(byte value);
    	partial void OnWRNSTFLSBLWZRChanged();
    	partial void OnUSERDEF1Changing(string value);
    	partial void OnUSERDEF1Changed();
    	partial void OnUSERDEF2Changing(string value);
    	partial void OnUSERDEF2Changed();
    	partial void OnEMPLOYMENTTYPEChanging(short value);
    	partial void OnEMPLOYMENTTYPEChanged();
    	partial void OnMARITALSTATUSChanging(short value);
    	partial void OnMARITALSTATUSChanged();
    	partial void OnBENADJDATEChanging(System.DateTime value);
    	partial void OnBENADJDATEChanged();
    	partial void OnLASTDAYWORKED_IChanging(System.DateTime value);
    	partial void OnLASTDAYWORKED_IChanged();
    	partial void OnBIRTHDAYChanging(short value);
    	partial void OnBIRTHDAYChanged();
    	partial void OnBIRTHMONTHChanging(short value);
    	partial void OnBIRTHMONTHChanged();
    	partial void OnSPOUSEChanging(string value);
    	partial void OnSPOUSEChanged();
    	partial void OnSPOUSESSNChanging(string value);
    	partial void OnSPOUSESSNChanged();
    	partial void OnNICKNAMEChanging(string value);
    	partial void OnNICKNAMEChanged();
    	partial void OnALTERNATENAMEChanging(string value);
    	partial void OnALTERNATENAMEChanged();
    	partial void OnHRSTATUSChanging(short value);
    	partial void OnHRSTATUSChanged();
    	partial void OnDATEOFLASTREVIEW_IChanging(System.DateTime value);
    	partial void OnDATEOFLASTREVIEW_IChanged();
    	partial void OnDATEOFNEXTREVIEW_IChanging(System.DateTime value);
    	partial void OnDATEOFNEXTREVIEW_IChanged();
    	partial void OnBENEFITEXPIRE_IChanging(System.DateTime value);
    	partial void OnBENEFITEXPIRE_IChanged();
    	partial void OnHANDICAPPEDChanging(byte value);
    	partial void OnHANDICAPPEDChanged();
    	partial void OnVETERANChanging(byte value);
    	partial void OnVETERANChanged();
    	partial void OnVIETNAMVETERANChanging(byte value);
    	partial void OnVIETNAMVETERANChanged();
    	partial void OnDISABLEDVETERANChanging(byte value);
    	partial void OnDISABLEDVETERANChanged();
    	partial void OnUNIONEMPLOYEEChanging(byte value);
    	partial void OnUNIONEMPLOYEEChanged();
    	partial void OnSMOKER_IChanging(byte value);
    	partial void OnSMOKER_IChanged();
    	partial void OnCITIZENChanging(byte value);
    	partial void OnCITIZENChanged();
    	partial void OnVERIFIEDChanging(byte value);
    	partial void OnVERIFIEDChanged();
    	partial void OnI9RENEWChanging(System.DateTime value);
    	partial void OnI9RENEWChanged();
    	partial void OnPrimary_Pay_RecordChanging(string value);
    	partial void OnPrimary_Pay_RecordChanged();
    	partial void OnCHANGEBY_IChanging(string value);
    	partial void OnCHANGEBY_IChanged();
    	partial void OnCHANGEDATE_IChanging(System.DateTime value);
    	partial void OnCHANGEDATE_IChanged();
    	partial void OnNOTEINDXChanging(decimal value);
    	partial void OnNOTEINDXChanged();
    	partial void OnNOTEINDX2Changing(decimal value);
    	partial void OnNOTEINDX2Changed();
    	partial void OnUNIONCDChanging(string value);
    	partial void OnUNIONCDChanged();
    	partial void OnRATECLSSChanging(string value);
    	partial void OnRATECLSSChanged();
    	partial void OnFEDCLSSCDChanging(string value);
    	partial void OnFEDCLSSCDChanged();
    	partial void OnOTHERVETChanging(byte value);
    	partial void OnOTHERVETChanged();
    	partial void OnMilitary_Discharge_DateChanging(System.DateTime value);
    	partial void OnMilitary_Discharge_DateChanged();
    	partial void OnEMPLSUFFChanging(string value);
    	partial void OnEMPLSUFFChanged();
    	partial void OnSTATUSCDChanging(string value);
    	partial void OnSTATUSCDChanged();
    	partial void OnWorkflow_Approval_StatusChanging(short value);
    	partial void OnWorkflow_Approval_StatusChanged();
    	partial void OnWorkflow_PriorityChanging(short value);
    	partial void OnWorkflow_PriorityChanged();
    	partial void OnDEX_ROW_TSChanging(System.DateTime value);
    	partial void OnDEX_ROW_TSChanged();
    	partial void OnDEX_ROW_IDChanging(int value);
    	partial void OnDEX_ROW_IDChanged();
        #endregion
		
		private string _EMPLOYID;
		
		private string _EMPLCLAS;
		
		private byte _INACTIVE;
		
		private string _LASTNAME;
		
		private string _FRSTNAME;
		
		private string _MIDLNAME;
		
		private string _ADRSCODE;
		
		private string _SOCSCNUM;
		
		private System.DateTime _BRTHDATE;
		
		private short _GENDER;
		
		private short _ETHNORGN;
		
		private byte _Calc_Min_Wage_Bal;
		
		private string _DIVISIONCODE_I;
		
		private string _DEPRTMNT;
		
		private string _JOBTITLE;
		
		private string _SUPERVISORCODE_I;
		
		private string _LOCATNID;
		
		private short _WCACFPAY;
		
		private int _ACTINDX;
		
		private short _WKHRPRYR;
		
		private System.DateTime _STRTDATE;
		
		private System.DateTime _DEMPINAC;
		
		private string _RSNEMPIN;
		
		private decimal _MINETPAY;
		
		private string _SUTASTAT;
		
		private string _WRKRCOMP;
		
		private byte _ATACRVAC;
		
		private int _VACCRAMT;
		
		private short _VACCRMTH;
		
		private int _VACAPRYR;
		
		private int _VACAVLBL;
		
		private byte _WRNVCNFLSBLWZR;
		
		private byte _ATACRSTM;
		
		private short _STMACMTH;
		
		private int _SKTMACAM;
		
		private int _SIKTIMAV;
		
		private int _SKTMHPYR;
		
		private byte _WRNSTFLSBLWZR;
		
		private string _USERDEF1;
		
		private string _USERDEF2;
		
		private short _EMPLOYMENTTYPE;
		
		private short _MARITALSTATUS;
		
		private System.DateTime _BENADJDATE;
		
		private System.DateTime _LASTDAYWORKED_I;
		
		private short _BIRTHDAY;
		
		private short _BIRTHMONTH;
		
		private string _SPOUSE;
		
		private string _SPOUSESSN;
		
		private string _NICKNAME;
		
		private string _ALTERNATENAME;
		
		private short _HRSTATUS;
		
		private System.DateTime _DATEOFLASTREVIEW_I;
		
		private System.DateTime _DATEOFNEXTREVIEW_I;
		
		private System.DateTime _BENEFITEXPIRE_I;
		
		private byte _HANDICAPPED;
		
		private byte _VETERAN;
		
		private byte _VIETNAMVETERAN;
		
		private byte _DISABLEDVETERAN;
		
		private byte _UNIONEMPLOYEE;
		
		private byte _SMOKER_I;
		
		private byte _CITIZEN;
		
		private byte _VERIFIED;
		
		private System.DateTime _I9RENEW;
		
		private string _Primary_Pay_Record;
		
		private string _CHANGEBY_I;
		
		private System.DateTime _CHANGEDATE_I;
		
		private decimal _NOTEINDX;
		
		private decimal _NOTEINDX2;
		
		private string _UNIONCD;
		
		private string _RATECLSS;
		
		private string _FEDCLSSCD;
		
		private byte _OTHERVET;
		
		private System.DateTime _Military_Discharge_Date;
		
		private string _EMPLSUFF;
		
		private string _STATUSCD;
		
		private short _Workflow_Approval_Status;
		
		private short _Workflow_Priority;
		
		private System.DateTime _DEX_ROW_TS;
		
		private int _DEX_ROW_ID;
		public UPR00100() {
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLOYID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EMPLOYID {
			get {
				return this._EMPLOYID;
			}
			set {
				if ((this._EMPLOYID != value)) {
					this.OnEMPLOYIDChanging(value);
					this.SendPropertyChanging();
					this._EMPLOYID = value;
					this.SendPropertyChanged("EMPLOYID");
					this.OnEMPLOYIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLCLAS", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string EMPLCLAS {
			get {
				return this._EMPLCLAS;
			}
			set {
				if ((this._EMPLCLAS != value)) {
					this.OnEMPLCLASChanging(value);
					this.SendPropertyChanging();
					this._EMPLCLAS = value;
					this.SendPropertyChanged("EMPLCLAS");
					this.OnEMPLCLASChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INACTIVE", DbType="TinyInt NOT NULL")]
		public byte INACTIVE {
			get {
				return this._INACTIVE;
			}
			set {
				if ((this._INACTIVE != value)) {
					this.OnINACTIVEChanging(value);
					this.SendPropertyChanging();
					this._INACTIVE = value;
					this.SendPropertyChanged("INACTIVE");
					this.OnINACTIVEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LASTNAME", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string LASTNAME {
			get {
				return this._LASTNAME;
			}
			set {
				if ((this._LASTNAME != value)) {
					this.OnLASTNAMEChanging(value);
					this.SendPropertyChanging();
					this._LASTNAME = value;
					this.SendPropertyChanged("LASTNAME");
					this.OnLASTNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FRSTNAME", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string FRSTNAME {
			get {
				return this._FRSTNAME;
			}
			set {
				if ((this._FRSTNAME != value)) {
					this.OnFRSTNAMEChanging(value);
					this.SendPropertyChanging();
					this._FRSTNAME = value;
					this.SendPropertyChanged("FRSTNAME");
					this.OnFRSTNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIDLNAME", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string MIDLNAME {
			get {
				return this._MIDLNAME;
			}
			set {
				if ((this._MIDLNAME != value)) {
					this.OnMIDLNAMEChanging(value);
					this.SendPropertyChanging();
					this._MIDLNAME = value;
					this.SendPropertyChanged("MIDLNAME");
					this.OnMIDLNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRSCODE", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string ADRSCODE {
			get {
				return this._ADRSCODE;
			}
			set {
				if ((this._ADRSCODE != value)) {
					this.OnADRSCODEChanging(value);
					this.SendPropertyChanging();
					this._ADRSCODE = value;
					this.SendPropertyChanged("ADRSCODE");
					this.OnADRSCODEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOCSCNUM", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SOCSCNUM {
			get {
				return this._SOCSCNUM;
			}
			set {
				if ((this._SOCSCNUM != value)) {
					this.OnSOCSCNUMChanging(value);
					this.SendPropertyChanging();
					this._SOCSCNUM = value;
					this.SendPropertyChanged("SOCSCNUM");
					this.OnSOCSCNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BRTHDATE", DbType="DateTime NOT NULL")]
		public System.DateTime BRTHDATE {
			get {
				return this._BRTHDATE;
			}
			set {
				if ((this._BRTHDATE != value)) {
					this.OnBRTHDATEChanging(value);
					this.SendPropertyChanging();
					this._BRTHDATE = value;
					this.SendPropertyChanged("BRTHDATE");
					this.OnBRTHDATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GENDER", DbType="SmallInt NOT NULL")]
		public short GENDER {
			get {
				return this._GENDER;
			}
			set {
				if ((this._GENDER != value)) {
					this.OnGENDERChanging(value);
					this.SendPropertyChanging();
					this._GENDER = value;
					this.SendPropertyChanged("GENDER");
					this.OnGENDERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ETHNORGN", DbType="SmallInt NOT NULL")]
		public short ETHNORGN {
			get {
				return this._ETHNORGN;
			}
			set {
				if ((this._ETHNORGN != value)) {
					this.OnETHNORGNChanging(value);
					this.SendPropertyChanging();
					this._ETHNORGN = value;
					this.SendPropertyChanged("ETHNORGN");
					this.OnETHNORGNChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Calc_Min_Wage_Bal", DbType="TinyInt NOT NULL")]
		public byte Calc_Min_Wage_Bal {
			get {
				return this._Calc_Min_Wage_Bal;
			}
			set {
				if ((this._Calc_Min_Wage_Bal != value)) {
					this.OnCalc_Min_Wage_BalChanging(value);
					this.SendPropertyChanging();
					this._Calc_Min_Wage_Bal = value;
					this.SendPropertyChanged("Calc_Min_Wage_Bal");
					this.OnCalc_Min_Wage_BalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DIVISIONCODE_I", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string DIVISIONCODE_I {
			get {
				return this._DIVISIONCODE_I;
			}
			set {
				if ((this._DIVISIONCODE_I != value)) {
					this.OnDIVISIONCODE_IChanging(value);
					this.SendPropertyChanging();
					this._DIVISIONCODE_I = value;
					this.SendPropertyChanged("DIVISIONCODE_I");
					this.OnDIVISIONCODE_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEPRTMNT", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string DEPRTMNT {
			get {
				return this._DEPRTMNT;
			}
			set {
				if ((this._DEPRTMNT != value)) {
					this.OnDEPRTMNTChanging(value);
					this.SendPropertyChanging();
					this._DEPRTMNT = value;
					this.SendPropertyChanged("DEPRTMNT");
					this.OnDEPRTMNTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JOBTITLE", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string JOBTITLE {
			get {
				return this._JOBTITLE;
			}
			set {
				if ((this._JOBTITLE != value)) {
					this.OnJOBTITLEChanging(value);
					this.SendPropertyChanging();
					this._JOBTITLE = value;
					this.SendPropertyChanged("JOBTITLE");
					this.OnJOBTITLEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUPERVISORCODE_I", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string SUPERVISORCODE_I {
			get {
				return this._SUPERVISORCODE_I;
			}
			set {
				if ((this._SUPERVISORCODE_I != value)) {
					this.OnSUPERVISORCODE_IChanging(value);
					this.SendPropertyChanging();
					this._SUPERVISORCODE_I = value;
					this.SendPropertyChanged("SUPERVISORCODE_I");
					this.OnSUPERVISORCODE_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOCATNID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LOCATNID {
			get {
				return this._LOCATNID;
			}
			set {
				if ((this._LOCATNID != value)) {
					this.OnLOCATNIDChanging(value);
					this.SendPropertyChanging();
					this._LOCATNID = value;
					this.SendPropertyChanged("LOCATNID");
					this.OnLOCATNIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WCACFPAY", DbType="SmallInt NOT NULL")]
		public short WCACFPAY {
			get {
				return this._WCACFPAY;
			}
			set {
				if ((this._WCACFPAY != value)) {
					this.OnWCACFPAYChanging(value);
					this.SendPropertyChanging();
					this._WCACFPAY = value;
					this.SendPropertyChanged("WCACFPAY");
					this.OnWCACFPAYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTINDX", DbType="Int NOT NULL")]
		public int ACTINDX {
			get {
				return this._ACTINDX;
			}
			set {
				if ((this._ACTINDX != value)) {
					this.OnACTINDXChanging(value);
					this.SendPropertyChanging();
					this._ACTINDX = value;
					this.SendPropertyChanged("ACTINDX");
					this.OnACTINDXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WKHRPRYR", DbType="SmallInt NOT NULL")]
		public short WKHRPRYR {
			get {
				return this._WKHRPRYR;
			}
			set {
				if ((this._WKHRPRYR != value)) {
					this.OnWKHRPRYRChanging(value);
					this.SendPropertyChanging();
					this._WKHRPRYR = value;
					this.SendPropertyChanged("WKHRPRYR");
					this.OnWKHRPRYRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STRTDATE", DbType="DateTime NOT NULL")]
		public System.DateTime STRTDATE {
			get {
				return this._STRTDATE;
			}
			set {
				if ((this._STRTDATE != value)) {
					this.OnSTRTDATEChanging(value);
					this.SendPropertyChanging();
					this._STRTDATE = value;
					this.SendPropertyChanged("STRTDATE");
					this.OnSTRTDATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEMPINAC", DbType="DateTime NOT NULL")]
		public System.DateTime DEMPINAC {
			get {
				return this._DEMPINAC;
			}
			set {
				if ((this._DEMPINAC != value)) {
					this.OnDEMPINACChanging(value);
					this.SendPropertyChanging();
					this._DEMPINAC = value;
					this.SendPropertyChanged("DEMPINAC");
					this.OnDEMPINACChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RSNEMPIN", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string RSNEMPIN {
			get {
				return this._RSNEMPIN;
			}
			set {
				if ((this._RSNEMPIN != value)) {
					this.OnRSNEMPINChanging(value);
					this.SendPropertyChanging();
					this._RSNEMPIN = value;
					this.SendPropertyChanged("RSNEMPIN");
					this.OnRSNEMPINChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINETPAY", DbType="Decimal(19,5) NOT NULL")]
		public decimal MINETPAY {
			get {
				return this._MINETPAY;
			}
			set {
				if ((this._MINETPAY != value)) {
					this.OnMINETPAYChanging(value);
					this.SendPropertyChanging();
					this._MINETPAY = value;
					this.SendPropertyChanged("MINETPAY");
					this.OnMINETPAYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUTASTAT", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string SUTASTAT {
			get {
				return this._SUTASTAT;
			}
			set {
				if ((this._SUTASTAT != value)) {
					this.OnSUTASTATChanging(value);
					this.SendPropertyChanging();
					this._SUTASTAT = value;
					this.SendPropertyChanged("SUTASTAT");
					this.OnSUTASTATChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WRKRCOMP", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string WRKRCOMP {
			get {
				return this._WRKRCOMP;
			}
			set {
				if ((this._WRKRCOMP != value)) {
					this.OnWRKRCOMPChanging(value);
					this.SendPropertyChanging();
					this._WRKRCOMP = value;
					this.SendPropertyChanged("WRKRCOMP");
					this.OnWRKRCOMPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ATACRVAC", DbType="TinyInt NOT NULL")]
		public byte ATACRVAC {
			get {
				return this._ATACRVAC;
			}
			set {
				if ((this._ATACRVAC != value)) {
					this.OnATACRVACChanging(value);
					this.SendPropertyChanging();
					this._ATACRVAC = value;
					this.SendPropertyChanged("ATACRVAC");
					this.OnATACRVACChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACCRAMT", DbType="Int NOT NULL")]
		public int VACCRAMT {
			get {
				return this._VACCRAMT;
			}
			set {
				if ((this._VACCRAMT != value)) {
					this.OnVACCRAMTChanging(value);
					this.SendPropertyChanging();
					this._VACCRAMT = value;
					this.SendPropertyChanged("VACCRAMT");
					this.OnVACCRAMTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACCRMTH", DbType="SmallInt NOT NULL")]
		public short VACCRMTH {
			get {
				return this._VACCRMTH;
			}
			set {
				if ((this._VACCRMTH != value)) {
					this.OnVACCRMTHChanging(value);
					this.SendPropertyChanging();
					this._VACCRMTH = value;
					this.SendPropertyChanged("VACCRMTH");
					this.OnVACCRMTHChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACAPRYR", DbType="Int NOT NULL")]
		public int VACAPRYR {
			get {
				return this._VACAPRYR;
			}
			set {
				if ((this._VACAPRYR != value)) {
					this.OnVACAPRYRChanging(value);
					this.SendPropertyChanging();
					this._VACAPRYR = value;
					this.SendPropertyChanged("VACAPRYR");
					this.OnVACAPRYRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACAVLBL", DbType="Int NOT NULL")]
		public int VACAVLBL {
			get {
				return this._VACAVLBL;
			}
			set {
				if ((this._VACAVLBL != value)) {
					this.OnVACAVLBLChanging(value);
					this.SendPropertyChanging();
					this._VACAVLBL = value;
					this.SendPropertyChanged("VACAVLBL");
					this.OnVACAVLBLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WRNVCNFLSBLWZR", DbType="TinyInt NOT NULL")]
		public byte WRNVCNFLSBLWZR {
			get {
				return this._WRNVCNFLSBLWZR;
			}
			set {
				if ((this._WRNVCNFLSBLWZR != value)) {
					this.OnWRNVCNFLSBLWZRChanging(value);
					this.SendPropertyChanging();
					this._WRNVCNFLSBLWZR = value;
					this.SendPropertyChanged("WRNVCNFLSBLWZR");
					this.OnWRNVCNFLSBLWZRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ATACRSTM", DbType="TinyInt NOT NULL")]
		public byte ATACRSTM {
			get {
				return this._ATACRSTM;
			}
			set {
				if ((this._ATACRSTM != value)) {
					this.OnATACRSTMChanging(value);
					this.SendPropertyChanging();
					this._ATACRSTM = value;
					this.SendPropertyChanged("ATACRSTM");
					this.OnATACRSTMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STMACMTH", DbType="SmallInt NOT NULL")]
		public short STMACMTH {
			get {
				return this._STMACMTH;
			}
			set {
				if ((this._STMACMTH != value)) {
					this.OnSTMACMTHChanging(value);
					this.SendPropertyChanging();
					this._STMACMTH = value;
					this.SendPropertyChanged("STMACMTH");
					this.OnSTMACMTHChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SKTMACAM", DbType="Int NOT NULL")]
		public int SKTMACAM {
			get {
				return this._SKTMACAM;
			}
			set {
				if ((this._SKTMACAM != value)) {
					this.OnSKTMACAMChanging(value);
					this.SendPropertyChanging();
					this._SKTMACAM = value;
					this.SendPropertyChanged("SKTMACAM");
					this.OnSKTMACAMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SIKTIMAV", DbType="Int NOT NULL")]
		public int SIKTIMAV {
			get {
				return this._SIKTIMAV;
			}
			set {
				if ((this._SIKTIMAV != value)) {
					this.OnSIKTIMAVChanging(value);
					this.SendPropertyChanging();
					this._SIKTIMAV = value;
					this.SendPropertyChanged("SIKTIMAV");
					this.OnSIKTIMAVChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SKTMHPYR", DbType="Int NOT NULL")]
		public int SKTMHPYR {
			get {
				return this._SKTMHPYR;
			}
			set {
				if ((this._SKTMHPYR != value)) {
					this.OnSKTMHPYRChanging(value);
					this.SendPropertyChanging();
					this._SKTMHPYR = value;
					this.SendPropertyChanged("SKTMHPYR");
					this.OnSKTMHPYRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WRNSTFLSBLWZR", DbType="TinyInt NOT NULL")]
		public byte WRNSTFLSBLWZR {
			get {
				return this._WRNSTFLSBLWZR;
			}
			set {
				if ((this._WRNSTFLSBLWZR != value)) {
					this.OnWRNSTFLSBLWZRChanging(value);
					this.SendPropertyChanging();
					this._WRNSTFLSBLWZR = value;
					this.SendPropertyChanged("WRNSTFLSBLWZR");
					this.OnWRNSTFLSBLWZRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERDEF1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string USERDEF1 {
			get {
				return this._USERDEF1;
			}
			set {
				if ((this._USERDEF1 != value)) {
					this.OnUSERDEF1Changing(value);
					this.SendPropertyChanging();
					this._USERDEF1 = value;
					this.SendPropertyChanged("USERDEF1");
					this.OnUSERDEF1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERDEF2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string USERDEF2 {
			get {
				return this._USERDEF2;
			}
			set {
				if ((this._USERDEF2 != value)) {
					this.OnUSERDEF2Changing(value);
					this.SendPropertyChanging();
					this._USERDEF2 = value;
					this.SendPropertyChanged("USERDEF2");
					this.OnUSERDEF2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLOYMENTTYPE", DbType="SmallInt NOT NULL")]
		public short EMPLOYMENTTYPE {
			get {
				return this._EMPLOYMENTTYPE;
			}
			set {
				if ((this._EMPLOYMENTTYPE != value)) {
					this.OnEMPLOYMENTTYPEChanging(value);
					this.SendPropertyChanging();
					this._EMPLOYMENTTYPE = value;
					this.SendPropertyChanged("EMPLOYMENTTYPE");
					this.OnEMPLOYMENTTYPEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MARITALSTATUS", DbType="SmallInt NOT NULL")]
		public short MARITALSTATUS {
			get {
				return this._MARITALSTATUS;
			}
			set {
				if ((this._MARITALSTATUS != value)) {
					this.OnMARITALSTATUSChanging(value);
					this.SendPropertyChanging();
					this._MARITALSTATUS = value;
					this.SendPropertyChanged("MARITALSTATUS");
					this.OnMARITALSTATUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BENADJDATE", DbType="DateTime NOT NULL")]
		public System.DateTime BENADJDATE {
			get {
				return this._BENADJDATE;
			}
			set {
				if ((this._BENADJDATE != value)) {
					this.OnBENADJDATEChanging(value);
					this.SendPropertyChanging();
					this._BENADJDATE = value;
					this.SendPropertyChanged("BENADJDATE");
					this.OnBENADJDATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LASTDAYWORKED_I", DbType="DateTime NOT NULL")]
		public System.DateTime LASTDAYWORKED_I {
			get {
				return this._LASTDAYWORKED_I;
			}
			set {
				if ((this._LASTDAYWORKED_I != value)) {
					this.OnLASTDAYWORKED_IChanging(value);
					this.SendPropertyChanging();
					this._LASTDAYWORKED_I = value;
					this.SendPropertyChanged("LASTDAYWORKED_I");
					this.OnLASTDAYWORKED_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BIRTHDAY", DbType="SmallInt NOT NULL")]
		public short BIRTHDAY {
			get {
				return this._BIRTHDAY;
			}
			set {
				if ((this._BIRTHDAY != value)) {
					this.OnBIRTHDAYChanging(value);
					this.SendPropertyChanging();
					this._BIRTHDAY = value;
					this.SendPropertyChanged("BIRTHDAY");
					this.OnBIRTHDAYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BIRTHMONTH", DbType="SmallInt NOT NULL")]
		public short BIRTHMONTH {
			get {
				return this._BIRTHMONTH;
			}
			set {
				if ((this._BIRTHMONTH != value)) {
					this.OnBIRTHMONTHChanging(value);
					this.SendPropertyChanging();
					this._BIRTHMONTH = value;
					this.SendPropertyChanged("BIRTHMONTH");
					this.OnBIRTHMONTHChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPOUSE", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SPOUSE {
			get {
				return this._SPOUSE;
			}
			set {
				if ((this._SPOUSE != value)) {
					this.OnSPOUSEChanging(value);
					this.SendPropertyChanging();
					this._SPOUSE = value;
					this.SendPropertyChanged("SPOUSE");
					this.OnSPOUSEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPOUSESSN", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SPOUSESSN {
			get {
				return this._SPOUSESSN;
			}
			set {
				if ((this._SPOUSESSN != value)) {
					this.OnSPOUSESSNChanging(value);
					this.SendPropertyChanging();
					this._SPOUSESSN = value;
					this.SendPropertyChanged("SPOUSESSN");
					this.OnSPOUSESSNChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NICKNAME", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string NICKNAME {
			get {
				return this._NICKNAME;
			}
			set {
				if ((this._NICKNAME != value)) {
					this.OnNICKNAMEChanging(value);
					this.SendPropertyChanging();
					this._NICKNAME = value;
					this.SendPropertyChanged("NICKNAME");
					this.OnNICKNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ALTERNATENAME", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string ALTERNATENAME {
			get {
				return this._ALTERNATENAME;
			}
			set {
				if ((this._ALTERNATENAME != value)) {
					this.OnALTERNATENAMEChanging(value);
					this.SendPropertyChanging();
					this._ALTERNATENAME = value;
					this.SendPropertyChanged("ALTERNATENAME");
					this.OnALTERNATENAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRSTATUS", DbType="SmallInt NOT NULL")]
		public short HRSTATUS {
			get {
				return this._HRSTATUS;
			}
			set {
				if ((this._HRSTATUS != value)) {
					this.OnHRSTATUSChanging(value);
					this.SendPropertyChanging();
					this._HRSTATUS = value;
					this.SendPropertyChanged("HRSTATUS");
					this.OnHRSTATUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATEOFLASTREVIEW_I", DbType="DateTime NOT NULL")]
		public System.DateTime DATEOFLASTREVIEW_I {
			get {
				return this._DATEOFLASTREVIEW_I;
			}
			set {
				if ((this._DATEOFLASTREVIEW_I != value)) {
					this.OnDATEOFLASTREVIEW_IChanging(value);
					this.SendPropertyChanging();
					this._DATEOFLASTREVIEW_I = value;
					this.SendPropertyChanged("DATEOFLASTREVIEW_I");
					this.OnDATEOFLASTREVIEW_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATEOFNEXTREVIEW_I", DbType="DateTime NOT NULL")]
		public System.DateTime DATEOFNEXTREVIEW_I {
			get {
				return this._DATEOFNEXTREVIEW_I;
			}
			set {
				if ((this._DATEOFNEXTREVIEW_I != value)) {
					this.OnDATEOFNEXTREVIEW_IChanging(value);
					this.SendPropertyChanging();
					this._DATEOFNEXTREVIEW_I = value;
					this.SendPropertyChanged("DATEOFNEXTREVIEW_I");
					this.OnDATEOFNEXTREVIEW_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BENEFITEXPIRE_I", DbType="DateTime NOT NULL")]
		public System.DateTime BENEFITEXPIRE_I {
			get {
				return this._BENEFITEXPIRE_I;
			}
			set {
				if ((this._BENEFITEXPIRE_I != value)) {
					this.OnBENEFITEXPIRE_IChanging(value);
					this.SendPropertyChanging();
					this._BENEFITEXPIRE_I = value;
					this.SendPropertyChanged("BENEFITEXPIRE_I");
					this.OnBENEFITEXPIRE_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HANDICAPPED", DbType="TinyInt NOT NULL")]
		public byte HANDICAPPED {
			get {
				return this._HANDICAPPED;
			}
			set {
				if ((this._HANDICAPPED != value)) {
					this.OnHANDICAPPEDChanging(value);
					this.SendPropertyChanging();
					this._HANDICAPPED = value;
					this.SendPropertyChanged("HANDICAPPED");
					this.OnHANDICAPPEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VETERAN", DbType="TinyInt NOT NULL")]
		public byte VETERAN {
			get {
				return this._VETERAN;
			}
			set {
				if ((this._VETERAN != value)) {
					this.OnVETERANChanging(value);
					this.SendPropertyChanging();
					this._VETERAN = value;
					this.SendPropertyChanged("VETERAN");
					this.OnVETERANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VIETNAMVETERAN", DbType="TinyInt NOT NULL")]
		public byte VIETNAMVETERAN {
			get {
				return this._VIETNAMVETERAN;
			}
			set {
				if ((this._VIETNAMVETERAN != value)) {
					this.OnVIETNAMVETERANChanging(value);
					this.SendPropertyChanging();
					this._VIETNAMVETERAN = value;
					this.SendPropertyChanged("VIETNAMVETERAN");
					this.OnVIETNAMVETERANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISABLEDVETERAN", DbType="TinyInt NOT NULL")]
		public byte DISABLEDVETERAN {
			get {
				return this._DISABLEDVETERAN;
			}
			set {
				if ((this._DISABLEDVETERAN != value)) {
					this.OnDISABLEDVETERANChanging(value);
					this.SendPropertyChanging();
					this._DISABLEDVETERAN = value;
					this.SendPropertyChanged("DISABLEDVETERAN");
					this.OnDISABLEDVETERANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UNIONEMPLOYEE", DbType="TinyInt NOT NULL")]
		public byte UNIONEMPLOYEE {
			get {
				return this._UNIONEMPLOYEE;
			}
			set {
				if ((this._UNIONEMPLOYEE != value)) {
					this.OnUNIONEMPLOYEEChanging(value);
					this.SendPropertyChanging();
					this._UNIONEMPLOYEE = value;
					this.SendPropertyChanged("UNIONEMPLOYEE");
					this.OnUNIONEMPLOYEEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMOKER_I", DbType="TinyInt NOT NULL")]
		public byte SMOKER_I {
			get {
				return this._SMOKER_I;
			}
			set {
				if ((this._SMOKER_I != value)) {
					this.OnSMOKER_IChanging(value);
					this.SendPropertyChanging();
					this._SMOKER_I = value;
					this.SendPropertyChanged("SMOKER_I");
					this.OnSMOKER_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CITIZEN", DbType="TinyInt NOT NULL")]
		public byte CITIZEN {
			get {
				return this._CITIZEN;
			}
			set {
				if ((this._CITIZEN != value)) {
					this.OnCITIZENChanging(value);
					this.SendPropertyChanging();
					this._CITIZEN = value;
					this.SendPropertyChanged("CITIZEN");
					this.OnCITIZENChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VERIFIED", DbType="TinyInt NOT NULL")]
		public byte VERIFIED {
			get {
				return this._VERIFIED;
			}
			set {
				if ((this._VERIFIED != value)) {
					this.OnVERIFIEDChanging(value);
					this.SendPropertyChanging();
					this._VERIFIED = value;
					this.SendPropertyChanged("VERIFIED");
					this.OnVERIFIEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_I9RENEW", DbType="DateTime NOT NULL")]
		public System.DateTime I9RENEW {
			get {
				return this._I9RENEW;
			}
			set {
				if ((this._I9RENEW != value)) {
					this.OnI9RENEWChanging(value);
					this.SendPropertyChanging();
					this._I9RENEW = value;
					this.SendPropertyChanged("I9RENEW");
					this.OnI9RENEWChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Primary_Pay_Record", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string Primary_Pay_Record {
			get {
				return this._Primary_Pay_Record;
			}
			set {
				if ((this._Primary_Pay_Record != value)) {
					this.OnPrimary_Pay_RecordChanging(value);
					this.SendPropertyChanging();
					this._Primary_Pay_Record = value;
					this.SendPropertyChanged("Primary_Pay_Record");
					this.OnPrimary_Pay_RecordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHANGEBY_I", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CHANGEBY_I {
			get {
				return this._CHANGEBY_I;
			}
			set {
				if ((this._CHANGEBY_I != value)) {
					this.OnCHANGEBY_IChanging(value);
					this.SendPropertyChanging();
					this._CHANGEBY_I = value;
					this.SendPropertyChanged("CHANGEBY_I");
					this.OnCHANGEBY_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHANGEDATE_I", DbType="DateTime NOT NULL")]
		public System.DateTime CHANGEDATE_I {
			get {
				return this._CHANGEDATE_I;
			}
			set {
				if ((this._CHANGEDATE_I != value)) {
					this.OnCHANGEDATE_IChanging(value);
					this.SendPropertyChanging();
					this._CHANGEDATE_I = value;
					this.SendPropertyChanged("CHANGEDATE_I");
					this.OnCHANGEDATE_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NOTEINDX", DbType="Decimal(19,5) NOT NULL")]
		public decimal NOTEINDX {
			get {
				return this._NOTEINDX;
			}
			set {
				if ((this._NOTEINDX != value)) {
					this.OnNOTEINDXChanging(value);
					this.SendPropertyChanging();
					this._NOTEINDX = value;
					this.SendPropertyChanged("NOTEINDX");
					this.OnNOTEINDXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NOTEINDX2", DbType="Decimal(19,5) NOT NULL")]
		public decimal NOTEINDX2 {
			get {
				return this._NOTEINDX2;
			}
			set {
				if ((this._NOTEINDX2 != value)) {
					this.OnNOTEINDX2Changing(value);
					this.SendPropertyChanging();
					this._NOTEINDX2 = value;
					this.SendPropertyChanged("NOTEINDX2");
					this.OnNOTEINDX2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UNIONCD", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string UNIONCD {
			get {
				return this._UNIONCD;
			}
			set {
				if ((this._UNIONCD != value)) {
					this.OnUNIONCDChanging(value);
					this.SendPropertyChanging();
					this._UNIONCD = value;
					this.SendPropertyChanged("UNIONCD");
					this.OnUNIONCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RATECLSS", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string RATECLSS {
			get {
				return this._RATECLSS;
			}
			set {
				if ((this._RATECLSS != value)) {
					this.OnRATECLSSChanging(value);
					this.SendPropertyChanging();
					this._RATECLSS = value;
					this.SendPropertyChanged("RATECLSS");
					this.OnRATECLSSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FEDCLSSCD", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string FEDCLSSCD {
			get {
				return this._FEDCLSSCD;
			}
			set {
				if ((this._FEDCLSSCD != value)) {
					this.OnFEDCLSSCDChanging(value);
					this.SendPropertyChanging();
					this._FEDCLSSCD = value;
					this.SendPropertyChanged("FEDCLSSCD");
					this.OnFEDCLSSCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OTHERVET", DbType="TinyInt NOT NULL")]
		public byte OTHERVET {
			get {
				return this._OTHERVET;
			}
			set {
				if ((this._OTHERVET != value)) {
					this.OnOTHERVETChanging(value);
					this.SendPropertyChanging();
					this._OTHERVET = value;
					this.SendPropertyChanged("OTHERVET");
					this.OnOTHERVETChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Military_Discharge_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Military_Discharge_Date {
			get {
				return this._Military_Discharge_Date;
			}
			set {
				if ((this._Military_Discharge_Date != value)) {
					this.OnMilitary_Discharge_DateChanging(value);
					this.SendPropertyChanging();
					this._Military_Discharge_Date = value;
					this.SendPropertyChanged("Military_Discharge_Date");
					this.OnMilitary_Discharge_DateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLSUFF", DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string EMPLSUFF {
			get {
				return this._EMPLSUFF;
			}
			set {
				if ((this._EMPLSUFF != value)) {
					this.OnEMPLSUFFChanging(value);
					this.SendPropertyChanging();
					this._EMPLSUFF = value;
					this.SendPropertyChanged("EMPLSUFF");
					this.OnEMPLSUFFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATUSCD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string STATUSCD {
			get {
				return this._STATUSCD;
			}
			set {
				if ((this._STATUSCD != value)) {
					this.OnSTATUSCDChanging(value);
					this.SendPropertyChanging();
					this._STATUSCD = value;
					this.SendPropertyChanged("STATUSCD");
					this.OnSTATUSCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Workflow_Approval_Status", DbType="SmallInt NOT NULL")]
		public short Workflow_Approval_Status {
			get {
				return this._Workflow_Approval_Status;
			}
			set {
				if ((this._Workflow_Approval_Status != value)) {
					this.OnWorkflow_Approval_StatusChanging(value);
					this.SendPropertyChanging();
					this._Workflow_Approval_Status = value;
					this.SendPropertyChanged("Workflow_Approval_Status");
					this.OnWorkflow_Approval_StatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Workflow_Priority", DbType="SmallInt NOT NULL")]
		public short Workflow_Priority {
			get {
				return this._Workflow_Priority;
			}
			set {
				if ((this._Workflow_Priority != value)) {
					this.OnWorkflow_PriorityChanging(value);
					this.SendPropertyChanging();
					this._Workflow_Priority = value;
					this.SendPropertyChanged("Workflow_Priority");
					this.OnWorkflow_PriorityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_TS", DbType="DateTime NOT NULL")]
		public System.DateTime DEX_ROW_TS {
			get {
				return this._DEX_ROW_TS;
			}
			set {
				if ((this._DEX_ROW_TS != value)) {
					this.OnDEX_ROW_TSChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_TS = value;
					this.SendPropertyChanged("DEX_ROW_TS");
					this.OnDEX_ROW_TSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int DEX_ROW_ID {
			get {
				return this._DEX_ROW_ID;
			}
			set {
				if ((this._DEX_ROW_ID != value)) {
					this.OnDEX_ROW_IDChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
					this.OnDEX_ROW_IDChanged();
				}
			}
		}


		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// 发送属性变更事件
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// 发送属性变更事件
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
