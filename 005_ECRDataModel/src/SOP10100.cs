/*
 * Maps each row of the dbo.SOP10100 table to one object for LINQ to SQL, with one private field
 * and one property per column, and SOPTYPE together with SOPNUMBE forming the key. Every column
 * names its field as Storage, so rows loaded by a query are written straight into the fields and
 * raise no events. Each setter skips equal values; otherwise it raises PropertyChanging, stores
 * the value and raises PropertyChanged with the property's name. A tracking DataContext learns of
 * edits through PropertyChanging and writes them back on submit. DEX_ROW_ID is produced by the
 * database and read back into its field.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Binds the class to dbo.SOP10100, the table name LINQ to SQL writes into every query and
	/// command it builds for this type. Implementing INotifyPropertyChanging lets a tracking
	/// DataContext wait before copying a loaded row's original values. It copies them only when a
	/// setter first raises PropertyChanging on that object, instead of copying every row as it is
	/// read.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SOP10100")]
	public class SOP10100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One backing field per column. Every ColumnAttribute below names its field as Storage, so
		/// LINQ to SQL fills these directly when it materializes a row or syncs the identity
		/// column. That path bypasses the setters and raises no events, so only code that assigns
		/// through a property reports a change.
		/// </summary>
		private short _SOPTYPE;
		
		/// <summary>
		/// Like every string field here, this starts null. Its column is Char(21) NOT NULL, so a
		/// new object inserted without assigning SOPNUMBE sends NULL and the database rejects the
		/// whole row.
		/// </summary>
		private string _SOPNUMBE;
		
		private short _ORIGTYPE;
		
		private string _ORIGNUMB;
		
		private string _DOCID;
		
		/// <summary>
		/// DateTime fields start at DateTime.MinValue, which is earlier than 1753-01-01, the lowest
		/// date the SQL Server datetime type holds. Inserting a new object while any date column is
		/// still at that default fails with a SqlDateTime overflow instead of storing a placeholder
		/// date.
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
		
		/// <summary>
		/// TinyInt maps to byte, and both span 0 to 255, so any byte stored here fits its column.
		/// </summary>
		private byte _REPTING;
		
		/// <summary>
		/// SmallInt columns map to short, range -32768 to 32767. An int has to be cast first, and
		/// in the default unchecked context 40000 becomes -25536, which the setter then stores
		/// without complaint.
		/// </summary>
		private short _TRXFREQU;
		
		private short _TIMEREPD;
		
		private short _TIMETREP;
		
		private short _DYSTINCR;
		
		private System.DateTime _DTLSTREP;
		
		private string _DSTBTCH1;
		
		private string _DSTBTCH2;
		
		private string _USDOCID1;
		
		private string _USDOCID2;
		
		/// <summary>
		/// Decimal fields start at 0, which their NOT NULL columns accept, so an amount left unset
		/// never blocks an insert the way an unset string or date does.
		/// </summary>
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
		
		/// <summary>
		/// Int NOT NULL maps directly onto int, so every 32-bit value round-trips unchanged.
		/// </summary>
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
		
		/// <summary>
		/// XCHGRATE and DENXRATE are decimals like the amounts around them, but their columns keep
		/// seven fractional digits rather than five.
		/// </summary>
		private decimal _XCHGRATE;
		
		private decimal _DENXRATE;
		
		private System.DateTime _EXCHDATE;
		
		private System.DateTime _TIME1;
		
		private short _RTCLCMTD;
		
		private short _MCTRXSTT;
		
		private string _TRXSORCE;
		
		/// <summary>
		/// Binary fields start null although their Binary(4) columns are NOT NULL, so a new object
		/// needs all six set before insert. These six are also the only columns whose mappings
		/// exclude them from the update check.
		/// </summary>
		private System.Data.Linq.Binary _SOPHDRE1;
		
		private System.Data.Linq.Binary _SOPHDRE2;
		
		private System.Data.Linq.Binary _SOPLNERR;
		
		private System.Data.Linq.Binary _SOPHDRFL;
		
		private System.Data.Linq.Binary _SOPMCERR;
		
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
		
		private byte _CORRNXST;
		
		private string _DOCNCORR;
		
		private short _SEQNCORR;
		
		private System.DateTime _SALEDATE;
		
		private System.Data.Linq.Binary _SOPHDRE3;
		
		private byte _EXCEPTIONALDEMAND;
		
		private short _Flags;
		
		private decimal _BackoutTradeDisc;
		
		private decimal _OrigBackoutTradeDisc;
		
		private string _GPSFOINTEGRATIONID;
		
		private short _INTEGRATIONSOURCE;
		
		private string _INTEGRATIONID;
		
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
		
		/// <summary>
		/// Not marked as database-generated, so the value held here is sent with the INSERT like
		/// any other column; on a new object that is DateTime.MinValue.
		/// </summary>
		private System.DateTime _DEX_ROW_TS;
		
		/// <summary>
		/// Stays 0 on a new object until SubmitChanges inserts the row. LINQ to SQL then writes the
		/// generated identity straight into this field through Storage, without raising
		/// PropertyChanged.
		/// </summary>
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// Assigns nothing, so every field holds its CLR default: null for strings and Binary
		/// values, zero for numbers and DateTime.MinValue for dates. Callers must set every string,
		/// Binary and date column before inserting. Events raised by setters before anything
		/// subscribes go nowhere.
		/// </summary>
		public SOP10100()
		{
		}
		
		/// <summary>
		/// SOPTYPE and SOPNUMBE are both IsPrimaryKey, so together they form the identity LINQ to
		/// SQL uses in its identity cache and in the WHERE clause of every UPDATE and DELETE.
		/// Within one tracking DataContext, two queries that return the same pair yield the same
		/// instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPTYPE", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short SOPTYPE
		{
			get
			{
				// Returns the stored field as is; no getter in this class converts, trims or loads
				// anything.
				return this._SOPTYPE;
			}
			set
			{
				// The guard keeps a no-op assignment from marking the object changed: writing 3
				// over a stored 3 raises neither event, so SubmitChanges has nothing to send for
				// it.
				if ((this._SOPTYPE != value))
				{
					// Must run before the field is overwritten. A tracking DataContext copies the
					// object's original values when it sees this event. If the new value were
					// already stored, it would be captured as the original and the edit would
					// never be written.
					this.SendPropertyChanging();
					this._SOPTYPE = value;
					// Raised once the field holds the new value, so handlers reading SOPTYPE see
					// the update. The literal must match the property name exactly, or binding
					// clients refresh nothing.
					this.SendPropertyChanged("SOPTYPE");
				}
			}
		}

		/// <summary>
		/// Char(21) is fixed-width: SQL Server pads shorter values with spaces, so 'ORD1' reads
		/// back as 'ORD1' followed by 17 spaces, and anything longer than 21 characters makes the
		/// write fail. As half of the key it cannot be changed on an attached object; LINQ to SQL
		/// rejects the change when it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SOPNUMBE", DbType = "Char(21) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
		public string SOPNUMBE
		{
			get
			{
				return this._SOPNUMBE;
			}
			set
			{
				// String != is an ordinal comparison. Assigning 'ORD1' over the padded value
				// loaded from the database therefore counts as a change and raises both events,
				// even though SQL Server compares the two as equal.
				if ((this._SOPNUMBE != value))
				{
					this.SendPropertyChanging();
					this._SOPNUMBE = value;
					this.SendPropertyChanged("SOPNUMBE");
				}
			}
		}
		
		/// <summary>
		/// Not part of the key, so it can be edited on an attached object. Like every column
		/// without UpdateCheck.Never, its loaded value goes into the UPDATE's WHERE clause, so a
		/// concurrent change elsewhere makes SubmitChanges throw ChangeConflictException.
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
					this.SendPropertyChanging();
					this._ORIGTYPE = value;
					this.SendPropertyChanged("ORIGTYPE");
				}
			}
		}

		/// <summary>
		/// Same Char(21) padding as SOPNUMBE. Comparisons against values read from the database
		/// must trim trailing spaces or pad the other side, or equal text looks different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ORIGNUMB", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._ORIGNUMB = value;
					this.SendPropertyChanged("ORIGNUMB");
				}
			}
		}

		/// <summary>
		/// Char(15) NOT NULL. A 16-character string reaches SQL Server unchanged and fails there
		/// with a truncation error at submit; nothing in this class shortens it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DOCID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
		public string DOCID
		{
			get
			{
				return this._DOCID;
			}
			set
			{
				// The setter itself does not enforce CanBeNull=false. Assigning null over a stored
				// value raises both events and then fails at the database on submit.
				if ((this._DOCID != value))
				{
					this.SendPropertyChanging();
					this._DOCID = value;
					this.SendPropertyChanged("DOCID");
				}
			}
		}
		
		/// <summary>
		/// DateTime equality compares ticks only. Assigning a Utc value with the same ticks as the
		/// loaded one, which is read back with Kind Unspecified, raises no events, so the new Kind
		/// is never saved.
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
				if ((this._DOCDATE != value))
				{
					this.SendPropertyChanging();
					this._DOCDATE = value;
					this.SendPropertyChanged("DOCDATE");
				}
			}
		}
		
		/// <summary>
		/// The datetime type stores time in steps of about 1/300 second, so 12:00:00.001 is saved
		/// as 12:00:00.000. After a refresh, the object can then differ from what was assigned.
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
					this.SendPropertyChanging();
					this._GLPOSTDT = value;
					this.SendPropertyChanged("GLPOSTDT");
				}
			}
		}
		
		/// <summary>
		/// Defaults to DateTime.MinValue on a new object like every date here, so it needs a value
		/// of at least 1753-01-01 before insert.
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
					this.SendPropertyChanging();
					this._QUOTEDAT = value;
					this.SendPropertyChanged("QUOTEDAT");
				}
			}
		}
		
		/// <summary>
		/// Part of the optimistic check. If another writer changes any checked column after the row
		/// is loaded, the UPDATE matches no row and SubmitChanges throws ChangeConflictException
		/// instead of overwriting that change.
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
					this.SendPropertyChanging();
					this._QUOEXPDA = value;
					this.SendPropertyChanged("QUOEXPDA");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDRDATE = value;
					this.SendPropertyChanged("ORDRDATE");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._INVODATE = value;
					this.SendPropertyChanged("INVODATE");
				}
			}
		}
		
		/// <summary>
		/// Keeps the same guard as every date property: writing the loaded value back is a no-op,
		/// so saving an object where this was left untouched sends nothing for it.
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
					this.SendPropertyChanging();
					this._BACKDATE = value;
					this.SendPropertyChanged("BACKDATE");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._RETUDATE = value;
					this.SendPropertyChanged("RETUDATE");
				}
			}
		}
		
		/// <summary>
		/// Mixed-case names such as ReqShipDate are used verbatim as the column name and as the
		/// PropertyChanged name. The Storage string must name the field exactly, or LINQ to SQL
		/// cannot map the type.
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
					this.SendPropertyChanging();
					this._ReqShipDate = value;
					this.SendPropertyChanged("ReqShipDate");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._FUFILDAT = value;
					this.SendPropertyChanged("FUFILDAT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ACTLSHIP = value;
					this.SendPropertyChanged("ACTLSHIP");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DISCDATE = value;
					this.SendPropertyChanged("DISCDATE");
				}
			}
		}
		
		/// <summary>
		/// Stored as given; no setter derives DUEDATE from DOCDATE or any other field, so each date
		/// has to be assigned separately.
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
					this.SendPropertyChanging();
					this._DUEDATE = value;
					this.SendPropertyChanged("DUEDATE");
				}
			}
		}
		
		/// <summary>
		/// TinyInt: in the default unchecked context (byte)256 becomes 0 before it reaches this
		/// setter, so range checks belong to the caller.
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
					this.SendPropertyChanging();
					this._REPTING = value;
					this.SendPropertyChanged("REPTING");
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL. A negative value such as -1 is a valid short, and the setter stores
		/// it as is without checking the sign.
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
					this.SendPropertyChanging();
					this._TRXFREQU = value;
					this.SendPropertyChanged("TRXFREQU");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TIMEREPD = value;
					this.SendPropertyChanged("TIMEREPD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TIMETREP = value;
					this.SendPropertyChanged("TIMETREP");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DYSTINCR = value;
					this.SendPropertyChanged("DYSTINCR");
				}
			}
		}
		
		/// <summary>
		/// A DateTime NOT NULL like the other dates, so it shares their 1753 lower bound.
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
					this.SendPropertyChanging();
					this._DTLSTREP = value;
					this.SendPropertyChanged("DTLSTREP");
				}
			}
		}

		/// <summary>
		/// Char(15) NOT NULL, followed by three more columns of the same width. Each reads back
		/// space-padded to 15 characters, so 'B1' returns with 13 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DSTBTCH1", DbType = "Char(15) NOT NULL", CanBeNull = false)]
		public string DSTBTCH1
		{
			get
			{
				return this._DSTBTCH1;
			}
			set
			{
				// An equal string, including an identical padded one, raises nothing. Only a
				// differing value, null included, goes on to the events.
				if ((this._DSTBTCH1 != value))
				{
					this.SendPropertyChanging();
					this._DSTBTCH1 = value;
					this.SendPropertyChanged("DSTBTCH1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DSTBTCH2", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._DSTBTCH2 = value;
					this.SendPropertyChanged("DSTBTCH2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_USDOCID1", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._USDOCID1 = value;
					this.SendPropertyChanged("USDOCID1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_USDOCID2", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._USDOCID2 = value;
					this.SendPropertyChanged("USDOCID2");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) holds 14 digits before the point and 5 after, so the largest magnitude it
		/// stores is 99999999999999.99999. A C# decimal beyond that is accepted here but fails at
		/// submit.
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
				// Decimal equality ignores trailing zeros. Assigning 10.5m over a loaded 10.50000m
				// raises no events, because the two are equal although their scales differ.
				if ((this._DISCFRGT != value))
				{
					this.SendPropertyChanging();
					this._DISCFRGT = value;
					this.SendPropertyChanged("DISCFRGT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDAVFRT = value;
					this.SendPropertyChanged("ORDAVFRT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DISCMISC = value;
					this.SendPropertyChanged("DISCMISC");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDAVMSC = value;
					this.SendPropertyChanged("ORDAVMSC");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DISAVAMT = value;
					this.SendPropertyChanged("DISAVAMT");
				}
			}
		}
		
		/// <summary>
		/// Another Decimal(19,5) column. Its zero default is valid, so an insert succeeds even if
		/// this is never assigned.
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
					this.SendPropertyChanging();
					this._ORDAVAMT = value;
					this.SendPropertyChanged("ORDAVAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DISCRTND = value;
					this.SendPropertyChanged("DISCRTND");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDISRTD = value;
					this.SendPropertyChanged("ORDISRTD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DISTKNAM = value;
					this.SendPropertyChanged("DISTKNAM");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDISTKN = value;
					this.SendPropertyChanged("ORDISTKN");
				}
			}
		}
		
		/// <summary>
		/// Typed SmallInt rather than decimal, so it holds whole numbers only. A fractional decimal
		/// cast to short truncates toward zero, so 12.7m becomes 12 before it reaches the setter.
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
					this.SendPropertyChanging();
					this._DSCPCTAM = value;
					this.SendPropertyChanged("DSCPCTAM");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DSCDLRAM = value;
					this.SendPropertyChanged("DSCDLRAM");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDDLRAT = value;
					this.SendPropertyChanged("ORDDLRAT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DISAVTKN = value;
					this.SendPropertyChanged("DISAVTKN");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDATKN = value;
					this.SendPropertyChanged("ORDATKN");
				}
			}
		}

		/// <summary>
		/// Char(21) NOT NULL. A 21-character value fits exactly with no padding, while 22
		/// characters fail at submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PYMTRMID", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PYMTRMID = value;
					this.SendPropertyChanged("PYMTRMID");
				}
			}
		}

		/// <summary>
		/// Char(11), as is LOCNCODE below, so 'A1' is read back as 'A1' plus 9 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PRCLEVEL", DbType = "Char(11) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PRCLEVEL = value;
					this.SendPropertyChanged("PRCLEVEL");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LOCNCODE", DbType = "Char(11) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._LOCNCODE = value;
					this.SendPropertyChanged("LOCNCODE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BCHSOURC", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._BCHSOURC = value;
					this.SendPropertyChanged("BCHSOURC");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BACHNUMB", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._BACHNUMB = value;
					this.SendPropertyChanged("BACHNUMB");
				}
			}
		}

		/// <summary>
		/// Char(15) NOT NULL. Values read back carry trailing spaces, so comparing CUSTNMBR in C#
		/// after loading needs TrimEnd, while the same comparison inside a LINQ query runs in SQL
		/// Server and ignores them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CUSTNMBR", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._CUSTNMBR = value;
					this.SendPropertyChanged("CUSTNMBR");
				}
			}
		}

		/// <summary>
		/// Char(65): a 10-character value occupies all 65 positions once stored and comes back with
		/// 55 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CUSTNAME", DbType = "Char(65) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._CUSTNAME = value;
					this.SendPropertyChanged("CUSTNAME");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CSTPONBR", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._CSTPONBR = value;
					this.SendPropertyChanged("CSTPONBR");
				}
			}
		}
		
		/// <summary>
		/// Mapped as SmallInt rather than bit, so any short is accepted, and the setter stores
		/// whatever it receives.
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
					this.SendPropertyChanging();
					this._PROSPECT = value;
					this.SendPropertyChanged("PROSPECT");
				}
			}
		}
		
		/// <summary>
		/// The only Int column besides DEX_ROW_ID. It is not database-generated, so the value
		/// assigned here is the value inserted.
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
					this.SendPropertyChanging();
					this._MSTRNUMB = value;
					this.SendPropertyChanged("MSTRNUMB");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PCKSLPNO", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PCKSLPNO = value;
					this.SendPropertyChanged("PCKSLPNO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PICTICNU", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PICTICNU = value;
					this.SendPropertyChanged("PICTICNU");
				}
			}
		}
		
		/// <summary>
		/// No setter touches any field but its own, so MRKDNAMT and ORMRKDAM change only when each
		/// is assigned, and PropertyChanged names only the one that was set.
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
					this.SendPropertyChanging();
					this._MRKDNAMT = value;
					this.SendPropertyChanged("MRKDNAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORMRKDAM = value;
					this.SendPropertyChanged("ORMRKDAM");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PRBTADCD", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PRBTADCD = value;
					this.SendPropertyChanged("PRBTADCD");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PRSTADCD", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PRSTADCD = value;
					this.SendPropertyChanged("PRSTADCD");
				}
			}
		}

		/// <summary>
		/// Char(61) NOT NULL, as are ADDRESS1 to ADDRESS3 and COUNTRY; a 61-character value fits
		/// exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CNTCPRSN", DbType = "Char(61) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._CNTCPRSN = value;
					this.SendPropertyChanged("CNTCPRSN");
				}
			}
		}

		/// <summary>
		/// Char(65), which with CUSTNAME is the widest text column in the class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ShipToName", DbType = "Char(65) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._ShipToName = value;
					this.SendPropertyChanged("ShipToName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ADDRESS1", DbType = "Char(61) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._ADDRESS1 = value;
					this.SendPropertyChanged("ADDRESS1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ADDRESS2", DbType = "Char(61) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._ADDRESS2 = value;
					this.SendPropertyChanged("ADDRESS2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ADDRESS3", DbType = "Char(61) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._ADDRESS3 = value;
					this.SendPropertyChanged("ADDRESS3");
				}
			}
		}

		/// <summary>
		/// Char(35): storing 'X' leaves 34 trailing spaces in the value read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CITY", DbType = "Char(35) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._CITY = value;
					this.SendPropertyChanged("CITY");
				}
			}
		}

		/// <summary>
		/// Char(29) NOT NULL. As with every string column, the setter passes null through and only
		/// the database refuses it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_STATE", DbType = "Char(29) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._STATE = value;
					this.SendPropertyChanged("STATE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ZIPCODE", DbType = "Char(11) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._ZIPCODE = value;
					this.SendPropertyChanged("ZIPCODE");
				}
			}
		}

		/// <summary>
		/// Char(7) NOT NULL. Only UPSZONE is narrower, so an eight-character value already fails at
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CCode", DbType = "Char(7) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._CCode = value;
					this.SendPropertyChanged("CCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_COUNTRY", DbType = "Char(61) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._COUNTRY = value;
					this.SendPropertyChanged("COUNTRY");
				}
			}
		}

		/// <summary>
		/// PHNUMBR1, PHNUMBR2, PHONE3 and FAXNUMBR are each Char(21) NOT NULL and stored exactly as
		/// assigned; the setters apply no formatting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PHNUMBR1", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PHNUMBR1 = value;
					this.SendPropertyChanged("PHNUMBR1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PHNUMBR2", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PHNUMBR2 = value;
					this.SendPropertyChanged("PHNUMBR2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PHONE3", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._PHONE3 = value;
					this.SendPropertyChanged("PHONE3");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FAXNUMBR", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._FAXNUMBR = value;
					this.SendPropertyChanged("FAXNUMBR");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._COMAPPTO = value;
					this.SendPropertyChanged("COMAPPTO");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._COMMAMNT = value;
					this.SendPropertyChanged("COMMAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._OCOMMAMT = value;
					this.SendPropertyChanged("OCOMMAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CMMSLAMT = value;
					this.SendPropertyChanged("CMMSLAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORCOSAMT = value;
					this.SendPropertyChanged("ORCOSAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._NCOMAMNT = value;
					this.SendPropertyChanged("NCOMAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORNCMAMT = value;
					this.SendPropertyChanged("ORNCMAMT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SHIPMTHD", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._SHIPMTHD = value;
					this.SendPropertyChanged("SHIPMTHD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TRDISAMT = value;
					this.SendPropertyChanged("TRDISAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORTDISAM = value;
					this.SendPropertyChanged("ORTDISAM");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TRDISPCT = value;
					this.SendPropertyChanged("TRDISPCT");
				}
			}
		}
		
		/// <summary>
		/// Stored, not computed: no getter sums anything, so SUBTOTAL stays whatever was last
		/// loaded or assigned, even after other amounts change.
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
					this.SendPropertyChanging();
					this._SUBTOTAL = value;
					this.SendPropertyChanged("SUBTOTAL");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORSUBTOT = value;
					this.SendPropertyChanged("ORSUBTOT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._REMSUBTO = value;
					this.SendPropertyChanged("REMSUBTO");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._OREMSUBT = value;
					this.SendPropertyChanged("OREMSUBT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._EXTDCOST = value;
					this.SendPropertyChanged("EXTDCOST");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._OREXTCST = value;
					this.SendPropertyChanged("OREXTCST");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._FRTAMNT = value;
					this.SendPropertyChanged("FRTAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORFRTAMT = value;
					this.SendPropertyChanged("ORFRTAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._MISCAMNT = value;
					this.SendPropertyChanged("MISCAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORMISCAMT = value;
					this.SendPropertyChanged("ORMISCAMT");
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL is mapped to byte rather than bool, so values other than 0 and 1 are
		/// representable and are stored as given.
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
					this.SendPropertyChanging();
					this._TXENGCLD = value;
					this.SendPropertyChanged("TXENGCLD");
				}
			}
		}

		/// <summary>
		/// Char(25), as are TAXEXMT2 and TXRGNNUM that follow.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TAXEXMT1", DbType = "Char(25) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._TAXEXMT1 = value;
					this.SendPropertyChanged("TAXEXMT1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TAXEXMT2", DbType = "Char(25) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._TAXEXMT2 = value;
					this.SendPropertyChanged("TAXEXMT2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TXRGNNUM", DbType = "Char(25) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._TXRGNNUM = value;
					this.SendPropertyChanged("TXRGNNUM");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TAXSCHID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._TAXSCHID = value;
					this.SendPropertyChanged("TAXSCHID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TXSCHSRC = value;
					this.SendPropertyChanged("TXSCHSRC");
				}
			}
		}
		
		/// <summary>
		/// Another TinyInt held as byte. The default 0 is valid for the column, so it need not be
		/// set before insert.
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
					this.SendPropertyChanging();
					this._BSIVCTTL = value;
					this.SendPropertyChanged("BSIVCTTL");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FRTSCHID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._FRTSCHID = value;
					this.SendPropertyChanged("FRTSCHID");
				}
			}
		}
		
		/// <summary>
		/// FRTTXAMT is not derived from any other field; the class performs no arithmetic on
		/// amounts.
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
					this.SendPropertyChanging();
					this._FRTTXAMT = value;
					this.SendPropertyChanged("FRTTXAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORFRTTAX = value;
					this.SendPropertyChanged("ORFRTTAX");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._FRGTTXBL = value;
					this.SendPropertyChanged("FRGTTXBL");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MSCSCHID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._MSCSCHID = value;
					this.SendPropertyChanged("MSCSCHID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._MSCTXAMT = value;
					this.SendPropertyChanged("MSCTXAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORMSCTAX = value;
					this.SendPropertyChanged("ORMSCTAX");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._MISCTXBL = value;
					this.SendPropertyChanged("MISCTXBL");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._BKTFRTAM = value;
					this.SendPropertyChanged("BKTFRTAM");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORBKTFRT = value;
					this.SendPropertyChanged("ORBKTFRT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._BKTMSCAM = value;
					this.SendPropertyChanged("BKTMSCAM");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORBKTMSC = value;
					this.SendPropertyChanged("ORBKTMSC");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._BCKTXAMT = value;
					this.SendPropertyChanged("BCKTXAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._OBTAXAMT = value;
					this.SendPropertyChanged("OBTAXAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TXBTXAMT = value;
					this.SendPropertyChanged("TXBTXAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._OTAXTAMT = value;
					this.SendPropertyChanged("OTAXTAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TAXAMNT = value;
					this.SendPropertyChanged("TAXAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORTAXAMT = value;
					this.SendPropertyChanged("ORTAXAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ECTRX = value;
					this.SendPropertyChanged("ECTRX");
				}
			}
		}
		
		/// <summary>
		/// DOCAMNT is a plain stored column. Nothing in this class checks it against SUBTOTAL,
		/// TAXAMNT or any other amount.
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
					this.SendPropertyChanging();
					this._DOCAMNT = value;
					this.SendPropertyChanged("DOCAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDOCAMT = value;
					this.SendPropertyChanged("ORDOCAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._PYMTRCVD = value;
					this.SendPropertyChanged("PYMTRCVD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORPMTRVD = value;
					this.SendPropertyChanged("ORPMTRVD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DEPRECVD = value;
					this.SendPropertyChanged("DEPRECVD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORDEPRVD = value;
					this.SendPropertyChanged("ORDEPRVD");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CODAMNT = value;
					this.SendPropertyChanged("CODAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORCODAMT = value;
					this.SendPropertyChanged("ORCODAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ACCTAMNT = value;
					this.SendPropertyChanged("ACCTAMNT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ORACTAMT = value;
					this.SendPropertyChanged("ORACTAMT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SALSTERR", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._SALSTERR = value;
					this.SendPropertyChanged("SALSTERR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SLPRSNID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._SLPRSNID = value;
					this.SendPropertyChanged("SLPRSNID");
				}
			}
		}

		/// <summary>
		/// Char(3), the narrowest text column in the class. A four-character value fails at submit,
		/// and 'A' reads back as 'A' plus two spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_UPSZONE", DbType = "Char(3) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._UPSZONE = value;
					this.SendPropertyChanged("UPSZONE");
				}
			}
		}
		
		/// <summary>
		/// SmallInt. The setter stores each new value outright, so an increment means the caller
		/// reads, adds and assigns. Two DataContexts doing so at once are caught only by the
		/// optimistic check on update.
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
					this.SendPropertyChanging();
					this._TIMESPRT = value;
					this.SendPropertyChanged("TIMESPRT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._PSTGSTUS = value;
					this.SendPropertyChanged("PSTGSTUS");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._VOIDSTTS = value;
					this.SendPropertyChanged("VOIDSTTS");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ALLOCABY = value;
					this.SendPropertyChanged("ALLOCABY");
				}
			}
		}
		
		/// <summary>
		/// Held as decimal to match its Decimal(19,5) column. Values come back with five fractional
		/// digits, so 7m returns as 7.00000m, which still compares equal.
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
		/// Char(15) NOT NULL. A LINQ query filtering on CURNCYID is translated to SQL, where the
		/// padded stored value and an unpadded literal compare equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CURNCYID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RATETPID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EXGTBLID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
		/// Decimal(19,7) allows 12 digits before the point and 7 after. 1.2345678 is stored
		/// exactly, while a rate of 1e12 or more fails at submit.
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
		
		/// <summary>
		/// Same Decimal(19,7) mapping as XCHGRATE; nothing in this class derives either rate from
		/// the other.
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
		
		/// <summary>
		/// TIME1 is a full DateTime NOT NULL, subject to the same 1753 lower bound and 1/300-second
		/// rounding as every other date here.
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
		/// Char(13) NOT NULL; 13 characters fit exactly, with no padding on read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TRXSORCE", DbType = "Char(13) NOT NULL", CanBeNull = false)]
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
		
		/// <summary>
		/// Binary(4) with UpdateCheck.Never: the column is left out of the WHERE clause of UPDATE
		/// and DELETE. A concurrent change to it alone raises no conflict, and an edit made here
		/// overwrites it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRE1", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPHDRE1
		{
			get
			{
				return this._SOPHDRE1;
			}
			set
			{
				// Binary defines == and != to compare contents, so assigning a new Binary with the
				// same four bytes raises no events. Null against a non-null value counts as a
				// change.
				if ((this._SOPHDRE1 != value))
				{
					this.SendPropertyChanging();
					this._SOPHDRE1 = value;
					this.SendPropertyChanged("SOPHDRE1");
				}
			}
		}
		
		/// <summary>
		/// Same Binary(4) mapping as SOPHDRE1, including its exemption from the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRE2", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._SOPHDRE2 = value;
					this.SendPropertyChanged("SOPHDRE2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPLNERR", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._SOPLNERR = value;
					this.SendPropertyChanged("SOPLNERR");
				}
			}
		}
		
		/// <summary>
		/// Binary(4) NOT NULL and exempt from the concurrency check. A Binary longer than four
		/// bytes is accepted here and fails at submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRFL", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._SOPHDRFL = value;
					this.SendPropertyChanged("SOPHDRFL");
				}
			}
		}
		
		/// <summary>
		/// Fifth of the six Binary(4) columns. Like the others it starts null, so it must be
		/// assigned before a new row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPMCERR", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPMCERR
		{
			get
			{
				return this._SOPMCERR;
			}
			set
			{
				if ((this._SOPMCERR != value))
				{
					this.SendPropertyChanging();
					this._SOPMCERR = value;
					this.SendPropertyChanged("SOPMCERR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_COMMNTID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._COMMNTID = value;
					this.SendPropertyChanged("COMMNTID");
				}
			}
		}

		/// <summary>
		/// Char(31) NOT NULL, like GPSFOINTEGRATIONID and INTEGRATIONID further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_REFRENCE", DbType = "Char(31) NOT NULL", CanBeNull = false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PTDUSRID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_USER2ENT", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._USER2ENT = value;
					this.SendPropertyChanged("USER2ENT");
				}
			}
		}
		
		/// <summary>
		/// CREATDDT and MODIFDT are ordinary client-supplied columns. Nothing here stamps them, so
		/// both keep DateTime.MinValue on a new object unless the caller sets them.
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
					this.SendPropertyChanging();
					this._CREATDDT = value;
					this.SendPropertyChanged("CREATDDT");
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
		
		/// <summary>
		/// The underscore in Tax_Date is part of both the column name and the property name, and
		/// SendPropertyChanged receives it unchanged.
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
					this.SendPropertyChanging();
					this._Tax_Date = value;
					this.SendPropertyChanged("Tax_Date");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._APLYWITH = value;
					this.SendPropertyChanged("APLYWITH");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._WITHHAMT = value;
					this.SendPropertyChanged("WITHHAMT");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SHPPGDOC = value;
					this.SendPropertyChanged("SHPPGDOC");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CORRCTN = value;
					this.SendPropertyChanged("CORRCTN");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SIMPLIFD = value;
					this.SendPropertyChanged("SIMPLIFD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CORRNXST", DbType="TinyInt NOT NULL")]
		public byte CORRNXST
		{
			get
			{
				return this._CORRNXST;
			}
			set
			{
				if ((this._CORRNXST != value))
				{
					this.SendPropertyChanging();
					this._CORRNXST = value;
					this.SendPropertyChanged("CORRNXST");
				}
			}
		}

		/// <summary>
		/// Char(21) NOT NULL, the same width as SOPNUMBE, but not part of the key and freely
		/// editable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DOCNCORR", DbType = "Char(21) NOT NULL", CanBeNull = false)]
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
					this.SendPropertyChanging();
					this._DOCNCORR = value;
					this.SendPropertyChanged("DOCNCORR");
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL. The setter neither validates nor sequences it, so the caller has to
		/// compute any next number.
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
					this.SendPropertyChanging();
					this._SEQNCORR = value;
					this.SendPropertyChanged("SEQNCORR");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SALEDATE = value;
					this.SendPropertyChanged("SALEDATE");
				}
			}
		}
		
		/// <summary>
		/// The sixth Binary(4) column, declared after the other five but mapped the same way and
		/// likewise excluded from the update check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPHDRE3", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary SOPHDRE3
		{
			get
			{
				return this._SOPHDRE3;
			}
			set
			{
				if ((this._SOPHDRE3 != value))
				{
					this.SendPropertyChanging();
					this._SOPHDRE3 = value;
					this.SendPropertyChanged("SOPHDRE3");
				}
			}
		}
		
		/// <summary>
		/// TinyInt held as byte; any value from 0 to 255 round-trips, not only 0 and 1.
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
					this.SendPropertyChanging();
					this._EXCEPTIONALDEMAND = value;
					this.SendPropertyChanged("EXCEPTIONALDEMAND");
				}
			}
		}
		
		/// <summary>
		/// A plain short. No bit masks are defined in this class, so callers combine and test bits
		/// themselves before assigning.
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
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
				}
			}
		}
		
		/// <summary>
		/// BackoutTradeDisc and OrigBackoutTradeDisc are independent Decimal(19,5) columns;
		/// assigning one leaves the other as loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackoutTradeDisc", DbType="Decimal(19,5) NOT NULL")]
		public decimal BackoutTradeDisc
		{
			get
			{
				return this._BackoutTradeDisc;
			}
			set
			{
				if ((this._BackoutTradeDisc != value))
				{
					this.SendPropertyChanging();
					this._BackoutTradeDisc = value;
					this.SendPropertyChanged("BackoutTradeDisc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrigBackoutTradeDisc", DbType="Decimal(19,5) NOT NULL")]
		public decimal OrigBackoutTradeDisc
		{
			get
			{
				return this._OrigBackoutTradeDisc;
			}
			set
			{
				if ((this._OrigBackoutTradeDisc != value))
				{
					this.SendPropertyChanging();
					this._OrigBackoutTradeDisc = value;
					this.SendPropertyChanged("OrigBackoutTradeDisc");
				}
			}
		}

		/// <summary>
		/// Char(31): a value of up to 31 characters fits, and trailing spaces are appended on read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GPSFOINTEGRATIONID", DbType = "Char(31) NOT NULL", CanBeNull = false)]
		public string GPSFOINTEGRATIONID
		{
			get
			{
				return this._GPSFOINTEGRATIONID;
			}
			set
			{
				if ((this._GPSFOINTEGRATIONID != value))
				{
					this.SendPropertyChanging();
					this._GPSFOINTEGRATIONID = value;
					this.SendPropertyChanged("GPSFOINTEGRATIONID");
				}
			}
		}
		
		/// <summary>
		/// SmallInt. The short type enforces the range -32768 to 32767 before the setter runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INTEGRATIONSOURCE", DbType="SmallInt NOT NULL")]
		public short INTEGRATIONSOURCE
		{
			get
			{
				return this._INTEGRATIONSOURCE;
			}
			set
			{
				if ((this._INTEGRATIONSOURCE != value))
				{
					this.SendPropertyChanging();
					this._INTEGRATIONSOURCE = value;
					this.SendPropertyChanged("INTEGRATIONSOURCE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_INTEGRATIONID", DbType = "Char(31) NOT NULL", CanBeNull = false)]
		public string INTEGRATIONID
		{
			get
			{
				return this._INTEGRATIONID;
			}
			set
			{
				if ((this._INTEGRATIONID != value))
				{
					this.SendPropertyChanging();
					this._INTEGRATIONID = value;
					this.SendPropertyChanged("INTEGRATIONID");
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL, stored as the raw number; this class defines no enum and no
		/// validation for it.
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
					this.SendPropertyChanging();
					this._SOPSTATUS = value;
					this.SendPropertyChanged("SOPSTATUS");
				}
			}
		}
		
		/// <summary>
		/// TinyInt mapped to byte rather than bool, so any value from 0 to 255 is kept.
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
					this.SendPropertyChanging();
					this._SHIPCOMPLETE = value;
					this.SendPropertyChanged("SHIPCOMPLETE");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DIRECTDEBIT = value;
					this.SendPropertyChanged("DIRECTDEBIT");
				}
			}
		}
		
		/// <summary>
		/// The workflow columns from here down are SmallInt NOT NULL like the others and take part
		/// in the optimistic check on update.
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
					this.SendPropertyChanging();
					this._WorkflowApprStatCreditLm = value;
					this.SendPropertyChanged("WorkflowApprStatCreditLm");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._WorkflowPriorityCreditLm = value;
					this.SendPropertyChanged("WorkflowPriorityCreditLm");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._WorkflowApprStatusQuote = value;
					this.SendPropertyChanged("WorkflowApprStatusQuote");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._WorkflowPriorityQuote = value;
					this.SendPropertyChanged("WorkflowPriorityQuote");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Workflow_Status = value;
					this.SendPropertyChanged("Workflow_Status");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ContractExchangeRateStat = value;
					this.SendPropertyChanged("ContractExchangeRateStat");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Print_Phone_NumberGB = value;
					this.SendPropertyChanged("Print_Phone_NumberGB");
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL without IsDbGenerated or AutoSync, so LINQ to SQL neither leaves it
		/// out of the INSERT nor reads it back. Whatever the field holds is sent.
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
		/// IDENTITY with IsDbGenerated: LINQ to SQL leaves the column out of the INSERT. Because of
		/// AutoSync.Always it reads the value back into _DEX_ROW_ID after every insert and update,
		/// so the new value is visible once SubmitChanges returns.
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
				// Assigning a value on a new object raises events, but the column is not sent on
				// insert, so the generated number replaces the assigned one.
				if ((this._DEX_ROW_ID != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}
		
		/// <summary>
		/// Raised before any column value changes. A DataContext that tracks this object subscribes
		/// to it to learn which objects to inspect on submit.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value changes; unlike PropertyChanging, it carries the property's
		/// name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Each setter calls this before overwriting its field. With no subscribers, as on an
		/// object created with new and not yet attached, it does nothing. A subclass can override
		/// it, but an override that skips the base call stops change tracking.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Passes one shared args instance for every property, so no allocation happens per
				// assignment. Handlers cannot learn from the args which property is about to
				// change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called last by each setter with the literal name of its own property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Allocates fresh args on each call because every call carries a different
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Static, so it is created once before the type is first used and shared by all instances
		/// and all properties; nothing ever replaces it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
