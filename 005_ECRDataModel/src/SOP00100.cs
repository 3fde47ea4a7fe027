/*
 * Maps one row of table dbo.SOP00100 to an object whose properties each wrap a private field, with
 * column attributes giving the database type, nullability and key for LINQ to SQL. Every setter
 * follows the same path: skip if the value is unchanged, call the partial Changing hook with the
 * new value, raise PropertyChanging, assign the field, raise PropertyChanged with the property
 * name, then call the partial Changed hook. Change trackers such as a LINQ to SQL DataContext
 * listen to these two events to learn which entities need updating.
 */
#pragma warning disable 1591

namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SOP00100")]
	public partial class SOP00100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is raised for every property, so
		/// PropertyChanging listeners learn only that something on this object is about to change,
		/// not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The Storage names in the column attributes point at these fields, so LINQ to SQL reads
		/// and writes them directly when loading rows, without running the setters or raising
		/// events.
		/// </summary>
		private string _PRCHLDID;
		
		private string _DSCRIPTN;
		
		private string _PASSWORD;
		
		private byte _XFERPHOL;
		
		private byte _POSTPHOL;
		
		private byte _FUFIPHOL;
		
		private byte _PRINPHOL;
		
		private byte _WORKFLOWHOLD;
		
		private decimal _NOTEINDX;
		
		private string _USER2ENT;
		
		private System.DateTime _CREATDDT;
		
		private System.DateTime _MODIFDT;
		
		private int _DEX_ROW_ID;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Calls to any of these partial methods are removed by the language unless another part of
	/// this partial class gives them a body, so the hooks cost nothing when unused.
	/// </summary>
	partial void OnCreated();
	partial void OnPRCHLDIDChanging(string value);
	partial void OnPRCHLDIDChanged();
	partial void OnDSCRIPTNChanging(string value);
	partial void OnDSCRIPTNChanged();
	partial void OnPASSWORDChanging(string value);
	partial void OnPASSWORDChanged();
	partial void OnXFERPHOLChanging(byte value);
	partial void OnXFERPHOLChanged();
	partial void OnPOSTPHOLChanging(byte value);
	partial void OnPOSTPHOLChanged();
	partial void OnFUFIPHOLChanging(byte value);
	partial void OnFUFIPHOLChanged();
	partial void OnPRINPHOLChanging(byte value);
	partial void OnPRINPHOLChanged();
	partial void OnWORKFLOWHOLDChanging(byte value);
	partial void OnWORKFLOWHOLDChanged();
	partial void OnNOTEINDXChanging(decimal value);
	partial void OnNOTEINDXChanged();
	partial void OnUSER2ENTChanging(string value);
	partial void OnUSER2ENTChanged();
	partial void OnCREATDDTChanging(System.DateTime value);
	partial void OnCREATDDTChanged();
	partial void OnMODIFDTChanging(System.DateTime value);
	partial void OnMODIFDTChanged();
	partial void OnDEX_ROW_IDChanging(int value);
	partial void OnDEX_ROW_IDChanged();
	#endregion

		/// <summary>
		/// Fields keep their defaults: strings null, bytes and decimals zero, and DateTime values
		/// at DateTime.MinValue, which lies below the range SQL Server's DateTime accepts, so the
		/// two date columns need real values before an insert.
		/// </summary>
		public SOP00100()
		{
			OnCreated();
		}

		/// <summary>
		/// The primary key identifies the row in LINQ to SQL's identity cache; changing it on an
		/// entity that a DataContext already tracks makes SubmitChanges throw rather than update
		/// the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRCHLDID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string PRCHLDID
		{
			get
			{
				return this._PRCHLDID;
			}
			set
			{
				// String != compares by value, so setting the same text again raises nothing,
				// while null and an empty string count as different. Char(15) values come back
				// from the database padded with spaces, so "AB" differs from a loaded "AB" plus
				// trailing spaces.
				if ((this._PRCHLDID != value))
				{
					// The Changing hook runs before the field changes, so it can still read the
					// old value while seeing the new one as its argument.
					this.OnPRCHLDIDChanging(value);
					this.SendPropertyChanging();
					this._PRCHLDID = value;
					this.SendPropertyChanged("PRCHLDID");
					this.OnPRCHLDIDChanged();
				}
			}
		}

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
					this.OnDSCRIPTNChanging(value);
					this.SendPropertyChanging();
					this._DSCRIPTN = value;
					this.SendPropertyChanged("DSCRIPTN");
					this.OnDSCRIPTNChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PASSWORD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PASSWORD
		{
			get
			{
				return this._PASSWORD;
			}
			set
			{
				if ((this._PASSWORD != value))
				{
					this.OnPASSWORDChanging(value);
					this.SendPropertyChanging();
					this._PASSWORD = value;
					this.SendPropertyChanged("PASSWORD");
					this.OnPASSWORDChanged();
				}
			}
		}

		/// <summary>
		/// TinyInt maps to byte, so the range is 0 to 255 on both sides.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XFERPHOL", DbType="TinyInt NOT NULL")]
		public byte XFERPHOL
		{
			get
			{
				return this._XFERPHOL;
			}
			set
			{
				if ((this._XFERPHOL != value))
				{
					this.OnXFERPHOLChanging(value);
					this.SendPropertyChanging();
					this._XFERPHOL = value;
					this.SendPropertyChanged("XFERPHOL");
					this.OnXFERPHOLChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTPHOL", DbType="TinyInt NOT NULL")]
		public byte POSTPHOL
		{
			get
			{
				return this._POSTPHOL;
			}
			set
			{
				if ((this._POSTPHOL != value))
				{
					this.OnPOSTPHOLChanging(value);
					this.SendPropertyChanging();
					this._POSTPHOL = value;
					this.SendPropertyChanged("POSTPHOL");
					this.OnPOSTPHOLChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FUFIPHOL", DbType="TinyInt NOT NULL")]
		public byte FUFIPHOL
		{
			get
			{
				return this._FUFIPHOL;
			}
			set
			{
				if ((this._FUFIPHOL != value))
				{
					this.OnFUFIPHOLChanging(value);
					this.SendPropertyChanging();
					this._FUFIPHOL = value;
					this.SendPropertyChanged("FUFIPHOL");
					this.OnFUFIPHOLChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRINPHOL", DbType="TinyInt NOT NULL")]
		public byte PRINPHOL
		{
			get
			{
				return this._PRINPHOL;
			}
			set
			{
				if ((this._PRINPHOL != value))
				{
					this.OnPRINPHOLChanging(value);
					this.SendPropertyChanging();
					this._PRINPHOL = value;
					this.SendPropertyChanged("PRINPHOL");
					this.OnPRINPHOLChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WORKFLOWHOLD", DbType="TinyInt NOT NULL")]
		public byte WORKFLOWHOLD
		{
			get
			{
				return this._WORKFLOWHOLD;
			}
			set
			{
				if ((this._WORKFLOWHOLD != value))
				{
					this.OnWORKFLOWHOLDChanging(value);
					this.SendPropertyChanging();
					this._WORKFLOWHOLD = value;
					this.SendPropertyChanged("WORKFLOWHOLD");
					this.OnWORKFLOWHOLDChanged();
				}
			}
		}

		/// <summary>
		/// The column keeps five decimal places, so a value set with more digits, such as 1.234567,
		/// reads back rounded after a save and reload.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NOTEINDX", DbType="Decimal(19,5) NOT NULL")]
		public decimal NOTEINDX
		{
			get
			{
				return this._NOTEINDX;
			}
			set
			{
				if ((this._NOTEINDX != value))
				{
					this.OnNOTEINDXChanging(value);
					this.SendPropertyChanging();
					this._NOTEINDX = value;
					this.SendPropertyChanged("NOTEINDX");
					this.OnNOTEINDXChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER2ENT", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USER2ENT
		{
			get
			{
				return this._USER2ENT;
			}
			set
			{
				if ((this._USER2ENT != value))
				{
					this.OnUSER2ENTChanging(value);
					this.SendPropertyChanging();
					this._USER2ENT = value;
					this.SendPropertyChanged("USER2ENT");
					this.OnUSER2ENTChanged();
				}
			}
		}

		/// <summary>
		/// SQL Server DateTime stores time to about one three-hundredth of a second, so a value
		/// read back may differ slightly from the one set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CREATDDT", DbType="DateTime NOT NULL")]
		public System.DateTime CREATDDT
		{
			get
			{
				return this._CREATDDT;
			}
			set
			{
				if ((this._CREATDDT != value))
				{
					this.OnCREATDDTChanging(value);
					this.SendPropertyChanging();
					this._CREATDDT = value;
					this.SendPropertyChanged("CREATDDT");
					this.OnCREATDDTChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MODIFDT", DbType="DateTime NOT NULL")]
		public System.DateTime MODIFDT
		{
			get
			{
				return this._MODIFDT;
			}
			set
			{
				if ((this._MODIFDT != value))
				{
					this.OnMODIFDTChanging(value);
					this.SendPropertyChanging();
					this._MODIFDT = value;
					this.SendPropertyChanged("MODIFDT");
					this.OnMODIFDTChanged();
				}
			}
		}

		/// <summary>
		/// The IDENTITY column is filled by the database: LINQ to SQL leaves it out of INSERT
		/// statements and, with AutoSync.Always, reads it back after inserts and updates into the
		/// field.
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Always passes the shared empty-name arguments, so a subclass that overrides this can add
		/// behaviour but gets no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this builds new arguments on each call that carry the
		/// property name, so listeners know exactly which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With no subscribers the call does nothing, so a detached entity can be changed
			// freely.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
