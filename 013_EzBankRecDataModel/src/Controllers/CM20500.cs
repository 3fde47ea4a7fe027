/*
 * Maps each row of the dbo.CM20500 table to one object for LINQ to SQL. A row is identified by the
 * pair CHEKBKID and RECONUM, and each column has a private field wrapped by a property. When a
 * setter gets a different value, it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property name. That order lets a DataContext tracking the object see
 * the edit before it lands, and lets bound listeners see it afterwards. Rows loaded by a query are
 * written straight into the fields named by Storage, so loading raises neither event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	[Table(Name="dbo.CM20500")]
	public class CM20500 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// raising it allocates nothing, but a handler cannot learn from it which property is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A new object holds null here and in the other string fields, and every one of their
		/// columns is NOT NULL, so each needs a value before the row is inserted.
		/// </summary>
		private string _CHEKBKID;
		
		private decimal _RECONUM;
		
		private byte _Recond;
		
		/// <summary>
		/// A new object holds DateTime.MinValue in this and the other DateTime fields. That value
		/// lies outside the range a SQL Server datetime column accepts, so each must be set before
		/// the row is written.
		/// </summary>
		private System.DateTime _StmntDate;
		
		private decimal _StmntBal;
		
		private decimal _CUTOFFBAL;
		
		private short _ClrdPay;
		
		private short _ClrdDep;
		
		private decimal _ClrePayAmt;
		
		private decimal _ClrdDepAmt;
		
		private decimal _Cleared_Difference;
		
		private decimal _OUTPAYTOT;
		
		private decimal _OUTDEPTOT;
		
		private decimal _IINADJTOT;
		
		private decimal _DECADJTOT;
		
		private decimal _ASOFBAL;
		
		private System.DateTime _CUTOFDAT;
		
		private System.DateTime _GLPOSTDT;
		
		private string _MDFUSRID;
		
		private System.DateTime _MODIFDT;
		
		private string _CURNCYID;
		
		private decimal _NOTEINDX;
		
		private short _RCRDSTTS;
		
		private System.Data.Linq.Binary _Reconcile_Messages;
		
		private string _AUDITTRAIL;
		
		private int _DEX_ROW_ID;
		
		public CM20500()
		{
		}
		
		/// <summary>
		/// CHEKBKID and RECONUM together form the primary key, so a DataContext identifies a
		/// tracked object by this pair. Char(15) is fixed width, so SQL Server pads a shorter value
		/// with spaces, and the padded value read back compares unequal to the unpadded string in
		/// the setter's ordinal check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKBKID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CHEKBKID
		{
			get
			{
				return this._CHEKBKID;
			}
			set
			{
				// Only a real change raises the events, so assigning the value already held leaves
				// the object unmodified as far as change tracking is concerned.
				if ((this._CHEKBKID != value))
				{
					// PropertyChanging fires while the old value is still in the field, so a
					// change tracker that copies the object on this event captures the original
					// values. Raising it after the assignment would record the new value as the
					// original.
					this.SendPropertyChanging();
					this._CHEKBKID = value;
					this.SendPropertyChanged("CHEKBKID");
				}
			}
		}
		
		/// <summary>
		/// Second half of the key; Decimal(19,5) holds up to 14 integer and 5 fraction digits. LINQ
		/// to SQL does not accept a change to a key member of an object it already tracks, so
		/// moving a row to another key means deleting and inserting.
		/// </summary>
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
		/// TinyInt maps to byte, so only 0 to 255 can be held.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Recond", DbType="TinyInt NOT NULL")]
		public byte Recond
		{
			get
			{
				return this._Recond;
			}
			set
			{
				if ((this._Recond != value))
				{
					this.SendPropertyChanging();
					this._Recond = value;
					this.SendPropertyChanged("Recond");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StmntDate", DbType="DateTime NOT NULL")]
		public System.DateTime StmntDate
		{
			get
			{
				return this._StmntDate;
			}
			set
			{
				if ((this._StmntDate != value))
				{
					this.SendPropertyChanging();
					this._StmntDate = value;
					this.SendPropertyChanged("StmntDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StmntBal", DbType="Decimal(19,5) NOT NULL")]
		public decimal StmntBal
		{
			get
			{
				return this._StmntBal;
			}
			set
			{
				if ((this._StmntBal != value))
				{
					this.SendPropertyChanging();
					this._StmntBal = value;
					this.SendPropertyChanged("StmntBal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUTOFFBAL", DbType="Decimal(19,5) NOT NULL")]
		public decimal CUTOFFBAL
		{
			get
			{
				return this._CUTOFFBAL;
			}
			set
			{
				if ((this._CUTOFFBAL != value))
				{
					this.SendPropertyChanging();
					this._CUTOFFBAL = value;
					this.SendPropertyChanged("CUTOFFBAL");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, limiting this and the other short counts to -32768 through
		/// 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClrdPay", DbType="SmallInt NOT NULL")]
		public short ClrdPay
		{
			get
			{
				return this._ClrdPay;
			}
			set
			{
				if ((this._ClrdPay != value))
				{
					this.SendPropertyChanging();
					this._ClrdPay = value;
					this.SendPropertyChanged("ClrdPay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClrdDep", DbType="SmallInt NOT NULL")]
		public short ClrdDep
		{
			get
			{
				return this._ClrdDep;
			}
			set
			{
				if ((this._ClrdDep != value))
				{
					this.SendPropertyChanging();
					this._ClrdDep = value;
					this.SendPropertyChanged("ClrdDep");
				}
			}
		}
		
		/// <summary>
		/// Like every decimal here except the key, this column keeps the default
		/// UpdateCheck.Always, so its original value takes part in the update's concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClrePayAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal ClrePayAmt
		{
			get
			{
				return this._ClrePayAmt;
			}
			set
			{
				if ((this._ClrePayAmt != value))
				{
					this.SendPropertyChanging();
					this._ClrePayAmt = value;
					this.SendPropertyChanged("ClrePayAmt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClrdDepAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal ClrdDepAmt
		{
			get
			{
				return this._ClrdDepAmt;
			}
			set
			{
				if ((this._ClrdDepAmt != value))
				{
					this.SendPropertyChanging();
					this._ClrdDepAmt = value;
					this.SendPropertyChanged("ClrdDepAmt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cleared_Difference", DbType="Decimal(19,5) NOT NULL")]
		public decimal Cleared_Difference
		{
			get
			{
				return this._Cleared_Difference;
			}
			set
			{
				if ((this._Cleared_Difference != value))
				{
					this.SendPropertyChanging();
					this._Cleared_Difference = value;
					this.SendPropertyChanged("Cleared_Difference");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OUTPAYTOT", DbType="Decimal(19,5) NOT NULL")]
		public decimal OUTPAYTOT
		{
			get
			{
				return this._OUTPAYTOT;
			}
			set
			{
				if ((this._OUTPAYTOT != value))
				{
					this.SendPropertyChanging();
					this._OUTPAYTOT = value;
					this.SendPropertyChanged("OUTPAYTOT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OUTDEPTOT", DbType="Decimal(19,5) NOT NULL")]
		public decimal OUTDEPTOT
		{
			get
			{
				return this._OUTDEPTOT;
			}
			set
			{
				if ((this._OUTDEPTOT != value))
				{
					this.SendPropertyChanging();
					this._OUTDEPTOT = value;
					this.SendPropertyChanged("OUTDEPTOT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IINADJTOT", DbType="Decimal(19,5) NOT NULL")]
		public decimal IINADJTOT
		{
			get
			{
				return this._IINADJTOT;
			}
			set
			{
				if ((this._IINADJTOT != value))
				{
					this.SendPropertyChanging();
					this._IINADJTOT = value;
					this.SendPropertyChanged("IINADJTOT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DECADJTOT", DbType="Decimal(19,5) NOT NULL")]
		public decimal DECADJTOT
		{
			get
			{
				return this._DECADJTOT;
			}
			set
			{
				if ((this._DECADJTOT != value))
				{
					this.SendPropertyChanging();
					this._DECADJTOT = value;
					this.SendPropertyChanged("DECADJTOT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ASOFBAL", DbType="Decimal(19,5) NOT NULL")]
		public decimal ASOFBAL
		{
			get
			{
				return this._ASOFBAL;
			}
			set
			{
				if ((this._ASOFBAL != value))
				{
					this.SendPropertyChanging();
					this._ASOFBAL = value;
					this.SendPropertyChanged("ASOFBAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUTOFDAT", DbType="DateTime NOT NULL")]
		public System.DateTime CUTOFDAT
		{
			get
			{
				return this._CUTOFDAT;
			}
			set
			{
				if ((this._CUTOFDAT != value))
				{
					this.SendPropertyChanging();
					this._CUTOFDAT = value;
					this.SendPropertyChanged("CUTOFDAT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GLPOSTDT", DbType="DateTime NOT NULL")]
		public System.DateTime GLPOSTDT
		{
			get
			{
				return this._GLPOSTDT;
			}
			set
			{
				if ((this._GLPOSTDT != value))
				{
					this.SendPropertyChanging();
					this._GLPOSTDT = value;
					this.SendPropertyChanged("GLPOSTDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MDFUSRID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string MDFUSRID
		{
			get
			{
				return this._MDFUSRID;
			}
			set
			{
				if ((this._MDFUSRID != value))
				{
					this.SendPropertyChanging();
					this._MDFUSRID = value;
					this.SendPropertyChanged("MDFUSRID");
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
					this.SendPropertyChanging();
					this._MODIFDT = value;
					this.SendPropertyChanged("MODIFDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CURNCYID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CURNCYID
		{
			get
			{
				return this._CURNCYID;
			}
			set
			{
				if ((this._CURNCYID != value))
				{
					this.SendPropertyChanging();
					this._CURNCYID = value;
					this.SendPropertyChanged("CURNCYID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._NOTEINDX = value;
					this.SendPropertyChanged("NOTEINDX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RCRDSTTS", DbType="SmallInt NOT NULL")]
		public short RCRDSTTS
		{
			get
			{
				return this._RCRDSTTS;
			}
			set
			{
				if ((this._RCRDSTTS != value))
				{
					this.SendPropertyChanging();
					this._RCRDSTTS = value;
					this.SendPropertyChanged("RCRDSTTS");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check. Every
		/// other column keeps the default, so an update's WHERE clause compares their original
		/// values and the update fails with a change conflict if another writer altered any of
		/// them. Binary(4) holds exactly four bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reconcile_Messages", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Reconcile_Messages
		{
			get
			{
				return this._Reconcile_Messages;
			}
			set
			{
				if ((this._Reconcile_Messages != value))
				{
					this.SendPropertyChanging();
					this._Reconcile_Messages = value;
					this.SendPropertyChanged("Reconcile_Messages");
				}
			}
		}
		
		/// <summary>
		/// Char(13) pads shorter values with spaces in the same way as the Char(15) columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUDITTRAIL", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string AUDITTRAIL
		{
			get
			{
				return this._AUDITTRAIL;
			}
			set
			{
				if ((this._AUDITTRAIL != value))
				{
					this.SendPropertyChanging();
					this._AUDITTRAIL = value;
					this.SendPropertyChanged("AUDITTRAIL");
				}
			}
		}
		
		/// <summary>
		/// The database fills this identity, and it is not part of the key. AutoSync.Always makes
		/// LINQ to SQL read it back after every insert and update, so a new object holds 0 here
		/// until SubmitChanges has run.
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
		
		/// <summary>
		/// Attached by a DataContext for change tracking; raised with the shared empty-name
		/// arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached; being virtual, a derived class can run its own
		/// work before each change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments per call carrying the property name, so a handler such as a data
		/// binding can refresh just that property.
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
