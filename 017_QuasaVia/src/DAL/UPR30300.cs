/*
 * Maps each row of the dbo.UPR30300 table to one object for LINQ to SQL, with one private backing
 * field and one public property per column. Every property setter works the same way: only when
 * the new value differs from the stored one does it call the partial Changing hook, raise
 * PropertyChanging, store the value, raise PropertyChanged with the column's name and call the
 * partial Changed hook. Because PropertyChanging fires before the field is overwritten, a
 * DataContext tracking the object learns of an edit while the old value is still in place.
 */
using System;
using System.Data.Linq;
using System.ComponentModel;
using System.Data.Linq.Mapping;

namespace QuasaVia.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UPR30300")]
	internal partial class UPR30300 : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared, read-only-in-practice instance passed by SendPropertyChanging for every
		/// property of every object, so a set costs no allocation for this event. It carries no
		/// property name, so a PropertyChanging listener can tell that something on the object is
		/// about to change but not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field of the only column marked as primary key. A freshly constructed object
		/// holds 0 here until code assigns it or a loaded row fills it.
		/// </summary>
		private decimal _CMRECNUM;
		
		/// <summary>
		/// String backing fields start as null in a new object even though their columns are
		/// declared NOT NULL with CanBeNull=false. They keep that null until assigned or filled
		/// from a row.
		/// </summary>
		private string _AUCTRLCD;
		
		private string _EMPLOYID;
		
		private string _CHEKNMBR;
		
		private int _PYADNMBR;
		
		private int _TRXNUMBER;
		
		private short _YEAR1;
		
		/// <summary>
		/// A new object holds default(DateTime) here, year 1, which is below the earliest value the
		/// SQL Server DateTime type can hold. So every DateTime column needs a real value before a
		/// new row is inserted.
		/// </summary>
		private System.DateTime _CHEKDATE;
		
		private string _DEPRTMNT;
		
		private short _PYRLRTYP;
		
		private string _PAYROLCD;
		
		private string _TRXSORCE;
		
		private short _DOCTYPE;
		
		private string _JOBTITLE;
		
		private System.DateTime _TRXBEGDT;
		
		private System.DateTime _TRXENDDT;
		
		/// <summary>
		/// Decimal backing fields default to 0m. Their columns are Decimal(19,5).
		/// </summary>
		private decimal _UNTSTOPY;
		
		private decimal _PAYRATE;
		
		private decimal _UPRTRXAM;
		
		private short _TIMETYPE_I;
		
		private decimal _TIMEAVAILABLE;
		
		private short _TipType;
		
		private decimal _RECEIPTS;
		
		private decimal _PAYADVNC;
		
		private string _STATECD;
		
		private string _LOCALTAX;
		
		private string _WRKRCOMP;
		
		private string _USWHPSTD;
		
		private System.DateTime _LSTDTEDT;
		
		private string _LASTUSER;
		
		private string _SHFTCODE;
		
		private decimal _SHFTPREM;
		
		private decimal _TXBLWAGS;
		
		private int _DAYSWRDK;
		
		private int _WKSWRKD;
		
		private string _SUTASTAT;
		
		/// <summary>
		/// Maps a TinyInt column, so both the C# byte and the column range over 0 to 255.
		/// </summary>
		private byte _SBJTFUTA;
		
		private decimal _BSDONRTE;
		
		private string _EMPLCLAS;
		
		/// <summary>
		/// Backing field for the identity column. The database assigns its value on insert, so a
		/// new object holds 0 here until the row is written and synced back.
		/// </summary>
		private int _DEX_ROW_ID;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each hook is a partial method. When no other part of the class implements one, the language
    /// drops the call entirely, so these lines cost nothing and add no behaviour unless some part
    /// of the class defines a body.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// The Changing hooks receive the proposed value while the field still holds the old one. An
    /// exception thrown here stops the setter before any event fires or the field changes, so the
    /// object stays as it was.
    /// </summary>
    partial void OnCMRECNUMChanging(decimal value);
    /// <summary>
    /// The Changed hooks run after the field is updated and after PropertyChanged has been raised,
    /// so they see the new value.
    /// </summary>
    partial void OnCMRECNUMChanged();
    partial void OnAUCTRLCDChanging(string value);
    partial void OnAUCTRLCDChanged();
    partial void OnEMPLOYIDChanging(string value);
    partial void OnEMPLOYIDChanged();
    partial void OnCHEKNMBRChanging(string value);
    partial void OnCHEKNMBRChanged();
    partial void OnPYADNMBRChanging(int value);
    partial void OnPYADNMBRChanged();
    partial void OnTRXNUMBERChanging(int value);
    partial void OnTRXNUMBERChanged();
    partial void OnYEAR1Changing(short value);
    partial void OnYEAR1Changed();
    partial void OnCHEKDATEChanging(System.DateTime value);
    partial void OnCHEKDATEChanged();
    partial void OnDEPRTMNTChanging(string value);
    partial void OnDEPRTMNTChanged();
    partial void OnPYRLRTYPChanging(short value);
    partial void OnPYRLRTYPChanged();
    partial void OnPAYROLCDChanging(string value);
    partial void OnPAYROLCDChanged();
    partial void OnTRXSORCEChanging(string value);
    partial void OnTRXSORCEChanged();
    partial void OnDOCTYPEChanging(short value);
    partial void OnDOCTYPEChanged();
    partial void OnJOBTITLEChanging(string value);
    partial void OnJOBTITLEChanged();
    partial void OnTRXBEGDTChanging(System.DateTime value);
    partial void OnTRXBEGDTChanged();
    partial void OnTRXENDDTChanging(System.DateTime value);
    partial void OnTRXENDDTChanged();
    partial void OnUNTSTOPYChanging(decimal value);
    partial void OnUNTSTOPYChanged();
    partial void OnPAYRATEChanging(decimal value);
    partial void OnPAYRATEChanged();
    partial void OnUPRTRXAMChanging(decimal value);
    partial void OnUPRTRXAMChanged();
    partial void OnTIMETYPE_IChanging(short value);
    partial void OnTIMETYPE_IChanged();
    partial void OnTIMEAVAILABLEChanging(decimal value);
    partial void OnTIMEAVAILABLEChanged();
    partial void OnTipTypeChanging(short value);
    partial void OnTipTypeChanged();
    partial void OnRECEIPTSChanging(decimal value);
    partial void OnRECEIPTSChanged();
    partial void OnPAYADVNCChanging(decimal value);
    partial void OnPAYADVNCChanged();
    partial void OnSTATECDChanging(string value);
    partial void OnSTATECDChanged();
    partial void OnLOCALTAXChanging(string value);
    partial void OnLOCALTAXChanged();
    partial void OnWRKRCOMPChanging(string value);
    partial void OnWRKRCOMPChanged();
    partial void OnUSWHPSTDChanging(string value);
    partial void OnUSWHPSTDChanged();
    partial void OnLSTDTEDTChanging(System.DateTime value);
    partial void OnLSTDTEDTChanged();
    partial void OnLASTUSERChanging(string value);
    partial void OnLASTUSERChanged();
    partial void OnSHFTCODEChanging(string value);
    partial void OnSHFTCODEChanged();
    partial void OnSHFTPREMChanging(decimal value);
    partial void OnSHFTPREMChanged();
    partial void OnTXBLWAGSChanging(decimal value);
    partial void OnTXBLWAGSChanged();
    partial void OnDAYSWRDKChanging(int value);
    partial void OnDAYSWRDKChanged();
    partial void OnWKSWRKDChanging(int value);
    partial void OnWKSWRKDChanged();
    partial void OnSUTASTATChanging(string value);
    partial void OnSUTASTATChanged();
    partial void OnSBJTFUTAChanging(byte value);
    partial void OnSBJTFUTAChanged();
    partial void OnBSDONRTEChanging(decimal value);
    partial void OnBSDONRTEChanged();
    partial void OnEMPLCLASChanging(string value);
    partial void OnEMPLCLASChanged();
    partial void OnDEX_ROW_IDChanging(int value);
    partial void OnDEX_ROW_IDChanged();
    #endregion
		
		/// <summary>
		/// Runs OnCreated when the object is built. At that moment every field still holds its type
		/// default. Each column names its field through Storage, so rows loaded from the database
		/// are written straight into the fields; the setters, their hooks and both events run only
		/// for assignments made in code.
		/// </summary>
		public UPR30300() {
			OnCreated();
		}
		
		/// <summary>
		/// Only this column is marked IsPrimaryKey, so it alone gives the row its identity within a
		/// DataContext. Decimal(19,5) allows 14 digits before the point and 5 after.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMRECNUM", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal CMRECNUM {
			get {
				return this._CMRECNUM;
			}
			set {
				// Decimal comparison is by numeric value, not by scale. If the field holds 2.5m
				// and 2.50m is assigned, the != test is false and no hook, event or store happens,
				// so the object is not marked changed.
				if ((this._CMRECNUM != value)) {
					this.OnCMRECNUMChanging(value);
					// Ordering rule repeated in every setter: raise PropertyChanging before the
					// write and PropertyChanged after it. Swapping the two would let change
					// tracking see the new value as the original.
					this.SendPropertyChanging();
					this._CMRECNUM = value;
					// The literal must match the property name exactly. PropertyChanged listeners,
					// such as data bindings, match on this string.
					this.SendPropertyChanged("CMRECNUM");
					this.OnCMRECNUMChanged();
				}
			}
		}
		
		/// <summary>
		/// A Char(13) column is fixed-width, so values read back from SQL Server come padded with
		/// trailing spaces to 13 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUCTRLCD", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string AUCTRLCD {
			get {
				return this._AUCTRLCD;
			}
			set {
				// String != compares ordinal contents, so padding counts. If a loaded value is
				// "AB" padded to 13 characters and code assigns "AB", the values differ and the
				// object is marked changed even though the trimmed text is the same.
				if ((this._AUCTRLCD != value)) {
					this.OnAUCTRLCDChanging(value);
					this.SendPropertyChanging();
					this._AUCTRLCD = value;
					this.SendPropertyChanged("AUCTRLCD");
					this.OnAUCTRLCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLOYID", DbType="Char(15) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKNMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CHEKNMBR {
			get {
				return this._CHEKNMBR;
			}
			set {
				if ((this._CHEKNMBR != value)) {
					this.OnCHEKNMBRChanging(value);
					this.SendPropertyChanging();
					this._CHEKNMBR = value;
					this.SendPropertyChanged("CHEKNMBR");
					this.OnCHEKNMBRChanged();
				}
			}
		}
		
		/// <summary>
		/// Int columns map to C# int with no range checks in the setter. Any int, including
		/// negative values, is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PYADNMBR", DbType="Int NOT NULL")]
		public int PYADNMBR {
			get {
				return this._PYADNMBR;
			}
			set {
				if ((this._PYADNMBR != value)) {
					this.OnPYADNMBRChanging(value);
					this.SendPropertyChanging();
					this._PYADNMBR = value;
					this.SendPropertyChanged("PYADNMBR");
					this.OnPYADNMBRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXNUMBER", DbType="Int NOT NULL")]
		public int TRXNUMBER {
			get {
				return this._TRXNUMBER;
			}
			set {
				if ((this._TRXNUMBER != value)) {
					this.OnTRXNUMBERChanging(value);
					this.SendPropertyChanging();
					this._TRXNUMBER = value;
					this.SendPropertyChanged("TRXNUMBER");
					this.OnTRXNUMBERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YEAR1", DbType="SmallInt NOT NULL")]
		public short YEAR1 {
			get {
				return this._YEAR1;
			}
			set {
				if ((this._YEAR1 != value)) {
					this.OnYEAR1Changing(value);
					this.SendPropertyChanging();
					this._YEAR1 = value;
					this.SendPropertyChanged("YEAR1");
					this.OnYEAR1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKDATE", DbType="DateTime NOT NULL")]
		public System.DateTime CHEKDATE {
			get {
				return this._CHEKDATE;
			}
			set {
				// DateTime inequality compares Ticks only and ignores Kind. A value that differs
				// from the stored one only in Kind is treated as unchanged, and no event fires.
				if ((this._CHEKDATE != value)) {
					this.OnCHEKDATEChanging(value);
					this.SendPropertyChanging();
					this._CHEKDATE = value;
					this.SendPropertyChanged("CHEKDATE");
					this.OnCHEKDATEChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PYRLRTYP", DbType="SmallInt NOT NULL")]
		public short PYRLRTYP {
			get {
				return this._PYRLRTYP;
			}
			set {
				if ((this._PYRLRTYP != value)) {
					this.OnPYRLRTYPChanging(value);
					this.SendPropertyChanging();
					this._PYRLRTYP = value;
					this.SendPropertyChanged("PYRLRTYP");
					this.OnPYRLRTYPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PAYROLCD", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string PAYROLCD {
			get {
				return this._PAYROLCD;
			}
			set {
				if ((this._PAYROLCD != value)) {
					this.OnPAYROLCDChanging(value);
					this.SendPropertyChanging();
					this._PAYROLCD = value;
					this.SendPropertyChanged("PAYROLCD");
					this.OnPAYROLCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXSORCE", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string TRXSORCE {
			get {
				return this._TRXSORCE;
			}
			set {
				if ((this._TRXSORCE != value)) {
					this.OnTRXSORCEChanging(value);
					this.SendPropertyChanging();
					this._TRXSORCE = value;
					this.SendPropertyChanged("TRXSORCE");
					this.OnTRXSORCEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCTYPE", DbType="SmallInt NOT NULL")]
		public short DOCTYPE {
			get {
				return this._DOCTYPE;
			}
			set {
				if ((this._DOCTYPE != value)) {
					this.OnDOCTYPEChanging(value);
					this.SendPropertyChanging();
					this._DOCTYPE = value;
					this.SendPropertyChanged("DOCTYPE");
					this.OnDOCTYPEChanged();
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
		
		/// <summary>
		/// The setter puts no ordering rule on TRXBEGDT against TRXENDDT. Either can be set to any
		/// DateTime, including an end before the begin.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXBEGDT", DbType="DateTime NOT NULL")]
		public System.DateTime TRXBEGDT {
			get {
				return this._TRXBEGDT;
			}
			set {
				if ((this._TRXBEGDT != value)) {
					this.OnTRXBEGDTChanging(value);
					this.SendPropertyChanging();
					this._TRXBEGDT = value;
					this.SendPropertyChanged("TRXBEGDT");
					this.OnTRXBEGDTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXENDDT", DbType="DateTime NOT NULL")]
		public System.DateTime TRXENDDT {
			get {
				return this._TRXENDDT;
			}
			set {
				if ((this._TRXENDDT != value)) {
					this.OnTRXENDDTChanging(value);
					this.SendPropertyChanging();
					this._TRXENDDT = value;
					this.SendPropertyChanged("TRXENDDT");
					this.OnTRXENDDTChanged();
				}
			}
		}
		
		/// <summary>
		/// With five decimal places, an assigned 12.5m is held as given in memory and stored by the
		/// column as 12.50000. Any later comparison by value still treats the two as equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UNTSTOPY", DbType="Decimal(19,5) NOT NULL")]
		public decimal UNTSTOPY {
			get {
				return this._UNTSTOPY;
			}
			set {
				if ((this._UNTSTOPY != value)) {
					this.OnUNTSTOPYChanging(value);
					this.SendPropertyChanging();
					this._UNTSTOPY = value;
					this.SendPropertyChanged("UNTSTOPY");
					this.OnUNTSTOPYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PAYRATE", DbType="Decimal(19,5) NOT NULL")]
		public decimal PAYRATE {
			get {
				return this._PAYRATE;
			}
			set {
				if ((this._PAYRATE != value)) {
					this.OnPAYRATEChanging(value);
					this.SendPropertyChanging();
					this._PAYRATE = value;
					this.SendPropertyChanged("PAYRATE");
					this.OnPAYRATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UPRTRXAM", DbType="Decimal(19,5) NOT NULL")]
		public decimal UPRTRXAM {
			get {
				return this._UPRTRXAM;
			}
			set {
				if ((this._UPRTRXAM != value)) {
					this.OnUPRTRXAMChanging(value);
					this.SendPropertyChanging();
					this._UPRTRXAM = value;
					this.SendPropertyChanged("UPRTRXAM");
					this.OnUPRTRXAMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIMETYPE_I", DbType="SmallInt NOT NULL")]
		public short TIMETYPE_I {
			get {
				return this._TIMETYPE_I;
			}
			set {
				if ((this._TIMETYPE_I != value)) {
					this.OnTIMETYPE_IChanging(value);
					this.SendPropertyChanging();
					this._TIMETYPE_I = value;
					this.SendPropertyChanged("TIMETYPE_I");
					this.OnTIMETYPE_IChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIMEAVAILABLE", DbType="Decimal(19,5) NOT NULL")]
		public decimal TIMEAVAILABLE {
			get {
				return this._TIMEAVAILABLE;
			}
			set {
				if ((this._TIMEAVAILABLE != value)) {
					this.OnTIMEAVAILABLEChanging(value);
					this.SendPropertyChanging();
					this._TIMEAVAILABLE = value;
					this.SendPropertyChanged("TIMEAVAILABLE");
					this.OnTIMEAVAILABLEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipType", DbType="SmallInt NOT NULL")]
		public short TipType {
			get {
				return this._TipType;
			}
			set {
				if ((this._TipType != value)) {
					this.OnTipTypeChanging(value);
					this.SendPropertyChanging();
					this._TipType = value;
					this.SendPropertyChanged("TipType");
					this.OnTipTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RECEIPTS", DbType="Decimal(19,5) NOT NULL")]
		public decimal RECEIPTS {
			get {
				return this._RECEIPTS;
			}
			set {
				if ((this._RECEIPTS != value)) {
					this.OnRECEIPTSChanging(value);
					this.SendPropertyChanging();
					this._RECEIPTS = value;
					this.SendPropertyChanged("RECEIPTS");
					this.OnRECEIPTSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PAYADVNC", DbType="Decimal(19,5) NOT NULL")]
		public decimal PAYADVNC {
			get {
				return this._PAYADVNC;
			}
			set {
				if ((this._PAYADVNC != value)) {
					this.OnPAYADVNCChanging(value);
					this.SendPropertyChanging();
					this._PAYADVNC = value;
					this.SendPropertyChanged("PAYADVNC");
					this.OnPAYADVNCChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(3) column. Read-back values are padded to three characters, so the padding
		/// comparison noted for AUCTRLCD applies here too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATECD", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string STATECD {
			get {
				return this._STATECD;
			}
			set {
				if ((this._STATECD != value)) {
					this.OnSTATECDChanging(value);
					this.SendPropertyChanging();
					this._STATECD = value;
					this.SendPropertyChanged("STATECD");
					this.OnSTATECDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOCALTAX", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string LOCALTAX {
			get {
				return this._LOCALTAX;
			}
			set {
				if ((this._LOCALTAX != value)) {
					this.OnLOCALTAXChanging(value);
					this.SendPropertyChanging();
					this._LOCALTAX = value;
					this.SendPropertyChanged("LOCALTAX");
					this.OnLOCALTAXChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USWHPSTD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USWHPSTD {
			get {
				return this._USWHPSTD;
			}
			set {
				if ((this._USWHPSTD != value)) {
					this.OnUSWHPSTDChanging(value);
					this.SendPropertyChanging();
					this._USWHPSTD = value;
					this.SendPropertyChanged("USWHPSTD");
					this.OnUSWHPSTDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LSTDTEDT", DbType="DateTime NOT NULL")]
		public System.DateTime LSTDTEDT {
			get {
				return this._LSTDTEDT;
			}
			set {
				if ((this._LSTDTEDT != value)) {
					this.OnLSTDTEDTChanging(value);
					this.SendPropertyChanging();
					this._LSTDTEDT = value;
					this.SendPropertyChanged("LSTDTEDT");
					this.OnLSTDTEDTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LASTUSER", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LASTUSER {
			get {
				return this._LASTUSER;
			}
			set {
				if ((this._LASTUSER != value)) {
					this.OnLASTUSERChanging(value);
					this.SendPropertyChanging();
					this._LASTUSER = value;
					this.SendPropertyChanged("LASTUSER");
					this.OnLASTUSERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHFTCODE", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string SHFTCODE {
			get {
				return this._SHFTCODE;
			}
			set {
				if ((this._SHFTCODE != value)) {
					this.OnSHFTCODEChanging(value);
					this.SendPropertyChanging();
					this._SHFTCODE = value;
					this.SendPropertyChanged("SHFTCODE");
					this.OnSHFTCODEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHFTPREM", DbType="Decimal(19,5) NOT NULL")]
		public decimal SHFTPREM {
			get {
				return this._SHFTPREM;
			}
			set {
				if ((this._SHFTPREM != value)) {
					this.OnSHFTPREMChanging(value);
					this.SendPropertyChanging();
					this._SHFTPREM = value;
					this.SendPropertyChanged("SHFTPREM");
					this.OnSHFTPREMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXBLWAGS", DbType="Decimal(19,5) NOT NULL")]
		public decimal TXBLWAGS {
			get {
				return this._TXBLWAGS;
			}
			set {
				if ((this._TXBLWAGS != value)) {
					this.OnTXBLWAGSChanging(value);
					this.SendPropertyChanging();
					this._TXBLWAGS = value;
					this.SendPropertyChanged("TXBLWAGS");
					this.OnTXBLWAGSChanged();
				}
			}
		}
		
		/// <summary>
		/// DAYSWRDK and WKSWRKD are independent int columns. The setters do not relate one to the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DAYSWRDK", DbType="Int NOT NULL")]
		public int DAYSWRDK {
			get {
				return this._DAYSWRDK;
			}
			set {
				if ((this._DAYSWRDK != value)) {
					this.OnDAYSWRDKChanging(value);
					this.SendPropertyChanging();
					this._DAYSWRDK = value;
					this.SendPropertyChanged("DAYSWRDK");
					this.OnDAYSWRDKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WKSWRKD", DbType="Int NOT NULL")]
		public int WKSWRKD {
			get {
				return this._WKSWRKD;
			}
			set {
				if ((this._WKSWRKD != value)) {
					this.OnWKSWRKDChanging(value);
					this.SendPropertyChanging();
					this._WKSWRKD = value;
					this.SendPropertyChanged("WKSWRKD");
					this.OnWKSWRKDChanged();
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
		
		/// <summary>
		/// A byte cannot go below 0 or above 255, so any out-of-range value fails in the caller's
		/// conversion before this setter is reached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTFUTA", DbType="TinyInt NOT NULL")]
		public byte SBJTFUTA {
			get {
				return this._SBJTFUTA;
			}
			set {
				if ((this._SBJTFUTA != value)) {
					this.OnSBJTFUTAChanging(value);
					this.SendPropertyChanging();
					this._SBJTFUTA = value;
					this.SendPropertyChanged("SBJTFUTA");
					this.OnSBJTFUTAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BSDONRTE", DbType="Decimal(19,5) NOT NULL")]
		public decimal BSDONRTE {
			get {
				return this._BSDONRTE;
			}
			set {
				if ((this._BSDONRTE != value)) {
					this.OnBSDONRTEChanging(value);
					this.SendPropertyChanging();
					this._BSDONRTE = value;
					this.SendPropertyChanged("BSDONRTE");
					this.OnBSDONRTEChanged();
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
		
		/// <summary>
		/// Marked IsDbGenerated with AutoSync.Always, so LINQ to SQL reads the value back from the
		/// database after writes instead of sending one. A value set here does not decide the
		/// identity a new row receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int DEX_ROW_ID {
			get {
				return this._DEX_ROW_ID;
			}
			set {
				// This setter still runs its hooks and raises both events when code assigns a
				// different value, like any other column.
				if ((this._DEX_ROW_ID != value)) {
					this.OnDEX_ROW_IDChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
					this.OnDEX_ROW_IDChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared emptyChangingEventArgs before any column's field is overwritten.
		/// A subscriber gets no property name from it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a field changes, with the column's name. It fires only when the setter's
		/// inequality test passed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter between its Changing hook and the field write. Being virtual, a
		/// subclass can replace it, but it then inherits the job of notifying before the write.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				// Passes this object as sender and the same shared args every time. With no
				// subscribers, the call is skipped entirely.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this builds a new PropertyChangedEventArgs on each call so
		/// the column's name reaches listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				// Fires only when at least one handler is attached. The name passed is the literal
				// from the calling setter.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}


#pragma warning restore 1591
