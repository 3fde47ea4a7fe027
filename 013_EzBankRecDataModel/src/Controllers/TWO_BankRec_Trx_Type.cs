/*
 * Maps rows of dbo.TWO_BankRec_Trx_Types to objects for LINQ to SQL, identified by the text code
 * TRXTYPESTRING. Each setter raises PropertyChanging, stores the value and raises PropertyChanged
 * only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	[Table(Name="dbo.TWO_BankRec_Trx_Types")]
	public class TWO_BankRec_Trx_Type : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _DSCRIPTN;
		
		private short _CMTrxType;
		
		private string _TRXTYPESTRING;
		
		private int _DEX_ROW_ID;
		
		public TWO_BankRec_Trx_Type()
		{
		}
		
		/// <summary>
		/// Char(31) pads shorter descriptions with spaces when stored.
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
		
		/// <summary>
		/// Here CMTrxType is not the key, so this mapping lets several rows carry the same value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxType", DbType="SmallInt NOT NULL")]
		public short CMTrxType
		{
			get
			{
				return this._CMTrxType;
			}
			set
			{
				if ((this._CMTrxType != value))
				{
					this.SendPropertyChanging();
					this._CMTrxType = value;
					this.SendPropertyChanged("CMTrxType");
				}
			}
		}
		
		/// <summary>
		/// The key is a Char(5) string, so "DEP" is stored and read back as "DEP" plus two spaces.
		/// SQL Server equality ignores trailing spaces, so queries still match, but the setter's
		/// ordinal check treats the two forms as different values.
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
				if ((this._TRXTYPESTRING != value))
				{
					this.SendPropertyChanging();
					this._TRXTYPESTRING = value;
					this.SendPropertyChanged("TRXTYPESTRING");
				}
			}
		}
		
		/// <summary>
		/// Identity read back from the database after every insert and update; not part of the key.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
