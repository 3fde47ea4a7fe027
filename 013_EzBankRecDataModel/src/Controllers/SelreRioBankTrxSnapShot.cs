/*
 * Maps rows of dbo.SelreRioBankTrxSnapShot to objects for LINQ to SQL, identified only by the
 * database identity DEX_ROW_ID. Each column has a private field and a property whose setter raises
 * PropertyChanging, stores the value and raises PropertyChanged when the value differs. Because
 * the key comes from the database, new objects carry the key 0 until they are inserted. Rows
 * loaded from a query fill the fields directly and raise no events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	[Table(Name="dbo.SelreRioBankTrxSnapShot")]
	public class SelreRioBankTrxSnapShot : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared so PropertyChanging never allocates; its empty name tells handlers nothing about
		/// which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// ProcessID is not part of the key, so this mapping places no uniqueness on it.
		/// </summary>
		private System.Guid _ProcessID;
		
		/// <summary>
		/// Not a key column either; nothing here keeps sequence numbers unique.
		/// </summary>
		private int _SEQNUMBR;
		
		private string _CheckBookID;
		
		/// <summary>
		/// A new object holds DateTime.MinValue here, outside the SQL Server datetime range, so it
		/// must be set before insert.
		/// </summary>
		private System.DateTime _TransactionDate;
		
		private string _CheckNumber;
		
		private string _Descripton;
		
		private string _TransType;
		
		private decimal _DebitAmount;
		
		private decimal _CreditAmount;
		
		private int _ProcessStatus;
		
		private bool _Deleted;
		
		private int _DEX_ROW_ID;
		
		public SelreRioBankTrxSnapShot()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessID", DbType="UniqueIdentifier NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNUMBR", DbType="Int NOT NULL")]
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
		/// VarChar(30) stores the value without padding, unlike the Char columns of the other
		/// tables, and a longer string does not fit the column.
		/// </summary>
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
					this.SendPropertyChanging();
					this._CheckBookID = value;
					this.SendPropertyChanged("CheckBookID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._TransactionDate = value;
					this.SendPropertyChanged("TransactionDate");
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
					this.SendPropertyChanging();
					this._CheckNumber = value;
					this.SendPropertyChanged("CheckNumber");
				}
			}
		}
		
		/// <summary>
		/// Descripton is spelled this way in both the column and the property. It allows up to 500
		/// characters and, like the other string fields, starts as null on a new object.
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
					this.SendPropertyChanging();
					this._Descripton = value;
					this.SendPropertyChanged("Descripton");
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
					this.SendPropertyChanging();
					this._TransType = value;
					this.SendPropertyChanged("TransType");
				}
			}
		}
		
		/// <summary>
		/// Decimal(13,5) allows 8 integer digits and 5 fraction digits, so the largest storable
		/// amount is 99,999,999.99999; larger debit or credit values do not fit.
		/// </summary>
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
					this.SendPropertyChanging();
					this._DebitAmount = value;
					this.SendPropertyChanged("DebitAmount");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CreditAmount = value;
					this.SendPropertyChanged("CreditAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessStatus", DbType="Int NOT NULL")]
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
		/// Setting this flag only changes a column value; the setter removes nothing from the
		/// table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deleted", DbType="Bit NOT NULL")]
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
		/// DEX_ROW_ID is the sole primary key and an identity. AutoSync.OnInsert reads it back
		/// after an insert but not after an update. Because key members of a tracked object cannot
		/// change, it must not be assigned by hand once the object is attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips raising when nothing is subscribed; virtual so a derived class can extend it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Passes the property name in fresh arguments on each call.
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
