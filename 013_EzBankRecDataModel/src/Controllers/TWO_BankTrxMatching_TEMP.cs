/*
 * Maps rows of dbo.TWO_BankTrxMatching_TEMP to objects for LINQ to SQL. A row is identified by
 * four columns together: LinkID, RECONUM, GPSequenceNumber and BankSequenceNumber. Each setter
 * raises PropertyChanging before storing a different value and PropertyChanged after, so a
 * DataContext can record original values before an edit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	[Table(Name="dbo.TWO_BankTrxMatching_TEMP")]
	public class TWO_BankTrxMatching_TEMP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A new object holds 0 in every field until values are assigned.
		/// </summary>
		private int _LinkID;
		
		private decimal _RECONUM;
		
		private short _RCRDTYPE;
		
		private decimal _GPSequenceNumber;

		private decimal _BankSequenceNumber;

		private int _DEX_ROW_ID;
		
		public TWO_BankTrxMatching_TEMP()
		{
		}
		
		/// <summary>
		/// Only the four key columns together identify a row, so one LinkID can appear on many
		/// rows. For example, (1, 5, 10, 20) and (1, 5, 10, 21) are distinct keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RECONUM", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// RCRDTYPE is the only column outside the key besides the identity, so it is the only one
		/// that can be edited in place on a tracked object. Changing any key column requires
		/// deleting and reinserting the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RCRDTYPE", DbType="SmallInt NOT NULL")]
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
		/// Decimal equality in .NET ignores scale, so a key read back as 10.00000 matches 10 both
		/// in the setter check and in identity lookups.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GPSequenceNumber", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal GPSequenceNumber
		{
			get
			{
				return this._GPSequenceNumber;
			}
			set
			{
				if ((this._GPSequenceNumber != value))
				{
					this.SendPropertyChanging();
					this._GPSequenceNumber = value;
					this.SendPropertyChanged("GPSequenceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankSequenceNumber", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal BankSequenceNumber
		{
			get
			{
				return this._BankSequenceNumber;
			}
			set
			{
				if ((this._BankSequenceNumber != value))
				{
					this.SendPropertyChanging();
					this._BankSequenceNumber = value;
					this.SendPropertyChanged("BankSequenceNumber");
				}
			}
		}
		
		/// <summary>
		/// Identity filled by the database and read back after every insert and update; it is not
		/// part of the four-column key.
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
		
		/// <summary>
		/// Raises nothing when no handler is attached, including for objects that no DataContext
		/// tracks.
		/// </summary>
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
