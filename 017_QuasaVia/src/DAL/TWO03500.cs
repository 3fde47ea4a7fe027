/*
 * Maps one row of table dbo.TWO03500 onto an object that LINQ to SQL can query, insert and track
 * for changes. SITENAME and PRODID together form the primary key. The ten Char(23) key columns are
 * plain strings, and DEX_ROW_ID is filled in by the database. Each property setter runs the same
 * sequence: an optional partial hook, a PropertyChanging event, the field write, a PropertyChanged
 * event and a second hook. A DataContext that subscribes to these events learns which objects to
 * write back on SubmitChanges.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace QuasaVia.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO03500")]
	internal partial class TWO03500 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static instance, with an empty property name, is reused for every PropertyChanging
		/// raise on every object of this class. A handler therefore learns that the object is about
		/// to change, but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the first half of the composite key. Like the other string fields
		/// here, it is null on a new object until it is assigned.
		/// </summary>
		private string _SITENAME;
		
		private short _PRODID;
		
		private string _REGNKEYS_1;
		
		private string _REGNKEYS_2;
		
		private string _REGNKEYS_3;
		
		private string _REGNKEYS_4;
		
		private string _REGNKEYS_5;
		
		private string _Registration_Keys_Advanc_1;
		
		private string _Registration_Keys_Advanc_2;
		
		private string _Registration_Keys_Advanc_3;
		
		private string _Registration_Keys_Advanc_4;
		
		private string _Registration_Keys_Advanc_5;
		
		/// <summary>
		/// Left at zero on a new object. The database assigns the real value on insert and it is
		/// read back, so code should not rely on it before SubmitChanges.
		/// </summary>
		private int _DEX_ROW_ID;
		/// <summary>
		/// OnCreated is the only hook run on construction, so an implementation of it is where
		/// defaults for the NOT NULL string columns would go.
		/// </summary>
		public TWO03500()
		{
			OnCreated();
		}
		
		#region Extensibility Method Declarations
		/// <summary>
		/// If no other part of this partial class implements these methods, C# removes the calls
		/// and their argument evaluation, so every setter hook costs nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnSITENAMEChanging(string value);
		partial void OnSITENAMEChanged();
		partial void OnPRODIDChanging(short value);
		partial void OnPRODIDChanged();
		partial void OnREGNKEYS_1Changing(string value);
		partial void OnREGNKEYS_1Changed();
		partial void OnREGNKEYS_2Changing(string value);
		partial void OnREGNKEYS_2Changed();
		partial void OnREGNKEYS_3Changing(string value);
		partial void OnREGNKEYS_3Changed();
		partial void OnREGNKEYS_4Changing(string value);
		partial void OnREGNKEYS_4Changed();
		partial void OnREGNKEYS_5Changing(string value);
		partial void OnREGNKEYS_5Changed();
		partial void OnRegistration_Keys_Advanc_1Changing(string value);
		partial void OnRegistration_Keys_Advanc_1Changed();
		partial void OnRegistration_Keys_Advanc_2Changing(string value);
		partial void OnRegistration_Keys_Advanc_2Changed();
		partial void OnRegistration_Keys_Advanc_3Changing(string value);
		partial void OnRegistration_Keys_Advanc_3Changed();
		partial void OnRegistration_Keys_Advanc_4Changing(string value);
		partial void OnRegistration_Keys_Advanc_4Changed();
		partial void OnRegistration_Keys_Advanc_5Changing(string value);
		partial void OnRegistration_Keys_Advanc_5Changed();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
    #endregion

		/// <summary>
		/// SITENAME is half of the composite key with PRODID, which LINQ to SQL uses for identity
		/// caching and in UPDATE/DELETE WHERE clauses. Changing a key member of an attached object
		/// is refused by LINQ to SQL, so moving a row to another key means deleting it and
		/// inserting a new one. SQL Server pads Char(81) values with trailing spaces to 81
		/// characters.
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
				// String != is an ordinal comparison, so a padded value read from the Char column
				// and the same text without trailing spaces count as different and raise both
				// events. Assigning the identical string raises nothing.
				if ((this._SITENAME != value))
				{
					this.OnSITENAMEChanging(value);
					// The changing event is raised before the field is written so a subscribed
					// change tracker can capture the old value first. Raising it afterwards would
					// leave the tracker without the original for this change.
					this.SendPropertyChanging();
					this._SITENAME = value;
					this.SendPropertyChanged("SITENAME");
					this.OnSITENAMEChanged();
				}
			}
		}
		
		/// <summary>
		/// Part of the composite key, mapped to SmallInt, so values are limited to -32768..32767.
		/// For example, setting it from 3 to 4 calls OnPRODIDChanging(4), raises PropertyChanging,
		/// stores 4, raises PropertyChanged("PRODID"), then calls OnPRODIDChanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRODID", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short PRODID
		{
			get
			{
				return this._PRODID;
			}
			set
			{
				if ((this._PRODID != value))
				{
					this.OnPRODIDChanging(value);
					this.SendPropertyChanging();
					this._PRODID = value;
					this.SendPropertyChanged("PRODID");
					this.OnPRODIDChanged();
				}
			}
		}
		
		/// <summary>
		/// REGNKEYS_1 through REGNKEYS_5 share this Char(23) NOT NULL mapping. Text longer than 23
		/// characters does not fit the column, and shorter text comes back from the database
		/// space-padded to 23.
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
					this.OnREGNKEYS_1Changing(value);
					this.SendPropertyChanging();
					this._REGNKEYS_1 = value;
					this.SendPropertyChanged("REGNKEYS_1");
					this.OnREGNKEYS_1Changed();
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
					this.OnREGNKEYS_2Changing(value);
					this.SendPropertyChanging();
					this._REGNKEYS_2 = value;
					this.SendPropertyChanged("REGNKEYS_2");
					this.OnREGNKEYS_2Changed();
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
					this.OnREGNKEYS_3Changing(value);
					this.SendPropertyChanging();
					this._REGNKEYS_3 = value;
					this.SendPropertyChanged("REGNKEYS_3");
					this.OnREGNKEYS_3Changed();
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
					this.OnREGNKEYS_4Changing(value);
					this.SendPropertyChanging();
					this._REGNKEYS_4 = value;
					this.SendPropertyChanged("REGNKEYS_4");
					this.OnREGNKEYS_4Changed();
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
					this.OnREGNKEYS_5Changing(value);
					this.SendPropertyChanging();
					this._REGNKEYS_5 = value;
					this.SendPropertyChanged("REGNKEYS_5");
					this.OnREGNKEYS_5Changed();
				}
			}
		}
		
		/// <summary>
		/// Registration_Keys_Advanc_1 through _5 repeat the Char(23) NOT NULL mapping of the
		/// REGNKEYS group, with the same padding and length limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Registration_Keys_Advanc_1", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string Registration_Keys_Advanc_1
		{
			get
			{
				return this._Registration_Keys_Advanc_1;
			}
			set
			{
				if ((this._Registration_Keys_Advanc_1 != value))
				{
					this.OnRegistration_Keys_Advanc_1Changing(value);
					this.SendPropertyChanging();
					this._Registration_Keys_Advanc_1 = value;
					this.SendPropertyChanged("Registration_Keys_Advanc_1");
					this.OnRegistration_Keys_Advanc_1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Registration_Keys_Advanc_2", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string Registration_Keys_Advanc_2
		{
			get
			{
				return this._Registration_Keys_Advanc_2;
			}
			set
			{
				if ((this._Registration_Keys_Advanc_2 != value))
				{
					this.OnRegistration_Keys_Advanc_2Changing(value);
					this.SendPropertyChanging();
					this._Registration_Keys_Advanc_2 = value;
					this.SendPropertyChanged("Registration_Keys_Advanc_2");
					this.OnRegistration_Keys_Advanc_2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Registration_Keys_Advanc_3", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string Registration_Keys_Advanc_3
		{
			get
			{
				return this._Registration_Keys_Advanc_3;
			}
			set
			{
				if ((this._Registration_Keys_Advanc_3 != value))
				{
					this.OnRegistration_Keys_Advanc_3Changing(value);
					this.SendPropertyChanging();
					this._Registration_Keys_Advanc_3 = value;
					this.SendPropertyChanged("Registration_Keys_Advanc_3");
					this.OnRegistration_Keys_Advanc_3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Registration_Keys_Advanc_4", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string Registration_Keys_Advanc_4
		{
			get
			{
				return this._Registration_Keys_Advanc_4;
			}
			set
			{
				if ((this._Registration_Keys_Advanc_4 != value))
				{
					this.OnRegistration_Keys_Advanc_4Changing(value);
					this.SendPropertyChanging();
					this._Registration_Keys_Advanc_4 = value;
					this.SendPropertyChanged("Registration_Keys_Advanc_4");
					this.OnRegistration_Keys_Advanc_4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Registration_Keys_Advanc_5", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string Registration_Keys_Advanc_5
		{
			get
			{
				return this._Registration_Keys_Advanc_5;
			}
			set
			{
				if ((this._Registration_Keys_Advanc_5 != value))
				{
					this.OnRegistration_Keys_Advanc_5Changing(value);
					this.SendPropertyChanging();
					this._Registration_Keys_Advanc_5 = value;
					this.SendPropertyChanged("Registration_Keys_Advanc_5");
					this.OnRegistration_Keys_Advanc_5Changed();
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements. AutoSync.Always makes LINQ to
		/// SQL read it back after both inserts and updates, so a value assigned here in code is
		/// overwritten by the database's.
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
		
		/// <summary>
		/// The DataContext's change tracking relies on this event, raised just before any column
		/// value changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is attached. It always passes the shared
		/// empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one gets a fresh arguments object carrying the
		/// property's name, so handlers can tell which column changed.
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
