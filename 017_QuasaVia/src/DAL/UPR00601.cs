/*
 * Maps one row of dbo.UPR00601 for LINQ to SQL, with the same set-if-different properties and
 * change events as UPR00600. A row is keyed by four columns together: EMPLOYID, BENEFIT, BORCDTYP
 * and BSDONCDE. The same EMPLOYID and BENEFIT may therefore appear in many rows that differ in the
 * last two. The database again assigns DEX_ROW_ID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace QuasaVia.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UPR00601")]
	internal class UPR00601 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances; PropertyChanging never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _EMPLOYID;
		
		private string _BENEFIT;
		
		private short _BORCDTYP;
		
		private string _BSDONCDE;
		
		private int _DEX_ROW_ID;
		
		public UPR00601()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMPLOYID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EMPLOYID
		{
			get
			{
				return this._EMPLOYID;
			}
			set
			{
				if ((this._EMPLOYID != value))
				{
					this.SendPropertyChanging();
					this._EMPLOYID = value;
					this.SendPropertyChanged("EMPLOYID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BENEFIT", DbType="Char(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string BENEFIT
		{
			get
			{
				return this._BENEFIT;
			}
			set
			{
				if ((this._BENEFIT != value))
				{
					this.SendPropertyChanging();
					this._BENEFIT = value;
					this.SendPropertyChanged("BENEFIT");
				}
			}
		}
		
		/// <summary>
		/// Unlike in UPR00600, BORCDTYP is part of the key here, held as short with range -32768 to
		/// 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BORCDTYP", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short BORCDTYP
		{
			get
			{
				return this._BORCDTYP;
			}
			set
			{
				if ((this._BORCDTYP != value))
				{
					this.SendPropertyChanging();
					this._BORCDTYP = value;
					this.SendPropertyChanged("BORCDTYP");
				}
			}
		}
		
		/// <summary>
		/// Char(7) NOT NULL and the last key member; a new instance leaves it null, so it must be
		/// set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BSDONCDE", DbType="Char(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string BSDONCDE
		{
			get
			{
				return this._BSDONCDE;
			}
			set
			{
				if ((this._BSDONCDE != value))
				{
					this.SendPropertyChanging();
					this._BSDONCDE = value;
					this.SendPropertyChanged("BSDONCDE");
				}
			}
		}
		
		/// <summary>
		/// Identity column filled by the database and read back after insert and update; not part
		/// of the four-column key.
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
		/// Invoked by each setter before its field changes; it does nothing when no handler is
		/// attached.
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
#pragma warning restore 1591
