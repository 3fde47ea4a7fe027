/*
 * Maps one row of the dbo.UPR00600 table to an object that LINQ to SQL can query, insert, update
 * and delete. Each column has a private field and a property. The setter does nothing when the new
 * value equals the old one. Otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name. A DataContext that tracks the object listens to these
 * events to learn which rows changed, so SubmitChanges updates just those. Rows are keyed by
 * EMPLOYID plus BENEFIT, and the database fills in DEX_ROW_ID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace QuasaVia.DAL
{
	/// <summary>
	/// No column sets UpdateCheck or IsVersion, so LINQ to SQL applies UpdateCheck.Always. An
	/// update or delete puts the original value of each checked column in its WHERE clause. If
	/// another writer changed the row after it was read, SubmitChanges reports a change conflict
	/// instead of overwriting it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UPR00600")]
	internal class UPR00600 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every row and every property, so raising PropertyChanging
		/// allocates nothing. Its empty name tells listeners only that some property of the sender
		/// is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// String fields start as null in a new instance. The mapped columns are NOT NULL, so
		/// EMPLOYID, BENEFIT and the four label columns must be assigned before the object is
		/// inserted.
		/// </summary>
		private string _EMPLOYID;
		
		private string _BENEFIT;
		
		private byte _INACTIVE;
		
		private System.DateTime _BNFBEGDT;
		
		private System.DateTime _BNFENDDT;
		
		private byte _VARBENFT;
		
		private short _BNFTFREQ;
		
		private byte _TAXABLE;
		
		private byte _SBJTFDTX;
		
		private byte _SBJTSSEC;
		
		private byte _SBJTMCAR;
		
		private byte _SBJTSTTX;
		
		private byte _SBJTLTAX;
		
		private byte _SBJTFUTA;
		
		private byte _SBJTSUTA;
		
		private short _FFEDTXRT;
		
		private short _FLSTTXRT;
		
		private short _BORCDTYP;
		
		private short _BSDORCDS;
		
		private short _BNFTMTHD;
		
		private short _BNFFRMLA;
		
		private decimal _BNFPRCNT_1;
		
		private decimal _BNFPRCNT_2;
		
		private decimal _BNFPRCNT_3;
		
		private decimal _BNFPRCNT_4;
		
		private decimal _BNFPRCNT_5;
		
		private decimal _BNFITAMT_1;
		
		private decimal _BNFITAMT_2;
		
		private decimal _BNFITAMT_3;
		
		private decimal _BNFITAMT_4;
		
		private decimal _BNFITAMT_5;
		
		private decimal _BNFTRMAX_1;
		
		private decimal _BNFTRMAX_2;
		
		private decimal _BNFTRMAX_3;
		
		private decimal _BNFTRMAX_4;
		
		private decimal _BNFTRMAX_5;
		
		private int _BNTRMXUN_1;
		
		private int _BNTRMXUN_2;
		
		private int _BNTRMXUN_3;
		
		private int _BNTRMXUN_4;
		
		private int _BNTRMXUN_5;
		
		private decimal _BNPAYPMX;
		
		private decimal _BNFYRMAX;
		
		private decimal _BNFLFMAX;
		
		private short _W2BXNMBR;
		
		private string _W2BXLABL;
		
		private decimal _NOTEINDX;
		
		private decimal _LTDBNFIT;
		
		private byte _DATAENTDFLT;
		
		private decimal _EMPLRMAXMAT;
		
		private short _W2BXNMBR2;
		
		private string _W2BXLABL2;
		
		private short _W2BXNMBR3;
		
		private string _W2BXLABL3;
		
		private short _W2BXNMBR4;
		
		private string _W2BXLABL4;
		
		private decimal _Benefit_Fiscal_Max;
		
		/// <summary>
		/// Zero until the object is inserted; the database then assigns it and LINQ to SQL writes
		/// the new value into this field.
		/// </summary>
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// Leaves every field at its default, with no event raised: null strings, zero numbers and
		/// DateTime.MinValue dates. The caller fills the columns through the properties before
		/// inserting the object.
		/// </summary>
		public UPR00600()
		{
		}
		
		/// <summary>
		/// First half of the composite key. Storage names the backing field, so when LINQ to SQL
		/// materializes a row it writes _EMPLOYID directly and no change events fire during
		/// loading. Only later assignments through the setter are tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLOYID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EMPLOYID
		{
			get
			{
				return this._EMPLOYID;
			}
			set
			{
				// The != on strings compares contents, not references. A Char(15) column comes
				// back padded with trailing spaces, so a loaded "E1" followed by 13 spaces differs
				// from "E1". Assigning the unpadded form therefore counts as a change and raises
				// both events.
				if ((this._EMPLOYID != value))
				{
					// Must run before the field is overwritten. A tracking DataContext uses this
					// event to copy the object's original values on the first change, and that
					// copy feeds the WHERE clause and the changed-column list at submit time.
					// Assigning first would lose the original.
					this.SendPropertyChanging();
					this._EMPLOYID = value;
					// The string must match the property name exactly, because listeners find the
					// property by this name. After a rename it has to be changed by hand.
					this.SendPropertyChanged("EMPLOYID");
				}
			}
		}
		
		/// <summary>
		/// Second half of the key: a row is identified by EMPLOYID and BENEFIT together, so the
		/// same EMPLOYID may occur in many rows as long as each has a different BENEFIT. Char(7)
		/// holds at most seven characters. A longer value passes the setter and is rejected by SQL
		/// Server only at submit time as truncated data.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BENEFIT", DbType="Char(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string BENEFIT
		{
			get
			{
				return this._BENEFIT;
			}
			set
			{
				if ((this._BENEFIT != value))
				{
					this.SendPropertyChanging();
					this._BENEFIT = value;
					this.SendPropertyChanged("BENEFIT");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, range 0 to 255, not to bool. Code reading this and the other byte
		/// columns compares against numbers, and any byte value, not only 0 and 1, can be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INACTIVE", DbType="TinyInt NOT NULL")]
		public byte INACTIVE
		{
			get
			{
				return this._INACTIVE;
			}
			set
			{
				if ((this._INACTIVE != value))
				{
					this.SendPropertyChanging();
					this._INACTIVE = value;
					this.SendPropertyChanged("INACTIVE");
				}
			}
		}
		
		/// <summary>
		/// Both date columns are NOT NULL DateTime, so they cannot hold an absent date. The CLR
		/// default DateTime.MinValue lies below the smallest value a SQL Server datetime column
		/// accepts and makes the insert fail, so a real value is required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFBEGDT", DbType="DateTime NOT NULL")]
		public System.DateTime BNFBEGDT
		{
			get
			{
				return this._BNFBEGDT;
			}
			set
			{
				// DateTime equality compares ticks only and ignores Kind. Assigning a value with
				// the same ticks but a different Kind raises no events, and nothing is saved.
				if ((this._BNFBEGDT != value))
				{
					this.SendPropertyChanging();
					this._BNFBEGDT = value;
					this.SendPropertyChanged("BNFBEGDT");
				}
			}
		}
		
		/// <summary>
		/// Nothing here relates this value to BNFBEGDT; an end earlier than the begin is stored as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFENDDT", DbType="DateTime NOT NULL")]
		public System.DateTime BNFENDDT
		{
			get
			{
				return this._BNFENDDT;
			}
			set
			{
				if ((this._BNFENDDT != value))
				{
					this.SendPropertyChanging();
					this._BNFENDDT = value;
					this.SendPropertyChanged("BNFENDDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VARBENFT", DbType="TinyInt NOT NULL")]
		public byte VARBENFT
		{
			get
			{
				return this._VARBENFT;
			}
			set
			{
				if ((this._VARBENFT != value))
				{
					this.SendPropertyChanging();
					this._VARBENFT = value;
					this.SendPropertyChanged("VARBENFT");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, range -32768 to 32767. An int assigned here needs a cast, and in
		/// an unchecked context (short)40000 wraps to -25536 before the setter sees it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTFREQ", DbType="SmallInt NOT NULL")]
		public short BNFTFREQ
		{
			get
			{
				return this._BNFTFREQ;
			}
			set
			{
				if ((this._BNFTFREQ != value))
				{
					this.SendPropertyChanging();
					this._BNFTFREQ = value;
					this.SendPropertyChanged("BNFTFREQ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXABLE", DbType="TinyInt NOT NULL")]
		public byte TAXABLE
		{
			get
			{
				return this._TAXABLE;
			}
			set
			{
				if ((this._TAXABLE != value))
				{
					this.SendPropertyChanging();
					this._TAXABLE = value;
					this.SendPropertyChanged("TAXABLE");
				}
			}
		}
		
		/// <summary>
		/// This and the six properties after it, through SBJTSUTA, are TinyInt columns with the
		/// same set-if-different pattern. Each is independent, and the class enforces no
		/// combination among them or with TAXABLE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTFDTX", DbType="TinyInt NOT NULL")]
		public byte SBJTFDTX
		{
			get
			{
				return this._SBJTFDTX;
			}
			set
			{
				if ((this._SBJTFDTX != value))
				{
					this.SendPropertyChanging();
					this._SBJTFDTX = value;
					this.SendPropertyChanged("SBJTFDTX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTSSEC", DbType="TinyInt NOT NULL")]
		public byte SBJTSSEC
		{
			get
			{
				return this._SBJTSSEC;
			}
			set
			{
				if ((this._SBJTSSEC != value))
				{
					this.SendPropertyChanging();
					this._SBJTSSEC = value;
					this.SendPropertyChanged("SBJTSSEC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTMCAR", DbType="TinyInt NOT NULL")]
		public byte SBJTMCAR
		{
			get
			{
				return this._SBJTMCAR;
			}
			set
			{
				if ((this._SBJTMCAR != value))
				{
					this.SendPropertyChanging();
					this._SBJTMCAR = value;
					this.SendPropertyChanged("SBJTMCAR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTSTTX", DbType="TinyInt NOT NULL")]
		public byte SBJTSTTX
		{
			get
			{
				return this._SBJTSTTX;
			}
			set
			{
				if ((this._SBJTSTTX != value))
				{
					this.SendPropertyChanging();
					this._SBJTSTTX = value;
					this.SendPropertyChanged("SBJTSTTX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTLTAX", DbType="TinyInt NOT NULL")]
		public byte SBJTLTAX
		{
			get
			{
				return this._SBJTLTAX;
			}
			set
			{
				if ((this._SBJTLTAX != value))
				{
					this.SendPropertyChanging();
					this._SBJTLTAX = value;
					this.SendPropertyChanged("SBJTLTAX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTFUTA", DbType="TinyInt NOT NULL")]
		public byte SBJTFUTA
		{
			get
			{
				return this._SBJTFUTA;
			}
			set
			{
				if ((this._SBJTFUTA != value))
				{
					this.SendPropertyChanging();
					this._SBJTFUTA = value;
					this.SendPropertyChanged("SBJTFUTA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SBJTSUTA", DbType="TinyInt NOT NULL")]
		public byte SBJTSUTA
		{
			get
			{
				return this._SBJTSUTA;
			}
			set
			{
				if ((this._SBJTSUTA != value))
				{
					this.SendPropertyChanging();
					this._SBJTSUTA = value;
					this.SendPropertyChanged("SBJTSUTA");
				}
			}
		}
		
		/// <summary>
		/// This and the five properties after it, through BNFFRMLA, are SmallInt columns held as
		/// short. Their codes are stored exactly as assigned, with no range check beyond the type's
		/// own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FFEDTXRT", DbType="SmallInt NOT NULL")]
		public short FFEDTXRT
		{
			get
			{
				return this._FFEDTXRT;
			}
			set
			{
				if ((this._FFEDTXRT != value))
				{
					this.SendPropertyChanging();
					this._FFEDTXRT = value;
					this.SendPropertyChanged("FFEDTXRT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FLSTTXRT", DbType="SmallInt NOT NULL")]
		public short FLSTTXRT
		{
			get
			{
				return this._FLSTTXRT;
			}
			set
			{
				if ((this._FLSTTXRT != value))
				{
					this.SendPropertyChanging();
					this._FLSTTXRT = value;
					this.SendPropertyChanged("FLSTTXRT");
				}
			}
		}
		
		/// <summary>
		/// A SmallInt column of the same name and type is part of the key in UPR00601. No
		/// association links the two classes, so any match must be made in a query join.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BORCDTYP", DbType="SmallInt NOT NULL")]
		public short BORCDTYP
		{
			get
			{
				return this._BORCDTYP;
			}
			set
			{
				if ((this._BORCDTYP != value))
				{
					this.SendPropertyChanging();
					this._BORCDTYP = value;
					this.SendPropertyChanged("BORCDTYP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BSDORCDS", DbType="SmallInt NOT NULL")]
		public short BSDORCDS
		{
			get
			{
				return this._BSDORCDS;
			}
			set
			{
				if ((this._BSDORCDS != value))
				{
					this.SendPropertyChanging();
					this._BSDORCDS = value;
					this.SendPropertyChanged("BSDORCDS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTMTHD", DbType="SmallInt NOT NULL")]
		public short BNFTMTHD
		{
			get
			{
				return this._BNFTMTHD;
			}
			set
			{
				if ((this._BNFTMTHD != value))
				{
					this.SendPropertyChanging();
					this._BNFTMTHD = value;
					this.SendPropertyChanged("BNFTMTHD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFFRMLA", DbType="SmallInt NOT NULL")]
		public short BNFFRMLA
		{
			get
			{
				return this._BNFFRMLA;
			}
			set
			{
				if ((this._BNFFRMLA != value))
				{
					this.SendPropertyChanging();
					this._BNFFRMLA = value;
					this.SendPropertyChanged("BNFFRMLA");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) allows 19 digits, 5 of them after the point, so up to 14 before it. This
		/// column and the four numbered after it are separate fields; nothing treats _1 to _5 as an
		/// array or checks their order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFPRCNT_1", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFPRCNT_1
		{
			get
			{
				return this._BNFPRCNT_1;
			}
			set
			{
				// Decimal != compares numeric value and ignores scale, so replacing 0.5m with
				// 0.50m raises no events and the field keeps its original scale.
				if ((this._BNFPRCNT_1 != value))
				{
					this.SendPropertyChanging();
					this._BNFPRCNT_1 = value;
					this.SendPropertyChanged("BNFPRCNT_1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFPRCNT_2", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFPRCNT_2
		{
			get
			{
				return this._BNFPRCNT_2;
			}
			set
			{
				if ((this._BNFPRCNT_2 != value))
				{
					this.SendPropertyChanging();
					this._BNFPRCNT_2 = value;
					this.SendPropertyChanged("BNFPRCNT_2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFPRCNT_3", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFPRCNT_3
		{
			get
			{
				return this._BNFPRCNT_3;
			}
			set
			{
				if ((this._BNFPRCNT_3 != value))
				{
					this.SendPropertyChanging();
					this._BNFPRCNT_3 = value;
					this.SendPropertyChanged("BNFPRCNT_3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFPRCNT_4", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFPRCNT_4
		{
			get
			{
				return this._BNFPRCNT_4;
			}
			set
			{
				if ((this._BNFPRCNT_4 != value))
				{
					this.SendPropertyChanging();
					this._BNFPRCNT_4 = value;
					this.SendPropertyChanged("BNFPRCNT_4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFPRCNT_5", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFPRCNT_5
		{
			get
			{
				return this._BNFPRCNT_5;
			}
			set
			{
				if ((this._BNFPRCNT_5 != value))
				{
					this.SendPropertyChanging();
					this._BNFPRCNT_5 = value;
					this.SendPropertyChanged("BNFPRCNT_5");
				}
			}
		}
		
		/// <summary>
		/// The five BNFITAMT columns follow the same Decimal(19,5) layout. A value with more than
		/// five decimals, such as 1.123456m, cannot be stored exactly, and the database keeps only
		/// five of them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFITAMT_1", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFITAMT_1
		{
			get
			{
				return this._BNFITAMT_1;
			}
			set
			{
				if ((this._BNFITAMT_1 != value))
				{
					this.SendPropertyChanging();
					this._BNFITAMT_1 = value;
					this.SendPropertyChanged("BNFITAMT_1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFITAMT_2", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFITAMT_2
		{
			get
			{
				return this._BNFITAMT_2;
			}
			set
			{
				if ((this._BNFITAMT_2 != value))
				{
					this.SendPropertyChanging();
					this._BNFITAMT_2 = value;
					this.SendPropertyChanged("BNFITAMT_2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFITAMT_3", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFITAMT_3
		{
			get
			{
				return this._BNFITAMT_3;
			}
			set
			{
				if ((this._BNFITAMT_3 != value))
				{
					this.SendPropertyChanging();
					this._BNFITAMT_3 = value;
					this.SendPropertyChanged("BNFITAMT_3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFITAMT_4", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFITAMT_4
		{
			get
			{
				return this._BNFITAMT_4;
			}
			set
			{
				if ((this._BNFITAMT_4 != value))
				{
					this.SendPropertyChanging();
					this._BNFITAMT_4 = value;
					this.SendPropertyChanged("BNFITAMT_4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFITAMT_5", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFITAMT_5
		{
			get
			{
				return this._BNFITAMT_5;
			}
			set
			{
				if ((this._BNFITAMT_5 != value))
				{
					this.SendPropertyChanging();
					this._BNFITAMT_5 = value;
					this.SendPropertyChanged("BNFITAMT_5");
				}
			}
		}
		
		/// <summary>
		/// Five more Decimal(19,5) columns, BNFTRMAX_1 to BNFTRMAX_5, each set and tracked on its
		/// own like the groups above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTRMAX_1", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFTRMAX_1
		{
			get
			{
				return this._BNFTRMAX_1;
			}
			set
			{
				if ((this._BNFTRMAX_1 != value))
				{
					this.SendPropertyChanging();
					this._BNFTRMAX_1 = value;
					this.SendPropertyChanged("BNFTRMAX_1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTRMAX_2", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFTRMAX_2
		{
			get
			{
				return this._BNFTRMAX_2;
			}
			set
			{
				if ((this._BNFTRMAX_2 != value))
				{
					this.SendPropertyChanging();
					this._BNFTRMAX_2 = value;
					this.SendPropertyChanged("BNFTRMAX_2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTRMAX_3", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFTRMAX_3
		{
			get
			{
				return this._BNFTRMAX_3;
			}
			set
			{
				if ((this._BNFTRMAX_3 != value))
				{
					this.SendPropertyChanging();
					this._BNFTRMAX_3 = value;
					this.SendPropertyChanged("BNFTRMAX_3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTRMAX_4", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFTRMAX_4
		{
			get
			{
				return this._BNFTRMAX_4;
			}
			set
			{
				if ((this._BNFTRMAX_4 != value))
				{
					this.SendPropertyChanging();
					this._BNFTRMAX_4 = value;
					this.SendPropertyChanged("BNFTRMAX_4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFTRMAX_5", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFTRMAX_5
		{
			get
			{
				return this._BNFTRMAX_5;
			}
			set
			{
				if ((this._BNFTRMAX_5 != value))
				{
					this.SendPropertyChanging();
					this._BNFTRMAX_5 = value;
					this.SendPropertyChanged("BNFTRMAX_5");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to int. These five BNTRMXUN columns hold 0 in a new instance and are
		/// written as 0 unless assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNTRMXUN_1", DbType="Int NOT NULL")]
		public int BNTRMXUN_1
		{
			get
			{
				return this._BNTRMXUN_1;
			}
			set
			{
				if ((this._BNTRMXUN_1 != value))
				{
					this.SendPropertyChanging();
					this._BNTRMXUN_1 = value;
					this.SendPropertyChanged("BNTRMXUN_1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNTRMXUN_2", DbType="Int NOT NULL")]
		public int BNTRMXUN_2
		{
			get
			{
				return this._BNTRMXUN_2;
			}
			set
			{
				if ((this._BNTRMXUN_2 != value))
				{
					this.SendPropertyChanging();
					this._BNTRMXUN_2 = value;
					this.SendPropertyChanged("BNTRMXUN_2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNTRMXUN_3", DbType="Int NOT NULL")]
		public int BNTRMXUN_3
		{
			get
			{
				return this._BNTRMXUN_3;
			}
			set
			{
				if ((this._BNTRMXUN_3 != value))
				{
					this.SendPropertyChanging();
					this._BNTRMXUN_3 = value;
					this.SendPropertyChanged("BNTRMXUN_3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNTRMXUN_4", DbType="Int NOT NULL")]
		public int BNTRMXUN_4
		{
			get
			{
				return this._BNTRMXUN_4;
			}
			set
			{
				if ((this._BNTRMXUN_4 != value))
				{
					this.SendPropertyChanging();
					this._BNTRMXUN_4 = value;
					this.SendPropertyChanged("BNTRMXUN_4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNTRMXUN_5", DbType="Int NOT NULL")]
		public int BNTRMXUN_5
		{
			get
			{
				return this._BNTRMXUN_5;
			}
			set
			{
				if ((this._BNTRMXUN_5 != value))
				{
					this.SendPropertyChanging();
					this._BNTRMXUN_5 = value;
					this.SendPropertyChanged("BNTRMXUN_5");
				}
			}
		}
		
		/// <summary>
		/// BNPAYPMX, BNFYRMAX and BNFLFMAX are single Decimal(19,5) columns; the class does not
		/// compare them with one another or with the numbered groups.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNPAYPMX", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNPAYPMX
		{
			get
			{
				return this._BNPAYPMX;
			}
			set
			{
				if ((this._BNPAYPMX != value))
				{
					this.SendPropertyChanging();
					this._BNPAYPMX = value;
					this.SendPropertyChanged("BNPAYPMX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFYRMAX", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFYRMAX
		{
			get
			{
				return this._BNFYRMAX;
			}
			set
			{
				if ((this._BNFYRMAX != value))
				{
					this.SendPropertyChanging();
					this._BNFYRMAX = value;
					this.SendPropertyChanged("BNFYRMAX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNFLFMAX", DbType="Decimal(19,5) NOT NULL")]
		public decimal BNFLFMAX
		{
			get
			{
				return this._BNFLFMAX;
			}
			set
			{
				if ((this._BNFLFMAX != value))
				{
					this.SendPropertyChanging();
					this._BNFLFMAX = value;
					this.SendPropertyChanged("BNFLFMAX");
				}
			}
		}
		
		/// <summary>
		/// First of four number-and-label pairs: W2BXNMBR with W2BXLABL, then the pairs with
		/// suffixes 2, 3 and 4. The two halves of a pair are independent properties, so updating
		/// one never changes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXNMBR", DbType="SmallInt NOT NULL")]
		public short W2BXNMBR
		{
			get
			{
				return this._W2BXNMBR;
			}
			set
			{
				if ((this._W2BXNMBR != value))
				{
					this.SendPropertyChanging();
					this._W2BXNMBR = value;
					this.SendPropertyChanged("W2BXNMBR");
				}
			}
		}
		
		/// <summary>
		/// Like the other Char columns, a value read back is padded to seven characters, so
		/// comparing it with an unpadded string in code finds them unequal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXLABL", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string W2BXLABL
		{
			get
			{
				return this._W2BXLABL;
			}
			set
			{
				if ((this._W2BXLABL != value))
				{
					this.SendPropertyChanging();
					this._W2BXLABL = value;
					this.SendPropertyChanged("W2BXLABL");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LTDBNFIT", DbType="Decimal(19,5) NOT NULL")]
		public decimal LTDBNFIT
		{
			get
			{
				return this._LTDBNFIT;
			}
			set
			{
				if ((this._LTDBNFIT != value))
				{
					this.SendPropertyChanging();
					this._LTDBNFIT = value;
					this.SendPropertyChanged("LTDBNFIT");
				}
			}
		}
		
		/// <summary>
		/// A TinyInt column stored as byte, with the same 0 to 255 range as INACTIVE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATAENTDFLT", DbType="TinyInt NOT NULL")]
		public byte DATAENTDFLT
		{
			get
			{
				return this._DATAENTDFLT;
			}
			set
			{
				if ((this._DATAENTDFLT != value))
				{
					this.SendPropertyChanging();
					this._DATAENTDFLT = value;
					this.SendPropertyChanged("DATAENTDFLT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLRMAXMAT", DbType="Decimal(19,5) NOT NULL")]
		public decimal EMPLRMAXMAT
		{
			get
			{
				return this._EMPLRMAXMAT;
			}
			set
			{
				if ((this._EMPLRMAXMAT != value))
				{
					this.SendPropertyChanging();
					this._EMPLRMAXMAT = value;
					this.SendPropertyChanged("EMPLRMAXMAT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXNMBR2", DbType="SmallInt NOT NULL")]
		public short W2BXNMBR2
		{
			get
			{
				return this._W2BXNMBR2;
			}
			set
			{
				if ((this._W2BXNMBR2 != value))
				{
					this.SendPropertyChanging();
					this._W2BXNMBR2 = value;
					this.SendPropertyChanged("W2BXNMBR2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXLABL2", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string W2BXLABL2
		{
			get
			{
				return this._W2BXLABL2;
			}
			set
			{
				if ((this._W2BXLABL2 != value))
				{
					this.SendPropertyChanging();
					this._W2BXLABL2 = value;
					this.SendPropertyChanged("W2BXLABL2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXNMBR3", DbType="SmallInt NOT NULL")]
		public short W2BXNMBR3
		{
			get
			{
				return this._W2BXNMBR3;
			}
			set
			{
				if ((this._W2BXNMBR3 != value))
				{
					this.SendPropertyChanging();
					this._W2BXNMBR3 = value;
					this.SendPropertyChanged("W2BXNMBR3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXLABL3", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string W2BXLABL3
		{
			get
			{
				return this._W2BXLABL3;
			}
			set
			{
				if ((this._W2BXLABL3 != value))
				{
					this.SendPropertyChanging();
					this._W2BXLABL3 = value;
					this.SendPropertyChanged("W2BXLABL3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXNMBR4", DbType="SmallInt NOT NULL")]
		public short W2BXNMBR4
		{
			get
			{
				return this._W2BXNMBR4;
			}
			set
			{
				if ((this._W2BXNMBR4 != value))
				{
					this.SendPropertyChanging();
					this._W2BXNMBR4 = value;
					this.SendPropertyChanged("W2BXNMBR4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_W2BXLABL4", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string W2BXLABL4
		{
			get
			{
				return this._W2BXLABL4;
			}
			set
			{
				if ((this._W2BXLABL4 != value))
				{
					this.SendPropertyChanging();
					this._W2BXLABL4 = value;
					this.SendPropertyChanged("W2BXLABL4");
				}
			}
		}
		
		/// <summary>
		/// The only column whose name mixes case. The Storage field and the string passed to
		/// SendPropertyChanged must keep this exact spelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Benefit_Fiscal_Max", DbType="Decimal(19,5) NOT NULL")]
		public decimal Benefit_Fiscal_Max
		{
			get
			{
				return this._Benefit_Fiscal_Max;
			}
			set
			{
				if ((this._Benefit_Fiscal_Max != value))
				{
					this.SendPropertyChanging();
					this._Benefit_Fiscal_Max = value;
					this.SendPropertyChanged("Benefit_Fiscal_Max");
				}
			}
		}
		
		/// <summary>
		/// An identity column. IsDbGenerated keeps it out of the INSERT so the database assigns it,
		/// and AutoSync.Always makes LINQ to SQL read it back into _DEX_ROW_ID after every insert
		/// and update. It is not part of the key, so rows are still found by EMPLOYID and BENEFIT.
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
				// The setter stays public and raises events. A value assigned before insert is not
				// sent, and the database's number replaces it once the insert runs.
				if ((this._DEX_ROW_ID != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}
		
		/// <summary>
		/// Raised before each real change, always with the shared empty-name arguments; a tracking
		/// DataContext subscribes here.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each real change with the changed property's name; setters skip both events
		/// when the value is unchanged.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before it writes its field; if no handler is attached it does
		/// nothing. It is virtual and protected, so a derived class can change or extend the
		/// notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter after it writes its field, with the property name as a literal
		/// string.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this one creates a new arguments object per call,
				// because each carries a different name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
