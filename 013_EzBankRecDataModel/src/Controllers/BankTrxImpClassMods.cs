/*
 * Maps five SQL Server tables to LINQ to SQL entity classes, each marked with TableAttribute and
 * with one ColumnAttribute per property. When rows load, the framework fills the private fields
 * named in each Storage setting and does not call the setters. After that, any assignment that
 * changes a value goes through a setter, which raises PropertyChanging, writes the field, then
 * raises PropertyChanged. That order is what lets change tracking capture the old state before the
 * edit. Every class ends with a DEX_ROW_ID identity column, and each has its own static empty-args
 * instance and event pair. None of the classes share state.
 */
namespace EzBankRec.DataModel.Controllers
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;

    /// <summary>
    /// Entity for the tolerances table, keyed by TRXTYPESTRING alone, so each transaction-type
    /// string can appear in at most one row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_Tolerances_MSTR")]
    public class TWO_Tolerances_MSTR : INotifyPropertyChanging, INotifyPropertyChanged
    {
		/// <summary>
		/// Shared by every instance of this class and passed on each PropertyChanging raise.
		/// Listeners get an empty property name, so they learn only that the object is about to
		/// change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The default is null until a row loads or a value is assigned. The column is NOT NULL, so
		/// an insert with this still null would fail at the database.
		/// </summary>
		private string _TRXTYPESTRING;

		private short _INT_BankDaysTolerance;

		/// <summary>
		/// The C# decimal default of 0 is what gets submitted if a new row never sets this.
		/// </summary>
		private decimal _DLR_BankAmountTolerance;

		private short _Bank_String_Match;

		private short _Bank_Matching_Rank;

		private short _Bank_Matching_Rank_Numer;

		private short _Bank_Matching_Rank_Date;

		private int _DEX_ROW_ID;

		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to create instances when it
		/// materializes query results. All fields start at their CLR defaults.
		/// </summary>
		public TWO_Tolerances_MSTR()
		{
		}

		/// <summary>
		/// Char(5) is fixed length, so SQL Server pads shorter values with spaces. For example,
		/// "AB" is stored and read back as "AB" followed by three spaces. Equality checks against
		/// literals must allow for that padding.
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
				// The string != operator compares content, not reference. Assigning an equal
				// string raises no events, and the object is not marked as modified.
				if ((this._TRXTYPESTRING != value))
				{
					// This must come before the field write. If it came after, a tracker that
					// copies original values on this event would copy the new value instead of the
					// old one.
					this.SendPropertyChanging();
					this._TRXTYPESTRING = value;
					// The name passed here must match the property name exactly. Listeners such as
					// data bindings match on this string, and a mismatch leaves them showing stale
					// values.
					this.SendPropertyChanged("TRXTYPESTRING");
				}
			}
		}
		
		/// <summary>
		/// SmallInt covers -32768 to 32767, the same range as short, so every value of this type
		/// fits the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INT_BankDaysTolerance", DbType="SmallInt NOT NULL")]
		public short INT_BankDaysTolerance
		{
			get
			{
				return this._INT_BankDaysTolerance;
			}
			set
			{
				if ((this._INT_BankDaysTolerance != value))
				{
					this.SendPropertyChanging();
					this._INT_BankDaysTolerance = value;
					this.SendPropertyChanged("INT_BankDaysTolerance");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) allows 19 digits, with 5 after the point, leaving 14 before it. The
		/// largest magnitude it holds is 99999999999999.99999. A C# decimal can hold more digits
		/// than that, so values beyond this precision do not fit the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DLR_BankAmountTolerance", DbType="Decimal(19,5) NOT NULL")]
		public decimal DLR_BankAmountTolerance
		{
			get
			{
				return this._DLR_BankAmountTolerance;
			}
			set
			{
				if ((this._DLR_BankAmountTolerance != value))
				{
					this.SendPropertyChanging();
					this._DLR_BankAmountTolerance = value;
					this.SendPropertyChanged("DLR_BankAmountTolerance");
				}
			}
		}
		
		/// <summary>
		/// Same SmallInt mapping and change-notify setter as the other short columns in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_String_Match", DbType="SmallInt NOT NULL")]
		public short Bank_String_Match
		{
			get
			{
				return this._Bank_String_Match;
			}
			set
			{
				if ((this._Bank_String_Match != value))
				{
					this.SendPropertyChanging();
					this._Bank_String_Match = value;
					this.SendPropertyChanged("Bank_String_Match");
				}
			}
		}
		
		/// <summary>
		/// This is the first of three related short columns. Like the others, it is NOT NULL, so a
		/// new row submits 0 unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_Matching_Rank", DbType="SmallInt NOT NULL")]
		public short Bank_Matching_Rank
		{
			get
			{
				return this._Bank_Matching_Rank;
			}
			set
			{
				if ((this._Bank_Matching_Rank != value))
				{
					this.SendPropertyChanging();
					this._Bank_Matching_Rank = value;
					this.SendPropertyChanged("Bank_Matching_Rank");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_Matching_Rank_Numer", DbType="SmallInt NOT NULL")]
		public short Bank_Matching_Rank_Numer
		{
			get
			{
				return this._Bank_Matching_Rank_Numer;
			}
			set
			{
				if ((this._Bank_Matching_Rank_Numer != value))
				{
					this.SendPropertyChanging();
					this._Bank_Matching_Rank_Numer = value;
					this.SendPropertyChanged("Bank_Matching_Rank_Numer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_Matching_Rank_Date", DbType="SmallInt NOT NULL")]
		public short Bank_Matching_Rank_Date
		{
			get
			{
				return this._Bank_Matching_Rank_Date;
			}
			set
			{
				if ((this._Bank_Matching_Rank_Date != value))
				{
					this.SendPropertyChanging();
					this._Bank_Matching_Rank_Date = value;
					this.SendPropertyChanged("Bank_Matching_Rank_Date");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements. AutoSync.Always makes LINQ to
		/// SQL read the value back after each insert and update, which overwrites anything assigned
		/// here. It is not part of the primary key, so identity lookups use TRXTYPESTRING instead.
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
        /// This is the event a DataContext listens to before an edit. With no subscriber, the
        /// setters skip the raise.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can change or extend how the about-to-change signal is raised.
        /// The null check skips the raise when nothing is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new event args on every raise, because each one carries the specific property
        /// name, unlike the shared empty instance used for PropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Entity keyed by Import_ID and RCRDTYPE together. The same Import_ID may appear once for each
    /// distinct RCRDTYPE value.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO03503")]
    public class TWO03503 : INotifyPropertyChanging, INotifyPropertyChanged
    {
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// This is the first half of the composite key. Identity lookups and change tracking treat
		/// two instances with equal Import_ID and RCRDTYPE as the same row.
		/// </summary>
		private string _Import_ID;

		private short _RCRDTYPE;

		private string _DTAPTHNM;

		private string _eConnect_Pathname;

		private short _Data_Source_Type;

		/// <summary>
		/// Declared as byte to match TinyInt, whose range is 0 to 255. No negative value can be
		/// assigned.
		/// </summary>
		private byte _SkipHeader;

		private string _xmlEORMarker;

		private int _DEX_ROW_ID;

		public TWO03503()
		{
		}
		
		/// <summary>
		/// Char(21) pads to 21 characters on read, so a key value read back can differ in length
		/// from the string that was inserted.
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
		/// This is the second key column. Changing it on a tracked object changes the row's
		/// identity, not just one column's data.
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
		/// Char(255) NOT NULL. A value longer than 255 characters does not fit the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DTAPTHNM", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string DTAPTHNM
		{
			get
			{
				return this._DTAPTHNM;
			}
			set
			{
				if ((this._DTAPTHNM != value))
				{
					this.SendPropertyChanging();
					this._DTAPTHNM = value;
					this.SendPropertyChanged("DTAPTHNM");
				}
			}
		}
		
		/// <summary>
		/// Like DTAPTHNM, this is a 255-character fixed-width text column, and values come back
		/// padded with trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eConnect_Pathname", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string eConnect_Pathname
		{
			get
			{
				return this._eConnect_Pathname;
			}
			set
			{
				if ((this._eConnect_Pathname != value))
				{
					this.SendPropertyChanging();
					this._eConnect_Pathname = value;
					this.SendPropertyChanged("eConnect_Pathname");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data_Source_Type", DbType="SmallInt NOT NULL")]
		public short Data_Source_Type
		{
			get
			{
				return this._Data_Source_Type;
			}
			set
			{
				if ((this._Data_Source_Type != value))
				{
					this.SendPropertyChanging();
					this._Data_Source_Type = value;
					this.SendPropertyChanged("Data_Source_Type");
				}
			}
		}
		
		/// <summary>
		/// The byte comparison in the setter means assigning the current value again, for example 1
		/// when already 1, raises no notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SkipHeader", DbType="TinyInt NOT NULL")]
		public byte SkipHeader
		{
			get
			{
				return this._SkipHeader;
			}
			set
			{
				if ((this._SkipHeader != value))
				{
					this.SendPropertyChanging();
					this._SkipHeader = value;
					this.SendPropertyChanged("SkipHeader");
				}
			}
		}
		
		/// <summary>
		/// Char(31) fixed-width text. Trailing padding up to 31 characters is part of what the
		/// database returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xmlEORMarker", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string xmlEORMarker
		{
			get
			{
				return this._xmlEORMarker;
			}
			set
			{
				if ((this._xmlEORMarker != value))
				{
					this.SendPropertyChanging();
					this._xmlEORMarker = value;
					this.SendPropertyChanged("xmlEORMarker");
				}
			}
		}
		
		/// <summary>
		/// Database-generated identity, synced back after insert and update as in the tolerances
		/// class. It is separate from the Import_ID and RCRDTYPE key.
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
        /// The event pair and raise helpers below repeat the pattern used by every class here. A
        /// change to one copy does not reach the others.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Reuses this class's own static empty args rather than allocating new ones per
                // change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Entity whose key is Import_ID plus SEQNUMBR. It carries every column of the OPEN table plus
    /// RECONUM.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_BankTrxImports_HIST")]
    public class TWO_BankTrxImports_HIST : INotifyPropertyChanging, INotifyPropertyChanged
    {
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// One of the two key parts. CHEKBKID, the next column, is not part of the key, so rows
		/// differing only by CHEKBKID cannot share Import_ID and SEQNUMBR.
		/// </summary>
		private string _Import_ID;

		private string _CHEKBKID;

		/// <summary>
		/// The int sequence paired with Import_ID to form the key. For example, Import_ID "X" with
		/// SEQNUMBR 1 and 2 gives two distinct rows.
		/// </summary>
		private int _SEQNUMBR;

		/// <summary>
		/// A Decimal(19,5) column that, among these classes, only the HIST entity has.
		/// </summary>
		private decimal _RECONUM;

		private string _TRXTYPESTRING;

		private string _DOCNUMBR;

		/// <summary>
		/// A non-nullable DateTime, so an unset value submits DateTime.MinValue. SQL Server's
		/// datetime type cannot store dates before 1753, so such an insert fails.
		/// </summary>
		private System.DateTime _TRXDATE;

		/// <summary>
		/// Stored at five decimal places like TRXAMNT below. Both default to 0 on new instances.
		/// </summary>
		private decimal _DepAmt;

		private decimal _TRXAMNT;

		private string _DSCRIPTN;

		/// <summary>
		/// Another Decimal(19,5) column. The setter notifies only when the decimal value actually
		/// differs.
		/// </summary>
		private decimal _RANKINGVALUE;

		/// <summary>
		/// A plain int with no key or identity role in this mapping. It defaults to 0 unless it is
		/// assigned.
		/// </summary>
		private int _LinkID;

		private int _DEX_ROW_ID;

		public TWO_BankTrxImports_HIST()
		{
		}
		
		/// <summary>
		/// Key column. It shares its Char(21) width with TWO03503.Import_ID, so values from one fit
		/// the other without truncation.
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
		
		/// <summary>
		/// Part of the composite key together with Import_ID.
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
		
		/// <summary>
		/// Decimal equality ignores trailing zeros, so assigning 1.50 when 1.5 is stored raises no
		/// events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXTYPESTRING", DbType="Char(5) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCNUMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string DOCNUMBR
		{
			get
			{
				return this._DOCNUMBR;
			}
			set
			{
				if ((this._DOCNUMBR != value))
				{
					this.SendPropertyChanging();
					this._DOCNUMBR = value;
					this.SendPropertyChanged("DOCNUMBR");
				}
			}
		}
		
		/// <summary>
		/// DateTime != compares ticks. A value that differs only in time of day still counts as a
		/// change and marks the row modified.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal DepAmt
		{
			get
			{
				return this._DepAmt;
			}
			set
			{
				if ((this._DepAmt != value))
				{
					this.SendPropertyChanging();
					this._DepAmt = value;
					this.SendPropertyChanged("DepAmt");
				}
			}
		}
		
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
		
		/// <summary>
		/// Char(31) description column with the same padding behavior as the other fixed-width text
		/// columns.
		/// </summary>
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
		/// An int column that is NOT NULL, so it is always sent on insert, as 0 if never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkID", DbType="Int NOT NULL")]
		public int LinkID
		{
			get
			{
				return this._LinkID;
			}
			set
			{
				if ((this._LinkID != value))
				{
					this.SendPropertyChanging();
					this._LinkID = value;
					this.SendPropertyChanged("LinkID");
				}
			}
		}
		
		/// <summary>
		/// Identity value filled in by SQL Server and read back through AutoSync.Always. It is not
		/// part of this table's key.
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
        /// Subscribers here see every pending change as an empty-named event, built from the static
        /// args above.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The protected virtual helper that every setter in this class calls first.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised only after the field already holds the new value, so handlers reading the
        /// property see the updated data.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Entity with the same columns and key as the HIST class except RECONUM. Setting values on one
    /// class has no effect on the other.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_BankTrxImports_OPEN")]
    public class TWO_BankTrxImports_OPEN : INotifyPropertyChanging, INotifyPropertyChanged
    {
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Together with SEQNUMBR, this forms the key. The same pair may exist in both this table
		/// and the HIST table, because the mappings are independent.
		/// </summary>
		private string _Import_ID;

		private string _CHEKBKID;

		private int _SEQNUMBR;

		private string _TRXTYPESTRING;

		private string _DOCNUMBR;

		private System.DateTime _TRXDATE;

		private decimal _DepAmt;

		private decimal _TRXAMNT;

		private string _DSCRIPTN;

		/// <summary>
		/// Decimal(19,5) like its counterpart in the HIST class.
		/// </summary>
		private decimal _RANKINGVALUE;

		/// <summary>
		/// An int column with no key or identity role here.
		/// </summary>
		private int _LinkID;

		private int _DEX_ROW_ID;

		public TWO_BankTrxImports_OPEN()
		{
		}
		
		/// <summary>
		/// The Char(21) key column. A lookup by key on a tracked instance uses this value together
		/// with SEQNUMBR.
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
		
		/// <summary>
		/// The int key part. Changing it on a loaded object alters the row's identity for tracking.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXTYPESTRING", DbType="Char(5) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCNUMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string DOCNUMBR
		{
			get
			{
				return this._DOCNUMBR;
			}
			set
			{
				if ((this._DOCNUMBR != value))
				{
					this.SendPropertyChanging();
					this._DOCNUMBR = value;
					this.SendPropertyChanged("DOCNUMBR");
				}
			}
		}
		
		/// <summary>
		/// A non-nullable DateTime. It starts as DateTime.MinValue on new instances and must be set
		/// before insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal DepAmt
		{
			get
			{
				return this._DepAmt;
			}
			set
			{
				if ((this._DepAmt != value))
				{
					this.SendPropertyChanging();
					this._DepAmt = value;
					this.SendPropertyChanged("DepAmt");
				}
			}
		}
		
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkID", DbType="Int NOT NULL")]
		public int LinkID
		{
			get
			{
				return this._LinkID;
			}
			set
			{
				if ((this._LinkID != value))
				{
					this.SendPropertyChanging();
					this._LinkID = value;
					this.SendPropertyChanged("LinkID");
				}
			}
		}

		/// <summary>
		/// Excluded from inserts because IsDbGenerated is set. The value is refreshed from the
		/// database after each submit.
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
        /// No subscriber means SendPropertyChanging returns without raising.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Overridable by subclasses, and called by every setter here before the field changes.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        /// <summary>
        /// Builds new event args carrying the exact property name passed by each setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
        /// <summary>
        /// Entity keyed by RPRTNAME alone. Each name string identifies at most one row.
        /// </summary>
        [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO04904")]
    public class TWO04904 : INotifyPropertyChanging, INotifyPropertyChanged
    {
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _RPRTNAME;

		/// <summary>
		/// A short column that fits SmallInt's -32768 to 32767 range.
		/// </summary>
		private short _Crystal_Report_Type;

		private string _Crystal_Source_File;

		private string _DSCRIPTN;

		/// <summary>
		/// SmallInt NOT NULL. It defaults to 0 when a new instance is inserted without setting it.
		/// </summary>
		private short _Default_Output_Type;

		private int _DEX_ROW_ID;

		public TWO04904()
		{
		}
		
		/// <summary>
		/// Char(31) key. Because SQL Server pads to 31 characters, lookups with shorter strings
		/// depend on how the database compares trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RPRTNAME", DbType="Char(31) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string RPRTNAME
		{
			get
			{
				return this._RPRTNAME;
			}
			set
			{
				if ((this._RPRTNAME != value))
				{
					this.SendPropertyChanging();
					this._RPRTNAME = value;
					this.SendPropertyChanged("RPRTNAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Crystal_Report_Type", DbType="SmallInt NOT NULL")]
		public short Crystal_Report_Type
		{
			get
			{
				return this._Crystal_Report_Type;
			}
			set
			{
				if ((this._Crystal_Report_Type != value))
				{
					this.SendPropertyChanging();
					this._Crystal_Report_Type = value;
					this.SendPropertyChanged("Crystal_Report_Type");
				}
			}
		}
		
		/// <summary>
		/// Fixed-width 255-character text, returned padded with trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Crystal_Source_File", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string Crystal_Source_File
		{
			get
			{
				return this._Crystal_Source_File;
			}
			set
			{
				if ((this._Crystal_Source_File != value))
				{
					this.SendPropertyChanging();
					this._Crystal_Source_File = value;
					this.SendPropertyChanged("Crystal_Source_File");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Default_Output_Type", DbType="SmallInt NOT NULL")]
		public short Default_Output_Type
		{
			get
			{
				return this._Default_Output_Type;
			}
			set
			{
				if ((this._Default_Output_Type != value))
				{
					this.SendPropertyChanging();
					this._Default_Output_Type = value;
					this.SendPropertyChanged("Default_Output_Type");
				}
			}
		}
		
		/// <summary>
		/// Identity column filled in by the database and synced back on every insert and update,
		/// separate from the RPRTNAME key.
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
        /// The same notification pair as the other classes. Each class declares its own copy rather
        /// than inheriting one.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Passes this class's static empty args, so one instance serves all pending-change
        /// signals.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, carrying the property name given by the setter that called it.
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
