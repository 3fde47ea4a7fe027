/*
 * Maps rows of dbo.TWO_SOP_CrystalBatch for LINQ to SQL, using the same setter and notification
 * pattern as RM00301 and SY01200. Five of its seven columns form the key, so DTAPTHNM and
 * DEX_ROW_ID are the only members outside it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ECR.DataModel
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_SOP_CrystalBatch")]
	public class TWO_SOP_CrystalBatch : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _BACHNUMB;
		
		private string _BCHSOURC;
		
		private string _SOPNUMBE;
		
		private short _SOPTYPE;
		
		private string _CUSTNMBR;
		
		private string _DTAPTHNM;
		
		private int _DEX_ROW_ID;
		
		public TWO_SOP_CrystalBatch()
		{
		}
		
		/// <summary>
		/// BACHNUMB, BCHSOURC, SOPNUMBE, SOPTYPE and CUSTNMBR together identify a row, so lookups
		/// and updates must supply all five.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BACHNUMB", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string BACHNUMB
		{
			get
			{
				return this._BACHNUMB;
			}
			set
			{
				if ((this._BACHNUMB != value))
				{
					this.SendPropertyChanging();
					this._BACHNUMB = value;
					this.SendPropertyChanged("BACHNUMB");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BCHSOURC", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string BCHSOURC
		{
			get
			{
				return this._BCHSOURC;
			}
			set
			{
				if ((this._BCHSOURC != value))
				{
					this.SendPropertyChanging();
					this._BCHSOURC = value;
					this.SendPropertyChanged("BCHSOURC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPNUMBE", DbType="Char(21) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SOPNUMBE
		{
			get
			{
				return this._SOPNUMBE;
			}
			set
			{
				if ((this._SOPNUMBE != value))
				{
					this.SendPropertyChanging();
					this._SOPNUMBE = value;
					this.SendPropertyChanged("SOPNUMBE");
				}
			}
		}
		
		/// <summary>
		/// The one numeric key member. As a short it has no null state, so a new object's key holds
		/// 0 here unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOPTYPE", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short SOPTYPE
		{
			get
			{
				return this._SOPTYPE;
			}
			set
			{
				if ((this._SOPTYPE != value))
				{
					this.SendPropertyChanging();
					this._SOPTYPE = value;
					this.SendPropertyChanged("SOPTYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUSTNMBR", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CUSTNMBR
		{
			get
			{
				return this._CUSTNMBR;
			}
			set
			{
				if ((this._CUSTNMBR != value))
				{
					this.SendPropertyChanging();
					this._CUSTNMBR = value;
					this.SendPropertyChanged("CUSTNMBR");
				}
			}
		}
		
		/// <summary>
		/// Char(255), padded with spaces to that length when stored. Apart from the identity, it is
		/// the only column outside the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DTAPTHNM", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string DTAPTHNM
		{
			get
			{
				return this._DTAPTHNM;
			}
			set
			{
				if ((this._DTAPTHNM != value))
				{
					this.SendPropertyChanging();
					this._DTAPTHNM = value;
					this.SendPropertyChanged("DTAPTHNM");
				}
			}
		}
		
		/// <summary>
		/// An IDENTITY column outside the key, filled by SQL Server and read back after
		/// SubmitChanges.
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
		/// Raised before each change with no property name.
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
