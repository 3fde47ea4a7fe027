/*
 * Maps one row of the dbo.GL20000 table onto a LINQ to SQL entity so that a DataContext can query,
 * insert and update those rows as typed objects. Each column has a private field, named in its
 * Column attribute's Storage, and a public property wrapping it. LINQ to SQL fills the fields
 * directly when it loads a row, so loading raises no events. Later writes through a property first
 * raise PropertyChanging, then store the value, then raise PropertyChanged. That first event lets
 * the change tracker copy the row's original values before they are lost. DEX_ROW_ID is the only
 * key and is produced by the database on insert.
 */
namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The Table attribute binds the class to dbo.GL20000. No column sets UpdateCheck, so LINQ to
	/// SQL uses its default, UpdateCheck.Always. Every mapped column's original value then goes
	/// into the WHERE clause of an UPDATE or DELETE. If any column changed in the database since
	/// the row was read, SubmitChanges raises a ChangeConflictException instead of overwriting it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GL20000")]
	public class GL20000 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared, immutable args object serves every PropertyChanging event, so no allocation
		/// happens per set. Its empty property name means "some property is about to change". That
		/// is all the LINQ to SQL tracker needs to snapshot the whole object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing fields. Because each Column attribute names its field through Storage, LINQ to
		/// SQL reads and writes these fields directly when materializing or refreshing a row,
		/// bypassing the setters and their notifications.
		/// </summary>
		private short _OPENYEAR;
		
		private int _JRNENTRY;
		
		private decimal _RCTRXSEQ;
		
		/// <summary>
		/// String fields start as null on a new object. Their columns are NOT NULL with
		/// CanBeNull=false, so each must be given a non-null value before the object is inserted,
		/// or the database rejects the row.
		/// </summary>
		private string _SOURCDOC;
		
		private string _REFRENCE;
		
		private string _DSCRIPTN;
		
		/// <summary>
		/// DateTime fields start at DateTime.MinValue (0001-01-01). SQL Server's datetime type only
		/// accepts dates from 1753-01-01 onward, so every DateTime column must be set to a value in
		/// that range before insert or update. Otherwise SubmitChanges fails with a SqlDateTime
		/// overflow.
		/// </summary>
		private System.DateTime _TRXDATE;
		
		private string _TRXSORCE;
		
		private int _ACTINDX;
		
		private byte _POLLDTRX;
		
		private string _LASTUSER;
		
		private System.DateTime _LSTDTEDT;
		
		private string _USWHPSTD;
		
		private string _ORGNTSRC;
		
		private short _ORGNATYP;
		
		private short _QKOFSET;
		
		private short _SERIES;
		
		private short _ORTRXTYP;
		
		private string _ORCTRNUM;
		
		private string _ORMSTRID;
		
		private string _ORMSTRNM;
		
		private string _ORDOCNUM;
		
		private System.DateTime _ORPSTDDT;
		
		private string _ORTRXSRC;
		
		private short _OrigDTASeries;
		
		private int _OrigSeqNum;
		
		private int _SEQNUMBR;
		
		private short _DTA_GL_Status;
		
		private decimal _DTA_Index;
		
		private string _CURNCYID;
		
		private short _CURRNIDX;
		
		private string _RATETPID;
		
		private string _EXGTBLID;
		
		private decimal _XCHGRATE;
		
		private System.DateTime _EXCHDATE;
		
		private System.DateTime _TIME1;
		
		private short _RTCLCMTD;
		
		private decimal _NOTEINDX;
		
		private byte _ICTRX;
		
		private string _ORCOMID;
		
		private int _ORIGINJE;
		
		private short _PERIODID;
		
		private decimal _DEBITAMT;
		
		private decimal _CRDTAMNT;
		
		private decimal _ORDBTAMT;
		
		private decimal _ORCRDAMT;
		
		private System.DateTime _DOCDATE;
		
		private int _PSTGNMBR;
		
		private int _PPSGNMBR;
		
		private decimal _DENXRATE;
		
		private short _MCTRXSTT;
		
		private string _CorrespondingUnit;
		
		private byte _VOIDED;
		
		private int _Back_Out_JE;
		
		private short _Back_Out_JE_Year;
		
		private int _Correcting_JE;
		
		private short _Correcting_JE_Year;
		
		private int _Original_JE;
		
		private decimal _Original_JE_Seq_Num;
		
		private short _Original_JE_Year;
		
		private short _Ledger_ID;
		
		private byte _Adjustment_Transaction;
		
		private string _APRVLUSERID;
		
		private System.DateTime _APPRVLDT;
		
		private System.DateTime _DEX_ROW_TS;
		
		/// <summary>
		/// Holds 0 on a new object until the insert completes and AutoSync copies back the identity
		/// value the database assigned.
		/// </summary>
		private int _DEX_ROW_ID;

        /// <summary>
        /// Leaves every field at its CLR default. Nothing here sets strings or dates, so callers
        /// creating rows for insert must fill them in themselves; see the field notes above.
        /// </summary>
        public GL20000()
		{
        }
		
		/// <summary>
		/// SmallInt maps to short, range -32768 to 32767, and every other property below follows
		/// the same setter pattern. Compare with the stored value, and on a difference raise
		/// Changing, assign, then raise Changed with the property's own name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPENYEAR", DbType="SmallInt NOT NULL")]
		public short OPENYEAR
		{
			get
			{
				return this._OPENYEAR;
			}
			set
			{
				// Assigning an equal value returns without raising either event. For example,
				// setting OPENYEAR to 2021 when it already holds 2021 leaves the tracker's
				// snapshot untouched and the object is not marked as modified.
				if ((this._OPENYEAR != value))
				{
					// Must come before the assignment. The tracker copies original values in
					// response to this event, and raising it after the store would record the new
					// value as the original. The UPDATE's concurrency check would then compare
					// against the wrong data.
					this.SendPropertyChanging();
					this._OPENYEAR = value;
					// The name passed must match the property name exactly, since bound UI and
					// other listeners use it to decide which value to refresh.
					this.SendPropertyChanged("OPENYEAR");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_JRNENTRY", DbType = "Int NOT NULL")]
        public int JRNENTRY
		{
			get
			{
				return this._JRNENTRY;
			}
			set
			{
				if ((this._JRNENTRY != value))
				{
					this.SendPropertyChanging();
					this._JRNENTRY = value;
					this.SendPropertyChanged("JRNENTRY");
				}
			}
		}

        /// <summary>
        /// Decimal(19,5) holds at most 14 digits before the point and 5 after. The CLR decimal can
        /// hold far more, so an out-of-range value is only rejected when SubmitChanges sends it.
        /// Extra fraction digits beyond 5 are rounded by SQL Server, so a value read back may
        /// differ from the one set, e.g. 1.234567 returns as 1.23457.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RCTRXSEQ", DbType = "Decimal(19,5) NOT NULL")]
        public decimal RCTRXSEQ
		{
			get
			{
				return this._RCTRXSEQ;
			}
			set
			{
				if ((this._RCTRXSEQ != value))
				{
					this.SendPropertyChanging();
					this._RCTRXSEQ = value;
					this.SendPropertyChanged("RCTRXSEQ");
				}
			}
		}
		
		/// <summary>
		/// Char(11) is fixed-length, so SQL Server pads shorter values with trailing spaces. A
		/// value set as "ABC" is read back as "ABC" followed by eight spaces, and values longer
		/// than 11 characters fail on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOURCDOC", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string SOURCDOC
		{
			get
			{
				return this._SOURCDOC;
			}
			set
			{
				// String inequality here is ordinal and case-sensitive. Setting "ABC" on a field
				// loaded as the space-padded "ABC        " counts as a change, raises both events
				// and marks the row modified even though the stored text would end up the same
				// after padding.
				if ((this._SOURCDOC != value))
				{
					this.SendPropertyChanging();
					this._SOURCDOC = value;
					this.SendPropertyChanged("SOURCDOC");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._REFRENCE = value;
					this.SendPropertyChanged("REFRENCE");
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
		/// Subject to the SQL datetime range noted on the fields. SQL datetime also stores time to
		/// roughly a 3 ms resolution, so a DateTime read back may differ in its last milliseconds
		/// from the one assigned. That can make a later equality check in this setter see a change.
		/// </summary>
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
					this.SendPropertyChanging();
					this._TRXSORCE = value;
					this.SendPropertyChanged("TRXSORCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTINDX", DbType="Int NOT NULL")]
		public int ACTINDX
		{
			get
			{
				return this._ACTINDX;
			}
			set
			{
				if ((this._ACTINDX != value))
				{
					this.SendPropertyChanging();
					this._ACTINDX = value;
					this.SendPropertyChanged("ACTINDX");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the value range is 0 to 255; C# will not let a negative or
		/// larger number be assigned without an explicit cast.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLLDTRX", DbType="TinyInt NOT NULL")]
		public byte POLLDTRX
		{
			get
			{
				return this._POLLDTRX;
			}
			set
			{
				if ((this._POLLDTRX != value))
				{
					this.SendPropertyChanging();
					this._POLLDTRX = value;
					this.SendPropertyChanged("POLLDTRX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LASTUSER", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LASTUSER
		{
			get
			{
				return this._LASTUSER;
			}
			set
			{
				if ((this._LASTUSER != value))
				{
					this.SendPropertyChanging();
					this._LASTUSER = value;
					this.SendPropertyChanged("LASTUSER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LSTDTEDT", DbType="DateTime NOT NULL")]
		public System.DateTime LSTDTEDT
		{
			get
			{
				return this._LSTDTEDT;
			}
			set
			{
				if ((this._LSTDTEDT != value))
				{
					this.SendPropertyChanging();
					this._LSTDTEDT = value;
					this.SendPropertyChanged("LSTDTEDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USWHPSTD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USWHPSTD
		{
			get
			{
				return this._USWHPSTD;
			}
			set
			{
				if ((this._USWHPSTD != value))
				{
					this.SendPropertyChanging();
					this._USWHPSTD = value;
					this.SendPropertyChanged("USWHPSTD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORGNTSRC", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string ORGNTSRC
		{
			get
			{
				return this._ORGNTSRC;
			}
			set
			{
				if ((this._ORGNTSRC != value))
				{
					this.SendPropertyChanging();
					this._ORGNTSRC = value;
					this.SendPropertyChanged("ORGNTSRC");
				}
			}
		}
		
		/// <summary>
		/// Another SmallInt column; values outside -32768 to 32767 cannot reach this setter without
		/// a cast that wraps around, e.g. (short)40000 becomes -25536.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORGNATYP", DbType="SmallInt NOT NULL")]
		public short ORGNATYP
		{
			get
			{
				return this._ORGNATYP;
			}
			set
			{
				if ((this._ORGNATYP != value))
				{
					this.SendPropertyChanging();
					this._ORGNATYP = value;
					this.SendPropertyChanged("ORGNATYP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QKOFSET", DbType="SmallInt NOT NULL")]
		public short QKOFSET
		{
			get
			{
				return this._QKOFSET;
			}
			set
			{
				if ((this._QKOFSET != value))
				{
					this.SendPropertyChanging();
					this._QKOFSET = value;
					this.SendPropertyChanged("QKOFSET");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SERIES", DbType="SmallInt NOT NULL")]
		public short SERIES
		{
			get
			{
				return this._SERIES;
			}
			set
			{
				if ((this._SERIES != value))
				{
					this.SendPropertyChanging();
					this._SERIES = value;
					this.SendPropertyChanged("SERIES");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORTRXTYP", DbType="SmallInt NOT NULL")]
		public short ORTRXTYP
		{
			get
			{
				return this._ORTRXTYP;
			}
			set
			{
				if ((this._ORTRXTYP != value))
				{
					this.SendPropertyChanging();
					this._ORTRXTYP = value;
					this.SendPropertyChanged("ORTRXTYP");
				}
			}
		}
		
		/// <summary>
		/// Char(21), padded with spaces like the other Char columns, so a value compared or used as
		/// a key in code should be trimmed first if it came from the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORCTRNUM", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string ORCTRNUM
		{
			get
			{
				return this._ORCTRNUM;
			}
			set
			{
				if ((this._ORCTRNUM != value))
				{
					this.SendPropertyChanging();
					this._ORCTRNUM = value;
					this.SendPropertyChanged("ORCTRNUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORMSTRID", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string ORMSTRID
		{
			get
			{
				return this._ORMSTRID;
			}
			set
			{
				if ((this._ORMSTRID != value))
				{
					this.SendPropertyChanging();
					this._ORMSTRID = value;
					this.SendPropertyChanged("ORMSTRID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORMSTRNM", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string ORMSTRNM
		{
			get
			{
				return this._ORMSTRNM;
			}
			set
			{
				if ((this._ORMSTRNM != value))
				{
					this.SendPropertyChanging();
					this._ORMSTRNM = value;
					this.SendPropertyChanged("ORMSTRNM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDOCNUM", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string ORDOCNUM
		{
			get
			{
				return this._ORDOCNUM;
			}
			set
			{
				if ((this._ORDOCNUM != value))
				{
					this.SendPropertyChanging();
					this._ORDOCNUM = value;
					this.SendPropertyChanged("ORDOCNUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORPSTDDT", DbType="DateTime NOT NULL")]
		public System.DateTime ORPSTDDT
		{
			get
			{
				return this._ORPSTDDT;
			}
			set
			{
				if ((this._ORPSTDDT != value))
				{
					this.SendPropertyChanging();
					this._ORPSTDDT = value;
					this.SendPropertyChanged("ORPSTDDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORTRXSRC", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ORTRXSRC
		{
			get
			{
				return this._ORTRXSRC;
			}
			set
			{
				if ((this._ORTRXSRC != value))
				{
					this.SendPropertyChanging();
					this._ORTRXSRC = value;
					this.SendPropertyChanged("ORTRXSRC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrigDTASeries", DbType="SmallInt NOT NULL")]
		public short OrigDTASeries
		{
			get
			{
				return this._OrigDTASeries;
			}
			set
			{
				if ((this._OrigDTASeries != value))
				{
					this.SendPropertyChanging();
					this._OrigDTASeries = value;
					this.SendPropertyChanged("OrigDTASeries");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrigSeqNum", DbType="Int NOT NULL")]
		public int OrigSeqNum
		{
			get
			{
				return this._OrigSeqNum;
			}
			set
			{
				if ((this._OrigSeqNum != value))
				{
					this.SendPropertyChanging();
					this._OrigSeqNum = value;
					this.SendPropertyChanged("OrigSeqNum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNUMBR", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DTA_GL_Status", DbType="SmallInt NOT NULL")]
		public short DTA_GL_Status
		{
			get
			{
				return this._DTA_GL_Status;
			}
			set
			{
				if ((this._DTA_GL_Status != value))
				{
					this.SendPropertyChanging();
					this._DTA_GL_Status = value;
					this.SendPropertyChanged("DTA_GL_Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DTA_Index", DbType="Decimal(19,5) NOT NULL")]
		public decimal DTA_Index
		{
			get
			{
				return this._DTA_Index;
			}
			set
			{
				if ((this._DTA_Index != value))
				{
					this.SendPropertyChanging();
					this._DTA_Index = value;
					this.SendPropertyChanged("DTA_Index");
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
		/// Decimal(19,7) keeps 7 fractional digits and 12 integer digits, unlike the Decimal(19,5)
		/// columns. A value like 1.23456789 is stored as 1.2345679.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ICTRX", DbType="TinyInt NOT NULL")]
		public byte ICTRX
		{
			get
			{
				return this._ICTRX;
			}
			set
			{
				if ((this._ICTRX != value))
				{
					this.SendPropertyChanging();
					this._ICTRX = value;
					this.SendPropertyChanged("ICTRX");
				}
			}
		}
		
		/// <summary>
		/// Char(5) is the shortest string column here; anything over 5 characters is rejected when
		/// the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORCOMID", DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string ORCOMID
		{
			get
			{
				return this._ORCOMID;
			}
			set
			{
				if ((this._ORCOMID != value))
				{
					this.SendPropertyChanging();
					this._ORCOMID = value;
					this.SendPropertyChanged("ORCOMID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORIGINJE", DbType="Int NOT NULL")]
		public int ORIGINJE
		{
			get
			{
				return this._ORIGINJE;
			}
			set
			{
				if ((this._ORIGINJE != value))
				{
					this.SendPropertyChanging();
					this._ORIGINJE = value;
					this.SendPropertyChanged("ORIGINJE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PERIODID", DbType="SmallInt NOT NULL")]
		public short PERIODID
		{
			get
			{
				return this._PERIODID;
			}
			set
			{
				if ((this._PERIODID != value))
				{
					this.SendPropertyChanging();
					this._PERIODID = value;
					this.SendPropertyChanged("PERIODID");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5), like the other amount-style columns below. The setter does no sign or
		/// range checks, so any decimal is accepted until SubmitChanges, where values needing more
		/// than 14 integer digits fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBITAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal DEBITAMT
		{
			get
			{
				return this._DEBITAMT;
			}
			set
			{
				if ((this._DEBITAMT != value))
				{
					this.SendPropertyChanging();
					this._DEBITAMT = value;
					this.SendPropertyChanged("DEBITAMT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CRDTAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal CRDTAMNT
		{
			get
			{
				return this._CRDTAMNT;
			}
			set
			{
				if ((this._CRDTAMNT != value))
				{
					this.SendPropertyChanging();
					this._CRDTAMNT = value;
					this.SendPropertyChanged("CRDTAMNT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORDBTAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORDBTAMT
		{
			get
			{
				return this._ORDBTAMT;
			}
			set
			{
				if ((this._ORDBTAMT != value))
				{
					this.SendPropertyChanging();
					this._ORDBTAMT = value;
					this.SendPropertyChanged("ORDBTAMT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ORCRDAMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ORCRDAMT
		{
			get
			{
				return this._ORCRDAMT;
			}
			set
			{
				if ((this._ORCRDAMT != value))
				{
					this.SendPropertyChanging();
					this._ORCRDAMT = value;
					this.SendPropertyChanged("ORCRDAMT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCDATE", DbType="DateTime NOT NULL")]
		public System.DateTime DOCDATE
		{
			get
			{
				return this._DOCDATE;
			}
			set
			{
				if ((this._DOCDATE != value))
				{
					this.SendPropertyChanging();
					this._DOCDATE = value;
					this.SendPropertyChanged("DOCDATE");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no default on the client side, so a new object sends 0 here unless it
		/// is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PSTGNMBR", DbType="Int NOT NULL")]
		public int PSTGNMBR
		{
			get
			{
				return this._PSTGNMBR;
			}
			set
			{
				if ((this._PSTGNMBR != value))
				{
					this.SendPropertyChanging();
					this._PSTGNMBR = value;
					this.SendPropertyChanged("PSTGNMBR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PPSGNMBR", DbType="Int NOT NULL")]
		public int PPSGNMBR
		{
			get
			{
				return this._PPSGNMBR;
			}
			set
			{
				if ((this._PPSGNMBR != value))
				{
					this.SendPropertyChanging();
					this._PPSGNMBR = value;
					this.SendPropertyChanged("PPSGNMBR");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,7), the same scale as XCHGRATE; values beyond 7 decimal places are rounded
		/// when stored.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrespondingUnit", DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string CorrespondingUnit
		{
			get
			{
				return this._CorrespondingUnit;
			}
			set
			{
				if ((this._CorrespondingUnit != value))
				{
					this.SendPropertyChanging();
					this._CorrespondingUnit = value;
					this.SendPropertyChanged("CorrespondingUnit");
				}
			}
		}
		
		/// <summary>
		/// TinyInt again, exposed as byte; the setter accepts any 0 to 255 value without further
		/// checks.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Back_Out_JE", DbType="Int NOT NULL")]
		public int Back_Out_JE
		{
			get
			{
				return this._Back_Out_JE;
			}
			set
			{
				if ((this._Back_Out_JE != value))
				{
					this.SendPropertyChanging();
					this._Back_Out_JE = value;
					this.SendPropertyChanged("Back_Out_JE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Back_Out_JE_Year", DbType="SmallInt NOT NULL")]
		public short Back_Out_JE_Year
		{
			get
			{
				return this._Back_Out_JE_Year;
			}
			set
			{
				if ((this._Back_Out_JE_Year != value))
				{
					this.SendPropertyChanging();
					this._Back_Out_JE_Year = value;
					this.SendPropertyChanged("Back_Out_JE_Year");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Correcting_JE", DbType="Int NOT NULL")]
		public int Correcting_JE
		{
			get
			{
				return this._Correcting_JE;
			}
			set
			{
				if ((this._Correcting_JE != value))
				{
					this.SendPropertyChanging();
					this._Correcting_JE = value;
					this.SendPropertyChanged("Correcting_JE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Correcting_JE_Year", DbType="SmallInt NOT NULL")]
		public short Correcting_JE_Year
		{
			get
			{
				return this._Correcting_JE_Year;
			}
			set
			{
				if ((this._Correcting_JE_Year != value))
				{
					this.SendPropertyChanging();
					this._Correcting_JE_Year = value;
					this.SendPropertyChanged("Correcting_JE_Year");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Original_JE", DbType="Int NOT NULL")]
		public int Original_JE
		{
			get
			{
				return this._Original_JE;
			}
			set
			{
				if ((this._Original_JE != value))
				{
					this.SendPropertyChanging();
					this._Original_JE = value;
					this.SendPropertyChanged("Original_JE");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5), unlike the Int columns beside it, so fractional values are accepted and
		/// kept to 5 places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Original_JE_Seq_Num", DbType="Decimal(19,5) NOT NULL")]
		public decimal Original_JE_Seq_Num
		{
			get
			{
				return this._Original_JE_Seq_Num;
			}
			set
			{
				if ((this._Original_JE_Seq_Num != value))
				{
					this.SendPropertyChanging();
					this._Original_JE_Seq_Num = value;
					this.SendPropertyChanged("Original_JE_Seq_Num");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Original_JE_Year", DbType="SmallInt NOT NULL")]
		public short Original_JE_Year
		{
			get
			{
				return this._Original_JE_Year;
			}
			set
			{
				if ((this._Original_JE_Year != value))
				{
					this.SendPropertyChanging();
					this._Original_JE_Year = value;
					this.SendPropertyChanged("Original_JE_Year");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ledger_ID", DbType="SmallInt NOT NULL")]
		public short Ledger_ID
		{
			get
			{
				return this._Ledger_ID;
			}
			set
			{
				if ((this._Ledger_ID != value))
				{
					this.SendPropertyChanging();
					this._Ledger_ID = value;
					this.SendPropertyChanged("Ledger_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adjustment_Transaction", DbType="TinyInt NOT NULL")]
		public byte Adjustment_Transaction
		{
			get
			{
				return this._Adjustment_Transaction;
			}
			set
			{
				if ((this._Adjustment_Transaction != value))
				{
					this.SendPropertyChanging();
					this._Adjustment_Transaction = value;
					this.SendPropertyChanged("Adjustment_Transaction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APRVLUSERID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string APRVLUSERID
		{
			get
			{
				return this._APRVLUSERID;
			}
			set
			{
				if ((this._APRVLUSERID != value))
				{
					this.SendPropertyChanging();
					this._APRVLUSERID = value;
					this.SendPropertyChanged("APRVLUSERID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPRVLDT", DbType="DateTime NOT NULL")]
		public System.DateTime APPRVLDT
		{
			get
			{
				return this._APPRVLDT;
			}
			set
			{
				if ((this._APPRVLDT != value))
				{
					this.SendPropertyChanging();
					this._APPRVLDT = value;
					this.SendPropertyChanged("APPRVLDT");
				}
			}
		}
		
		/// <summary>
		/// An ordinary DateTime column, not marked IsVersion, so LINQ to SQL does not use it alone
		/// for concurrency. It is checked like every other column under the default UpdateCheck.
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
					this.SendPropertyChanging();
					this._DEX_ROW_TS = value;
					this.SendPropertyChanged("DEX_ROW_TS");
				}
			}
		}
		
		/// <summary>
		/// The sole primary key, used by the DataContext as the object's identity, so two queries
		/// returning the same DEX_ROW_ID yield the same tracked instance. IsDbGenerated keeps it
		/// out of the INSERT column list. AutoSync.OnInsert reads the identity value back into
		/// _DEX_ROW_ID after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int DEX_ROW_ID
		{
			get
			{
				return this._DEX_ROW_ID;
			}
			set
			{
				// The same guard as the other setters. LINQ to SQL does not allow the identity
				// member of a tracked object to change, so assigning a new value here to an
				// attached, loaded row fails on SubmitChanges.
				if ((this._DEX_ROW_ID != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL subscribes to this event when the object is attached to a DataContext.
		/// Without a subscriber, setters skip the notification and nothing is tracked.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field already holds the new value, so handlers reading the property see
		/// the updated state.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes the shared empty-name args rather than the property name, so listeners learn only
		/// that something is about to change, not what. Declared virtual, so a subclass can add
		/// work but should still call this to keep tracking working.
		/// </summary>
		protected virtual void SendPropertyChanging() {            
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args carrying the property name on each call. Handlers run synchronously
		/// on the setter's thread before the setter returns.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {            
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
