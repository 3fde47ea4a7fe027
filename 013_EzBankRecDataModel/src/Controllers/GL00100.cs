/*
 * Maps each row of the SQL Server table dbo.GL00100 to one GL00100 object through LINQ to SQL
 * attributes. Each column has a private field holding its value and a public property exposing it.
 * Every setter follows the same sequence: it skips when the new value equals the stored one,
 * raises PropertyChanging, stores the value, then raises PropertyChanged with the property's name.
 * A LINQ to SQL DataContext that loads or attaches these objects listens to those two events to
 * record which rows need updating. ACTINDX is the mapped key, and the database fills DEX_ROW_ID.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Common;
using System.ComponentModel;

namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// LINQ to SQL builds its SELECT, INSERT, UPDATE and DELETE statements against the table named
	/// here. Each column attribute without a Name takes its column name from the property name, so
	/// renaming a property renames the column it maps to.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GL00100")]
	public class GL00100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// setters allocate nothing for this event. Listeners learn only that this object is about
		/// to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The Storage setting on each column names its private field, and LINQ to SQL reads and
		/// writes that field directly when loading rows. Loading therefore bypasses the setters and
		/// raises no change events.
		/// </summary>
		private int _ACTINDX;
		
		private string _ACTNUMBR_1;
		
		private string _ACTNUMBR_2;
		
		private string _ACTNUMBR_3;
		
		private string _ACTNUMBR_4;
		
		private string _ACTNUMBR_5;
		
		private string _ACTALIAS;
		
		private string _MNACSGMT;
		
		private short _ACCTTYPE;
		
		private string _ACTDESCR;
		
		private short _PSTNGTYP;
		
		private short _ACCATNUM;
		
		private byte _ACTIVE;
		
		private short _TPCLBLNC;
		
		private short _DECPLACS;
		
		private short _FXDORVAR;
		
		private short _BALFRCLC;
		
		/// <summary>
		/// Binary wraps a byte array and starts null here, while the column holds exactly 4 bytes
		/// and no NULL.
		/// </summary>
		private System.Data.Linq.Binary _DSPLKUPS;
		
		private short _CNVRMTHD;
		
		private decimal _HSTRCLRT;
		
		private decimal _NOTEINDX;
		
		/// <summary>
		/// DateTime fields start at DateTime.MinValue, which lies outside the range a SQL DateTime
		/// column can store. CREATDDT, MODIFDT and DEX_ROW_TS need real values before a new object
		/// is inserted.
		/// </summary>
		private System.DateTime _CREATDDT;
		
		private System.DateTime _MODIFDT;
		
		private string _USERDEF1;
		
		private string _USERDEF2;
		
		private short _PostSlsIn;
		
		private short _PostIvIn;
		
		private short _PostPurchIn;
		
		private short _PostPRIn;
		
		private byte _ADJINFL;
		
		private int _INFLAREV;
		
		private int _INFLAEQU;
		
		private byte _ACCTENTR;
		
		private string _USRDEFS1;
		
		private string _USRDEFS2;
		
		private byte _Clear_Balance;
		
		private System.DateTime _DEX_ROW_TS;
		
		private int _DEX_ROW_ID;

    /// <summary>
    /// Leaves every field at its default: strings and the Binary are null, numbers are zero and
    /// dates are DateTime.MinValue. LINQ to SQL also needs this parameterless constructor to create
    /// objects for query results.
    /// </summary>
    public GL00100()
		{
		}
		
		/// <summary>
		/// IsPrimaryKey makes ACTINDX the identity LINQ to SQL uses to match objects to rows and to
		/// build the WHERE clause of updates and deletes. LINQ to SQL refuses to submit a changed
		/// key on a tracked object, so treat ACTINDX as fixed once the row is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTINDX", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ACTINDX
		{
			get
			{
				return this._ACTINDX;
			}
		// The equality check keeps a repeated assignment silent. For example, setting 5 when
		// ACTINDX is already 5 raises neither event and leaves the object unmodified for the
		// change tracker.
		set { if ((this._ACTINDX != value)) {                  this.SendPropertyChanging();                  this._ACTINDX = value;                  this.SendPropertyChanged("ACTINDX");              } }
		}
		
		/// <summary>
		/// Char(13) is fixed-length, so values read back come padded with trailing spaces to 13
		/// characters. CanBeNull=false records that the column holds no NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_1", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_1
		{
			get
			{
				return this._ACTNUMBR_1;
			}
		// String != compares contents exactly. Assigning "100" over a loaded "100" followed by ten
		// spaces counts as a change and raises both events, even though SQL Server compares the
		// two as equal.
		set { if ((this._ACTNUMBR_1 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_1 = value;                  this.SendPropertyChanged("ACTNUMBR_1");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_2", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_2
		{
			get
			{
				return this._ACTNUMBR_2;
			}
		set { if ((this._ACTNUMBR_2 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_2 = value;                  this.SendPropertyChanged("ACTNUMBR_2");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_3", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_3
		{
			get
			{
				return this._ACTNUMBR_3;
			}
		set { if ((this._ACTNUMBR_3 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_3 = value;                  this.SendPropertyChanged("ACTNUMBR_3");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_4", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_4
		{
			get
			{
				return this._ACTNUMBR_4;
			}
		set { if ((this._ACTNUMBR_4 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_4 = value;                  this.SendPropertyChanged("ACTNUMBR_4");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_5", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_5
		{
			get
			{
				return this._ACTNUMBR_5;
			}
		set { if ((this._ACTNUMBR_5 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_5 = value;                  this.SendPropertyChanged("ACTNUMBR_5");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTALIAS", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string ACTALIAS
		{
			get
			{
				return this._ACTALIAS;
			}
		set { if ((this._ACTALIAS != value)) {                  this.SendPropertyChanging();                  this._ACTALIAS = value;                  this.SendPropertyChanged("ACTALIAS");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MNACSGMT", DbType="Char(67) NOT NULL", CanBeNull=false)]
		public string MNACSGMT
		{
			get
			{
				return this._MNACSGMT;
			}
		set { if ((this._MNACSGMT != value)) {                  this.SendPropertyChanging();                  this._MNACSGMT = value;                  this.SendPropertyChanged("MNACSGMT");              } }
		}

		/// <summary>
		/// C# short matches SmallInt's range of -32768 to 32767, and byte matches TinyInt's range
		/// of 0 to 255. Any value these properties accept therefore fits its column without
		/// conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACCTTYPE", DbType="SmallInt NOT NULL")]
		public short ACCTTYPE
		{
			get
			{
				return this._ACCTTYPE;
			}
		set { if ((this._ACCTTYPE != value)) {                  this.SendPropertyChanging();                  this._ACCTTYPE = value;                  this.SendPropertyChanged("ACCTTYPE");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTDESCR", DbType="Char(51) NOT NULL", CanBeNull=false)]
		public string ACTDESCR
		{
			get
			{
				return this._ACTDESCR;
			}
		set { if ((this._ACTDESCR != value)) {                  this.SendPropertyChanging();                  this._ACTDESCR = value;                  this.SendPropertyChanged("ACTDESCR");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PSTNGTYP", DbType="SmallInt NOT NULL")]
		public short PSTNGTYP
		{
			get
			{
				return this._PSTNGTYP;
			}
		set { if ((this._PSTNGTYP != value)) {                  this.SendPropertyChanging();                  this._PSTNGTYP = value;                  this.SendPropertyChanged("PSTNGTYP");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACCATNUM", DbType="SmallInt NOT NULL")]
		public short ACCATNUM
		{
			get
			{
				return this._ACCATNUM;
			}
		set { if ((this._ACCATNUM != value)) {                  this.SendPropertyChanging();                  this._ACCATNUM = value;                  this.SendPropertyChanged("ACCATNUM");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTIVE", DbType="TinyInt NOT NULL")]
		public byte ACTIVE
		{
			get
			{
				return this._ACTIVE;
			}
		set { if ((this._ACTIVE != value)) {                  this.SendPropertyChanging();                  this._ACTIVE = value;                  this.SendPropertyChanged("ACTIVE");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TPCLBLNC", DbType="SmallInt NOT NULL")]
		public short TPCLBLNC
		{
			get
			{
				return this._TPCLBLNC;
			}
		set { if ((this._TPCLBLNC != value)) {                  this.SendPropertyChanging();                  this._TPCLBLNC = value;                  this.SendPropertyChanged("TPCLBLNC");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DECPLACS", DbType="SmallInt NOT NULL")]
		public short DECPLACS
		{
			get
			{
				return this._DECPLACS;
			}
		set { if ((this._DECPLACS != value)) {                  this.SendPropertyChanging();                  this._DECPLACS = value;                  this.SendPropertyChanged("DECPLACS");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FXDORVAR", DbType="SmallInt NOT NULL")]
		public short FXDORVAR
		{
			get
			{
				return this._FXDORVAR;
			}
		set { if ((this._FXDORVAR != value)) {                  this.SendPropertyChanging();                  this._FXDORVAR = value;                  this.SendPropertyChanged("FXDORVAR");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BALFRCLC", DbType="SmallInt NOT NULL")]
		public short BALFRCLC
		{
			get
			{
				return this._BALFRCLC;
			}
		set { if ((this._BALFRCLC != value)) {                  this.SendPropertyChanging();                  this._BALFRCLC = value;                  this.SendPropertyChanged("BALFRCLC");              } }
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves DSPLKUPS out of the optimistic concurrency check, so an update
		/// goes through even if another writer changed this column after the row was read. Every
		/// other column here keeps the default check, which compares the column against its loaded
		/// value in the update's WHERE clause.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSPLKUPS", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DSPLKUPS
		{
			get
			{
				return this._DSPLKUPS;
			}
		// Binary's != operator compares the wrapped bytes, so assigning a new Binary that holds
		// the same four bytes is not a change.
		set { if ((this._DSPLKUPS != value)) {                  this.SendPropertyChanging();                  this._DSPLKUPS = value;                  this.SendPropertyChanged("DSPLKUPS");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CNVRMTHD", DbType="SmallInt NOT NULL")]
		public short CNVRMTHD
		{
			get
			{
				return this._CNVRMTHD;
			}
		set { if ((this._CNVRMTHD != value)) {                  this.SendPropertyChanging();                  this._CNVRMTHD = value;                  this.SendPropertyChanged("CNVRMTHD");              } }
		}
		
		/// <summary>
		/// The C# decimal comparison ignores scale. Assigning 1.50m over a stored 1.5m is therefore
		/// equal and raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HSTRCLRT", DbType="Decimal(19,7) NOT NULL")]
		public decimal HSTRCLRT
		{
			get
			{
				return this._HSTRCLRT;
			}
		set { if ((this._HSTRCLRT != value)) {                  this.SendPropertyChanging();                  this._HSTRCLRT = value;                  this.SendPropertyChanged("HSTRCLRT");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NOTEINDX", DbType="Decimal(19,5) NOT NULL")]
		public decimal NOTEINDX
		{
			get
			{
				return this._NOTEINDX;
			}
		set { if ((this._NOTEINDX != value)) {                  this.SendPropertyChanging();                  this._NOTEINDX = value;                  this.SendPropertyChanged("NOTEINDX");              } }
		}
		
		/// <summary>
		/// DateTime != compares ticks and ignores Kind, so a Utc value and a Local value with
		/// identical ticks count as equal and raise nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CREATDDT", DbType="DateTime NOT NULL")]
		public System.DateTime CREATDDT
		{
			get
			{
				return this._CREATDDT;
			}
		set { if ((this._CREATDDT != value)) {                  this.SendPropertyChanging();                  this._CREATDDT = value;                  this.SendPropertyChanged("CREATDDT");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MODIFDT", DbType="DateTime NOT NULL")]
		public System.DateTime MODIFDT
		{
			get
			{
				return this._MODIFDT;
			}
		set { if ((this._MODIFDT != value)) {                  this.SendPropertyChanging();                  this._MODIFDT = value;                  this.SendPropertyChanged("MODIFDT");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERDEF1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string USERDEF1
		{
			get
			{
				return this._USERDEF1;
			}
		set { if ((this._USERDEF1 != value)) {                  this.SendPropertyChanging();                  this._USERDEF1 = value;                  this.SendPropertyChanged("USERDEF1");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERDEF2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string USERDEF2
		{
			get
			{
				return this._USERDEF2;
			}
		set { if ((this._USERDEF2 != value)) {                  this.SendPropertyChanging();                  this._USERDEF2 = value;                  this.SendPropertyChanged("USERDEF2");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostSlsIn", DbType="SmallInt NOT NULL")]
		public short PostSlsIn
		{
			get
			{
				return this._PostSlsIn;
			}
		set { if ((this._PostSlsIn != value)) {                  this.SendPropertyChanging();                  this._PostSlsIn = value;                  this.SendPropertyChanged("PostSlsIn");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostIvIn", DbType="SmallInt NOT NULL")]
		public short PostIvIn
		{
			get
			{
				return this._PostIvIn;
			}
		set { if ((this._PostIvIn != value)) {                  this.SendPropertyChanging();                  this._PostIvIn = value;                  this.SendPropertyChanged("PostIvIn");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostPurchIn", DbType="SmallInt NOT NULL")]
		public short PostPurchIn
		{
			get
			{
				return this._PostPurchIn;
			}
		set { if ((this._PostPurchIn != value)) {                  this.SendPropertyChanging();                  this._PostPurchIn = value;                  this.SendPropertyChanged("PostPurchIn");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostPRIn", DbType="SmallInt NOT NULL")]
		public short PostPRIn
		{
			get
			{
				return this._PostPRIn;
			}
		set { if ((this._PostPRIn != value)) {                  this.SendPropertyChanging();                  this._PostPRIn = value;                  this.SendPropertyChanged("PostPRIn");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADJINFL", DbType="TinyInt NOT NULL")]
		public byte ADJINFL
		{
			get
			{
				return this._ADJINFL;
			}
		set { if ((this._ADJINFL != value)) {                  this.SendPropertyChanging();                  this._ADJINFL = value;                  this.SendPropertyChanged("ADJINFL");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INFLAREV", DbType="Int NOT NULL")]
		public int INFLAREV
		{
			get
			{
				return this._INFLAREV;
			}
		set { if ((this._INFLAREV != value)) {                  this.SendPropertyChanging();                  this._INFLAREV = value;                  this.SendPropertyChanged("INFLAREV");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INFLAEQU", DbType="Int NOT NULL")]
		public int INFLAEQU
		{
			get
			{
				return this._INFLAEQU;
			}
		set { if ((this._INFLAEQU != value)) {                  this.SendPropertyChanging();                  this._INFLAEQU = value;                  this.SendPropertyChanged("INFLAEQU");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACCTENTR", DbType="TinyInt NOT NULL")]
		public byte ACCTENTR
		{
			get
			{
				return this._ACCTENTR;
			}
		set { if ((this._ACCTENTR != value)) {                  this.SendPropertyChanging();                  this._ACCTENTR = value;                  this.SendPropertyChanged("ACCTENTR");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USRDEFS1", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string USRDEFS1
		{
			get
			{
				return this._USRDEFS1;
			}
		set { if ((this._USRDEFS1 != value)) {                  this.SendPropertyChanging();                  this._USRDEFS1 = value;                  this.SendPropertyChanged("USRDEFS1");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USRDEFS2", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string USRDEFS2
		{
			get
			{
				return this._USRDEFS2;
			}
		set { if ((this._USRDEFS2 != value)) {                  this.SendPropertyChanging();                  this._USRDEFS2 = value;                  this.SendPropertyChanged("USRDEFS2");              } }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Clear_Balance", DbType="TinyInt NOT NULL")]
		public byte Clear_Balance
		{
			get
			{
				return this._Clear_Balance;
			}
		set { if ((this._Clear_Balance != value)) {                  this.SendPropertyChanging();                  this._Clear_Balance = value;                  this.SendPropertyChanged("Clear_Balance");              } }
		}

		/// <summary>
		/// This is mapped as an ordinary column with no database generation. Whatever value is
		/// assigned here is sent on insert and update like any other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_TS", DbType="DateTime NOT NULL")]
		public System.DateTime DEX_ROW_TS
		{
			get
			{
				return this._DEX_ROW_TS;
			}
		set { if ((this._DEX_ROW_TS != value)) {                  this.SendPropertyChanging();                  this._DEX_ROW_TS = value;                  this.SendPropertyChanged("DEX_ROW_TS");              } }
		}

		/// <summary>
		/// IsDbGenerated marks this identity column as produced by the database, so LINQ to SQL
		/// leaves it out of INSERT statements. AutoSync.Always makes LINQ to SQL read the value
		/// back after each insert and update and store it through _DEX_ROW_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", DbType="Int NOT NULL IDENTITY", IsDbGenerated=true, AutoSync=AutoSync.Always)]
		public int DEX_ROW_ID
		{
			get
			{
				return this._DEX_ROW_ID;
			}
		// A value assigned here before an insert is replaced by the generated one when the insert
		// is synced back.
		set { if ((this._DEX_ROW_ID != value)) {                  this.SendPropertyChanging();                  this._DEX_ROW_ID = value;                  this.SendPropertyChanged("DEX_ROW_ID");              } }
		}

		/// <summary>
		/// LINQ to SQL's change tracker subscribes to this event to copy an object's original
		/// values the first time the object is about to be modified.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the new value is stored, carrying the property name so listeners can
		/// refresh just that property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This must run before the field is assigned, because a listener taking a snapshot of the
		/// original values would otherwise capture the new value. It is virtual, so a derived class
		/// can extend the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, as for an object no DataContext is tracking, the raise is
			// skipped and the setter only stores the value.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
              // Unlike the changing event, this one gets a fresh PropertyChangedEventArgs on each
              // call, because it carries the specific property name passed in by the setter.
              this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
