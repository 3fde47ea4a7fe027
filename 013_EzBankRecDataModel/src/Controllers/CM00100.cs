#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Binds the class to this table; because no ColumnAttribute below gives a Name, each column
	/// name is taken from its property name, so renaming a property changes the column it maps to.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CM00100")]
	public class CM00100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed with every PropertyChanging
		/// event, so no object is allocated per change, but listeners cannot tell from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing fields named by the Storage settings below, which LINQ to SQL writes directly
		/// when it loads a row. String fields start null because the constructor sets nothing,
		/// although their columns are NOT NULL.
		/// </summary>
		private string _CHEKBKID;
		private string _DSCRIPTN;
		private string _BANKID;
		private string _CURNCYID;
		private int _ACTINDX;
		private string _BNKACTNM;
		private string _NXTCHNUM;
		private string _Next_Deposit_Number;
		private byte _INACTIVE;
		private short _DYDEPCLR;
		private string _XCDMCHPW;
		private decimal _MXCHDLR;
		private byte _DUPCHNUM;
		private byte _OVCHNUM1;
		private string _LOCATNID;
		private decimal _NOTEINDX;
		private string _CMUSRDF1;
		private string _CMUSRDF2;
		/// <summary>
		/// default(DateTime) lies before the earliest value the SQL datetime type can hold, so this
		/// field and the other two DateTime fields need a real value before a new row is inserted.
		/// </summary>
		private System.DateTime _Last_Reconciled_Date;
		private decimal _Last_Reconciled_Balance;
		private decimal _CURRBLNC;
		private System.DateTime _CREATDDT;
		private System.DateTime _MODIFDT;
		private byte _Recond;
		private decimal _Reconcile_In_Progress;
		private string _Deposit_In_Progress;
		private string _CHBKPSWD;
		private string _CURNCYPD;
		private string _CRNCYRCD;
		private decimal _ADPVADLR;
		private string _ADPVAPWD;
		private short _DYCHTCLR;
		private short _CMPANYID;
		private short _CHKBKTYP;
		private string _DDACTNUM;
		private string _DDINDNAM;
		private string _DDTRANS;
		private string _PaymentRateTypeID;
		private string _DepositRateTypeID;
		private int _CashInTransAcctIdx;
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// Sets nothing, so a new instance holds null strings and zero numbers; every NOT NULL
		/// column mapped below needs a real value before the object is inserted.
		/// </summary>
		public CM00100()
		{
		}
		
		/// <summary>
		/// The only IsPrimaryKey column, so LINQ to SQL identifies and caches each loaded row by
		/// this value and does not allow the key of a tracked entity to change. Char(15) is
		/// fixed-length, so values read back are padded with trailing spaces to 15 characters:
		/// "MAIN" comes back as "MAIN" plus 11 spaces.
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
				// The string != operator compares content, not reference, so assigning an equal
				// string raises no events; trailing spaces count, so assigning an unpadded value
				// to a field that was loaded padded counts as a change.
				if ((this._CHEKBKID != value))
				{
					// Raised before the field is written, so a listener such as the DataContext's
					// change tracking can still read the old value.
					this.SendPropertyChanging();
					this._CHEKBKID = value;
					// Raised after the write with the property name as a literal, so the string
					// has to match the property name for listeners that react by name.
					this.SendPropertyChanged("CHEKBKID");
				}
			}
		}
		
		/// <summary>
		/// Fixed width of 31: a longer value does not fit the column, and a shorter one comes back
		/// padded to 31 characters.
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
					this.SendPropertyChanging();
					this._DSCRIPTN = value;
					this.SendPropertyChanged("DSCRIPTN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BANKID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string BANKID
		{
			get
			{
				return this._BANKID;
			}
			set
			{
				if ((this._BANKID != value))
				{
					this.SendPropertyChanging();
					this._BANKID = value;
					this.SendPropertyChanged("BANKID");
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
		
		/// <summary>
		/// Int maps to a 32-bit int that cannot be null; a new object holds 0 here until it is
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTINDX", DbType="Int NOT NULL")]
		public int ACTINDX
		{
			get
			{
				return this._ACTINDX;
			}
			set
			{
				if ((this._ACTINDX != value))
				{
					this.SendPropertyChanging();
					this._ACTINDX = value;
					this.SendPropertyChanged("ACTINDX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BNKACTNM", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string BNKACTNM
		{
			get
			{
				return this._BNKACTNM;
			}
			set
			{
				if ((this._BNKACTNM != value))
				{
					this.SendPropertyChanging();
					this._BNKACTNM = value;
					this.SendPropertyChanged("BNKACTNM");
				}
			}
		}
		
		/// <summary>
		/// Char(21): up to 21 characters, read back padded to that width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NXTCHNUM", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string NXTCHNUM
		{
			get
			{
				return this._NXTCHNUM;
			}
			set
			{
				if ((this._NXTCHNUM != value))
				{
					this.SendPropertyChanging();
					this._NXTCHNUM = value;
					this.SendPropertyChanged("NXTCHNUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Next_Deposit_Number", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string Next_Deposit_Number
		{
			get
			{
				return this._Next_Deposit_Number;
			}
			set
			{
				if ((this._Next_Deposit_Number != value))
				{
					this.SendPropertyChanging();
					this._Next_Deposit_Number = value;
					this.SendPropertyChanged("Next_Deposit_Number");
				}
			}
		}
		
		/// <summary>
		/// TinyInt holds 0 to 255, the same range as C#'s unsigned byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INACTIVE", DbType="TinyInt NOT NULL")]
		public byte INACTIVE
		{
			get
			{
				return this._INACTIVE;
			}
			set
			{
				if ((this._INACTIVE != value))
				{
					this.SendPropertyChanging();
					this._INACTIVE = value;
					this.SendPropertyChanged("INACTIVE");
				}
			}
		}
		
		/// <summary>
		/// SmallInt holds -32768 to 32767, the same range as short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DYDEPCLR", DbType="SmallInt NOT NULL")]
		public short DYDEPCLR
		{
			get
			{
				return this._DYDEPCLR;
			}
			set
			{
				if ((this._DYDEPCLR != value))
				{
					this.SendPropertyChanging();
					this._DYDEPCLR = value;
					this.SendPropertyChanged("DYDEPCLR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XCDMCHPW", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string XCDMCHPW
		{
			get
			{
				return this._XCDMCHPW;
			}
			set
			{
				if ((this._XCDMCHPW != value))
				{
					this.SendPropertyChanging();
					this._XCDMCHPW = value;
					this.SendPropertyChanged("XCDMCHPW");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) keeps 19 digits with 5 after the point, so at most 14 before it; a C#
		/// decimal can hold larger values than this column accepts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MXCHDLR", DbType="Decimal(19,5) NOT NULL")]
		public decimal MXCHDLR
		{
			get
			{
				return this._MXCHDLR;
			}
			set
			{
				if ((this._MXCHDLR != value))
				{
					this.SendPropertyChanging();
					this._MXCHDLR = value;
					this.SendPropertyChanged("MXCHDLR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DUPCHNUM", DbType="TinyInt NOT NULL")]
		public byte DUPCHNUM
		{
			get
			{
				return this._DUPCHNUM;
			}
			set
			{
				if ((this._DUPCHNUM != value))
				{
					this.SendPropertyChanging();
					this._DUPCHNUM = value;
					this.SendPropertyChanged("DUPCHNUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OVCHNUM1", DbType="TinyInt NOT NULL")]
		public byte OVCHNUM1
		{
			get
			{
				return this._OVCHNUM1;
			}
			set
			{
				if ((this._OVCHNUM1 != value))
				{
					this.SendPropertyChanging();
					this._OVCHNUM1 = value;
					this.SendPropertyChanged("OVCHNUM1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOCATNID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LOCATNID
		{
			get
			{
				return this._LOCATNID;
			}
			set
			{
				if ((this._LOCATNID != value))
				{
					this.SendPropertyChanging();
					this._LOCATNID = value;
					this.SendPropertyChanged("LOCATNID");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMUSRDF1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CMUSRDF1
		{
			get
			{
				return this._CMUSRDF1;
			}
			set
			{
				if ((this._CMUSRDF1 != value))
				{
					this.SendPropertyChanging();
					this._CMUSRDF1 = value;
					this.SendPropertyChanged("CMUSRDF1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMUSRDF2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CMUSRDF2
		{
			get
			{
				return this._CMUSRDF2;
			}
			set
			{
				if ((this._CMUSRDF2 != value))
				{
					this.SendPropertyChanging();
					this._CMUSRDF2 = value;
					this.SendPropertyChanged("CMUSRDF2");
				}
			}
		}
		
		/// <summary>
		/// DateTime's != compares ticks only, so two values that differ only in Kind count as equal
		/// and raise no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Last_Reconciled_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Last_Reconciled_Date
		{
			get
			{
				return this._Last_Reconciled_Date;
			}
			set
			{
				if ((this._Last_Reconciled_Date != value))
				{
					this.SendPropertyChanging();
					this._Last_Reconciled_Date = value;
					this.SendPropertyChanged("Last_Reconciled_Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Last_Reconciled_Balance", DbType="Decimal(19,5) NOT NULL")]
		public decimal Last_Reconciled_Balance
		{
			get
			{
				return this._Last_Reconciled_Balance;
			}
			set
			{
				if ((this._Last_Reconciled_Balance != value))
				{
					this.SendPropertyChanging();
					this._Last_Reconciled_Balance = value;
					this.SendPropertyChanged("Last_Reconciled_Balance");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CURRBLNC", DbType="Decimal(19,5) NOT NULL")]
		public decimal CURRBLNC
		{
			get
			{
				return this._CURRBLNC;
			}
			set
			{
				if ((this._CURRBLNC != value))
				{
					this.SendPropertyChanging();
					this._CURRBLNC = value;
					this.SendPropertyChanged("CURRBLNC");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CREATDDT = value;
					this.SendPropertyChanged("CREATDDT");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reconcile_In_Progress", DbType="Decimal(19,5) NOT NULL")]
		public decimal Reconcile_In_Progress
		{
			get
			{
				return this._Reconcile_In_Progress;
			}
			set
			{
				if ((this._Reconcile_In_Progress != value))
				{
					this.SendPropertyChanging();
					this._Reconcile_In_Progress = value;
					this.SendPropertyChanged("Reconcile_In_Progress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deposit_In_Progress", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string Deposit_In_Progress
		{
			get
			{
				return this._Deposit_In_Progress;
			}
			set
			{
				if ((this._Deposit_In_Progress != value))
				{
					this.SendPropertyChanging();
					this._Deposit_In_Progress = value;
					this.SendPropertyChanged("Deposit_In_Progress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHBKPSWD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CHBKPSWD
		{
			get
			{
				return this._CHBKPSWD;
			}
			set
			{
				if ((this._CHBKPSWD != value))
				{
					this.SendPropertyChanging();
					this._CHBKPSWD = value;
					this.SendPropertyChanged("CHBKPSWD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CURNCYPD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CURNCYPD
		{
			get
			{
				return this._CURNCYPD;
			}
			set
			{
				if ((this._CURNCYPD != value))
				{
					this.SendPropertyChanging();
					this._CURNCYPD = value;
					this.SendPropertyChanged("CURNCYPD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CRNCYRCD", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string CRNCYRCD
		{
			get
			{
				return this._CRNCYRCD;
			}
			set
			{
				if ((this._CRNCYRCD != value))
				{
					this.SendPropertyChanging();
					this._CRNCYRCD = value;
					this.SendPropertyChanged("CRNCYRCD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADPVADLR", DbType="Decimal(19,5) NOT NULL")]
		public decimal ADPVADLR
		{
			get
			{
				return this._ADPVADLR;
			}
			set
			{
				if ((this._ADPVADLR != value))
				{
					this.SendPropertyChanging();
					this._ADPVADLR = value;
					this.SendPropertyChanged("ADPVADLR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADPVAPWD", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string ADPVAPWD
		{
			get
			{
				return this._ADPVAPWD;
			}
			set
			{
				if ((this._ADPVAPWD != value))
				{
					this.SendPropertyChanging();
					this._ADPVAPWD = value;
					this.SendPropertyChanged("ADPVAPWD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DYCHTCLR", DbType="SmallInt NOT NULL")]
		public short DYCHTCLR
		{
			get
			{
				return this._DYCHTCLR;
			}
			set
			{
				if ((this._DYCHTCLR != value))
				{
					this.SendPropertyChanging();
					this._DYCHTCLR = value;
					this.SendPropertyChanged("DYCHTCLR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMPANYID", DbType="SmallInt NOT NULL")]
		public short CMPANYID
		{
			get
			{
				return this._CMPANYID;
			}
			set
			{
				if ((this._CMPANYID != value))
				{
					this.SendPropertyChanging();
					this._CMPANYID = value;
					this.SendPropertyChanged("CMPANYID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHKBKTYP", DbType="SmallInt NOT NULL")]
		public short CHKBKTYP
		{
			get
			{
				return this._CHKBKTYP;
			}
			set
			{
				if ((this._CHKBKTYP != value))
				{
					this.SendPropertyChanging();
					this._CHKBKTYP = value;
					this.SendPropertyChanged("CHKBKTYP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DDACTNUM", DbType="Char(17) NOT NULL", CanBeNull=false)]
		public string DDACTNUM
		{
			get
			{
				return this._DDACTNUM;
			}
			set
			{
				if ((this._DDACTNUM != value))
				{
					this.SendPropertyChanging();
					this._DDACTNUM = value;
					this.SendPropertyChanged("DDACTNUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DDINDNAM", DbType="Char(23) NOT NULL", CanBeNull=false)]
		public string DDINDNAM
		{
			get
			{
				return this._DDINDNAM;
			}
			set
			{
				if ((this._DDINDNAM != value))
				{
					this.SendPropertyChanging();
					this._DDINDNAM = value;
					this.SendPropertyChanged("DDINDNAM");
				}
			}
		}
		
		/// <summary>
		/// Char(3), the narrowest text column here; values read back are padded to three
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DDTRANS", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string DDTRANS
		{
			get
			{
				return this._DDTRANS;
			}
			set
			{
				if ((this._DDTRANS != value))
				{
					this.SendPropertyChanging();
					this._DDTRANS = value;
					this.SendPropertyChanged("DDTRANS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentRateTypeID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PaymentRateTypeID
		{
			get
			{
				return this._PaymentRateTypeID;
			}
			set
			{
				if ((this._PaymentRateTypeID != value))
				{
					this.SendPropertyChanging();
					this._PaymentRateTypeID = value;
					this.SendPropertyChanged("PaymentRateTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepositRateTypeID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string DepositRateTypeID
		{
			get
			{
				return this._DepositRateTypeID;
			}
			set
			{
				if ((this._DepositRateTypeID != value))
				{
					this.SendPropertyChanging();
					this._DepositRateTypeID = value;
					this.SendPropertyChanged("DepositRateTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashInTransAcctIdx", DbType="Int NOT NULL")]
		public int CashInTransAcctIdx
		{
			get
			{
				return this._CashInTransAcctIdx;
			}
			set
			{
				if ((this._CashInTransAcctIdx != value))
				{
					this.SendPropertyChanging();
					this._CashInTransAcctIdx = value;
					this.SendPropertyChanged("CashInTransAcctIdx");
				}
			}
		}
		
		/// <summary>
		/// IDENTITY with IsDbGenerated means the database assigns this value and LINQ to SQL leaves
		/// it out of INSERT statements; AutoSync.Always makes LINQ to SQL read it back after both
		/// inserts and updates. It is not a key, so it plays no part in identifying the row.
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
		/// Raised once, before the write, for each real change made through a setter; change
		/// tracking can listen to it to learn that the entity is about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised once after each real change, carrying the name of the changed property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual so a derived class can add work to the event or suppress it; every
		/// setter calls this before writing its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event field is null, so this check skips the call instead of
			// throwing.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared empty-name args, not the name of the property being set.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter after the field already holds the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Allocates new args on each call, unlike the changing event, because each call
				// carries a different property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
