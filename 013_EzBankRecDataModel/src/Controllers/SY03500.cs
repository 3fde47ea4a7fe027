/*
 * Maps each row of the dbo.SY03500 table to a LINQ to SQL entity that reports its own changes.
 * Each property setter compares the new value with its backing field. Only when they differ does
 * it raise PropertyChanging before the write and PropertyChanged, with the column name, after it,
 * so a tracking context can snapshot the old state before recording the change. SITENAME is the
 * primary key, and DEX_ROW_ID is an identity assigned by the database.
 */
#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY03500")]
	public class SY03500 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// call, so nothing is allocated per change, but listeners cannot learn from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _SITENAME;
		
		private string _REGNKEYS_1;
		
		private string _REGNKEYS_2;
		
		private string _REGNKEYS_3;
		
		private string _REGNKEYS_4;
		
		private string _REGNKEYS_5;
		
		private int _SiteAccountNumber;
		
		private int _DEX_ROW_ID;
		
		public SY03500()
		{
		}
		
		/// <summary>
		/// Char(81) is fixed length, so values read back may carry trailing spaces, and the
		/// setter's ordinal comparison treats "A" and "A   " as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SITENAME", DbType="Char(81) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SITENAME
		{
			get
			{
				return this._SITENAME;
			}
			set
			{
				// Returning early on an equal value means no events fire, so a tracking context
				// sees no change.
				if ((this._SITENAME != value))
				{
					// This must run before the field is written so a listener can still read the
					// old value.
					this.SendPropertyChanging();
					this._SITENAME = value;
					this.SendPropertyChanged("SITENAME");
				}
			}
		}
		
		/// <summary>
		/// All five REGNKEYS columns share this Char(23) NOT NULL mapping and the same setter
		/// pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGNKEYS_1", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string REGNKEYS_1
		{
			get
			{
				return this._REGNKEYS_1;
			}
			set
			{
				if ((this._REGNKEYS_1 != value))
				{
					this.SendPropertyChanging();
					this._REGNKEYS_1 = value;
					this.SendPropertyChanged("REGNKEYS_1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGNKEYS_2", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string REGNKEYS_2
		{
			get
			{
				return this._REGNKEYS_2;
			}
			set
			{
				if ((this._REGNKEYS_2 != value))
				{
					this.SendPropertyChanging();
					this._REGNKEYS_2 = value;
					this.SendPropertyChanged("REGNKEYS_2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGNKEYS_3", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string REGNKEYS_3
		{
			get
			{
				return this._REGNKEYS_3;
			}
			set
			{
				if ((this._REGNKEYS_3 != value))
				{
					this.SendPropertyChanging();
					this._REGNKEYS_3 = value;
					this.SendPropertyChanged("REGNKEYS_3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGNKEYS_4", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string REGNKEYS_4
		{
			get
			{
				return this._REGNKEYS_4;
			}
			set
			{
				if ((this._REGNKEYS_4 != value))
				{
					this.SendPropertyChanging();
					this._REGNKEYS_4 = value;
					this.SendPropertyChanged("REGNKEYS_4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGNKEYS_5", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string REGNKEYS_5
		{
			get
			{
				return this._REGNKEYS_5;
			}
			set
			{
				if ((this._REGNKEYS_5 != value))
				{
					this.SendPropertyChanging();
					this._REGNKEYS_5 = value;
					this.SendPropertyChanged("REGNKEYS_5");
				}
			}
		}
		
		/// <summary>
		/// A new instance holds 0 here until set, and 0 is what an insert writes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteAccountNumber", DbType="Int NOT NULL")]
		public int SiteAccountNumber
		{
			get
			{
				return this._SiteAccountNumber;
			}
			set
			{
				if ((this._SiteAccountNumber != value))
				{
					this.SendPropertyChanging();
					this._SiteAccountNumber = value;
					this.SendPropertyChanged("SiteAccountNumber");
				}
			}
		}
		/// <summary>
		/// IsDbGenerated keeps this column out of inserts, and AutoSync.Always reloads it from the
		/// database after each insert and update, so any value set beforehand is overwritten.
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
		/// Raises the event only when at least one handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call builds new arguments carrying the name passed by
		/// the setter.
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
