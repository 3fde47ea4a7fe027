/*
 * Maps each row of the database view dbo.selreRioViewAppliedRulesAndBankData onto an object
 * through LINQ to SQL attributes. Each row pairs rule data (type code, swap flag, rule account,
 * original and new strings) with a bank transaction (checkbook, date, check number, description,
 * credit and debit amounts) and three GUID columns. A DataContext query creates each instance with
 * the parameterless constructor and writes every column straight into the private field named by
 * its Storage value. The setters therefore run only when application code assigns a value. The
 * class keeps no state beyond these fields and raises no change notifications.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// No column carries IsPrimaryKey, so LINQ to SQL can query this type but throws if an insert,
	/// update or delete of it is submitted through a DataContext.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.selreRioViewAppliedRulesAndBankData")]
	public class selreRioViewAppliedRulesAndBankData
	{
		/// <summary>
		/// Each backing field name must match the Storage value in its ColumnAttribute exactly. If
		/// one is renamed without the other, LINQ to SQL can no longer bind that column.
		/// </summary>
		private string _DescrTypeCode;
		
		private bool _SwapValues;
		
		private string _TrxType;
		
		private string _RuleAccountNumber;
		
		private string _RuleOriginalString;
		
		private string _RuleNewString;
		
		private int _BankRowID;
		
		private string _CheckBookID;
		
		private System.DateTime _TransactionDate;
		
		private string _TransType;
		
		private string _CheckNumber;
		
		private string _Descripton;
		
		private decimal _CreditAmount;
		
		private decimal _DebitAmount;
		
		private int _DEX_ROW_ID;
		
		private System.Guid _AppliedRuleID;
		
		private System.Guid _PostProcessorStringID;
		
		private System.Guid _PostRuleStringID;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create one instance for every row it
		/// reads.
		/// </summary>
		public selreRioViewAppliedRulesAndBankData()
		{
		}
		
		/// <summary>
		/// No Name is given, so the column name is taken from the property name. Renaming a
		/// property here also changes which view column it reads. CanBeNull=false tells LINQ to SQL
		/// this string column is non-nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrTypeCode", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string DescrTypeCode
		{
			get
			{
				return this._DescrTypeCode;
			}
			set
			{
				// The field is written only when the value differs. For strings, != compares
				// contents, so assigning an equal string keeps the existing reference.
				if ((this._DescrTypeCode != value))
				{
					this._DescrTypeCode = value;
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
		/// TrxType and RuleAccountNumber omit CanBeNull, so LINQ to SQL treats them as nullable and
		/// these properties may hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrxType", DbType="VarChar(60)")]
		public string TrxType
		{
			get
			{
				return this._TrxType;
			}
			set
			{
				if ((this._TrxType != value))
				{
					this._TrxType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleAccountNumber", DbType="VarChar(129)")]
		public string RuleAccountNumber
		{
			get
			{
				return this._RuleAccountNumber;
			}
			set
			{
				if ((this._RuleAccountNumber != value))
				{
					this._RuleAccountNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleOriginalString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string RuleOriginalString
		{
			get
			{
				return this._RuleOriginalString;
			}
			set
			{
				if ((this._RuleOriginalString != value))
				{
					this._RuleOriginalString = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleNewString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string RuleNewString
		{
			get
			{
				return this._RuleNewString;
			}
			set
			{
				if ((this._RuleNewString != value))
				{
					this._RuleNewString = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankRowID", DbType="Int NOT NULL")]
		public int BankRowID
		{
			get
			{
				return this._BankRowID;
			}
			set
			{
				if ((this._BankRowID != value))
				{
					this._BankRowID = value;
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
		
		/// <summary>
		/// The SQL Server DateTime type stores time in steps of about 3.33 milliseconds, so values
		/// read here carry that granularity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionDate", DbType="DateTime NOT NULL")]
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
					this._TransactionDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransType", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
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
					this._TransType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckNumber", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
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
					this._CheckNumber = value;
				}
			}
		}
		
		/// <summary>
		/// The column name comes from the property name exactly as written, so the view must expose
		/// a column named Descripton for this binding to work.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripton", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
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
					this._Descripton = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(13,5) allows 13 digits with 5 after the point, so the largest magnitude is
		/// 99999999.99999. A stored 1234.5 is read back as 1234.50000, keeping its scale of 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditAmount", DbType="Decimal(13,5) NOT NULL")]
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
					this._CreditAmount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebitAmount", DbType="Decimal(13,5) NOT NULL")]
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
					this._DebitAmount = value;
				}
			}
		}
		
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
		
		/// <summary>
		/// UniqueIdentifier columns map to the System.Guid value type. The setter's != compares the
		/// full GUID value, so only a different GUID replaces the stored one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppliedRuleID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid AppliedRuleID
		{
			get
			{
				return this._AppliedRuleID;
			}
			set
			{
				if ((this._AppliedRuleID != value))
				{
					this._AppliedRuleID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostProcessorStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PostProcessorStringID
		{
			get
			{
				return this._PostProcessorStringID;
			}
			set
			{
				if ((this._PostProcessorStringID != value))
				{
					this._PostProcessorStringID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostRuleStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PostRuleStringID
		{
			get
			{
				return this._PostRuleStringID;
			}
			set
			{
				if ((this._PostRuleStringID != value))
				{
					this._PostRuleStringID = value;
				}
			}
		}
	}
}
