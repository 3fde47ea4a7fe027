/*
 * Maps rows of dbo.CM40101 to objects for LINQ to SQL, identified by CMTrxType alone. Each column
 * is paired with a property whose setter raises PropertyChanging, stores the new value and raises
 * PropertyChanged, but only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	[Table(Name="dbo.CM40101")]
	public class CM40101 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A new object holds 0 in the short fields and null in the strings; DOCTYNAM and DOCABREV
		/// are NOT NULL columns, so both need values before insert.
		/// </summary>
		private short _CMSortType;

		private short _CMTrxType;

		private string _DOCTYNAM;
		
		private string _DOCABREV;
		
		private int _DEX_ROW_ID;
		
		public CM40101()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMSortType", DbType="SmallInt NOT NULL")]
		public short CMSortType
		{
			get
			{
				return this._CMSortType;
			}
			set
			{
				if ((this._CMSortType != value))
				{
					this.SendPropertyChanging();
					this._CMSortType = value;
					this.SendPropertyChanged("CMSortType");
				}
			}
		}
		
		/// <summary>
		/// As the only key column, CMTrxType decides which tracked object a row maps to, so two
		/// rows cannot share a value. It cannot be changed on an object a DataContext already
		/// tracks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxType", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCTYNAM", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string DOCTYNAM
		{
			get
			{
				return this._DOCTYNAM;
			}
			set
			{
				if ((this._DOCTYNAM != value))
				{
					this.SendPropertyChanging();
					this._DOCTYNAM = value;
					this.SendPropertyChanged("DOCTYNAM");
				}
			}
		}
		
		/// <summary>
		/// Char(3) is fixed width, so a shorter value comes back padded, for example "AB" reads as
		/// "AB" plus one space.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCABREV", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string DOCABREV
		{
			get
			{
				return this._DOCABREV;
			}
			set
			{
				if ((this._DOCABREV != value))
				{
					this.SendPropertyChanging();
					this._DOCABREV = value;
					this.SendPropertyChanged("DOCABREV");
				}
			}
		}
		
		/// <summary>
		/// Identity filled by the database and read back after every insert and update; it is not
		/// part of the key.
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
