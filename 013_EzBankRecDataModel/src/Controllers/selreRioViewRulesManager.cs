/*
 * Maps rows of the view dbo.selreRioViewRulesManager for LINQ to SQL, one object per rule. Each
 * rule has a GUID ID, checkbook and type code, a transaction type held both as a four-character
 * string and as an int, and an account number. It also has a swap flag, the original and new
 * strings (each with its own ID and byte type), an int HistoricalRule, and a sequence number. A
 * query materializes each row through the parameterless constructor and writes directly into the
 * backing fields named by Storage, bypassing the setters. CheckBookID, DescrTypeCode and
 * SwapValues use the same column types here as in the other two view mappings.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// No column is marked IsPrimaryKey, not even ID, so LINQ to SQL throws if an insert, update or
	/// delete of this type is submitted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.selreRioViewRulesManager")]
	public class selreRioViewRulesManager
	{
		private System.Guid _ID;
		
		private string _CheckBookID;
		
		private string _DescrTypeCode;
		
		private string _TransactionTypeStr;
		
		/// <summary>
		/// TransactionType is an int here, but selreRioViewStringsMaster maps its column of the
		/// same name as a byte. Moving a value from this type to that one only works within 0 to
		/// 255.
		/// </summary>
		private int _TransactionType;
		
		private string _AccountNumber;
		
		private bool _SwapValues;
		
		private System.Guid _OrigStringID;
		
		private string _OrigString;
		
		private byte _OrigStringType;
		
		private System.Guid _NewStringID;
		
		private string _NewString;
		
		private byte _NewStringType;
		
		private int _HistoricalRule;
		
		private int _Sequence;
		
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create one instance per row
		/// returned.
		/// </summary>
		public selreRioViewRulesManager()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The assignment is skipped when the value is equal, and no event is raised either
				// way, so nothing else observes the change.
				if ((this._ID != value))
				{
					this._ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckBookID", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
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
					this._CheckBookID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrTypeCode", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string DescrTypeCode
		{
			get
			{
				return this._DescrTypeCode;
			}
			set
			{
				if ((this._DescrTypeCode != value))
				{
					this._DescrTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionTypeStr", DbType="VarChar(4) NOT NULL", CanBeNull=false)]
		public string TransactionTypeStr
		{
			get
			{
				return this._TransactionTypeStr;
			}
			set
			{
				if ((this._TransactionTypeStr != value))
				{
					this._TransactionTypeStr = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="Int NOT NULL")]
		public int TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
					this._TransactionType = value;
				}
			}
		}
		
		/// <summary>
		/// Char(129) is fixed-length, so SQL Server pads shorter values with trailing spaces. A
		/// six-character account number comes back as those six characters followed by 123 spaces.
		/// C# string equality counts those spaces, unlike SQL Server's = comparison, so matching
		/// against the VarChar(129) RuleAccountNumber of the applied-rules view needs trimming.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountNumber", DbType="Char(129) NOT NULL", CanBeNull=false)]
		public string AccountNumber
		{
			get
			{
				return this._AccountNumber;
			}
			set
			{
				if ((this._AccountNumber != value))
				{
					this._AccountNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SwapValues", DbType="Bit NOT NULL")]
		public bool SwapValues
		{
			get
			{
				return this._SwapValues;
			}
			set
			{
				if ((this._SwapValues != value))
				{
					this._SwapValues = value;
				}
			}
		}
		
		/// <summary>
		/// Each side of the rule is an ID, a text and a byte type. OrigString and NewString are
		/// VarChar(500), so each holds at most 500 single-byte characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrigStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrigStringID
		{
			get
			{
				return this._OrigStringID;
			}
			set
			{
				if ((this._OrigStringID != value))
				{
					this._OrigStringID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrigString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string OrigString
		{
			get
			{
				return this._OrigString;
			}
			set
			{
				if ((this._OrigString != value))
				{
					this._OrigString = value;
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so OrigStringType and NewStringType only hold values from 0 to
		/// 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrigStringType", DbType="TinyInt NOT NULL")]
		public byte OrigStringType
		{
			get
			{
				return this._OrigStringType;
			}
			set
			{
				if ((this._OrigStringType != value))
				{
					this._OrigStringType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid NewStringID
		{
			get
			{
				return this._NewStringID;
			}
			set
			{
				if ((this._NewStringID != value))
				{
					this._NewStringID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string NewString
		{
			get
			{
				return this._NewString;
			}
			set
			{
				if ((this._NewString != value))
				{
					this._NewString = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewStringType", DbType="TinyInt NOT NULL")]
		public byte NewStringType
		{
			get
			{
				return this._NewStringType;
			}
			set
			{
				if ((this._NewStringType != value))
				{
					this._NewStringType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HistoricalRule", DbType="Int NOT NULL")]
		public int HistoricalRule
		{
			get
			{
				return this._HistoricalRule;
			}
			set
			{
				if ((this._HistoricalRule != value))
				{
					this._HistoricalRule = value;
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL applies no ordering from this column. A query must order by Sequence
		/// explicitly to get rules in that order, since a view returns rows in no guaranteed order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sequence", DbType="Int NOT NULL")]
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
					this._Sequence = value;
				}
			}
		}
		
		/// <summary>
		/// DEX_ROW_ID has the same Int NOT NULL mapping on all three view classes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", DbType="Int NOT NULL")]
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
					this._DEX_ROW_ID = value;
				}
			}
		}
	}
}
