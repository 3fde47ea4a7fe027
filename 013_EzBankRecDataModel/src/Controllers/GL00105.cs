/*
 * Maps rows of dbo.GL00105 to GL00105 objects through LINQ to SQL. It uses the same ACTINDX key
 * and five Char(13) ACTNUMBR columns that GL00100 maps, plus a single 129-character ACTNUMST
 * column. Its setters and notification methods follow the same sequence of compare, raise
 * PropertyChanging, assign, then raise PropertyChanged, so a tracking DataContext records edits
 * the same way.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Common;
using System.ComponentModel;

namespace EzBankRec.DataModel.Controllers
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GL00105")]
	public class GL00105 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This instance is shared across all GL00105 objects and is separate from GL00100's copy.
		/// Its empty property name tells change tracking only that some member of the object is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ACTINDX;
		
		private string _ACTNUMBR_1;
		
		private string _ACTNUMBR_2;
		
		private string _ACTNUMBR_3;
		
		private string _ACTNUMBR_4;
		
		private string _ACTNUMBR_5;
		
		private string _ACTNUMST;
		
		private int _DEX_ROW_ID;

    /// <summary>
    /// Leaves ACTNUMST and the ACTNUMBR fields null and both ints at zero until they are assigned
    /// or loaded.
    /// </summary>
    public GL00105()
		{
		}
		
		/// <summary>
		/// ACTINDX is the key here as well, so one DataContext holds at most one GL00105 object per
		/// ACTINDX. Attaching a second object with the same value is rejected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTINDX", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ACTINDX
		{
			get
			{
				return this._ACTINDX;
			}
		set { if ((this._ACTINDX != value)) {                  this.SendPropertyChanging();                  this._ACTINDX = value;                  this.SendPropertyChanged("ACTINDX");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_1", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_1
		{
			get
			{
				return this._ACTNUMBR_1;
			}
		set { if ((this._ACTNUMBR_1 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_1 = value;                  this.SendPropertyChanged("ACTNUMBR_1");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_2", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_2
		{
			get
			{
				return this._ACTNUMBR_2;
			}
		set { if ((this._ACTNUMBR_2 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_2 = value;                  this.SendPropertyChanged("ACTNUMBR_2");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_3", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_3
		{
			get
			{
				return this._ACTNUMBR_3;
			}
		set { if ((this._ACTNUMBR_3 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_3 = value;                  this.SendPropertyChanged("ACTNUMBR_3");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_4", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_4
		{
			get
			{
				return this._ACTNUMBR_4;
			}
		set { if ((this._ACTNUMBR_4 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_4 = value;                  this.SendPropertyChanged("ACTNUMBR_4");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMBR_5", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string ACTNUMBR_5
		{
			get
			{
				return this._ACTNUMBR_5;
			}
		set { if ((this._ACTNUMBR_5 != value)) {                  this.SendPropertyChanging();                  this._ACTNUMBR_5 = value;                  this.SendPropertyChanged("ACTNUMBR_5");              } }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTNUMST", DbType="Char(129) NOT NULL", CanBeNull=false)]
		public string ACTNUMST
		{
			get
			{
				return this._ACTNUMST;
			}
		// Char(129) pads values with trailing spaces on read. The exact string comparison here
		// raises both events when only the trailing padding differs from the stored text.
		set { if ((this._ACTNUMST != value)) {                  this.SendPropertyChanging();                  this._ACTNUMST = value;                  this.SendPropertyChanged("ACTNUMST");              } }
		}
		
		/// <summary>
		/// The database assigns this identity value. With AutoSync.Always, LINQ to SQL reads it
		/// back after inserts and updates, overwriting anything set through the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", DbType="Int NOT NULL IDENTITY", IsDbGenerated=true, AutoSync=AutoSync.Always)]
		public int DEX_ROW_ID
		{
			get
			{
				return this._DEX_ROW_ID;
			}
		set { if ((this._DEX_ROW_ID != value)) {                  this.SendPropertyChanging();                  this._DEX_ROW_ID = value;                  this.SendPropertyChanged("DEX_ROW_ID");              } }
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This must run before the field changes, so a listener can still read the old value.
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
