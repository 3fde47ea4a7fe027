/*
 * Maps one row of the dbo.MC40000 table to a LINQ to SQL entity, with one private field and one
 * public property per column, and raises change notifications whenever a property gets a new
 * value. Each setter does nothing when the new value equals the stored one. Otherwise it calls
 * SendPropertyChanging, stores the value and then calls SendPropertyChanged with the column's
 * name. LINQ to SQL reads the mapping from the Table and Column attributes. Because the class
 * implements INotifyPropertyChanging, a DataContext can learn of edits through these events rather
 * than by comparing each property later.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// The attribute ties the class to dbo.MC40000, so a DataContext can query, insert, update and
	/// delete rows of that table through instances of this type.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.MC40000")]
	public class MC40000 : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every changing event, so raising one allocates nothing. Its
		/// property name is the empty string, so a PropertyChanging listener cannot tell which
		/// property is about to change.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(global::System.String.Empty);

		/// <summary>
		/// Each Column attribute's Storage names one of these fields. LINQ to SQL writes loaded
		/// values straight into them, so loading a row raises no change events.
		/// </summary>
		private string _FUNLCURR;

		private short _FUNCRIDX;

		private string _RPTGCURR;

		private short _RPTCRIDX;

		private decimal _RPTXRATE;

		private short _RPRTCLMD;

		private byte _ALOWNWRT;

		private string _ANWRTPWD;

		private byte _ALWMODRT;

		private string _MODRTPWD;

		private byte _ALOVEXRT;

		private string _OVXRTPWD;

		private byte _AOVRTVAR;

		private string _OVRTVPWD;

		private byte _AOVRPTRT;

		private string _OVRPRPWD;

		private short _AVGEXRAT;

		private string _DEFFINTP;

		private string _DEFSLSTP;

		private string _DEFPURTP;

		private byte _MNSUMHST;

		private global::System.DateTime _LSTREVAL;

		private global::System.DateTime _LSTPRVAL;

		private global::System.DateTime _LSTSRVAL;

		private global::System.DateTime _LSTTRXRV;

		private global::System.DateTime _LSTSUMRV;

		private short _AVGCLMD;

		private global::System.DateTime _DEX_ROW_TS;

		private int _DEX_ROW_ID;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The constructor sets nothing. The string fields start as null and the date fields as
		/// DateTime.MinValue, while every column is NOT NULL. Set each one before inserting a new
		/// row.
		/// </summary>
		public MC40000()
		{
		}

		/// <summary>
		/// FUNLCURR is the only primary key column, so LINQ to SQL uses it to find the row on
		/// update and delete. If it changes on an entity the context already tracks, it no longer
		/// points at the row that was loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FUNLCURR", DbType = "Char(15) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
		public string FUNLCURR
		{
			get
			{
				return this._FUNLCURR;
			}
			set
			{
				// The check stops no-op assignments from raising events or counting as changes.
				// For example, setting 5 on a field that already holds 5 returns at once.
				if ((this._FUNLCURR != value))
				{
					// Changing must fire before the field is written, so a listener can still read
					// the old value. Changed fires after, so the listener sees the new one.
					this.SendPropertyChanging();
					this._FUNLCURR = value;
					this.SendPropertyChanged("FUNLCURR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FUNCRIDX", DbType = "SmallInt NOT NULL")]
		public short FUNCRIDX
		{
			get
			{
				return this._FUNCRIDX;
			}
			set
			{
				if ((this._FUNCRIDX != value))
				{
					this.SendPropertyChanging();
					this._FUNCRIDX = value;
					this.SendPropertyChanged("FUNCRIDX");
				}
			}
		}

		/// <summary>
		/// Char(15) is a fixed-length type, so SQL Server pads stored values with trailing spaces.
		/// The setter compares strings exactly. Writing "ABC" over a loaded "ABC" plus twelve
		/// spaces therefore counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RPTGCURR", DbType = "Char(15) NOT NULL", CanBeNull = false)]
		public string RPTGCURR
		{
			get
			{
				return this._RPTGCURR;
			}
			set
			{
				if ((this._RPTGCURR != value))
				{
					this.SendPropertyChanging();
					this._RPTGCURR = value;
					this.SendPropertyChanged("RPTGCURR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RPTCRIDX", DbType = "SmallInt NOT NULL")]
		public short RPTCRIDX
		{
			get
			{
				return this._RPTCRIDX;
			}
			set
			{
				if ((this._RPTCRIDX != value))
				{
					this.SendPropertyChanging();
					this._RPTCRIDX = value;
					this.SendPropertyChanged("RPTCRIDX");
				}
			}
		}

		/// <summary>
		/// Decimal(19,7) keeps at most seven digits after the point. A value such as 1.23456789 is
		/// not read back unchanged after a save, though the property keeps it exactly until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RPTXRATE", DbType = "Decimal(19,7) NOT NULL")]
		public decimal RPTXRATE
		{
			get
			{
				return this._RPTXRATE;
			}
			set
			{
				if ((this._RPTXRATE != value))
				{
					this.SendPropertyChanging();
					this._RPTXRATE = value;
					this.SendPropertyChanged("RPTXRATE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RPRTCLMD", DbType = "SmallInt NOT NULL")]
		public short RPRTCLMD
		{
			get
			{
				return this._RPRTCLMD;
			}
			set
			{
				if ((this._RPRTCLMD != value))
				{
					this.SendPropertyChanging();
					this._RPRTCLMD = value;
					this.SendPropertyChanged("RPRTCLMD");
				}
			}
		}

		/// <summary>
		/// A C# byte holds 0 to 255, the same range as TinyInt, so every value fits the column
		/// without overflow.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ALOWNWRT", DbType = "TinyInt NOT NULL")]
		public byte ALOWNWRT
		{
			get
			{
				return this._ALOWNWRT;
			}
			set
			{
				if ((this._ALOWNWRT != value))
				{
					this.SendPropertyChanging();
					this._ALOWNWRT = value;
					this.SendPropertyChanged("ALOWNWRT");
				}
			}
		}

		/// <summary>
		/// Char(11) is padded like the Char(15) columns. A value longer than eleven characters does
		/// not fit, and the database rejects or cuts it on save; the property itself sets no limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ANWRTPWD", DbType = "Char(11) NOT NULL", CanBeNull = false)]
		public string ANWRTPWD
		{
			get
			{
				return this._ANWRTPWD;
			}
			set
			{
				if ((this._ANWRTPWD != value))
				{
					this.SendPropertyChanging();
					this._ANWRTPWD = value;
					this.SendPropertyChanged("ANWRTPWD");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ALWMODRT", DbType = "TinyInt NOT NULL")]
		public byte ALWMODRT
		{
			get
			{
				return this._ALWMODRT;
			}
			set
			{
				if ((this._ALWMODRT != value))
				{
					this.SendPropertyChanging();
					this._ALWMODRT = value;
					this.SendPropertyChanged("ALWMODRT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MODRTPWD", DbType = "Char(11) NOT NULL", CanBeNull = false)]
		public string MODRTPWD
		{
			get
			{
				return this._MODRTPWD;
			}
			set
			{
				if ((this._MODRTPWD != value))
				{
					this.SendPropertyChanging();
					this._MODRTPWD = value;
					this.SendPropertyChanged("MODRTPWD");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ALOVEXRT", DbType = "TinyInt NOT NULL")]
		public byte ALOVEXRT
		{
			get
			{
				return this._ALOVEXRT;
			}
			set
			{
				if ((this._ALOVEXRT != value))
				{
					this.SendPropertyChanging();
					this._ALOVEXRT = value;
					this.SendPropertyChanged("ALOVEXRT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OVXRTPWD", DbType = "Char(11) NOT NULL", CanBeNull = false)]
		public string OVXRTPWD
		{
			get
			{
				return this._OVXRTPWD;
			}
			set
			{
				if ((this._OVXRTPWD != value))
				{
					this.SendPropertyChanging();
					this._OVXRTPWD = value;
					this.SendPropertyChanged("OVXRTPWD");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AOVRTVAR", DbType = "TinyInt NOT NULL")]
		public byte AOVRTVAR
		{
			get
			{
				return this._AOVRTVAR;
			}
			set
			{
				if ((this._AOVRTVAR != value))
				{
					this.SendPropertyChanging();
					this._AOVRTVAR = value;
					this.SendPropertyChanged("AOVRTVAR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OVRTVPWD", DbType = "Char(11) NOT NULL", CanBeNull = false)]
		public string OVRTVPWD
		{
			get
			{
				return this._OVRTVPWD;
			}
			set
			{
				if ((this._OVRTVPWD != value))
				{
					this.SendPropertyChanging();
					this._OVRTVPWD = value;
					this.SendPropertyChanged("OVRTVPWD");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AOVRPTRT", DbType = "TinyInt NOT NULL")]
		public byte AOVRPTRT
		{
			get
			{
				return this._AOVRPTRT;
			}
			set
			{
				if ((this._AOVRPTRT != value))
				{
					this.SendPropertyChanging();
					this._AOVRPTRT = value;
					this.SendPropertyChanged("AOVRPTRT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OVRPRPWD", DbType = "Char(11) NOT NULL", CanBeNull = false)]
		public string OVRPRPWD
		{
			get
			{
				return this._OVRPRPWD;
			}
			set
			{
				if ((this._OVRPRPWD != value))
				{
					this.SendPropertyChanging();
					this._OVRPRPWD = value;
					this.SendPropertyChanged("OVRPRPWD");
				}
			}
		}

		/// <summary>
		/// A C# short covers -32768 to 32767, the same range as SmallInt, so any value of the
		/// property fits the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AVGEXRAT", DbType = "SmallInt NOT NULL")]
		public short AVGEXRAT
		{
			get
			{
				return this._AVGEXRAT;
			}
			set
			{
				if ((this._AVGEXRAT != value))
				{
					this.SendPropertyChanging();
					this._AVGEXRAT = value;
					this.SendPropertyChanged("AVGEXRAT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DEFFINTP", DbType = "Char(15) NOT NULL", CanBeNull = false)]
		public string DEFFINTP
		{
			get
			{
				return this._DEFFINTP;
			}
			set
			{
				if ((this._DEFFINTP != value))
				{
					this.SendPropertyChanging();
					this._DEFFINTP = value;
					this.SendPropertyChanged("DEFFINTP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DEFSLSTP", DbType = "Char(15) NOT NULL", CanBeNull = false)]
		public string DEFSLSTP
		{
			get
			{
				return this._DEFSLSTP;
			}
			set
			{
				if ((this._DEFSLSTP != value))
				{
					this.SendPropertyChanging();
					this._DEFSLSTP = value;
					this.SendPropertyChanged("DEFSLSTP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DEFPURTP", DbType = "Char(15) NOT NULL", CanBeNull = false)]
		public string DEFPURTP
		{
			get
			{
				return this._DEFPURTP;
			}
			set
			{
				if ((this._DEFPURTP != value))
				{
					this.SendPropertyChanging();
					this._DEFPURTP = value;
					this.SendPropertyChanged("DEFPURTP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MNSUMHST", DbType = "TinyInt NOT NULL")]
		public byte MNSUMHST
		{
			get
			{
				return this._MNSUMHST;
			}
			set
			{
				if ((this._MNSUMHST != value))
				{
					this.SendPropertyChanging();
					this._MNSUMHST = value;
					this.SendPropertyChanged("MNSUMHST");
				}
			}
		}

		/// <summary>
		/// The SQL datetime type starts at 1753-01-01, but a DateTime field defaults to 0001-01-01.
		/// An unset date property makes an insert fail with an out-of-range error.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LSTREVAL", DbType = "DateTime NOT NULL")]
		public global::System.DateTime LSTREVAL
		{
			get
			{
				return this._LSTREVAL;
			}
			set
			{
				// DateTime inequality compares only ticks, not Kind. A value that differs from the
				// stored one only in Kind counts as equal and raises no events.
				if ((this._LSTREVAL != value))
				{
					this.SendPropertyChanging();
					this._LSTREVAL = value;
					this.SendPropertyChanged("LSTREVAL");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LSTPRVAL", DbType = "DateTime NOT NULL")]
		public global::System.DateTime LSTPRVAL
		{
			get
			{
				return this._LSTPRVAL;
			}
			set
			{
				if ((this._LSTPRVAL != value))
				{
					this.SendPropertyChanging();
					this._LSTPRVAL = value;
					this.SendPropertyChanged("LSTPRVAL");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LSTSRVAL", DbType = "DateTime NOT NULL")]
		public global::System.DateTime LSTSRVAL
		{
			get
			{
				return this._LSTSRVAL;
			}
			set
			{
				if ((this._LSTSRVAL != value))
				{
					this.SendPropertyChanging();
					this._LSTSRVAL = value;
					this.SendPropertyChanged("LSTSRVAL");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LSTTRXRV", DbType = "DateTime NOT NULL")]
		public global::System.DateTime LSTTRXRV
		{
			get
			{
				return this._LSTTRXRV;
			}
			set
			{
				if ((this._LSTTRXRV != value))
				{
					this.SendPropertyChanging();
					this._LSTTRXRV = value;
					this.SendPropertyChanged("LSTTRXRV");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LSTSUMRV", DbType = "DateTime NOT NULL")]
		public global::System.DateTime LSTSUMRV
		{
			get
			{
				return this._LSTSUMRV;
			}
			set
			{
				if ((this._LSTSUMRV != value))
				{
					this.SendPropertyChanging();
					this._LSTSUMRV = value;
					this.SendPropertyChanged("LSTSUMRV");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AVGCLMD", DbType = "SmallInt NOT NULL")]
		public short AVGCLMD
		{
			get
			{
				return this._AVGCLMD;
			}
			set
			{
				if ((this._AVGCLMD != value))
				{
					this.SendPropertyChanging();
					this._AVGCLMD = value;
					this.SendPropertyChanged("AVGCLMD");
				}
			}
		}

		/// <summary>
		/// DEX_ROW_TS is an ordinary column with no generation or sync setting. Whatever value the
		/// property holds is what LINQ to SQL sends on insert or update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DEX_ROW_TS", DbType = "DateTime NOT NULL")]
		public global::System.DateTime DEX_ROW_TS
		{
			get
			{
				return this._DEX_ROW_TS;
			}
			set
			{
				if ((this._DEX_ROW_TS != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_TS = value;
					this.SendPropertyChanged("DEX_ROW_TS");
				}
			}
		}

		/// <summary>
		/// IsDbGenerated makes LINQ to SQL leave this column out of INSERT statements and let the
		/// database's IDENTITY supply it. AutoSync.Always has the new value read back after each
		/// insert and update, so the property holds the database's number once SubmitChanges
		/// succeeds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DEX_ROW_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
		public int DEX_ROW_ID
		{
			get
			{
				return this._DEX_ROW_ID;
			}
			set
			{
				// When LINQ to SQL writes the identity back after a save, it uses the storage
				// field, so this setter and its events do not run then.
				if ((this._DEX_ROW_ID != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged("DEX_ROW_ID");
				}
			}
		}

		/// <summary>
		/// All setters call this method. It is virtual, so a subclass can add work before a change,
		/// and it skips the call when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The shared empty-named args are passed here, so every changing event looks the
				// same to listeners whichever property changed.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// This method builds new args carrying the property name for each call. Listeners such as
		/// data-bound controls can then refresh just that property. An unknown name is passed
		/// through as given.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
