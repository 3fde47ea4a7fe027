#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The primary key is CMRECNUM alone, even though DEX_ROW_ID is also unique as an identity
	/// column. No member is marked IsVersion and none sets UpdateCheck, so on update or delete LINQ
	/// to SQL compares every mapped column against the originally loaded values to detect
	/// concurrent edits.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CM20200")]
	public class CM20200 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single PropertyChanging args object with an empty name is created once and reused by
		/// every setter of every instance, which avoids an allocation per change. As a result,
		/// PropertyChanging listeners cannot tell which property is about to change; only
		/// PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each backing field is named in a Storage setting, so LINQ to SQL fills the fields
		/// directly when it materializes a row. Loading therefore bypasses the setters and raises
		/// no change events.
		/// </summary>
		private decimal _CMRECNUM;
		
		/// <summary>
		/// String fields start as null on a new instance, although their columns are NOT NULL and
		/// mapped with CanBeNull=false. Every string property must be assigned before the object is
		/// inserted.
		/// </summary>
		private string _sRecNum;
		
		private short _RCRDSTTS;
		
		private string _CHEKBKID;
		
		private string _CMTrxNum;
		
		private short _CMTrxType;
		
		/// <summary>
		/// DateTime fields default to DateTime.MinValue, year 1, on a new instance. The SQL
		/// datetime type cannot hold dates before 1753, so each date property needs a real value
		/// before an insert is submitted.
		/// </summary>
		private System.DateTime _TRXDATE;
		
		private System.DateTime _GLPOSTDT;
		
		private decimal _TRXAMNT;
		
		private string _CURNCYID;
		
		private string _CMLinkID;
		
		private string _paidtorcvdfrom;
		
		private string _DSCRIPTN;
		
		private byte _Recond;
		
		private decimal _RECONUM;
		
		private decimal _ClrdAmt;
		
		private System.DateTime _clearedate;
		
		private byte _VOIDED;
		
		private System.DateTime _VOIDDATE;
		
		private System.DateTime _VOIDPDATE;
		
		private string _VOIDDESC;
		
		private decimal _NOTEINDX;
		
		private string _AUDITTRAIL;
		
		private short _DEPTYPE;
		
		private string _SOURCDOC;
		
		private short _SRCDOCTYP;
		
		private string _SRCDOCNUM;
		
		private System.DateTime _POSTEDDT;
		
		private string _PTDUSRID;
		
		private System.DateTime _MODIFDT;
		
		private string _MDFUSRID;
		
		private string _USERDEF1;
		
		private string _USERDEF2;
		
		private decimal _ORIGAMT;
		
		private decimal _Checkbook_Amount;
		
		private string _RATETPID;
		
		private string _EXGTBLID;
		
		private decimal _XCHGRATE;
		
		private System.DateTime _EXCHDATE;
		
		private System.DateTime _TIME1;
		
		private short _RTCLCMTD;
		
		private System.DateTime _EXPNDATE;
		
		private short _CURRNIDX;
		
		private short _DECPLCUR;
		
		private decimal _DENXRATE;
		
		private short _MCTRXSTT;
		
		private decimal _Xfr_Record_Number;
		
		private byte _EFTFLAG;
		
		private string _VNDCHKNM;
		
		private int _DEX_ROW_ID;

		/// <summary>
		/// The constructor assigns nothing, so every field keeps its CLR default until it is set or
		/// loaded.
		/// </summary>
		public CM20200()
		{
		}
		
		/// <summary>
		/// Because this is the sole key, LINQ to SQL uses the value both to build the WHERE clause
		/// for updates and deletes and to keep one tracked object per row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMRECNUM", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal CMRECNUM
		{
			get
			{
				return this._CMRECNUM;
			}
			set
			{
				// Decimal inequality compares values and ignores scale. For example, if the field
				// holds 1.0m and 1.00m is assigned, the two are equal, so nothing is stored, no
				// event fires and the old scale is kept.
				if ((this._CMRECNUM != value))
				{
                    // PropertyChanging must come before the assignment, so that a tracker can
                    // still see the old value. PropertyChanged comes after, so that listeners read
                    // the new one.
                    this.SendPropertyChanging();
					this._CMRECNUM = value;
                    this.SendPropertyChanged("CMRECNUM");
				}
			}
		}
		
		/// <summary>
		/// Char columns are fixed width, and SQL Server pads stored values with trailing spaces. A
		/// value read back can therefore be longer than the one written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sRecNum", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string sRecNum
		{
			get
			{
				return this._sRecNum;
			}
			set
			{
				// String != is an ordinal comparison of contents. "ABC" and "ABC   " count as
				// different, and so do null and "". Assigning an unpadded value over a padded one
				// that was read back raises events and marks the entity changed.
				if ((this._sRecNum != value))
				{
                    this.SendPropertyChanging();
					this._sRecNum = value;
                    this.SendPropertyChanged("sRecNum");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, which limits the stored value to -32768 through 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RCRDSTTS", DbType="SmallInt NOT NULL")]
		public short RCRDSTTS
		{
			get
			{
				return this._RCRDSTTS;
			}
			set
			{
				if ((this._RCRDSTTS != value))
				{
                    this.SendPropertyChanging();
					this._RCRDSTTS = value;
                    this.SendPropertyChanged("RCRDSTTS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKBKID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CHEKBKID
		{
			get
			{
				return this._CHEKBKID;
			}
			set
			{
				if ((this._CHEKBKID != value))
				{
                    this.SendPropertyChanging();
					this._CHEKBKID = value;
                    this.SendPropertyChanged("CHEKBKID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxNum", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CMTrxNum
		{
			get
			{
				return this._CMTrxNum;
			}
			set
			{
				if ((this._CMTrxNum != value))
				{
                    this.SendPropertyChanging();
					this._CMTrxNum = value;
                    this.SendPropertyChanged("CMTrxNum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxType", DbType="SmallInt NOT NULL")]
		public short CMTrxType
		{
			get
			{
				return this._CMTrxType;
			}
			set
			{
				if ((this._CMTrxType != value))
				{
                    this.SendPropertyChanging();
					this._CMTrxType = value;
                    this.SendPropertyChanged("CMTrxType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXDATE", DbType="DateTime NOT NULL")]
		public System.DateTime TRXDATE
		{
			get
			{
				return this._TRXDATE;
			}
			set
			{
				if ((this._TRXDATE != value))
				{
                    this.SendPropertyChanging();
					this._TRXDATE = value;
                    this.SendPropertyChanged("TRXDATE");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._GLPOSTDT = value;
                    this.SendPropertyChanged("GLPOSTDT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) keeps five fractional digits. A C# decimal carrying more digits than that
		/// cannot be stored exactly in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal TRXAMNT
		{
			get
			{
				return this._TRXAMNT;
			}
			set
			{
				if ((this._TRXAMNT != value))
				{
                    this.SendPropertyChanging();
					this._TRXAMNT = value;
                    this.SendPropertyChanged("TRXAMNT");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._CURNCYID = value;
                    this.SendPropertyChanged("CURNCYID");
				}
			}
		}
		
		/// <summary>
		/// This and the other Char(15) identifier columns hold at most 15 characters, before SQL
		/// Server pads them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMLinkID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CMLinkID
		{
			get
			{
				return this._CMLinkID;
			}
			set
			{
				if ((this._CMLinkID != value))
				{
                    this.SendPropertyChanging();
					this._CMLinkID = value;
                    this.SendPropertyChanged("CMLinkID");
				}
			}
		}
		
		/// <summary>
		/// The column is Char(65), so this property can hold 65 characters, wider than most string
		/// columns in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_paidtorcvdfrom", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string paidtorcvdfrom
		{
			get
			{
				return this._paidtorcvdfrom;
			}
			set
			{
				if ((this._paidtorcvdfrom != value))
				{
                    this.SendPropertyChanging();
					this._paidtorcvdfrom = value;
                    this.SendPropertyChanged("paidtorcvdfrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSCRIPTN", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string DSCRIPTN
		{
			get
			{
				return this._DSCRIPTN;
			}
			set
			{
				if ((this._DSCRIPTN != value))
				{
                    this.SendPropertyChanging();
					this._DSCRIPTN = value;
                    this.SendPropertyChanged("DSCRIPTN");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the column only takes values from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Recond", DbType="TinyInt NOT NULL")]
		public byte Recond
		{
			get
			{
				return this._Recond;
			}
			set
			{
				if ((this._Recond != value))
				{
                    this.SendPropertyChanging();
					this._Recond = value;
                    this.SendPropertyChanged("Recond");
				}
			}
		}
		
		/// <summary>
		/// Like the other decimal columns, a new instance holds 0 here until a value is set,
		/// because the field is not nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RECONUM", DbType="Decimal(19,5) NOT NULL")]
		public decimal RECONUM
		{
			get
			{
				return this._RECONUM;
			}
			set
			{
				if ((this._RECONUM != value))
				{
                    this.SendPropertyChanging();
					this._RECONUM = value;
                    this.SendPropertyChanged("RECONUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClrdAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal ClrdAmt
		{
			get
			{
				return this._ClrdAmt;
			}
			set
			{
				if ((this._ClrdAmt != value))
				{
                    this.SendPropertyChanging();
					this._ClrdAmt = value;
                    this.SendPropertyChanged("ClrdAmt");
				}
			}
		}
		
		/// <summary>
		/// This follows the same date rule as every non-nullable DateTime property in the class: it
		/// must be given a value inside the SQL datetime range before an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clearedate", DbType="DateTime NOT NULL")]
		public System.DateTime clearedate
		{
			get
			{
				return this._clearedate;
			}
			set
			{
				if ((this._clearedate != value))
				{
                    this.SendPropertyChanging();
					this._clearedate = value;
                    this.SendPropertyChanged("clearedate");
				}
			}
		}
		
		/// <summary>
		/// This is a byte field with the same 0 to 255 limit as Recond.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VOIDED", DbType="TinyInt NOT NULL")]
		public byte VOIDED
		{
			get
			{
				return this._VOIDED;
			}
			set
			{
				if ((this._VOIDED != value))
				{
                    this.SendPropertyChanging();
					this._VOIDED = value;
                    this.SendPropertyChanged("VOIDED");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VOIDDATE", DbType="DateTime NOT NULL")]
		public System.DateTime VOIDDATE
		{
			get
			{
				return this._VOIDDATE;
			}
			set
			{
				if ((this._VOIDDATE != value))
				{
                    this.SendPropertyChanging();
					this._VOIDDATE = value;
                    this.SendPropertyChanged("VOIDDATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VOIDPDATE", DbType="DateTime NOT NULL")]
		public System.DateTime VOIDPDATE
		{
			get
			{
				return this._VOIDPDATE;
			}
			set
			{
				if ((this._VOIDPDATE != value))
				{
                    this.SendPropertyChanging();
					this._VOIDPDATE = value;
                    this.SendPropertyChanged("VOIDPDATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VOIDDESC", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string VOIDDESC
		{
			get
			{
				return this._VOIDDESC;
			}
			set
			{
				if ((this._VOIDDESC != value))
				{
                    this.SendPropertyChanging();
					this._VOIDDESC = value;
                    this.SendPropertyChanged("VOIDDESC");
				}
			}
		}
		
		/// <summary>
		/// The column is stored with Decimal(19,5) precision even though nothing in this class
		/// gives it a fractional meaning.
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
                    this.SendPropertyChanging();
					this._NOTEINDX = value;
                    this.SendPropertyChanged("NOTEINDX");
				}
			}
		}
		
		/// <summary>
		/// Char(13) is the narrowest string column in this class apart from Char(11) on SOURCDOC.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUDITTRAIL", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string AUDITTRAIL
		{
			get
			{
				return this._AUDITTRAIL;
			}
			set
			{
				if ((this._AUDITTRAIL != value))
				{
                    this.SendPropertyChanging();
					this._AUDITTRAIL = value;
                    this.SendPropertyChanged("AUDITTRAIL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEPTYPE", DbType="SmallInt NOT NULL")]
		public short DEPTYPE
		{
			get
			{
				return this._DEPTYPE;
			}
			set
			{
				if ((this._DEPTYPE != value))
				{
                    this.SendPropertyChanging();
					this._DEPTYPE = value;
                    this.SendPropertyChanged("DEPTYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOURCDOC", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string SOURCDOC
		{
			get
			{
				return this._SOURCDOC;
			}
			set
			{
				if ((this._SOURCDOC != value))
				{
                    this.SendPropertyChanging();
					this._SOURCDOC = value;
                    this.SendPropertyChanged("SOURCDOC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRCDOCTYP", DbType="SmallInt NOT NULL")]
		public short SRCDOCTYP
		{
			get
			{
				return this._SRCDOCTYP;
			}
			set
			{
				if ((this._SRCDOCTYP != value))
				{
                    this.SendPropertyChanging();
					this._SRCDOCTYP = value;
                    this.SendPropertyChanged("SRCDOCTYP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRCDOCNUM", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string SRCDOCNUM
		{
			get
			{
				return this._SRCDOCNUM;
			}
			set
			{
				if ((this._SRCDOCNUM != value))
				{
                    this.SendPropertyChanging();
					this._SRCDOCNUM = value;
                    this.SendPropertyChanged("SRCDOCNUM");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._POSTEDDT = value;
                    this.SendPropertyChanged("POSTEDDT");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._PTDUSRID = value;
                    this.SendPropertyChanged("PTDUSRID");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._MODIFDT = value;
                    this.SendPropertyChanged("MODIFDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MDFUSRID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string MDFUSRID
		{
			get
			{
				return this._MDFUSRID;
			}
			set
			{
				if ((this._MDFUSRID != value))
				{
                    this.SendPropertyChanging();
					this._MDFUSRID = value;
                    this.SendPropertyChanged("MDFUSRID");
				}
			}
		}
		
		/// <summary>
		/// USERDEF1 and USERDEF2 share the same Char(21) NOT NULL mapping, so both need a non-null
		/// value before an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERDEF1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string USERDEF1
		{
			get
			{
				return this._USERDEF1;
			}
			set
			{
				if ((this._USERDEF1 != value))
				{
                    this.SendPropertyChanging();
					this._USERDEF1 = value;
                    this.SendPropertyChanged("USERDEF1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERDEF2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string USERDEF2
		{
			get
			{
				return this._USERDEF2;
			}
			set
			{
				if ((this._USERDEF2 != value))
				{
                    this.SendPropertyChanging();
					this._USERDEF2 = value;
                    this.SendPropertyChanged("USERDEF2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORIGAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORIGAMT
		{
			get
			{
				return this._ORIGAMT;
			}
			set
			{
				if ((this._ORIGAMT != value))
				{
                    this.SendPropertyChanging();
					this._ORIGAMT = value;
                    this.SendPropertyChanged("ORIGAMT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Checkbook_Amount", DbType="Decimal(19,5) NOT NULL")]
		public decimal Checkbook_Amount
		{
			get
			{
				return this._Checkbook_Amount;
			}
			set
			{
				if ((this._Checkbook_Amount != value))
				{
                    this.SendPropertyChanging();
					this._Checkbook_Amount = value;
                    this.SendPropertyChanged("Checkbook_Amount");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._RATETPID = value;
                    this.SendPropertyChanged("RATETPID");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._EXGTBLID = value;
                    this.SendPropertyChanged("EXGTBLID");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,7) keeps seven fractional digits, two more than the Decimal(19,5) amount
		/// columns. A rate such as 1.2345678 fits exactly here but would lose digits in an amount
		/// column.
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
                    this.SendPropertyChanging();
					this._XCHGRATE = value;
                    this.SendPropertyChanged("XCHGRATE");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._EXCHDATE = value;
                    this.SendPropertyChanged("EXCHDATE");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._TIME1 = value;
                    this.SendPropertyChanged("TIME1");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._RTCLCMTD = value;
                    this.SendPropertyChanged("RTCLCMTD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXPNDATE", DbType="DateTime NOT NULL")]
		public System.DateTime EXPNDATE
		{
			get
			{
				return this._EXPNDATE;
			}
			set
			{
				if ((this._EXPNDATE != value))
				{
                    this.SendPropertyChanging();
					this._EXPNDATE = value;
                    this.SendPropertyChanged("EXPNDATE");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._CURRNIDX = value;
                    this.SendPropertyChanged("CURRNIDX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DECPLCUR", DbType="SmallInt NOT NULL")]
		public short DECPLCUR
		{
			get
			{
				return this._DECPLCUR;
			}
			set
			{
				if ((this._DECPLCUR != value))
				{
                    this.SendPropertyChanging();
					this._DECPLCUR = value;
                    this.SendPropertyChanged("DECPLCUR");
				}
			}
		}
		
		/// <summary>
		/// This uses the same Decimal(19,7) mapping as XCHGRATE, not the five-digit scale of the
		/// amounts.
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
                    this.SendPropertyChanging();
					this._DENXRATE = value;
                    this.SendPropertyChanged("DENXRATE");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
					this._MCTRXSTT = value;
                    this.SendPropertyChanged("MCTRXSTT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) is used here as well, so any number assigned is subject to the same
		/// five-digit fractional limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Xfr_Record_Number", DbType="Decimal(19,5) NOT NULL")]
		public decimal Xfr_Record_Number
		{
			get
			{
				return this._Xfr_Record_Number;
			}
			set
			{
				if ((this._Xfr_Record_Number != value))
				{
                    this.SendPropertyChanging();
					this._Xfr_Record_Number = value;
                    this.SendPropertyChanged("Xfr_Record_Number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EFTFLAG", DbType="TinyInt NOT NULL")]
		public byte EFTFLAG
		{
			get
			{
				return this._EFTFLAG;
			}
			set
			{
				if ((this._EFTFLAG != value))
				{
                    this.SendPropertyChanging();
					this._EFTFLAG = value;
                    this.SendPropertyChanged("EFTFLAG");
				}
			}
		}
		
		/// <summary>
		/// This is a second Char(65) column; the padding and ordinal-comparison rules described for
		/// the Char columns apply to it too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VNDCHKNM", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string VNDCHKNM
		{
			get
			{
				return this._VNDCHKNM;
			}
			set
			{
				if ((this._VNDCHKNM != value))
				{
                    this.SendPropertyChanging();
					this._VNDCHKNM = value;
                    this.SendPropertyChanged("VNDCHKNM");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated leaves this column out of the INSERT and lets SQL Server assign the
		/// identity value. AutoSync.Always reads it back after both inserts and updates, so any
		/// value set in code is overwritten by what the database reports.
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
				// Writing the read-back identity value passes through this setter, so it raises
				// change events just as a user edit would.
				if ((this._DEX_ROW_ID != value))
				{
                    this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
                    this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}
		
		/// <summary>
		/// The event field is null while no handler is attached, which is why both raise methods
		/// test it before invoking.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This method is virtual, so a derived class can replace or extend the notification. Every
		/// setter calls it before storing, and only when the value actually differs.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The name passed in is a string literal from each setter, so it must match the property
		/// name exactly. Renaming a property without updating its literal leaves listeners watching
		/// a name that never arrives.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is created for each call, because each one carries a different
				// property name, unlike the shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps dbo.TWO_Tolerance_Fields using a composite primary key of four columns: Import_ID,
	/// TRXTYPESTRING, RCRDTYPE and SEQNUMBR. Two rows may share an Import_ID as long as another key
	/// part, such as SEQNUMBR, differs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_Tolerance_Fields")]
	public class TWO_Tolerance_Field : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This is a separate static instance from the one in CM20200, with the same empty name and
		/// the same limit: PropertyChanging does not say which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Import_ID;
		
		private string _TRXTYPESTRING;
		
		private short _RCRDTYPE;
		
		private int _SEQNUMBR;
		
		private string _Bank_GP_Field_Name;
		
		private short _Bank_Bank_Field_Number;
		
		private decimal _RANKINGVALUE;
		
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// The order in which fields are declared has no effect on the mapping, because each
		/// ColumnAttribute names its own storage field.
		/// </summary>
		private string _TXTFIELD;

		public TWO_Tolerance_Field()
		{
		}
		
		/// <summary>
		/// This is one of four key members. LINQ to SQL identifies a row only by all four values
		/// together, both for tracking and in update and delete WHERE clauses.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Import_ID", DbType="Char(21) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Import_ID
		{
			get
			{
				return this._Import_ID;
			}
			set
			{
				if ((this._Import_ID != value))
				{
                    this.SendPropertyChanging();
					this._Import_ID = value;
                    this.SendPropertyChanged("Import_ID");
				}
			}
		}
		
		/// <summary>
		/// Char(5) holds at most five characters, and values read back are padded to that width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXTYPESTRING", DbType="Char(5) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string TRXTYPESTRING
		{
			get
			{
				return this._TRXTYPESTRING;
			}
			set
			{
				if ((this._TRXTYPESTRING != value))
				{
                    this.SendPropertyChanging();
					this._TRXTYPESTRING = value;
                    this.SendPropertyChanged("TRXTYPESTRING");
				}
			}
		}
		
		/// <summary>
		/// A short key part limited to -32768 through 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RCRDTYPE", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short RCRDTYPE
		{
			get
			{
				return this._RCRDTYPE;
			}
			set
			{
				if ((this._RCRDTYPE != value))
				{
                    this.SendPropertyChanging();
					this._RCRDTYPE = value;
                    this.SendPropertyChanged("RCRDTYPE");
				}
			}
		}
		
		/// <summary>
		/// Unlike RCRDTYPE, this key part is an int, so it can range up to 2147483647.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNUMBR", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int SEQNUMBR
		{
			get
			{
				return this._SEQNUMBR;
			}
			set
			{
				if ((this._SEQNUMBR != value))
				{
                    this.SendPropertyChanging();
					this._SEQNUMBR = value;
                    this.SendPropertyChanged("SEQNUMBR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_GP_Field_Name", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string Bank_GP_Field_Name
		{
			get
			{
				return this._Bank_GP_Field_Name;
			}
			set
			{
				if ((this._Bank_GP_Field_Name != value))
				{
                    this.SendPropertyChanging();
					this._Bank_GP_Field_Name = value;
                    this.SendPropertyChanged("Bank_GP_Field_Name");
				}
			}
		}
		
		/// <summary>
		/// Despite its name, this is a SmallInt column held as a short, not a string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_Bank_Field_Number", DbType="SmallInt NOT NULL")]
		public short Bank_Bank_Field_Number
		{
			get
			{
				return this._Bank_Bank_Field_Number;
			}
			set
			{
				if ((this._Bank_Bank_Field_Number != value))
				{
                    this.SendPropertyChanging();
					this._Bank_Bank_Field_Number = value;
                    this.SendPropertyChanged("Bank_Bank_Field_Number");
				}
			}
		}
		
		/// <summary>
		/// As elsewhere, Decimal(19,5) keeps five fractional digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RANKINGVALUE", DbType="Decimal(19,5) NOT NULL")]
		public decimal RANKINGVALUE
		{
			get
			{
				return this._RANKINGVALUE;
			}
			set
			{
				if ((this._RANKINGVALUE != value))
				{
                    this.SendPropertyChanging();
					this._RANKINGVALUE = value;
                    this.SendPropertyChanged("RANKINGVALUE");
				}
			}
		}
		
		/// <summary>
		/// This is generated and re-read exactly as in CM20200, but here it is not part of the
		/// composite key.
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
                    this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
                    this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}
		
		/// <summary>
		/// SQL Server cannot compare Text values with the equality operator. UpdateCheck.Never
		/// therefore keeps this column out of the concurrency WHERE clause, while the other columns
		/// are still compared on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXTFIELD", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TXTFIELD
		{
			get
			{
				return this._TXTFIELD;
			}
			set
			{
				if ((this._TXTFIELD != value))
				{
                    this.SendPropertyChanging();
					this._TXTFIELD = value;
                    this.SendPropertyChanged("TXTFIELD");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This follows the same pattern as in CM20200: it is virtual, uses the shared empty-name
		/// args, and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The setter literals here must likewise match the property names of this class, or
		/// listeners will not recognize the notification.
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
#pragma warning restore 1591
