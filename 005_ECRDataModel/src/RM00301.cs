/*
 * Maps rows of table dbo.RM00301 to objects for LINQ to SQL. Each public property is bound to one
 * column by a ColumnAttribute whose Storage names the private field that holds the value. When
 * LINQ to SQL loads a row, it writes those fields directly, so no events fire. When caller code
 * assigns a property, the setter returns early on an equal value; otherwise it raises
 * PropertyChanging, stores the value, then raises PropertyChanged with the property name. A
 * tracking DataContext relies on that order to learn of an edit before it happens and to send the
 * changed columns in the UPDATE built by SubmitChanges.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ECR.DataModel
{
    /// <summary>
    /// Binds the class to dbo.RM00301 so that DataContext.GetTable&lt;RM00301&gt;() returns its
    /// rows as instances. No ColumnAttribute below sets Name, so each column name is taken from its
    /// property name.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RM00301")]
	public class RM00301 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every RM00301 and passed with each PropertyChanging. Its
		/// property name is empty, so a listener learns only that some column of the sender is
		/// about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL reads and writes these backing fields directly through each Storage setting,
		/// so loading a row bypasses the setters. Reference fields start null and value fields
		/// start at zero until set or loaded.
		/// </summary>
		private string _SLPRSNID;
		
		private string _EMPLOYID;
		
		private string _VENDORID;
		
		private string _SLPRSNFN;
		
		private string _SPRSNSMN;
		
		private string _SPRSNSLN;
		
		private string _ADDRESS1;
		
		private string _ADDRESS2;
		
		private string _ADDRESS3;
		
		private string _CITY;
		
		private string _STATE;
		
		private string _ZIP;
		
		private string _COUNTRY;
		
		private string _PHONE1;
		
		private string _PHONE2;
		
		private string _PHONE3;
		
		private string _FAX;
		
		/// <summary>
		/// TinyInt maps to byte, so the column holds 0 through 255 and nothing negative.
		/// </summary>
		private byte _INACTIVE;
		
		private string _SALSTERR;
		
		private string _COMMCODE;
		
		/// <summary>
		/// SmallInt columns map to short, range -32768 to 32767.
		/// </summary>
		private short _COMPRCNT;
		
		private short _STDCPRCT;
		
		private short _COMAPPTO;
		
		/// <summary>
		/// Decimal(19,5) columns map to decimal: up to 14 digits before the point and 5 after it.
		/// </summary>
		private decimal _COSTTODT;
		
		private decimal _CSTLSTYR;
		
		private decimal _TTLCOMTD;
		
		private decimal _TTLCOMLY;
		
		private decimal _COMSLTDT;
		
		private decimal _COMSLLYR;
		
		private decimal _NCOMSLTD;
		
		private decimal _NCOMSLYR;
		
		private byte _KPCALHST;
		
		private byte _KPERHIST;
		
		private decimal _NOTEINDX;
		
		/// <summary>
		/// A new instance leaves these at DateTime.MinValue, which lies below the smallest value
		/// the SQL DateTime type accepts, so they must be assigned before the object is inserted.
		/// </summary>
		private System.DateTime _MODIFDT;
		
		private System.DateTime _CREATDDT;
		
		private short _COMMDEST;
		
		private System.DateTime _DEX_ROW_TS;
		
		/// <summary>
		/// Filled by the database on insert; see the DEX_ROW_ID property.
		/// </summary>
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// LINQ to SQL uses this parameterless constructor to materialize rows. A caller building a
		/// new row must set each NOT NULL string itself, since none is initialized here.
		/// </summary>
		public RM00301()
		{
		}
		
		/// <summary>
		/// SLPRSNID is the only member marked IsPrimaryKey, so the DataContext identifies a loaded
		/// RM00301 by this value alone. Two queries returning the same key yield the same cached
		/// instance, and UPDATE and DELETE locate the row by it. Char(15) is fixed length, so
		/// stored values are padded with spaces: "AB" comes back as "AB" followed by 13 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SLPRSNID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SLPRSNID
		{
			get
			{
				return this._SLPRSNID;
			}
			set
			{
				// Uses ordinal string comparison. An equal value returns without raising events,
				// so the object is not marked changed. A padded value read back and its trimmed
				// form differ, so assigning the trimmed text counts as a change.
				if ((this._SLPRSNID != value))
				{
					// PropertyChanging must fire while the field still holds the old value, so a
					// tracking DataContext sees the object before the edit. The named
					// PropertyChanged follows only after the store.
					this.SendPropertyChanging();
					this._SLPRSNID = value;
					this.SendPropertyChanged("SLPRSNID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false is not enforced by the setter: null is stored and announced like any
		/// value. The NOT NULL column rejects it only when SubmitChanges sends the row.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VENDORID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string VENDORID
		{
			get
			{
				return this._VENDORID;
			}
			set
			{
				if ((this._VENDORID != value))
				{
					this.SendPropertyChanging();
					this._VENDORID = value;
					this.SendPropertyChanged("VENDORID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SLPRSNFN", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SLPRSNFN
		{
			get
			{
				return this._SLPRSNFN;
			}
			set
			{
				if ((this._SLPRSNFN != value))
				{
					this.SendPropertyChanging();
					this._SLPRSNFN = value;
					this.SendPropertyChanged("SLPRSNFN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPRSNSMN", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SPRSNSMN
		{
			get
			{
				return this._SPRSNSMN;
			}
			set
			{
				if ((this._SPRSNSMN != value))
				{
					this.SendPropertyChanging();
					this._SPRSNSMN = value;
					this.SendPropertyChanged("SPRSNSMN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPRSNSLN", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string SPRSNSLN
		{
			get
			{
				return this._SPRSNSLN;
			}
			set
			{
				if ((this._SPRSNSLN != value))
				{
					this.SendPropertyChanging();
					this._SPRSNSLN = value;
					this.SendPropertyChanged("SPRSNSLN");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ADDRESS1 = value;
					this.SendPropertyChanged("ADDRESS1");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ADDRESS2 = value;
					this.SendPropertyChanged("ADDRESS2");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ADDRESS3 = value;
					this.SendPropertyChanged("ADDRESS3");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CITY = value;
					this.SendPropertyChanged("CITY");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._STATE = value;
					this.SendPropertyChanged("STATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZIP", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string ZIP
		{
			get
			{
				return this._ZIP;
			}
			set
			{
				if ((this._ZIP != value))
				{
					this.SendPropertyChanging();
					this._ZIP = value;
					this.SendPropertyChanged("ZIP");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._COUNTRY = value;
					this.SendPropertyChanged("COUNTRY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHONE1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE1
		{
			get
			{
				return this._PHONE1;
			}
			set
			{
				if ((this._PHONE1 != value))
				{
					this.SendPropertyChanging();
					this._PHONE1 = value;
					this.SendPropertyChanged("PHONE1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHONE2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE2
		{
			get
			{
				return this._PHONE2;
			}
			set
			{
				if ((this._PHONE2 != value))
				{
					this.SendPropertyChanging();
					this._PHONE2 = value;
					this.SendPropertyChanged("PHONE2");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._PHONE3 = value;
					this.SendPropertyChanged("PHONE3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FAX", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string FAX
		{
			get
			{
				return this._FAX;
			}
			set
			{
				if ((this._FAX != value))
				{
					this.SendPropertyChanging();
					this._FAX = value;
					this.SendPropertyChanged("FAX");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SALSTERR = value;
					this.SendPropertyChanged("SALSTERR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMMCODE", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string COMMCODE
		{
			get
			{
				return this._COMMCODE;
			}
			set
			{
				if ((this._COMMCODE != value))
				{
					this.SendPropertyChanging();
					this._COMMCODE = value;
					this.SendPropertyChanged("COMMCODE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMPRCNT", DbType="SmallInt NOT NULL")]
		public short COMPRCNT
		{
			get
			{
				return this._COMPRCNT;
			}
			set
			{
				if ((this._COMPRCNT != value))
				{
					this.SendPropertyChanging();
					this._COMPRCNT = value;
					this.SendPropertyChanged("COMPRCNT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STDCPRCT", DbType="SmallInt NOT NULL")]
		public short STDCPRCT
		{
			get
			{
				return this._STDCPRCT;
			}
			set
			{
				if ((this._STDCPRCT != value))
				{
					this.SendPropertyChanging();
					this._STDCPRCT = value;
					this.SendPropertyChanged("STDCPRCT");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COSTTODT", DbType="Decimal(19,5) NOT NULL")]
		public decimal COSTTODT
		{
			get
			{
				return this._COSTTODT;
			}
			set
			{
				// Decimal != compares numeric value, not scale. Assigning 5.00m over a stored 5.0m
				// raises nothing and leaves the object unchanged.
				if ((this._COSTTODT != value))
				{
					this.SendPropertyChanging();
					this._COSTTODT = value;
					this.SendPropertyChanged("COSTTODT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSTLSTYR", DbType="Decimal(19,5) NOT NULL")]
		public decimal CSTLSTYR
		{
			get
			{
				return this._CSTLSTYR;
			}
			set
			{
				if ((this._CSTLSTYR != value))
				{
					this.SendPropertyChanging();
					this._CSTLSTYR = value;
					this.SendPropertyChanged("CSTLSTYR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TTLCOMTD", DbType="Decimal(19,5) NOT NULL")]
		public decimal TTLCOMTD
		{
			get
			{
				return this._TTLCOMTD;
			}
			set
			{
				if ((this._TTLCOMTD != value))
				{
					this.SendPropertyChanging();
					this._TTLCOMTD = value;
					this.SendPropertyChanged("TTLCOMTD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TTLCOMLY", DbType="Decimal(19,5) NOT NULL")]
		public decimal TTLCOMLY
		{
			get
			{
				return this._TTLCOMLY;
			}
			set
			{
				if ((this._TTLCOMLY != value))
				{
					this.SendPropertyChanging();
					this._TTLCOMLY = value;
					this.SendPropertyChanged("TTLCOMLY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMSLTDT", DbType="Decimal(19,5) NOT NULL")]
		public decimal COMSLTDT
		{
			get
			{
				return this._COMSLTDT;
			}
			set
			{
				if ((this._COMSLTDT != value))
				{
					this.SendPropertyChanging();
					this._COMSLTDT = value;
					this.SendPropertyChanged("COMSLTDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMSLLYR", DbType="Decimal(19,5) NOT NULL")]
		public decimal COMSLLYR
		{
			get
			{
				return this._COMSLLYR;
			}
			set
			{
				if ((this._COMSLLYR != value))
				{
					this.SendPropertyChanging();
					this._COMSLLYR = value;
					this.SendPropertyChanged("COMSLLYR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NCOMSLTD", DbType="Decimal(19,5) NOT NULL")]
		public decimal NCOMSLTD
		{
			get
			{
				return this._NCOMSLTD;
			}
			set
			{
				if ((this._NCOMSLTD != value))
				{
					this.SendPropertyChanging();
					this._NCOMSLTD = value;
					this.SendPropertyChanged("NCOMSLTD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NCOMSLYR", DbType="Decimal(19,5) NOT NULL")]
		public decimal NCOMSLYR
		{
			get
			{
				return this._NCOMSLYR;
			}
			set
			{
				if ((this._NCOMSLYR != value))
				{
					this.SendPropertyChanging();
					this._NCOMSLYR = value;
					this.SendPropertyChanged("NCOMSLYR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KPCALHST", DbType="TinyInt NOT NULL")]
		public byte KPCALHST
		{
			get
			{
				return this._KPCALHST;
			}
			set
			{
				if ((this._KPCALHST != value))
				{
					this.SendPropertyChanging();
					this._KPCALHST = value;
					this.SendPropertyChanged("KPCALHST");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KPERHIST", DbType="TinyInt NOT NULL")]
		public byte KPERHIST
		{
			get
			{
				return this._KPERHIST;
			}
			set
			{
				if ((this._KPERHIST != value))
				{
					this.SendPropertyChanging();
					this._KPERHIST = value;
					this.SendPropertyChanged("KPERHIST");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MODIFDT", DbType="DateTime NOT NULL")]
		public System.DateTime MODIFDT
		{
			get
			{
				return this._MODIFDT;
			}
			set
			{
				// DateTime != compares ticks only, so a value that differs just in Kind counts as
				// equal and raises no events.
				if ((this._MODIFDT != value))
				{
					this.SendPropertyChanging();
					this._MODIFDT = value;
					this.SendPropertyChanged("MODIFDT");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMMDEST", DbType="SmallInt NOT NULL")]
		public short COMMDEST
		{
			get
			{
				return this._COMMDEST;
			}
			set
			{
				if ((this._COMMDEST != value))
				{
					this.SendPropertyChanging();
					this._COMMDEST = value;
					this.SendPropertyChanged("COMMDEST");
				}
			}
		}
		
		/// <summary>
		/// This is an ordinary DateTime column, not marked IsVersion and with no UpdateCheck
		/// setting. Like the other columns, its original value is compared in the WHERE clause of
		/// an UPDATE, and a mismatch makes SubmitChanges throw ChangeConflictException.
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
		/// IsDbGenerated keeps this column out of INSERT statements so SQL Server's IDENTITY
		/// assigns it. AutoSync.Always makes LINQ to SQL read it back after inserts and updates, so
		/// a new object's 0 is replaced once SubmitChanges succeeds.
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
		/// Raised before a column value is replaced, always with the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value is replaced, carrying the property name, so a listener can
		/// refresh that one member.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can add work or suppress the notification; with no
		/// subscribers it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, this allocates fresh arguments that carry the name
		/// passed by the setter, e.g. "CITY" after CITY is assigned.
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
