/*
 * Maps each row of the dbo.SY00300 table to one SY00300 object for LINQ to SQL, identified by
 * SGMTNUMB alone. Its setters follow the same sequence as the CM00002 entity: they skip equal
 * values, then call the Changing hook, raise PropertyChanging, write the field, raise
 * PropertyChanged with the name and call the Changed hook.
 */
#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY00300")]
	public partial class SY00300 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared set of empty-name arguments is reused for every PropertyChanging event,
		/// so listeners are not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL writes these fields directly through the Storage mappings when it loads
		/// rows, so loading never raises change events.
		/// </summary>
		private short _SGMTNUMB;
		
		private string _SGMTNAME;
		
		private short _LOFSGMNT;
		
		private short _MXLENSEG;
		
		private short _USDFSGKY;
		
		private byte _MNSEGIND;
		
		private char _SegmentWidth;
		
		private System.DateTime _DEX_ROW_TS;
		
		private int _DEX_ROW_ID;

		public SY00300()
		{
			OnCreated();
		}
		
		/// <summary>
		/// SGMTNUMB is the only primary-key member, so a DataContext's identity cache holds at most
		/// one object per value, and changing it on an attached object is not allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGMTNUMB", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short SGMTNUMB
		{
			get
			{
				return this._SGMTNUMB;
			}
			set
			{
				if ((this._SGMTNUMB != value))
				{
					this.OnSGMTNUMBChanging(value);
					this.SendPropertyChanging();
					this._SGMTNUMB = value;
					this.SendPropertyChanged("SGMTNUMB");
					this.OnSGMTNUMBChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGMTNAME", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SGMTNAME
		{
			get
			{
				return this._SGMTNAME;
			}
			set
			{
				if ((this._SGMTNAME != value))
				{
					this.OnSGMTNAMEChanging(value);
					this.SendPropertyChanging();
					this._SGMTNAME = value;
					this.SendPropertyChanged("SGMTNAME");
					this.OnSGMTNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOFSGMNT", DbType="SmallInt NOT NULL")]
		public short LOFSGMNT
		{
			get
			{
				return this._LOFSGMNT;
			}
			set
			{
				if ((this._LOFSGMNT != value))
				{
					this.OnLOFSGMNTChanging(value);
					this.SendPropertyChanging();
					this._LOFSGMNT = value;
					this.SendPropertyChanged("LOFSGMNT");
					this.OnLOFSGMNTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MXLENSEG", DbType="SmallInt NOT NULL")]
		public short MXLENSEG
		{
			get
			{
				return this._MXLENSEG;
			}
			set
			{
				if ((this._MXLENSEG != value))
				{
					this.OnMXLENSEGChanging(value);
					this.SendPropertyChanging();
					this._MXLENSEG = value;
					this.SendPropertyChanged("MXLENSEG");
					this.OnMXLENSEGChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USDFSGKY", DbType="SmallInt NOT NULL")]
		public short USDFSGKY
		{
			get
			{
				return this._USDFSGKY;
			}
			set
			{
				if ((this._USDFSGKY != value))
				{
					this.OnUSDFSGKYChanging(value);
					this.SendPropertyChanging();
					this._USDFSGKY = value;
					this.SendPropertyChanged("USDFSGKY");
					this.OnUSDFSGKYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MNSEGIND", DbType="TinyInt NOT NULL")]
		public byte MNSEGIND
		{
			get
			{
				return this._MNSEGIND;
			}
			set
			{
				if ((this._MNSEGIND != value))
				{
					this.OnMNSEGINDChanging(value);
					this.SendPropertyChanging();
					this._MNSEGIND = value;
					this.SendPropertyChanged("MNSEGIND");
					this.OnMNSEGINDChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter compares single UTF-16 code units, so 'a' and 'A' are different values and
		/// assigning one over the other raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SegmentWidth", DbType="Char(1) NOT NULL")]
		public char SegmentWidth
		{
			get
			{
				return this._SegmentWidth;
			}
			set
			{
				if ((this._SegmentWidth != value))
				{
					this.OnSegmentWidthChanging(value);
					this.SendPropertyChanging();
					this._SegmentWidth = value;
					this.SendPropertyChanged("SegmentWidth");
					this.OnSegmentWidthChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike DEX_ROW_ID, this datetime is not marked as database generated, so it is sent on
		/// insert and update exactly as held here; the default DateTime.MinValue lies before the
		/// SQL datetime minimum of 1753, so an insert fails unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_TS", DbType="DateTime NOT NULL")]
		public System.DateTime DEX_ROW_TS
		{
			get
			{
				return this._DEX_ROW_TS;
			}
			set
			{
				if ((this._DEX_ROW_TS != value))
				{
					this.OnDEX_ROW_TSChanging(value);
					this.SendPropertyChanging();
					this._DEX_ROW_TS = value;
					this.SendPropertyChanged("DEX_ROW_TS");
					this.OnDEX_ROW_TSChanged();
				}
			}
		}
		
		/// <summary>
		/// This identity value is left out of inserts, and because of AutoSync.Always it is read
		/// back after each insert and update.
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
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The event is raised before the field changes, so a tracking DataContext can
				// still read the old value.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is created for each change, carrying the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Extensibility Method Declarations
		/// <summary>
		/// When another part of the class gives no body for one of these hooks, its calls and their
		/// argument evaluation are removed at compile time.
		/// </summary>
		partial void OnCreated();
		partial void OnSGMTNUMBChanging(short value);
		partial void OnSGMTNUMBChanged();
		partial void OnSGMTNAMEChanging(string value);
		partial void OnSGMTNAMEChanged();
		partial void OnLOFSGMNTChanging(short value);
		partial void OnLOFSGMNTChanged();
		partial void OnMXLENSEGChanging(short value);
		partial void OnMXLENSEGChanged();
		partial void OnUSDFSGKYChanging(short value);
		partial void OnUSDFSGKYChanged();
		partial void OnMNSEGINDChanging(byte value);
		partial void OnMNSEGINDChanged();
		partial void OnSegmentWidthChanging(char value);
		partial void OnSegmentWidthChanged();
		partial void OnDEX_ROW_TSChanging(System.DateTime value);
		partial void OnDEX_ROW_TSChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
		#endregion
	}
}
#pragma warning restore 1591
