/*
 * Maps one row of dbo.SY04907 for LINQ to SQL, identified by the four-column key EmailSeriesID,
 * EmailDocumentID, Field_DictID and FIELDNAM. Each setter ignores an assignment that leaves the
 * value unchanged. Otherwise it runs the partial Changing hook, raises PropertyChanging, stores
 * the value, raises PropertyChanged with the property name and runs the Changed hook. A
 * DataContext listens to PropertyChanging to copy the original values before the first change, and
 * SubmitChanges compares against those copies to decide which columns to write.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY04907")]
	public partial class SY04907 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every column. Listeners to
		/// PropertyChanging therefore learn that the object is about to change, but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _EmailSeriesID;
		
		private short _EmailDocumentID;
		
		private short _Field_DictID;
		
		private string _FIELDNAM;
		
		private byte _AdditionalFields;
		
		private string _HistoryTable;
		
		private string _OpenTable;
		
		private string _WorkTable;
		
		private string _HistOpenColumn;
		
		private string _WorkColumn;
		
		private string _Condition;

		/// <summary>
		/// Stays 0 in a new object until the row is inserted and the database-generated value is
		/// read back.
		/// </summary>
		private int _DEX_ROW_ID;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial method with no implementation is removed together with its calls. These hooks cost
    /// nothing until another part of the class defines them.
    /// </summary>
    partial void OnCreated();
    partial void OnEmailSeriesIDChanging(short value);
    partial void OnEmailSeriesIDChanged();
    partial void OnEmailDocumentIDChanging(short value);
    partial void OnEmailDocumentIDChanged();
    partial void OnField_DictIDChanging(short value);
    partial void OnField_DictIDChanged();
    partial void OnFIELDNAMChanging(string value);
    partial void OnFIELDNAMChanged();
    partial void OnAdditionalFieldsChanging(byte value);
    partial void OnAdditionalFieldsChanged();
    partial void OnHistoryTableChanging(string value);
    partial void OnHistoryTableChanged();
    partial void OnOpenTableChanging(string value);
    partial void OnOpenTableChanged();
    partial void OnWorkTableChanging(string value);
    partial void OnWorkTableChanged();
    partial void OnHistOpenColumnChanging(string value);
    partial void OnHistOpenColumnChanged();
    partial void OnWorkColumnChanging(string value);
    partial void OnWorkColumnChanged();
    partial void OnConditionChanging(string value);
    partial void OnConditionChanged();
    partial void OnDEX_ROW_IDChanging(int value);
    partial void OnDEX_ROW_IDChanged();
    #endregion

        public SY04907()
		{
			// Runs after field initialisation. At that point every short and byte field is 0 and
			// every string field is null, although the string columns are NOT NULL, so they need
			// values before an insert.
			OnCreated();
		}
		
		/// <summary>
		/// First of four key columns. SmallInt maps to short, so values range from -32768 to 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSeriesID", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short EmailSeriesID
		{
			get
			{
				return this._EmailSeriesID;
			}
			set
			{
				// Skipping equal values means a same-value assignment raises no events and runs no
				// hooks.
				if ((this._EmailSeriesID != value))
				{
					this.OnEmailSeriesIDChanging(value);
					// Raised before the field is overwritten, so a listening change tracker can
					// still copy the old value.
					this.SendPropertyChanging();
					this._EmailSeriesID = value;
					this.SendPropertyChanged("EmailSeriesID");
					this.OnEmailSeriesIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailDocumentID", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short EmailDocumentID
		{
			get
			{
				return this._EmailDocumentID;
			}
			set
			{
				if ((this._EmailDocumentID != value))
				{
					this.OnEmailDocumentIDChanging(value);
					this.SendPropertyChanging();
					this._EmailDocumentID = value;
					this.SendPropertyChanged("EmailDocumentID");
					this.OnEmailDocumentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Field_DictID", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Field_DictID
		{
			get
			{
				return this._Field_DictID;
			}
			set
			{
				if ((this._Field_DictID != value))
				{
					this.OnField_DictIDChanging(value);
					this.SendPropertyChanging();
					this._Field_DictID = value;
					this.SendPropertyChanged("Field_DictID");
					this.OnField_DictIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(31) pads shorter values with spaces, so a value read back is 31 characters long.
		/// The comparison above is ordinal, so assigning "ABC" over "ABC" followed by 28 spaces
		/// counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FIELDNAM", DbType="Char(31) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FIELDNAM
		{
			get
			{
				return this._FIELDNAM;
			}
			set
			{
				if ((this._FIELDNAM != value))
				{
					this.OnFIELDNAMChanging(value);
					this.SendPropertyChanging();
					this._FIELDNAM = value;
					this.SendPropertyChanged("FIELDNAM");
					this.OnFIELDNAMChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, limiting values to 0 through 255. This column sets no UpdateCheck
		/// and the class has no version column, so like the other non-key columns it uses the
		/// default check. An update or delete then also compares its original value and fails with
		/// a change conflict if the stored row differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalFields", DbType="TinyInt NOT NULL")]
		public byte AdditionalFields
		{
			get
			{
				return this._AdditionalFields;
			}
			set
			{
				if ((this._AdditionalFields != value))
				{
					this.OnAdditionalFieldsChanging(value);
					this.SendPropertyChanging();
					this._AdditionalFields = value;
					this.SendPropertyChanged("AdditionalFields");
					this.OnAdditionalFieldsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HistoryTable", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string HistoryTable
		{
			get
			{
				return this._HistoryTable;
			}
			set
			{
				if ((this._HistoryTable != value))
				{
					this.OnHistoryTableChanging(value);
					this.SendPropertyChanging();
					this._HistoryTable = value;
					this.SendPropertyChanged("HistoryTable");
					this.OnHistoryTableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenTable", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string OpenTable
		{
			get
			{
				return this._OpenTable;
			}
			set
			{
				if ((this._OpenTable != value))
				{
					this.OnOpenTableChanging(value);
					this.SendPropertyChanging();
					this._OpenTable = value;
					this.SendPropertyChanged("OpenTable");
					this.OnOpenTableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkTable", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string WorkTable
		{
			get
			{
				return this._WorkTable;
			}
			set
			{
				if ((this._WorkTable != value))
				{
					this.OnWorkTableChanging(value);
					this.SendPropertyChanging();
					this._WorkTable = value;
					this.SendPropertyChanged("WorkTable");
					this.OnWorkTableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HistOpenColumn", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string HistOpenColumn
		{
			get
			{
				return this._HistOpenColumn;
			}
			set
			{
				if ((this._HistOpenColumn != value))
				{
					this.OnHistOpenColumnChanging(value);
					this.SendPropertyChanging();
					this._HistOpenColumn = value;
					this.SendPropertyChanged("HistOpenColumn");
					this.OnHistOpenColumnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkColumn", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string WorkColumn
		{
			get
			{
				return this._WorkColumn;
			}
			set
			{
				if ((this._WorkColumn != value))
				{
					this.OnWorkColumnChanging(value);
					this.SendPropertyChanging();
					this._WorkColumn = value;
					this.SendPropertyChanged("WorkColumn");
					this.OnWorkColumnChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(51) holds the widest text of this class. Stored values are padded with spaces to 51
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Condition", DbType="Char(51) NOT NULL", CanBeNull=false)]
		public string Condition
		{
			get
			{
				return this._Condition;
			}
			set
			{
				if ((this._Condition != value))
				{
					this.OnConditionChanging(value);
					this.SendPropertyChanging();
					this._Condition = value;
					this.SendPropertyChanged("Condition");
					this.OnConditionChanged();
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated with an IDENTITY column keeps this value out of INSERT statements.
		/// AutoSync.Always reads it back after every insert and update. It is not part of the key,
		/// so rows are still matched by the four key columns.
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
					this.OnDEX_ROW_IDChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
					this.OnDEX_ROW_IDChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers first; with none attached, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new event arguments on every call, carrying the name the setter passes.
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
