/*
 * Maps one row of table dbo.UPR40100 onto an object for LINQ to SQL, with FUTASUTA as the
 * single-column primary key. The table mixes fixed-width Char strings, Int, TinyInt, SmallInt and
 * Decimal(19,5) columns, plus a database-assigned DEX_ROW_ID. Each setter skips equal values.
 * Otherwise it calls an optional partial hook, raises PropertyChanging, writes the field, raises
 * PropertyChanged with the property name, and calls a second hook. A DataContext subscribed to
 * those events marks the object as modified and includes it in the next SubmitChanges.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace QuasaVia.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UPR40100")]
	internal partial class UPR40100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by all objects of this class and all properties. PropertyChanging handlers
		/// therefore receive an empty property name and cannot tell which column is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key. This and the other string fields start null, while
		/// every string column is mapped NOT NULL, so each needs a value before an insert.
		/// </summary>
		private string _FUTASUTA;
		
		private string _DSCRIPTN;
		
		private string _EPRIDNBR;
		
		private string _ESTIDNBR;
		
		private int _FUSUTXRT;
		
		/// <summary>
		/// Decimal backing field. The column keeps only five digits after the decimal point, so
		/// extra fractional digits are not stored as given.
		/// </summary>
		private decimal _FUSUWLMT;
		
		/// <summary>
		/// Byte backing fields mapped to TinyInt, which also holds 0..255, so every byte value fits
		/// the column.
		/// </summary>
		private byte _INTXSHAN;
		
		private byte _INPRSTWG;
		
		private decimal _NOTEINDX;
		
		private string _Stat_Tax_ID;
		
		private string _TXENTYCD;
		
		private string _OTHSTDAT;
		
		private string _STCNTRLNUM;
		
		private string _SUPPDAT1;
		
		private string _SUPPDAT2;
		
		/// <summary>
		/// Mapped to SmallInt, so the range is -32768..32767.
		/// </summary>
		private short _EmployerKind;
		
		/// <summary>
		/// Zero on a new object until the database assigns the identity value on insert and it is
		/// read back.
		/// </summary>
		private int _DEX_ROW_ID;
		/// <summary>
		/// OnCreated runs once per construction, including when LINQ to SQL materialises rows from
		/// a query, before any column value is set.
		/// </summary>
		public UPR40100()
		{
			OnCreated();
		}
		
		#region Extensibility Method Declarations
		/// <summary>
		/// Partial hooks with no implementing declaration are dropped by the compiler along with
		/// their arguments. Implementing an OnXChanging hook sees the new value before the field is
		/// written.
		/// </summary>
		partial void OnCreated();
		partial void OnFUTASUTAChanging(string value);
		partial void OnFUTASUTAChanged();
		partial void OnDSCRIPTNChanging(string value);
		partial void OnDSCRIPTNChanged();
		partial void OnEPRIDNBRChanging(string value);
		partial void OnEPRIDNBRChanged();
		partial void OnESTIDNBRChanging(string value);
		partial void OnESTIDNBRChanged();
		partial void OnFUSUTXRTChanging(int value);
		partial void OnFUSUTXRTChanged();
		partial void OnFUSUWLMTChanging(decimal value);
		partial void OnFUSUWLMTChanged();
		partial void OnINTXSHANChanging(byte value);
		partial void OnINTXSHANChanged();
		partial void OnINPRSTWGChanging(byte value);
		partial void OnINPRSTWGChanged();
		partial void OnNOTEINDXChanging(decimal value);
		partial void OnNOTEINDXChanged();
		partial void OnStat_Tax_IDChanging(string value);
		partial void OnStat_Tax_IDChanged();
		partial void OnTXENTYCDChanging(string value);
		partial void OnTXENTYCDChanged();
		partial void OnOTHSTDATChanging(string value);
		partial void OnOTHSTDATChanged();
		partial void OnSTCNTRLNUMChanging(string value);
		partial void OnSTCNTRLNUMChanged();
		partial void OnSUPPDAT1Changing(string value);
		partial void OnSUPPDAT1Changed();
		partial void OnSUPPDAT2Changing(string value);
		partial void OnSUPPDAT2Changed();
		partial void OnEmployerKindChanging(short value);
		partial void OnEmployerKindChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
    #endregion

		/// <summary>
		/// Sole primary-key column, Char(3). LINQ to SQL uses it for identity caching and in
		/// UPDATE/DELETE WHERE clauses, and it does not allow the key of an attached object to be
		/// changed. A stored value is space-padded to three characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FUTASUTA", DbType="Char(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FUTASUTA
		{
			get
			{
				return this._FUTASUTA;
			}
			set
			{
				// The ordinal != comparison treats the padded database value and the same text
				// without trailing spaces as different. For example, "AB " vs "AB" raises both
				// events and marks the row as changed.
				if ((this._FUTASUTA != value))
				{
					this.OnFUTASUTAChanging(value);
					// Raised before the field write so a subscribed change tracker can copy the
					// original values first. Reordering these steps would leave it with only the
					// new value.
					this.SendPropertyChanging();
					this._FUTASUTA = value;
					this.SendPropertyChanged("FUTASUTA");
					this.OnFUTASUTAChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(31) column. SQL Server does not accept text longer than 31 characters on write and
		/// pads shorter text on read.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EPRIDNBR", DbType="Char(9) NOT NULL", CanBeNull=false)]
		public string EPRIDNBR
		{
			get
			{
				return this._EPRIDNBR;
			}
			set
			{
				if ((this._EPRIDNBR != value))
				{
					this.OnEPRIDNBRChanging(value);
					this.SendPropertyChanging();
					this._EPRIDNBR = value;
					this.SendPropertyChanged("EPRIDNBR");
					this.OnEPRIDNBRChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ESTIDNBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string ESTIDNBR
		{
			get
			{
				return this._ESTIDNBR;
			}
			set
			{
				if ((this._ESTIDNBR != value))
				{
					this.OnESTIDNBRChanging(value);
					this.SendPropertyChanging();
					this._ESTIDNBR = value;
					this.SendPropertyChanged("ESTIDNBR");
					this.OnESTIDNBRChanged();
				}
			}
		}
		
		/// <summary>
		/// Int column mapped directly to int, so the whole int range fits with no conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FUSUTXRT", DbType="Int NOT NULL")]
		public int FUSUTXRT
		{
			get
			{
				return this._FUSUTXRT;
			}
			set
			{
				if ((this._FUSUTXRT != value))
				{
					this.OnFUSUTXRTChanging(value);
					this.SendPropertyChanging();
					this._FUSUTXRT = value;
					this.SendPropertyChanged("FUSUTXRT");
					this.OnFUSUTXRTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) allows 19 digits in total with five after the point, leaving at most 14
		/// before it. For example, 12345678901234.5 fits but 123456789012345.5 does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FUSUWLMT", DbType="Decimal(19,5) NOT NULL")]
		public decimal FUSUWLMT
		{
			get
			{
				return this._FUSUWLMT;
			}
			set
			{
				if ((this._FUSUWLMT != value))
				{
					this.OnFUSUWLMTChanging(value);
					this.SendPropertyChanging();
					this._FUSUWLMT = value;
					this.SendPropertyChanged("FUSUWLMT");
					this.OnFUSUWLMTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INTXSHAN", DbType="TinyInt NOT NULL")]
		public byte INTXSHAN
		{
			get
			{
				return this._INTXSHAN;
			}
			set
			{
				if ((this._INTXSHAN != value))
				{
					this.OnINTXSHANChanging(value);
					this.SendPropertyChanging();
					this._INTXSHAN = value;
					this.SendPropertyChanged("INTXSHAN");
					this.OnINTXSHANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INPRSTWG", DbType="TinyInt NOT NULL")]
		public byte INPRSTWG
		{
			get
			{
				return this._INPRSTWG;
			}
			set
			{
				if ((this._INPRSTWG != value))
				{
					this.OnINPRSTWGChanging(value);
					this.SendPropertyChanging();
					this._INPRSTWG = value;
					this.SendPropertyChanged("INPRSTWG");
					this.OnINPRSTWGChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(19,5) limits as FUSUWLMT: 14 integer digits and five fractional digits.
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
		
		/// <summary>
		/// Char(21), the same width as ESTIDNBR.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stat_Tax_ID", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string Stat_Tax_ID
		{
			get
			{
				return this._Stat_Tax_ID;
			}
			set
			{
				if ((this._Stat_Tax_ID != value))
				{
					this.OnStat_Tax_IDChanging(value);
					this.SendPropertyChanging();
					this._Stat_Tax_ID = value;
					this.SendPropertyChanged("Stat_Tax_ID");
					this.OnStat_Tax_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TXENTYCD", DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string TXENTYCD
		{
			get
			{
				return this._TXENTYCD;
			}
			set
			{
				if ((this._TXENTYCD != value))
				{
					this.OnTXENTYCDChanging(value);
					this.SendPropertyChanging();
					this._TXENTYCD = value;
					this.SendPropertyChanged("TXENTYCD");
					this.OnTXENTYCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OTHSTDAT", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string OTHSTDAT
		{
			get
			{
				return this._OTHSTDAT;
			}
			set
			{
				if ((this._OTHSTDAT != value))
				{
					this.OnOTHSTDATChanging(value);
					this.SendPropertyChanging();
					this._OTHSTDAT = value;
					this.SendPropertyChanged("OTHSTDAT");
					this.OnOTHSTDATChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STCNTRLNUM", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string STCNTRLNUM
		{
			get
			{
				return this._STCNTRLNUM;
			}
			set
			{
				if ((this._STCNTRLNUM != value))
				{
					this.OnSTCNTRLNUMChanging(value);
					this.SendPropertyChanging();
					this._STCNTRLNUM = value;
					this.SendPropertyChanged("STCNTRLNUM");
					this.OnSTCNTRLNUMChanged();
				}
			}
		}
		
		/// <summary>
		/// SUPPDAT1 and SUPPDAT2 are both Char(75) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUPPDAT1", DbType="Char(75) NOT NULL", CanBeNull=false)]
		public string SUPPDAT1
		{
			get
			{
				return this._SUPPDAT1;
			}
			set
			{
				if ((this._SUPPDAT1 != value))
				{
					this.OnSUPPDAT1Changing(value);
					this.SendPropertyChanging();
					this._SUPPDAT1 = value;
					this.SendPropertyChanged("SUPPDAT1");
					this.OnSUPPDAT1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUPPDAT2", DbType="Char(75) NOT NULL", CanBeNull=false)]
		public string SUPPDAT2
		{
			get
			{
				return this._SUPPDAT2;
			}
			set
			{
				if ((this._SUPPDAT2 != value))
				{
					this.OnSUPPDAT2Changing(value);
					this.SendPropertyChanging();
					this._SUPPDAT2 = value;
					this.SendPropertyChanged("SUPPDAT2");
					this.OnSUPPDAT2Changed();
				}
			}
		}
		
		/// <summary>
		/// Unlike the other non-key columns it has a mixed-case name, but it follows the same
		/// setter sequence.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployerKind", DbType="SmallInt NOT NULL")]
		public short EmployerKind
		{
			get
			{
				return this._EmployerKind;
			}
			set
			{
				if ((this._EmployerKind != value))
				{
					this.OnEmployerKindChanging(value);
					this.SendPropertyChanging();
					this._EmployerKind = value;
					this.SendPropertyChanged("EmployerKind");
					this.OnEmployerKindChanged();
				}
			}
		}
		
		/// <summary>
		/// Excluded from INSERTs because IsDbGenerated is set. AutoSync.Always refreshes it from
		/// the database after every insert and update, replacing anything assigned in code.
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
		/// Does nothing when no handler is attached. Otherwise it passes the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call so the handler gets the changed property's name, as
		/// passed by each setter.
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
