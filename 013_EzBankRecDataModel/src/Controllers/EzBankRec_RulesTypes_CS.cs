/*
 * Maps two SQL Server tables, dbo.SelreRioRulesTypeSetup and dbo.SelreRioRulesMaster, to LINQ to
 * SQL entity classes whose properties hold one row's columns. Each setter does nothing when the
 * new value equals the stored one. Otherwise it raises PropertyChanging, stores the value, then
 * raises PropertyChanged with the property name, so a DataContext can record the original before
 * the row is modified. In both classes DEX_ROW_ID is the identity primary key, filled in by the
 * database on insert. Both classes carry DescrTypeCode, TransactionType and SwapValues columns,
 * but no association attribute links them here.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// Each instance is one row of the type-setup table. Because every column names a Storage
	/// field, LINQ to SQL writes loaded values straight into the private fields, so loading a row
	/// raises no change events.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioRulesTypeSetup")]
	public class SelreRioRulesTypeSetup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _DescrTypeCode;
		
		private string _Description;
		
		private int _UpdateType;
		
		private string _AccountNumberMask;
		
		private byte _TransactionType;
		
		private bool _SwapValues;
		
		private int _DEX_ROW_ID;

        /// <summary>
        /// A DataContext subscribes to PropertyChanging so it can copy an entity's original values
        /// only when the entity first changes, rather than holding a copy of every loaded row.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no handler is attached, the call does nothing. The shared arguments carry no
        /// property name, so a listener learns only that some column is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, each call allocates new arguments that carry the column name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One instance is made per class and reused for every change, which works because the
        /// arguments carry no name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Fields keep their defaults until set: strings start as null and numbers as zero, even
		/// though the mapped string columns are NOT NULL.
		/// </summary>
		public SelreRioRulesTypeSetup()
		{
		}

        /// <summary>
        /// Up to 15 characters. The SelreRioRulesMaster column of the same name allows 30. Length is
        /// not checked in this setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrTypeCode", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string DescrTypeCode
		{
			get
			{
				return this._DescrTypeCode;
			}
			set
			{
				// String comparison is ordinal and case-sensitive. Setting "ABC" when the field
				// already holds "ABC" raises no events and leaves the row unchanged; setting "abc"
				// counts as a change.
				if ((this._DescrTypeCode != value))
				{
                    // The changing event must fire before the assignment, so a tracker that
                    // snapshots the row then still sees the old value.
                    this.SendPropertyChanging();
					this._DescrTypeCode = value;
                    this.SendPropertyChanged("DescrTypeCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
                    this.SendPropertyChanging();
					this._Description = value;
                    this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Any int is accepted; this class gives the number no meaning and checks no range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateType", DbType="Int NOT NULL")]
		public int UpdateType
		{
			get
			{
				return this._UpdateType;
			}
			set
			{
				if ((this._UpdateType != value))
				{
                    this.SendPropertyChanging();
					this._UpdateType = value;
                    this.SendPropertyChanged("UpdateType");
				}
			}
		}
		
		/// <summary>
		/// The column allows up to 60 characters, but longer strings are accepted here and fail
		/// only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountNumberMask", DbType="VarChar(60) NOT NULL", CanBeNull=false)]
		public string AccountNumberMask
		{
			get
			{
				return this._AccountNumberMask;
			}
			set
			{
				if ((this._AccountNumberMask != value))
				{
                    this.SendPropertyChanging();
					this._AccountNumberMask = value;
                    this.SendPropertyChanged("AccountNumberMask");
				}
			}
		}
		
		/// <summary>
		/// Byte maps to TinyInt, so values run from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
		public byte TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
                    this.SendPropertyChanging();
					this._TransactionType = value;
                    this.SendPropertyChanged("TransactionType");
				}
			}
		}
		
		/// <summary>
		/// Maps to a Bit column, stored as 1 or 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SwapValues", DbType="Bit NOT NULL")]
		public bool SwapValues
		{
			get
			{
				return this._SwapValues;
			}
			set
			{
				if ((this._SwapValues != value))
				{
                    this.SendPropertyChanging();
					this._SwapValues = value;
                    this.SendPropertyChanged("SwapValues");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated leaves this column out of INSERT statements, and AutoSync.OnInsert reads
		/// the identity value back into the field after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

    }
}
namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// One rule entry for a checkbook. Its columns use the same notify-before and notify-after
	/// setter pattern as SelreRioRulesTypeSetup.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioRulesMaster")]
	public class SelreRioRulesMaster : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A plain column, not the key. Nothing here generates it, so a new row keeps whatever
		/// value the caller assigns.
		/// </summary>
		private System.Guid _ID;
		
		private string _CheckBookID;
		
		private System.Guid _OriginalStringID;
		
		private string _DescrTypeCode;
		
		private int _Sequence;
		
		private System.Guid _NewStringID;
		
		private int _AccountIndex;
		
		private byte _TransactionType;
		
		private bool _SwapValues;
		
		private int _DEX_ROW_ID;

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

        /// <summary>
        /// Shared empty-name arguments, as in SelreRioRulesTypeSetup.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public SelreRioRulesMaster()
		{
		}

        /// <summary>
        /// Unlike DEX_ROW_ID, this column has no IsPrimaryKey or IsDbGenerated flag, so its value
        /// is sent as given on insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Guid inequality compares the full 128-bit value, so an equal Guid from another
				// source counts as no change.
				if ((this._ID != value))
				{
                    this.SendPropertyChanging();
					this._ID = value;
                    this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The column allows 30 characters and rejects nulls, but the setter checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckBookID", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string CheckBookID
		{
			get
			{
				return this._CheckBookID;
			}
			set
			{
				if ((this._CheckBookID != value))
				{
                    this.SendPropertyChanging();
					this._CheckBookID = value;
                    this.SendPropertyChanged("CheckBookID");
				}
			}
		}
		
		/// <summary>
		/// Guid columns; no association attribute or lookup here ties them to any other table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OriginalStringID
		{
			get
			{
				return this._OriginalStringID;
			}
			set
			{
				if ((this._OriginalStringID != value))
				{
                    this.SendPropertyChanging();
					this._OriginalStringID = value;
                    this.SendPropertyChanged("OriginalStringID");
				}
			}
		}
		
		/// <summary>
		/// Up to 30 characters here, against 15 for the same column in SelreRioRulesTypeSetup.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrTypeCode", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string DescrTypeCode
		{
			get
			{
				return this._DescrTypeCode;
			}
			set
			{
				if ((this._DescrTypeCode != value))
				{
                    this.SendPropertyChanging();
					this._DescrTypeCode = value;
                    this.SendPropertyChanged("DescrTypeCode");
				}
			}
		}
		
		/// <summary>
		/// Any int is accepted; nothing here keeps Sequence values unique or in order within a
		/// checkbook.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sequence", DbType="Int NOT NULL")]
		public int Sequence
		{
			get
			{
				return this._Sequence;
			}
			set
			{
				if ((this._Sequence != value))
				{
                    this.SendPropertyChanging();
					this._Sequence = value;
                    this.SendPropertyChanged("Sequence");
				}
			}
		}
		
		/// <summary>
		/// Also a Guid column, mapped like OriginalStringID, with no association attribute.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewStringID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid NewStringID
		{
			get
			{
				return this._NewStringID;
			}
			set
			{
				if ((this._NewStringID != value))
				{
                    this.SendPropertyChanging();
					this._NewStringID = value;
                    this.SendPropertyChanged("NewStringID");
				}
			}
		}
		
		/// <summary>
		/// Plain int column; no range check or lookup here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountIndex", DbType="Int NOT NULL")]
		public int AccountIndex
		{
			get
			{
				return this._AccountIndex;
			}
			set
			{
				if ((this._AccountIndex != value))
				{
                    this.SendPropertyChanging();
					this._AccountIndex = value;
                    this.SendPropertyChanged("AccountIndex");
				}
			}
		}
		
		/// <summary>
		/// Byte maps to TinyInt, giving a range of 0 to 255, the same as the type-setup column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
		public byte TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
                    this.SendPropertyChanging();
					this._TransactionType = value;
                    this.SendPropertyChanged("TransactionType");
				}
			}
		}
		
		/// <summary>
		/// Maps to a Bit column, stored as 1 or 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SwapValues", DbType="Bit NOT NULL")]
		public bool SwapValues
		{
			get
			{
				return this._SwapValues;
			}
			set
			{
				if ((this._SwapValues != value))
				{
                    this.SendPropertyChanging();
					this._SwapValues = value;
                    this.SendPropertyChanged("SwapValues");
				}
			}
		}
		
		/// <summary>
		/// The database assigns this identity key on insert, and AutoSync.OnInsert writes it back
		/// into the field afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
    }
}
