/*
 * Maps four SQL Server tables to LINQ to SQL entity classes, each with backing fields,
 * column-mapped properties and change notification. Every mapped setter first compares the new
 * value with the stored one and does nothing if they are equal. Otherwise it raises
 * PropertyChanging with a shared, nameless argument object, stores the value, and raises
 * PropertyChanged with the property's name. A DataContext can use that sequence to track edits.
 * Only the first class has a composite key. In the other three, the database-generated DEX_ROW_ID
 * is the whole key.
 */
using System;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The primary key is Import_ID plus SEQNUMBR together, so two rows may share either value but
    /// not both. DEX_ROW_ID is generated by the server but is not part of the key here.
    /// </summary>
    [System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_BankTrxImports_WORK")]
    public class TWO_BankTrxImports_WORK : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		
		/// <summary>
		/// Because each ColumnAttribute names its field through Storage, LINQ to SQL fills these
		/// fields directly when it loads a row, so loading raises no change events.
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
		
		private int _LinkID;
		
		private short _ReconStat;
		
		private decimal _RANKINGVALUE;
		
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// Leaves every field at its default, so the string fields start as null. Each one must be
		/// set before the row is submitted, because all the mapped columns are NOT NULL.
		/// </summary>
		public TWO_BankTrxImports_WORK()
		{
		}
		
		/// <summary>
		/// The column is Char(21), so values read back are space-padded to 21 characters. The
		/// setter's != is an ordinal string comparison, so "A" and a padded "A" count as different
		/// and raise both events.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_Import_ID", DbType="Char(21) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Import_ID
		{
			get
			{
				return this._Import_ID;
			}
			set
			{
				// Assigning the value already held raises no events, so a change tracker does not
				// see the entity as modified.
				if ((this._Import_ID != value))
				{
					// Raised before the field changes, so a listener that copies the entity's
					// current values at this point still gets the old value.
					this.SendPropertyChanging();
					this._Import_ID = value;
					// The literal must match the property name exactly, because listeners use it
					// to find which property changed.
					this.SendPropertyChanged("Import_ID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKBKID", DbType="Char(15) NOT NULL", CanBeNull=false)]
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
		/// This is the second half of the composite key. LINQ to SQL does not allow identity
		/// members of a tracked entity to be changed, so set it before the entity is attached or
		/// inserted.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNUMBR", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXTYPESTRING", DbType="Char(5) NOT NULL", CanBeNull=false)]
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
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCNUMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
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
		/// An unset System.DateTime is year 1, which is below the lowest value SQL Server's
		/// DateTime type accepts (year 1753). The date must be assigned before insert.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXDATE", DbType="DateTime NOT NULL")]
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
		
		/// <summary>
		/// Decimal(19,5) leaves 19 − 5 = 14 digits before the point and 5 after. The largest
		/// magnitude it can hold is just under 100,000,000,000,000.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepAmt", DbType="Decimal(19,5) NOT NULL")]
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
		
		/// <summary>
		/// Stored independently of DepAmt with the same 14.5 digit range. Nothing in this class
		/// relates the two amounts.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXAMNT", DbType="Decimal(19,5) NOT NULL")]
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
		/// Also fixed-width Char, so descriptions shorter than 31 characters come back padded with
		/// trailing spaces.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSCRIPTN", DbType="Char(31) NOT NULL", CanBeNull=false)]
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
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkID", DbType="Int NOT NULL")]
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
		/// SmallInt maps to short, so the range is −32,768 to 32,767.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReconStat", DbType="SmallInt NOT NULL")]
		public short ReconStat
		{
			get
			{
				return this._ReconStat;
			}
			set
			{
				if ((this._ReconStat != value))
				{
					this.SendPropertyChanging();
					this._ReconStat = value;
					this.SendPropertyChanged("ReconStat");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_RANKINGVALUE", DbType="Decimal(19,5) NOT NULL")]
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
		/// IsDbGenerated keeps this column out of INSERT statements, so any value set here before
		/// insert is replaced. AutoSync.Always makes the DataContext read it back after updates as
		/// well as inserts.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=System.Data.Linq.Mapping.AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
        /// Stays null until something subscribes, which is why both Send methods test for null
        /// before invoking.
        /// </summary>
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A single static instance with an empty name is shared by every property and every object
        /// of this class. PropertyChanging listeners therefore learn that a change is coming but
        /// not which property.
        /// </summary>
        static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
        /// <summary>
        /// Virtual, so a subclass can intercept or suppress the pre-change notification for all
        /// properties at once.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
        /// <summary>
        /// Unlike the changing event, this builds a new argument object for each call so it can
        /// carry the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

    /// <summary>
    /// The key is DEX_ROW_ID alone, and SEQNUMBR here is an ordinary column. AutoSync.OnInsert
    /// reads the generated key back only after an insert, not after an update.
    /// </summary>
    [System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioBankTransactions")]
    public class SelreRioBankTransaction : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		
		/// <summary>
		/// Not part of the key, and nothing in this mapping makes it unique, so many rows may carry
		/// the same value.
		/// </summary>
		private System.Guid _ProcessID;
		
		/// <summary>
		/// VarChar, unlike the Char columns of the first class, so values come back without
		/// padding.
		/// </summary>
		private string _CheckBookID;
		
		/// <summary>
		/// Has the same lower DateTime limit as TRXDATE, so a default value cannot be inserted.
		/// </summary>
		private System.DateTime _TransactionDate;
		
		private string _CheckNumber;
		
		private string _Descripton;
		
		private string _TransType;
		
		private decimal _DebitAmount;
		
		private decimal _CreditAmount;
		
		private string _FileName;
		
		private int _SEQNUMBR;
		
		private int _ProcessStatus;
		
		private bool _Deleted;
		
		private int _DEX_ROW_ID;
		
		public SelreRioBankTransaction()
		{
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProcessID
		{
			get
			{
				return this._ProcessID;
			}
			set
			{
				if ((this._ProcessID != value))
				{
					this.SendPropertyChanging();
					this._ProcessID = value;
					this.SendPropertyChanged("ProcessID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckBookID", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string CheckBookID
		{
			get
			{
				return this._CheckBookID;
			}
			set
			{
				if ((this._CheckBookID != value))
				{
					this.SendPropertyChanging();
					this._CheckBookID = value;
					this.SendPropertyChanged("CheckBookID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionDate", DbType="DateTime NOT NULL")]
		public System.DateTime TransactionDate
		{
			get
			{
				return this._TransactionDate;
			}
			set
			{
				if ((this._TransactionDate != value))
				{
					this.SendPropertyChanging();
					this._TransactionDate = value;
					this.SendPropertyChanged("TransactionDate");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckNumber", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string CheckNumber
		{
			get
			{
				return this._CheckNumber;
			}
			set
			{
				if ((this._CheckNumber != value))
				{
					this.SendPropertyChanging();
					this._CheckNumber = value;
					this.SendPropertyChanged("CheckNumber");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripton", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string Descripton
		{
			get
			{
				return this._Descripton;
			}
			set
			{
				if ((this._Descripton != value))
				{
					this.SendPropertyChanging();
					this._Descripton = value;
					// The string passed here matches the property's name as written, and it must
					// keep matching if either changes.
					this.SendPropertyChanged("Descripton");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransType", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string TransType
		{
			get
			{
				return this._TransType;
			}
			set
			{
				if ((this._TransType != value))
				{
					this.SendPropertyChanging();
					this._TransType = value;
					this.SendPropertyChanged("TransType");
				}
			}
		}
		
		/// <summary>
		/// Decimal(13,5) leaves 13 − 5 = 8 digits before the point. For example, 123,456,789.00
		/// fits the (19,5) amount columns of the first class but not this one.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebitAmount", DbType="Decimal(13,5) NOT NULL")]
		public decimal DebitAmount
		{
			get
			{
				return this._DebitAmount;
			}
			set
			{
				if ((this._DebitAmount != value))
				{
					this.SendPropertyChanging();
					this._DebitAmount = value;
					this.SendPropertyChanged("DebitAmount");
				}
			}
		}
		
		/// <summary>
		/// Kept separate from DebitAmount with the same 8.5 digit range. The class does not require
		/// one of them to be zero.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditAmount", DbType="Decimal(13,5) NOT NULL")]
		public decimal CreditAmount
		{
			get
			{
				return this._CreditAmount;
			}
			set
			{
				if ((this._CreditAmount != value))
				{
					this.SendPropertyChanging();
					this._CreditAmount = value;
					this.SendPropertyChanged("CreditAmount");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				if ((this._FileName != value))
				{
					this.SendPropertyChanging();
					this._FileName = value;
					this.SendPropertyChanged("FileName");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNUMBR", DbType="Int NOT NULL")]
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
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessStatus", DbType="Int NOT NULL")]
		public int ProcessStatus
		{
			get
			{
				return this._ProcessStatus;
			}
			set
			{
				if ((this._ProcessStatus != value))
				{
					this.SendPropertyChanging();
					this._ProcessStatus = value;
					this.SendPropertyChanged("ProcessStatus");
				}
			}
		}
		
		/// <summary>
		/// Bit maps to bool. Because the column is NOT NULL, an untouched value is written as
		/// false.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deleted", DbType="Bit NOT NULL")]
		public bool Deleted
		{
			get
			{
				return this._Deleted;
			}
			set
			{
				if ((this._Deleted != value))
				{
					this.SendPropertyChanging();
					this._Deleted = value;
					this.SendPropertyChanged("Deleted");
				}
			}
		}
		
		/// <summary>
		/// Every new object holds 0 here until SubmitChanges inserts it and reads the generated
		/// value back. Code that tells new rows apart by this value before insert sees them all as
		/// equal.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
        /// Raised by the same compare-then-notify pattern as in the first class.
        /// </summary>
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by every instance of this class, so PropertyChanging carries no property name
        /// here either.
        /// </summary>
        static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
        protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

    /// <summary>
    /// The key is DEX_ROW_ID alone. No association to SelreRioDataEditorSourceString is mapped, so
    /// matching SourceStringID across the two tables is done in queries. Nothing in this mapping
    /// makes SourceStringID unique.
    /// </summary>
    [System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioDataEditorCommandsMaster")]
    public class SelreRioDataEditorCommandsMaster : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		
		private System.Guid _PreProcessID;
		
		private System.Guid _SourceStringID;
		
		/// <summary>
		/// Nothing in the mapping orders rows by this value or makes it unique within a
		/// SourceStringID. Queries that need an order must sort by it themselves.
		/// </summary>
		private int _Sequence;
		
		/// <summary>
		/// Neither this setter nor EndPosition's checks the range or checks that the start is not
		/// after the end. Callers must keep those rules themselves.
		/// </summary>
		private int _StartPosition;
		
		private int _EndPosition;
		
		private int _DestinationPosition;
		
		private string _DataEntryChar;
		
		private int _DEX_ROW_ID;
		
		public SelreRioDataEditorCommandsMaster()
		{
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreProcessID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PreProcessID
		{
			get
			{
				return this._PreProcessID;
			}
			set
			{
				if ((this._PreProcessID != value))
				{
					this.SendPropertyChanging();
					this._PreProcessID = value;
					this.SendPropertyChanged("PreProcessID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SourceStringID
		{
			get
			{
				return this._SourceStringID;
			}
			set
			{
				if ((this._SourceStringID != value))
				{
					this.SendPropertyChanging();
					this._SourceStringID = value;
					this.SendPropertyChanged("SourceStringID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sequence", DbType="Int NOT NULL")]
		public int Sequence
		{
			get
			{
				return this._Sequence;
			}
			set
			{
				if ((this._Sequence != value))
				{
					this.SendPropertyChanging();
					this._Sequence = value;
					this.SendPropertyChanged("Sequence");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartPosition", DbType="Int NOT NULL")]
		public int StartPosition
		{
			get
			{
				return this._StartPosition;
			}
			set
			{
				if ((this._StartPosition != value))
				{
					this.SendPropertyChanging();
					this._StartPosition = value;
					this.SendPropertyChanged("StartPosition");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndPosition", DbType="Int NOT NULL")]
		public int EndPosition
		{
			get
			{
				return this._EndPosition;
			}
			set
			{
				if ((this._EndPosition != value))
				{
					this.SendPropertyChanging();
					this._EndPosition = value;
					this.SendPropertyChanged("EndPosition");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DestinationPosition", DbType="Int NOT NULL")]
		public int DestinationPosition
		{
			get
			{
				return this._DestinationPosition;
			}
			set
			{
				if ((this._DestinationPosition != value))
				{
					this.SendPropertyChanging();
					this._DestinationPosition = value;
					this.SendPropertyChanged("DestinationPosition");
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) holds at most one character, so a longer string does not fit the column.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEntryChar", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string DataEntryChar
		{
			get
			{
				return this._DataEntryChar;
			}
			set
			{
				if ((this._DataEntryChar != value))
				{
					this.SendPropertyChanging();
					this._DataEntryChar = value;
					this.SendPropertyChanged("DataEntryChar");
				}
			}
		}
		
		/// <summary>
		/// The key is generated on insert and read back by AutoSync.OnInsert, so it is only
		/// meaningful after the first SubmitChanges.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
        protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

    /// <summary>
    /// Only properties with a ColumnAttribute are loaded and saved. The auto-properties in the
    /// unmapped region keep their defaults after a load, are never written back, and raise no
    /// change events, so editing them does not mark the entity as modified.
    /// </summary>
    [System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioDataEditorSourceStrings")]
    public class SelreRioDataEditorSourceString : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		
		/// <summary>
		/// Not the key and not declared unique. Lookups by this value may return more than one row.
		/// </summary>
		private System.Guid _SourceStringID;
		
		private string _CheckBookID;
		
		/// <summary>
		/// TinyInt maps to byte, so the value is limited to 0 through 255.
		/// </summary>
		private byte _StringType;
		
		/// <summary>
		/// VarChar(500), the same width as the Descripton column of the transaction table.
		/// </summary>
		private string _SourceString;
		
		private int _DEX_ROW_ID;
		
		public SelreRioDataEditorSourceString()
		{
		}

		#region Not mapped (no columns of dbo.SelreRioDataEditorSourceStrings)

		/// <summary>Affinity rank of the string.</summary>
		public int AffinityRank { get; set; }

		/// <summary>Company name the string stands for.</summary>
		public string CompanyName { get; set; }

		/// <summary>Country the string stands for.</summary>
		public string Country { get; set; }

		/// <summary>Description type code of the string.</summary>
		public string DescrTypeCode { get; set; }

		/// <summary>True when the string came from a commander.</summary>
		public bool? IsCommander { get; set; }

		/// <summary>Numeric ID of the string.</summary>
		public int NumericID { get; set; }

		/// <summary>State the string stands for.</summary>
		public string State { get; set; }

		#endregion
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SourceStringID
		{
			get
			{
				return this._SourceStringID;
			}
			set
			{
				if ((this._SourceStringID != value))
				{
					this.SendPropertyChanging();
					this._SourceStringID = value;
					this.SendPropertyChanged("SourceStringID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckBookID", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string CheckBookID
		{
			get
			{
				return this._CheckBookID;
			}
			set
			{
				if ((this._CheckBookID != value))
				{
					this.SendPropertyChanging();
					this._CheckBookID = value;
					this.SendPropertyChanged("CheckBookID");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringType", DbType="TinyInt NOT NULL")]
		public byte StringType
		{
			get
			{
				return this._StringType;
			}
			set
			{
				if ((this._StringType != value))
				{
					this.SendPropertyChanging();
					this._StringType = value;
					this.SendPropertyChanged("StringType");
				}
			}
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string SourceString
		{
			get
			{
				return this._SourceString;
			}
			set
			{
				if ((this._SourceString != value))
				{
					this.SendPropertyChanging();
					this._SourceString = value;
					this.SendPropertyChanged("SourceString");
				}
			}
		}
		
		/// <summary>
		/// Same generated-key handling as the other DataEditor table: ignored on insert and filled
		/// in by AutoSync.OnInsert afterwards.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// One nameless argument object is shared by all instances, as in the other three classes.
        /// </summary>
        static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
        /// <summary>
        /// Virtual, so a subclass can add handling after every mapped property changes without
        /// touching the setters.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
