/*
 * Maps rows of the view dbo.selreRioViewStringsMaster for LINQ to SQL. Each row carries a source
 * string with its ID and byte type. Alongside it are rule columns (rule ID, type code, transaction
 * type as both a byte and a four-character string, account number, original and new string IDs,
 * new string text and swap flag) and two int columns, HasCommanderResult and PreProcessed.
 * Instances are created through the parameterless constructor, and query results fill the private
 * fields directly via each column's Storage name. The setters only matter for assignments made in
 * code.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// No column is marked IsPrimaryKey, so LINQ to SQL throws if an insert, update or delete of
	/// this type is submitted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.selreRioViewStringsMaster")]
	public class selreRioViewStringsMaster
	{
		/// <summary>
		/// Field names must stay identical to the Storage values below, because LINQ to SQL binds
		/// each column through that name.
		/// </summary>
		private string _CheckBookID;
		
		private System.Guid _SourceStringID;
		
		private string _SourceString;
		
		private byte _StringType;
		
		private System.Guid _RuleID;
		
		private string _DescrTypeCode;
		
		/// <summary>
		/// This TransactionType is a byte, while selreRioViewRulesManager holds an int. Converting
		/// that int here needs an explicit cast: in a checked context a value above 255 throws, and
		/// in an unchecked context 300 becomes 44 (300 minus 256).
		/// </summary>
		private byte _TransactionType;
		
		private string _TrxTypeString;
		
		private string _AccountNumber;
		
		private System.Guid _OriginalStringID;
		
		private System.Guid _NewStringID;
		
		private string _NewString;
		
		private bool _SwapValues;
		
		private int _HasCommanderResult;
		
		private int _PreProcessed;
		
		private int _DEX_ROW_ID;
		
		public selreRioViewStringsMaster()
		{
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
		
		/// <summary>
		/// SourceStringID is a GUID key for the source string. Nothing in this class checks that it
		/// equals OriginalStringID or NewStringID; any such relation comes from the view itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceStringID", DbType="UniqueIdentifier NOT NULL")]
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
					this._SourceStringID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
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
					this._SourceString = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringType", DbType="TinyInt NOT NULL")]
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
					this._StringType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid RuleID
		{
			get
			{
				return this._RuleID;
			}
			set
			{
				if ((this._RuleID != value))
				{
					this._RuleID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
		public byte TransactionType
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrxTypeString", DbType="VarChar(4) NOT NULL", CanBeNull=false)]
		public string TrxTypeString
		{
			get
			{
				return this._TrxTypeString;
			}
			set
			{
				if ((this._TrxTypeString != value))
				{
					this._TrxTypeString = value;
				}
			}
		}
		
		/// <summary>
		/// Char(129) pads shorter account numbers with trailing spaces up to 129 characters. C#
		/// comparisons against unpadded text must trim them first.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OriginalStringID
		{
			get
			{
				return this._OriginalStringID;
			}
			set
			{
				if ((this._OriginalStringID != value))
				{
					this._OriginalStringID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SwapValues", DbType="Bit NOT NULL")]
		public bool SwapValues
		{
			get
			{
				return this._SwapValues;
			}
			set
			{
				// A write happens only when the flag actually changes, and no notification is
				// raised.
				if ((this._SwapValues != value))
				{
					this._SwapValues = value;
				}
			}
		}
		
		/// <summary>
		/// HasCommanderResult and PreProcessed are Int columns rather than Bit, so code testing
		/// them should not assume only 0 and 1 can appear.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasCommanderResult", DbType="Int NOT NULL")]
		public int HasCommanderResult
		{
			get
			{
				return this._HasCommanderResult;
			}
			set
			{
				if ((this._HasCommanderResult != value))
				{
					this._HasCommanderResult = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreProcessed", DbType="Int NOT NULL")]
		public int PreProcessed
		{
			get
			{
				return this._PreProcessed;
			}
			set
			{
				if ((this._PreProcessed != value))
				{
					this._PreProcessed = value;
				}
			}
		}
		
		/// <summary>
		/// Uses the same Int NOT NULL mapping for DEX_ROW_ID as the other two view classes.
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
