/*
 * Maps rows of dbo.TWO_Window_Settings_MSTR for LINQ to SQL. Each row is identified by the
 * four-part key WINNAME, FORMNAME, USERID and FIELDNAM and holds one Field_Setting text. Every
 * setter ignores an unchanged value. Otherwise it raises PropertyChanging before the store and
 * PropertyChanged after it, with the partial hooks around them, so a DataContext can capture
 * original values.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_Window_Settings_MSTR")]
	public partial class TWO_Window_Settings_MSTR : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-name argument object, shared by every instance and every property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _WINNAME;
		
		private string _FORMNAME;
		
		private string _USERID;
		
		private string _FIELDNAM;
		
		private string _Field_Setting;

		/// <summary>
		/// Zero in a new object; the database assigns it on insert.
		/// </summary>
		private int _DEX_ROW_ID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnWINNAMEChanging(string value);
    partial void OnWINNAMEChanged();
    partial void OnFORMNAMEChanging(string value);
    partial void OnFORMNAMEChanged();
    partial void OnUSERIDChanging(string value);
    partial void OnUSERIDChanged();
    partial void OnFIELDNAMChanging(string value);
    partial void OnFIELDNAMChanged();
    partial void OnField_SettingChanging(string value);
    partial void OnField_SettingChanged();
    partial void OnDEX_ROW_IDChanging(int value);
    partial void OnDEX_ROW_IDChanged();
    #endregion

        /// <summary>
        /// OnCreated runs only when another part of the partial class implements it. All string
        /// fields start as null here, and all of them are NOT NULL columns.
        /// </summary>
        public TWO_Window_Settings_MSTR()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First of four key columns. Char(79) pads values with spaces, so a name read back is 79
		/// characters long.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WINNAME", DbType="Char(79) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string WINNAME
		{
			get
			{
				return this._WINNAME;
			}
			set
			{
				if ((this._WINNAME != value))
				{
					this.OnWINNAMEChanging(value);
					this.SendPropertyChanging();
					this._WINNAME = value;
					this.SendPropertyChanged("WINNAME");
					this.OnWINNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FORMNAME", DbType="Char(79) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FORMNAME
		{
			get
			{
				return this._FORMNAME;
			}
			set
			{
				if ((this._FORMNAME != value))
				{
					this.OnFORMNAMEChanging(value);
					this.SendPropertyChanging();
					this._FORMNAME = value;
					this.SendPropertyChanged("FORMNAME");
					this.OnFORMNAMEChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column limited to 15 characters; a shorter value is space-padded on read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string USERID
		{
			get
			{
				return this._USERID;
			}
			set
			{
				if ((this._USERID != value))
				{
					this.OnUSERIDChanging(value);
					this.SendPropertyChanging();
					this._USERID = value;
					this.SendPropertyChanged("USERID");
					this.OnUSERIDChanged();
				}
			}
		}
		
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
		/// The only non-key column apart from DEX_ROW_ID, Char(61). It keeps the default update
		/// check, so its original value is compared when the row is updated or deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Field_Setting", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string Field_Setting
		{
			get
			{
				return this._Field_Setting;
			}
			set
			{
				if ((this._Field_Setting != value))
				{
					this.OnField_SettingChanging(value);
					this.SendPropertyChanging();
					this._Field_Setting = value;
					this.SendPropertyChanged("Field_Setting");
					this.OnField_SettingChanged();
				}
			}
		}
		
		/// <summary>
		/// IDENTITY value left out of inserts and reloaded after inserts and updates by
		/// AutoSync.Always. Rows are still matched by the four key columns.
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
				// An assignment of the current value is ignored entirely.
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
		/// Skipped when nothing is subscribed; otherwise it raises the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Allocates new arguments per call, carrying the name passed by the setter.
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
