#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CM00002")]
	public partial class CM00002 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument instance with an empty property name is passed on every
		/// PropertyChanging event of every instance, so no allocation happens per change, and
		/// listeners learn only that the object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The ColumnAttribute Storage names point LINQ to SQL at these backing fields, so it fills
		/// them directly when it materialises rows, without running the setters or raising any
		/// events.
		/// </summary>
		private decimal _CMRECNUM;
		
		private decimal _RECONUM;
		
		private string _CMTrxNum;
		
		private short _CMTrxType;
		
		private string _CMLinkID;
		
		private System.DateTime _TRXDATE;
		
		private decimal _TRXAMNT;
		
		private System.DateTime _clearedate;
		
		private decimal _ClrdAmt;
		
		private string _CURNCYID;
		
		private string _paidtorcvdfrom;
		
		private string _DSCRIPTN;
		
		private short _DEPTYPE;
		
		private string _SOURCDOC;
		
		private short _SRCDOCTYP;
		
		private string _SRCDOCNUM;
		
		private byte _UPDATED;
		
		private byte _RECONFLG;
		
		private byte _CHGFLAG;
		
		private byte _MARKED;
		
		private string _USERID;
		
		private string _CHEKBKID;
		
		private decimal _PAYMENT_AMOUNT;
		
		private decimal _DepAmt;
		
		private int _DEX_ROW_ID;

		/// <summary>
		/// Runs the OnCreated hook after the field initialisers; if no other part of the class
		/// implements it, the call is removed at compile time.
		/// </summary>
		public CM00002()
		{
			OnCreated();
		}
		
		/// <summary>
		/// CMRECNUM is one of two primary-key members, together with CHGFLAG, so a DataContext
		/// identifies an object by the pair; LINQ to SQL does not allow an identity member of an
		/// attached object to change, so set it before the object is attached or inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMRECNUM", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal CMRECNUM
		{
			get
			{
				return this._CMRECNUM;
			}
			set
			{
				// Decimal comparison is by value, so assigning 10.00000m over a stored 10m counts
				// as equal, raises no events and leaves the change tracker untouched.
				if ((this._CMRECNUM != value))
				{
					this.OnCMRECNUMChanging(value);
					// PropertyChanging must fire before the field is written, because a tracking
					// DataContext copies the original values in response; raising it after the
					// assignment would lose the old value for the update.
					this.SendPropertyChanging();
					this._CMRECNUM = value;
					this.SendPropertyChanged("CMRECNUM");
					// The Changed hook runs last, after listeners have seen the new value, so a
					// hook that assigns another property starts a further full change sequence for
					// that property.
					this.OnCMRECNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RECONUM", DbType="Decimal(19,5) NOT NULL")]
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
					this.OnRECONUMChanging(value);
					this.SendPropertyChanging();
					this._RECONUM = value;
					this.SendPropertyChanged("RECONUM");
					this.OnRECONUMChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(21) is fixed width: SQL Server pads stored text with trailing spaces, so "ABC"
		/// saved here reads back as "ABC" followed by 18 spaces, and the setter's != test treats
		/// the unpadded and padded forms as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxNum", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CMTrxNum
		{
			get
			{
				return this._CMTrxNum;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string built
				// elsewhere changes nothing; null counts as different from any non-null string,
				// including an empty one.
				if ((this._CMTrxNum != value))
				{
					this.OnCMTrxNumChanging(value);
					this.SendPropertyChanging();
					this._CMTrxNum = value;
					this.SendPropertyChanged("CMTrxNum");
					this.OnCMTrxNumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxType", DbType="SmallInt NOT NULL")]
		public short CMTrxType
		{
			get
			{
				return this._CMTrxType;
			}
			set
			{
				if ((this._CMTrxType != value))
				{
					this.OnCMTrxTypeChanging(value);
					this.SendPropertyChanging();
					this._CMTrxType = value;
					this.SendPropertyChanged("CMTrxType");
					this.OnCMTrxTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMLinkID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CMLinkID
		{
			get
			{
				return this._CMLinkID;
			}
			set
			{
				if ((this._CMLinkID != value))
				{
					this.OnCMLinkIDChanging(value);
					this.SendPropertyChanging();
					this._CMLinkID = value;
					this.SendPropertyChanged("CMLinkID");
					this.OnCMLinkIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is a non-null SQL datetime, whose range starts in 1753, so leaving this at
		/// the default DateTime.MinValue (year 1) makes an insert fail; assign a real date before
		/// submitting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXDATE", DbType="DateTime NOT NULL")]
		public System.DateTime TRXDATE
		{
			get
			{
				return this._TRXDATE;
			}
			set
			{
				if ((this._TRXDATE != value))
				{
					this.OnTRXDATEChanging(value);
					this.SendPropertyChanging();
					this._TRXDATE = value;
					this.SendPropertyChanged("TRXDATE");
					this.OnTRXDATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXAMNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal TRXAMNT
		{
			get
			{
				return this._TRXAMNT;
			}
			set
			{
				if ((this._TRXAMNT != value))
				{
					this.OnTRXAMNTChanging(value);
					this.SendPropertyChanging();
					this._TRXAMNT = value;
					this.SendPropertyChanged("TRXAMNT");
					this.OnTRXAMNTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clearedate", DbType="DateTime NOT NULL")]
		public System.DateTime clearedate
		{
			get
			{
				return this._clearedate;
			}
			set
			{
				if ((this._clearedate != value))
				{
					// The hooks for clearedate are spelled OncleardateChanging and
					// OncleardateChanged, and an implementing part must use exactly these names,
					// because a partial method implementation without a matching declaration does
					// not compile.
					this.OncleardateChanging(value);
					this.SendPropertyChanging();
					this._clearedate = value;
					this.SendPropertyChanged("clearedate");
					this.OncleardateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClrdAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal ClrdAmt
		{
			get
			{
				return this._ClrdAmt;
			}
			set
			{
				if ((this._ClrdAmt != value))
				{
					this.OnClrdAmtChanging(value);
					this.SendPropertyChanging();
					this._ClrdAmt = value;
					this.SendPropertyChanged("ClrdAmt");
					this.OnClrdAmtChanged();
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
					this.OnCURNCYIDChanging(value);
					this.SendPropertyChanging();
					this._CURNCYID = value;
					this.SendPropertyChanged("CURNCYID");
					this.OnCURNCYIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_paidtorcvdfrom", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string paidtorcvdfrom
		{
			get
			{
				return this._paidtorcvdfrom;
			}
			set
			{
				if ((this._paidtorcvdfrom != value))
				{
					// The hooks for this property carry a 1 in their names, while the
					// PropertyChanged event still reports the name paidtorcvdfrom.
					this.Onpaidtorcvdfrom1Changing(value);
					this.SendPropertyChanging();
					this._paidtorcvdfrom = value;
					this.SendPropertyChanged("paidtorcvdfrom");
					this.Onpaidtorcvdfrom1Changed();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEPTYPE", DbType="SmallInt NOT NULL")]
		public short DEPTYPE
		{
			get
			{
				return this._DEPTYPE;
			}
			set
			{
				if ((this._DEPTYPE != value))
				{
					this.OnDEPTYPEChanging(value);
					this.SendPropertyChanging();
					this._DEPTYPE = value;
					this.SendPropertyChanged("DEPTYPE");
					this.OnDEPTYPEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SOURCDOC", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string SOURCDOC
		{
			get
			{
				return this._SOURCDOC;
			}
			set
			{
				if ((this._SOURCDOC != value))
				{
					this.OnSOURCDOCChanging(value);
					this.SendPropertyChanging();
					this._SOURCDOC = value;
					this.SendPropertyChanged("SOURCDOC");
					this.OnSOURCDOCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRCDOCTYP", DbType="SmallInt NOT NULL")]
		public short SRCDOCTYP
		{
			get
			{
				return this._SRCDOCTYP;
			}
			set
			{
				if ((this._SRCDOCTYP != value))
				{
					this.OnSRCDOCTYPChanging(value);
					this.SendPropertyChanging();
					this._SRCDOCTYP = value;
					this.SendPropertyChanged("SRCDOCTYP");
					this.OnSRCDOCTYPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRCDOCNUM", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string SRCDOCNUM
		{
			get
			{
				return this._SRCDOCNUM;
			}
			set
			{
				if ((this._SRCDOCNUM != value))
				{
					this.OnSRCDOCNUMChanging(value);
					this.SendPropertyChanging();
					this._SRCDOCNUM = value;
					this.SendPropertyChanged("SRCDOCNUM");
					this.OnSRCDOCNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UPDATED", DbType="TinyInt NOT NULL")]
		public byte UPDATED
		{
			get
			{
				return this._UPDATED;
			}
			set
			{
				if ((this._UPDATED != value))
				{
					this.OnUPDATEDChanging(value);
					this.SendPropertyChanging();
					this._UPDATED = value;
					this.SendPropertyChanged("UPDATED");
					this.OnUPDATEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RECONFLG", DbType="TinyInt NOT NULL")]
		public byte RECONFLG
		{
			get
			{
				return this._RECONFLG;
			}
			set
			{
				if ((this._RECONFLG != value))
				{
					this.OnRECONFLGChanging(value);
					this.SendPropertyChanging();
					this._RECONFLG = value;
					this.SendPropertyChanged("RECONFLG");
					this.OnRECONFLGChanged();
				}
			}
		}
		
		/// <summary>
		/// CHGFLAG is the second half of the composite key with CMRECNUM, so in the mapping's
		/// identity two objects may share a CMRECNUM when their CHGFLAG values differ; changing it
		/// on an attached object counts as changing its identity, just as changing CMRECNUM does.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHGFLAG", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte CHGFLAG
		{
			get
			{
				return this._CHGFLAG;
			}
			set
			{
				if ((this._CHGFLAG != value))
				{
					this.OnCHGFLAGChanging(value);
					this.SendPropertyChanging();
					this._CHGFLAG = value;
					this.SendPropertyChanged("CHGFLAG");
					this.OnCHGFLAGChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MARKED", DbType="TinyInt NOT NULL")]
		public byte MARKED
		{
			get
			{
				return this._MARKED;
			}
			set
			{
				if ((this._MARKED != value))
				{
					this.OnMARKEDChanging(value);
					this.SendPropertyChanging();
					this._MARKED = value;
					this.SendPropertyChanged("MARKED");
					this.OnMARKEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USERID", DbType="Char(15) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKBKID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CHEKBKID
		{
			get
			{
				return this._CHEKBKID;
			}
			set
			{
				if ((this._CHEKBKID != value))
				{
					this.OnCHEKBKIDChanging(value);
					this.SendPropertyChanging();
					this._CHEKBKID = value;
					this.SendPropertyChanged("CHEKBKID");
					this.OnCHEKBKIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PAYMENT_AMOUNT", DbType="Decimal(19,5) NOT NULL")]
		public decimal PAYMENT_AMOUNT
		{
			get
			{
				return this._PAYMENT_AMOUNT;
			}
			set
			{
				if ((this._PAYMENT_AMOUNT != value))
				{
					this.OnPAYMENT_AMOUNTChanging(value);
					this.SendPropertyChanging();
					this._PAYMENT_AMOUNT = value;
					this.SendPropertyChanged("PAYMENT_AMOUNT");
					this.OnPAYMENT_AMOUNTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepAmt", DbType="Decimal(19,5) NOT NULL")]
		public decimal DepAmt
		{
			get
			{
				return this._DepAmt;
			}
			set
			{
				if ((this._DepAmt != value))
				{
					this.OnDepAmtChanging(value);
					this.SendPropertyChanging();
					this._DepAmt = value;
					this.SendPropertyChanged("DepAmt");
					this.OnDepAmtChanged();
				}
			}
		}
		
		/// <summary>
		/// DEX_ROW_ID is an identity column filled by the database: LINQ to SQL leaves it out of
		/// inserts, and with AutoSync.Always it reads the value back after every insert and update
		/// and overwrites the field, so a value set by application code is not sent.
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
			// With no subscriber the event field is null and the call is skipped, so untracked
			// objects pay nothing for changes.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new arguments that carry the property
		/// name, so binding code and other listeners can react to the one property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Extensibility Method Declarations
		/// <summary>
		/// Each hook is optional: when no other part of the class gives it a body, the compiler
		/// removes every call to it together with the evaluation of its arguments. Changing hooks
		/// receive the incoming value while the field still holds the old one.
		/// </summary>
		partial void OnCreated();
		partial void OnCMRECNUMChanging(decimal value);
		partial void OnCMRECNUMChanged();
		partial void OnRECONUMChanging(decimal value);
		partial void OnRECONUMChanged();
		partial void OnCMTrxNumChanging(string value);
		partial void OnCMTrxNumChanged();
		partial void OnCMTrxTypeChanging(short value);
		partial void OnCMTrxTypeChanged();
		partial void OnCMLinkIDChanging(string value);
		partial void OnCMLinkIDChanged();
		partial void OnTRXDATEChanging(System.DateTime value);
		partial void OnTRXDATEChanged();
		partial void OnTRXAMNTChanging(decimal value);
		partial void OnTRXAMNTChanged();
		partial void OncleardateChanging(System.DateTime value);
		partial void OncleardateChanged();
		partial void OnClrdAmtChanging(decimal value);
		partial void OnClrdAmtChanged();
		partial void OnCURNCYIDChanging(string value);
		partial void OnCURNCYIDChanged();
		partial void Onpaidtorcvdfrom1Changing(string value);
		partial void Onpaidtorcvdfrom1Changed();
		partial void OnDSCRIPTNChanging(string value);
		partial void OnDSCRIPTNChanged();
		partial void OnDEPTYPEChanging(short value);
		partial void OnDEPTYPEChanged();
		partial void OnSOURCDOCChanging(string value);
		partial void OnSOURCDOCChanged();
		partial void OnSRCDOCTYPChanging(short value);
		partial void OnSRCDOCTYPChanged();
		partial void OnSRCDOCNUMChanging(string value);
		partial void OnSRCDOCNUMChanged();
		partial void OnUPDATEDChanging(byte value);
		partial void OnUPDATEDChanged();
		partial void OnRECONFLGChanging(byte value);
		partial void OnRECONFLGChanged();
		partial void OnCHGFLAGChanging(byte value);
		partial void OnCHGFLAGChanged();
		partial void OnMARKEDChanging(byte value);
		partial void OnMARKEDChanged();
		partial void OnUSERIDChanging(string value);
		partial void OnUSERIDChanged();
		partial void OnCHEKBKIDChanging(string value);
		partial void OnCHEKBKIDChanged();
		partial void OnPAYMENT_AMOUNTChanging(decimal value);
		partial void OnPAYMENT_AMOUNTChanged();
		partial void OnDepAmtChanging(decimal value);
		partial void OnDepAmtChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
		#endregion
	}
}
#pragma warning restore 1591
