#pragma warning disable 1591

namespace QuasaVia.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The TableAttribute binds the class to dbo.UPR30100, so a DataContext can expose these rows
	/// as a Table&lt;UPR30100&gt; and turn queries against it into SQL. Being internal, the entity
	/// is only reachable from inside this assembly.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UPR30100")]
	internal class UPR30100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Created once and shared by every instance, so raising PropertyChanging allocates
		/// nothing. Its property name is empty because the changing event here only signals that
		/// some mapped value is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each backing field is named in a ColumnAttribute Storage setting, so LINQ to SQL writes
		/// it directly when materializing a row, bypassing the setter and its events. Until then a
		/// new object holds only default values: null for strings, zero for numbers,
		/// DateTime.MinValue for dates.
		/// </summary>
		private string _AUCTRLCD;
		
		private string _CHEKNMBR;
		
		private int _PYADNMBR;
		
		private byte _VOIDED;
		
		/// <summary>
		/// DateTime NOT NULL maps to the SQL datetime type, whose range starts in 1753, so the
		/// default DateTime.MinValue held by a fresh instance cannot be stored. Set this and
		/// POSTEDDT before inserting a new row.
		/// </summary>
		private System.DateTime _CHEKDATE;
		
		private System.DateTime _POSTEDDT;
		
		private string _EMPLOYID;
		
		private string _EMPLNAME;
		
		private decimal _GRWGPRN;
		
		private decimal _FDWDGPRN;
		
		private decimal _FDTXTIPS;
		
		private decimal _FICAMWPR;
		
		private decimal _FICMTPTX;
		
		private decimal _Uncollected_FICAMed_TaxP;
		
		private decimal _FCASWPR;
		
		private decimal _FICSTPTX;
		
		private decimal _Uncollected_FICASS_TaxP;
		
		private decimal _ADEICPMT;
		
		private decimal _Reported_Tips;
		
		private decimal _Charged_Tips;
		
		private decimal _ALOCTIPS;
		
		private decimal _TTLDDTNS;
		
		private decimal _TTLBNFTS;
		
		private decimal _NTWPYRN;
		
		private string _CHEKBKID;
		
		private string _DEPRTMNT;
		
		private string _SOCSCNUM;
		
		private decimal _VACTMACC;
		
		private decimal _VACTMLBL;
		
		private int _VACAVLBL;
		
		private decimal _SKTMACCR;
		
		private decimal _SKTMLBTY;
		
		private int _SIKTIMAV;
		
		private decimal _TOTLTAXS;
		
		private byte _Voided_by_Void_Checks;
		
		private decimal _FDWGPYRN;
		
		private decimal _Federal_TipsPay_Run;
		
		private decimal _FICASSWP;
		
		private decimal _FICASS_TipsPay_Run;
		
		private decimal _FICAMWGP;
		
		private decimal _FICAMed_TipsPay_Run;
		
		private decimal _Reported_Receipts;
		
		private decimal _Charged_Receipts;
		
		/// <summary>
		/// Backs a SmallInt column, whose range of -32768 to 32767 is exactly that of short, so any
		/// short value fits.
		/// </summary>
		private short _YEAR1;
		
		private byte _ISCHECK;
		
		private string _RSNCHKVD;
		
		private short _COMPPYRN;
		
		private decimal _EFICASSWH;
		
		private decimal _EFICASS_Tax_On_Tips;
		
		private decimal _EFICAMWPR;
		
		private decimal _EFICAMed_Tax_On_Tips;
		
		/// <summary>
		/// Filled by the database rather than by callers (see the DEX_ROW_ID mapping), so it stays
		/// 0 on a new instance until the row has been inserted.
		/// </summary>
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// Leaves every field at its default; a new row must get both key members and all NOT NULL
		/// string columns set before it can be inserted.
		/// </summary>
		public UPR30100()
		{
		}
		
		/// <summary>
		/// AUCTRLCD and PYADNMBR are the only members marked IsPrimaryKey, so together they form a
		/// composite key, and a row's identity in the DataContext is that pair of values. Char(13)
		/// is fixed-length, so values read back from the database are padded with trailing spaces
		/// to 13 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUCTRLCD", DbType="Char(13) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string AUCTRLCD
		{
			get
			{
				return this._AUCTRLCD;
			}
			set
			{
				// string != compares by value, ordinally, so assigning an equal string raises no
				// events and marks nothing as changed. A trimmed value differs from the padded one
				// read from the Char column: "ABC" against "ABC" padded to 13 characters is
				// unequal, so the row counts as changed even though the stored text would be the
				// same.
				if ((this._AUCTRLCD != value))
				{
					// The changing event must fire while the field still holds the old value, so
					// that a listener copying the entity's state captures the original. Moving the
					// assignment above this call would give the listener the new value instead.
					this.SendPropertyChanging();
					this._AUCTRLCD = value;
					this.SendPropertyChanged("AUCTRLCD");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column; a null left here cannot be stored, and a
		/// new instance starts with null in every string field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKNMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CHEKNMBR
		{
			get
			{
				return this._CHEKNMBR;
			}
			set
			{
				if ((this._CHEKNMBR != value))
				{
					this.SendPropertyChanging();
					this._CHEKNMBR = value;
					this.SendPropertyChanged("CHEKNMBR");
				}
			}
		}
		
		/// <summary>
		/// The second key member. It defaults to 0, so two new instances that never set it share
		/// that value and differ only by AUCTRLCD.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PYADNMBR", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int PYADNMBR
		{
			get
			{
				return this._PYADNMBR;
			}
			set
			{
				if ((this._PYADNMBR != value))
				{
					this.SendPropertyChanging();
					this._PYADNMBR = value;
					this.SendPropertyChanged("PYADNMBR");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the stored range is 0 to 255 and a negative value cannot be
		/// represented in the property at all.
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
		
		/// <summary>
		/// System.DateTime comparison uses ticks only and ignores Kind, so reassigning the same
		/// instant with a different Kind raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKDATE", DbType="DateTime NOT NULL")]
		public System.DateTime CHEKDATE
		{
			get
			{
				return this._CHEKDATE;
			}
			set
			{
				if ((this._CHEKDATE != value))
				{
					this.SendPropertyChanging();
					this._CHEKDATE = value;
					this.SendPropertyChanged("CHEKDATE");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLOYID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string EMPLOYID
		{
			get
			{
				return this._EMPLOYID;
			}
			set
			{
				if ((this._EMPLOYID != value))
				{
					this.SendPropertyChanging();
					this._EMPLOYID = value;
					this.SendPropertyChanged("EMPLOYID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLNAME", DbType="Char(41) NOT NULL", CanBeNull=false)]
		public string EMPLNAME
		{
			get
			{
				return this._EMPLNAME;
			}
			set
			{
				if ((this._EMPLNAME != value))
				{
					this.SendPropertyChanging();
					this._EMPLNAME = value;
					this.SendPropertyChanged("EMPLNAME");
				}
			}
		}
		
		/// <summary>
		/// decimal equality is numeric, so 1.5m and 1.50000m compare equal and replacing one with
		/// the other is not a change. Decimal(19,5) keeps 5 places after the point and 14 before
		/// it; the largest value the column holds is 99999999999999.99999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GRWGPRN", DbType="Decimal(19,5) NOT NULL")]
		public decimal GRWGPRN
		{
			get
			{
				return this._GRWGPRN;
			}
			set
			{
				if ((this._GRWGPRN != value))
				{
					this.SendPropertyChanging();
					this._GRWGPRN = value;
					this.SendPropertyChanged("GRWGPRN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FDWDGPRN", DbType="Decimal(19,5) NOT NULL")]
		public decimal FDWDGPRN
		{
			get
			{
				return this._FDWDGPRN;
			}
			set
			{
				if ((this._FDWDGPRN != value))
				{
					this.SendPropertyChanging();
					this._FDWDGPRN = value;
					this.SendPropertyChanged("FDWDGPRN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FDTXTIPS", DbType="Decimal(19,5) NOT NULL")]
		public decimal FDTXTIPS
		{
			get
			{
				return this._FDTXTIPS;
			}
			set
			{
				if ((this._FDTXTIPS != value))
				{
					this.SendPropertyChanging();
					this._FDTXTIPS = value;
					this.SendPropertyChanged("FDTXTIPS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICAMWPR", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICAMWPR
		{
			get
			{
				return this._FICAMWPR;
			}
			set
			{
				if ((this._FICAMWPR != value))
				{
					this.SendPropertyChanging();
					this._FICAMWPR = value;
					this.SendPropertyChanged("FICAMWPR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICMTPTX", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICMTPTX
		{
			get
			{
				return this._FICMTPTX;
			}
			set
			{
				if ((this._FICMTPTX != value))
				{
					this.SendPropertyChanging();
					this._FICMTPTX = value;
					this.SendPropertyChanged("FICMTPTX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uncollected_FICAMed_TaxP", DbType="Decimal(19,5) NOT NULL")]
		public decimal Uncollected_FICAMed_TaxP
		{
			get
			{
				return this._Uncollected_FICAMed_TaxP;
			}
			set
			{
				if ((this._Uncollected_FICAMed_TaxP != value))
				{
					this.SendPropertyChanging();
					this._Uncollected_FICAMed_TaxP = value;
					this.SendPropertyChanged("Uncollected_FICAMed_TaxP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FCASWPR", DbType="Decimal(19,5) NOT NULL")]
		public decimal FCASWPR
		{
			get
			{
				return this._FCASWPR;
			}
			set
			{
				if ((this._FCASWPR != value))
				{
					this.SendPropertyChanging();
					this._FCASWPR = value;
					this.SendPropertyChanged("FCASWPR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICSTPTX", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICSTPTX
		{
			get
			{
				return this._FICSTPTX;
			}
			set
			{
				if ((this._FICSTPTX != value))
				{
					this.SendPropertyChanging();
					this._FICSTPTX = value;
					this.SendPropertyChanged("FICSTPTX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uncollected_FICASS_TaxP", DbType="Decimal(19,5) NOT NULL")]
		public decimal Uncollected_FICASS_TaxP
		{
			get
			{
				return this._Uncollected_FICASS_TaxP;
			}
			set
			{
				if ((this._Uncollected_FICASS_TaxP != value))
				{
					this.SendPropertyChanging();
					this._Uncollected_FICASS_TaxP = value;
					this.SendPropertyChanged("Uncollected_FICASS_TaxP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADEICPMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal ADEICPMT
		{
			get
			{
				return this._ADEICPMT;
			}
			set
			{
				if ((this._ADEICPMT != value))
				{
					this.SendPropertyChanging();
					this._ADEICPMT = value;
					this.SendPropertyChanged("ADEICPMT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reported_Tips", DbType="Decimal(19,5) NOT NULL")]
		public decimal Reported_Tips
		{
			get
			{
				return this._Reported_Tips;
			}
			set
			{
				if ((this._Reported_Tips != value))
				{
					this.SendPropertyChanging();
					this._Reported_Tips = value;
					this.SendPropertyChanged("Reported_Tips");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Charged_Tips", DbType="Decimal(19,5) NOT NULL")]
		public decimal Charged_Tips
		{
			get
			{
				return this._Charged_Tips;
			}
			set
			{
				if ((this._Charged_Tips != value))
				{
					this.SendPropertyChanging();
					this._Charged_Tips = value;
					this.SendPropertyChanged("Charged_Tips");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ALOCTIPS", DbType="Decimal(19,5) NOT NULL")]
		public decimal ALOCTIPS
		{
			get
			{
				return this._ALOCTIPS;
			}
			set
			{
				if ((this._ALOCTIPS != value))
				{
					this.SendPropertyChanging();
					this._ALOCTIPS = value;
					this.SendPropertyChanged("ALOCTIPS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TTLDDTNS", DbType="Decimal(19,5) NOT NULL")]
		public decimal TTLDDTNS
		{
			get
			{
				return this._TTLDDTNS;
			}
			set
			{
				if ((this._TTLDDTNS != value))
				{
					this.SendPropertyChanging();
					this._TTLDDTNS = value;
					this.SendPropertyChanged("TTLDDTNS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TTLBNFTS", DbType="Decimal(19,5) NOT NULL")]
		public decimal TTLBNFTS
		{
			get
			{
				return this._TTLBNFTS;
			}
			set
			{
				if ((this._TTLBNFTS != value))
				{
					this.SendPropertyChanging();
					this._TTLBNFTS = value;
					this.SendPropertyChanged("TTLBNFTS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NTWPYRN", DbType="Decimal(19,5) NOT NULL")]
		public decimal NTWPYRN
		{
			get
			{
				return this._NTWPYRN;
			}
			set
			{
				if ((this._NTWPYRN != value))
				{
					this.SendPropertyChanging();
					this._NTWPYRN = value;
					this.SendPropertyChanged("NTWPYRN");
				}
			}
		}
		
		/// <summary>
		/// Char(15), like the other fixed-length string columns, pads on read. Comparing this value
		/// with another must account for trailing spaces, for example by trimming both sides.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEPRTMNT", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string DEPRTMNT
		{
			get
			{
				return this._DEPRTMNT;
			}
			set
			{
				if ((this._DEPRTMNT != value))
				{
					this.SendPropertyChanging();
					this._DEPRTMNT = value;
					this.SendPropertyChanged("DEPRTMNT");
				}
			}
		}
		
		/// <summary>
		/// Same fixed-length, NOT NULL string mapping as the other Char columns. A null, or a value
		/// longer than 15 characters, cannot be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOCSCNUM", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SOCSCNUM
		{
			get
			{
				return this._SOCSCNUM;
			}
			set
			{
				if ((this._SOCSCNUM != value))
				{
					this.SendPropertyChanging();
					this._SOCSCNUM = value;
					this.SendPropertyChanged("SOCSCNUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACTMACC", DbType="Decimal(19,5) NOT NULL")]
		public decimal VACTMACC
		{
			get
			{
				return this._VACTMACC;
			}
			set
			{
				if ((this._VACTMACC != value))
				{
					this.SendPropertyChanging();
					this._VACTMACC = value;
					this.SendPropertyChanged("VACTMACC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACTMLBL", DbType="Decimal(19,5) NOT NULL")]
		public decimal VACTMLBL
		{
			get
			{
				return this._VACTMLBL;
			}
			set
			{
				if ((this._VACTMLBL != value))
				{
					this.SendPropertyChanging();
					this._VACTMLBL = value;
					this.SendPropertyChanged("VACTMLBL");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to a non-nullable int, so a database value is never absent here, and 0
		/// cannot be told apart from a row that was never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VACAVLBL", DbType="Int NOT NULL")]
		public int VACAVLBL
		{
			get
			{
				return this._VACAVLBL;
			}
			set
			{
				if ((this._VACAVLBL != value))
				{
					this.SendPropertyChanging();
					this._VACAVLBL = value;
					this.SendPropertyChanged("VACAVLBL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SKTMACCR", DbType="Decimal(19,5) NOT NULL")]
		public decimal SKTMACCR
		{
			get
			{
				return this._SKTMACCR;
			}
			set
			{
				if ((this._SKTMACCR != value))
				{
					this.SendPropertyChanging();
					this._SKTMACCR = value;
					this.SendPropertyChanged("SKTMACCR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SKTMLBTY", DbType="Decimal(19,5) NOT NULL")]
		public decimal SKTMLBTY
		{
			get
			{
				return this._SKTMLBTY;
			}
			set
			{
				if ((this._SKTMLBTY != value))
				{
					this.SendPropertyChanging();
					this._SKTMLBTY = value;
					this.SendPropertyChanged("SKTMLBTY");
				}
			}
		}
		
		/// <summary>
		/// Same Int NOT NULL mapping as VACAVLBL; the whole Int range is allowed because nothing in
		/// the setter checks it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SIKTIMAV", DbType="Int NOT NULL")]
		public int SIKTIMAV
		{
			get
			{
				return this._SIKTIMAV;
			}
			set
			{
				if ((this._SIKTIMAV != value))
				{
					this.SendPropertyChanging();
					this._SIKTIMAV = value;
					this.SendPropertyChanged("SIKTIMAV");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TOTLTAXS", DbType="Decimal(19,5) NOT NULL")]
		public decimal TOTLTAXS
		{
			get
			{
				return this._TOTLTAXS;
			}
			set
			{
				if ((this._TOTLTAXS != value))
				{
					this.SendPropertyChanging();
					this._TOTLTAXS = value;
					this.SendPropertyChanged("TOTLTAXS");
				}
			}
		}
		
		/// <summary>
		/// Another TinyInt column. The setter accepts every byte value, so any rule limiting it to
		/// particular values has to be enforced outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Voided_by_Void_Checks", DbType="TinyInt NOT NULL")]
		public byte Voided_by_Void_Checks
		{
			get
			{
				return this._Voided_by_Void_Checks;
			}
			set
			{
				if ((this._Voided_by_Void_Checks != value))
				{
					this.SendPropertyChanging();
					this._Voided_by_Void_Checks = value;
					this.SendPropertyChanged("Voided_by_Void_Checks");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FDWGPYRN", DbType="Decimal(19,5) NOT NULL")]
		public decimal FDWGPYRN
		{
			get
			{
				return this._FDWGPYRN;
			}
			set
			{
				if ((this._FDWGPYRN != value))
				{
					this.SendPropertyChanging();
					this._FDWGPYRN = value;
					this.SendPropertyChanged("FDWGPYRN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Federal_TipsPay_Run", DbType="Decimal(19,5) NOT NULL")]
		public decimal Federal_TipsPay_Run
		{
			get
			{
				return this._Federal_TipsPay_Run;
			}
			set
			{
				if ((this._Federal_TipsPay_Run != value))
				{
					this.SendPropertyChanging();
					this._Federal_TipsPay_Run = value;
					this.SendPropertyChanged("Federal_TipsPay_Run");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICASSWP", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICASSWP
		{
			get
			{
				return this._FICASSWP;
			}
			set
			{
				if ((this._FICASSWP != value))
				{
					this.SendPropertyChanging();
					this._FICASSWP = value;
					this.SendPropertyChanged("FICASSWP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICASS_TipsPay_Run", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICASS_TipsPay_Run
		{
			get
			{
				return this._FICASS_TipsPay_Run;
			}
			set
			{
				if ((this._FICASS_TipsPay_Run != value))
				{
					this.SendPropertyChanging();
					this._FICASS_TipsPay_Run = value;
					this.SendPropertyChanged("FICASS_TipsPay_Run");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICAMWGP", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICAMWGP
		{
			get
			{
				return this._FICAMWGP;
			}
			set
			{
				if ((this._FICAMWGP != value))
				{
					this.SendPropertyChanging();
					this._FICAMWGP = value;
					this.SendPropertyChanged("FICAMWGP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FICAMed_TipsPay_Run", DbType="Decimal(19,5) NOT NULL")]
		public decimal FICAMed_TipsPay_Run
		{
			get
			{
				return this._FICAMed_TipsPay_Run;
			}
			set
			{
				if ((this._FICAMed_TipsPay_Run != value))
				{
					this.SendPropertyChanging();
					this._FICAMed_TipsPay_Run = value;
					this.SendPropertyChanged("FICAMed_TipsPay_Run");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reported_Receipts", DbType="Decimal(19,5) NOT NULL")]
		public decimal Reported_Receipts
		{
			get
			{
				return this._Reported_Receipts;
			}
			set
			{
				if ((this._Reported_Receipts != value))
				{
					this.SendPropertyChanging();
					this._Reported_Receipts = value;
					this.SendPropertyChanged("Reported_Receipts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Charged_Receipts", DbType="Decimal(19,5) NOT NULL")]
		public decimal Charged_Receipts
		{
			get
			{
				return this._Charged_Receipts;
			}
			set
			{
				if ((this._Charged_Receipts != value))
				{
					this.SendPropertyChanging();
					this._Charged_Receipts = value;
					this.SendPropertyChanged("Charged_Receipts");
				}
			}
		}
		
		/// <summary>
		/// SmallInt mapped to short, like COMPPYRN; the setter accepts any short and raises the
		/// events only when the value differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YEAR1", DbType="SmallInt NOT NULL")]
		public short YEAR1
		{
			get
			{
				return this._YEAR1;
			}
			set
			{
				if ((this._YEAR1 != value))
				{
					this.SendPropertyChanging();
					this._YEAR1 = value;
					this.SendPropertyChanged("YEAR1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISCHECK", DbType="TinyInt NOT NULL")]
		public byte ISCHECK
		{
			get
			{
				return this._ISCHECK;
			}
			set
			{
				if ((this._ISCHECK != value))
				{
					this.SendPropertyChanging();
					this._ISCHECK = value;
					this.SendPropertyChanged("ISCHECK");
				}
			}
		}
		
		/// <summary>
		/// At 31 characters this is the widest fixed-length column after EMPLNAME's 41; shorter
		/// values come back space-padded to 31.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RSNCHKVD", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string RSNCHKVD
		{
			get
			{
				return this._RSNCHKVD;
			}
			set
			{
				if ((this._RSNCHKVD != value))
				{
					this.SendPropertyChanging();
					this._RSNCHKVD = value;
					this.SendPropertyChanged("RSNCHKVD");
				}
			}
		}
		
		/// <summary>
		/// The second SmallInt column. The equality guard compares two shorts, so assigning the
		/// value it already holds raises no events and marks nothing as changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMPPYRN", DbType="SmallInt NOT NULL")]
		public short COMPPYRN
		{
			get
			{
				return this._COMPPYRN;
			}
			set
			{
				if ((this._COMPPYRN != value))
				{
					this.SendPropertyChanging();
					this._COMPPYRN = value;
					this.SendPropertyChanged("COMPPYRN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EFICASSWH", DbType="Decimal(19,5) NOT NULL")]
		public decimal EFICASSWH
		{
			get
			{
				return this._EFICASSWH;
			}
			set
			{
				if ((this._EFICASSWH != value))
				{
					this.SendPropertyChanging();
					this._EFICASSWH = value;
					this.SendPropertyChanged("EFICASSWH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EFICASS_Tax_On_Tips", DbType="Decimal(19,5) NOT NULL")]
		public decimal EFICASS_Tax_On_Tips
		{
			get
			{
				return this._EFICASS_Tax_On_Tips;
			}
			set
			{
				if ((this._EFICASS_Tax_On_Tips != value))
				{
					this.SendPropertyChanging();
					this._EFICASS_Tax_On_Tips = value;
					this.SendPropertyChanged("EFICASS_Tax_On_Tips");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EFICAMWPR", DbType="Decimal(19,5) NOT NULL")]
		public decimal EFICAMWPR
		{
			get
			{
				return this._EFICAMWPR;
			}
			set
			{
				if ((this._EFICAMWPR != value))
				{
					this.SendPropertyChanging();
					this._EFICAMWPR = value;
					this.SendPropertyChanged("EFICAMWPR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EFICAMed_Tax_On_Tips", DbType="Decimal(19,5) NOT NULL")]
		public decimal EFICAMed_Tax_On_Tips
		{
			get
			{
				return this._EFICAMed_Tax_On_Tips;
			}
			set
			{
				if ((this._EFICAMed_Tax_On_Tips != value))
				{
					this.SendPropertyChanging();
					this._EFICAMed_Tax_On_Tips = value;
					this.SendPropertyChanged("EFICAMed_Tax_On_Tips");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated means LINQ to SQL leaves this column out of INSERT statements and lets the
		/// IDENTITY produce it. AutoSync.Always makes it read the column back after every insert
		/// and update, so the property then holds the database's value.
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
				// The setter still raises both events like the others, but the column is never
				// written to the database, so a value assigned here is replaced by the next value
				// read back.
				if ((this._DEX_ROW_ID != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}
		
		/// <summary>
		/// A DataContext subscribes to this to learn when to copy an entity's original state;
		/// without it, changes would have to be found some other way at submit.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Each notification names the property just assigned, so subscribers such as UI bindings
		/// can react to that one member.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before its assignment and only when the value differs. It is
		/// virtual, so a derived class can add its own steps, but an override must still raise the
		/// event for change tracking to keep working.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Passes the shared empty-name arguments rather than the property name, so a
				// handler can't tell which column is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the assignment with the property's own name as a literal string, so
		/// renaming a property without updating that string would report the old name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this allocates new arguments on every call, because
				// each one carries a different property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
