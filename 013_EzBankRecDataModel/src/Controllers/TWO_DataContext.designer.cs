#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioAdjustmentsApplied")]
	public partial class SelreRioAdjustmentsApplied : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _RuleID;
		
		private System.Guid _ProcessID;
		
		private string _CheckBookID;
		
		private int _GPRowID;
		
		private int _DEX_ROW_ID;
		
		public SelreRioAdjustmentsApplied()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid RuleID
		{
			get
			{
				return this._RuleID;
			}
			set
			{
				if ((this._RuleID != value))
				{
					this.OnRuleIDChanging(value);
					this.SendPropertyChanging();
					this._RuleID = value;
					this.SendPropertyChanged("RuleID");
					this.OnRuleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProcessID
		{
			get
			{
				return this._ProcessID;
			}
			set
			{
				if ((this._ProcessID != value))
				{
					this.OnProcessIDChanging(value);
					this.SendPropertyChanging();
					this._ProcessID = value;
					this.SendPropertyChanged("ProcessID");
					this.OnProcessIDChanged();
				}
			}
		}
		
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
					this.OnCheckBookIDChanging(value);
					this.SendPropertyChanging();
					this._CheckBookID = value;
					this.SendPropertyChanged("CheckBookID");
					this.OnCheckBookIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GPRowID", DbType="Int NOT NULL")]
		public int GPRowID
		{
			get
			{
				return this._GPRowID;
			}
			set
			{
				if ((this._GPRowID != value))
				{
					this.OnGPRowIDChanging(value);
					this.SendPropertyChanging();
					this._GPRowID = value;
					this.SendPropertyChanged("GPRowID");
					this.OnGPRowIDChanged();
				}
			}
		}
		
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
		partial void OnCreated();

    partial void OnRuleIDChanging(System.Guid value);
		partial void OnRuleIDChanged();
		partial void OnProcessIDChanging(System.Guid value);
		partial void OnProcessIDChanged();
		partial void OnCheckBookIDChanging(string value);
		partial void OnCheckBookIDChanged();
		partial void OnGPRowIDChanging(int value);
		partial void OnGPRowIDChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_BankTrxRec_WORK")]
	public partial class TWO_BankTrxRec_WORK : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Import_ID;
		
		private decimal _RECONUM;
		
		private decimal _CMRECNUM;
		
		private int _SEQNUMBR;
		
		private string _CHEKBKID;
		
		private short _TRXTYPE;
		
		private string _DOCNUMBR;
		
		private System.DateTime _TRXDATE;
		
		private decimal _DepAmt;
		
		private decimal _TRXAMNT;
		
		private string _DSCRIPTN;
		
		private decimal _ClrdAmt;
		
		private System.DateTime _clearedate;
		
		private decimal _RANKINGVALUE;
		
		private int _LinkID;
		
		private int _ACTINDX;
		
		private int _DEX_ROW_ID;
		
		public TWO_BankTrxRec_WORK()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Import_ID", DbType="Char(21) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Import_ID
		{
			get
			{
				return this._Import_ID;
			}
			set
			{
				if ((this._Import_ID != value))
				{
					this.OnImport_IDChanging(value);
					this.SendPropertyChanging();
					this._Import_ID = value;
					this.SendPropertyChanged("Import_ID");
					this.OnImport_IDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMRECNUM", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal CMRECNUM
		{
			get
			{
				return this._CMRECNUM;
			}
			set
			{
				if ((this._CMRECNUM != value))
				{
					this.OnCMRECNUMChanging(value);
					this.SendPropertyChanging();
					this._CMRECNUM = value;
					this.SendPropertyChanged("CMRECNUM");
					this.OnCMRECNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEQNUMBR", DbType="Int NOT NULL")]
		public int SEQNUMBR
		{
			get
			{
				return this._SEQNUMBR;
			}
			set
			{
				if ((this._SEQNUMBR != value))
				{
					this.OnSEQNUMBRChanging(value);
					this.SendPropertyChanging();
					this._SEQNUMBR = value;
					this.SendPropertyChanged("SEQNUMBR");
					this.OnSEQNUMBRChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRXTYPE", DbType="SmallInt NOT NULL")]
		public short TRXTYPE
		{
			get
			{
				return this._TRXTYPE;
			}
			set
			{
				if ((this._TRXTYPE != value))
				{
					this.OnTRXTYPEChanging(value);
					this.SendPropertyChanging();
					this._TRXTYPE = value;
					this.SendPropertyChanged("TRXTYPE");
					this.OnTRXTYPEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOCNUMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string DOCNUMBR
		{
			get
			{
				return this._DOCNUMBR;
			}
			set
			{
				if ((this._DOCNUMBR != value))
				{
					this.OnDOCNUMBRChanging(value);
					this.SendPropertyChanging();
					this._DOCNUMBR = value;
					this.SendPropertyChanged("DOCNUMBR");
					this.OnDOCNUMBRChanged();
				}
			}
		}
		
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
					this.OnclearedateChanging(value);
					this.SendPropertyChanging();
					this._clearedate = value;
					this.SendPropertyChanged("clearedate");
					this.OnclearedateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RANKINGVALUE", DbType="Decimal(19,5) NOT NULL")]
		public decimal RANKINGVALUE
		{
			get
			{
				return this._RANKINGVALUE;
			}
			set
			{
				if ((this._RANKINGVALUE != value))
				{
					this.OnRANKINGVALUEChanging(value);
					this.SendPropertyChanging();
					this._RANKINGVALUE = value;
					this.SendPropertyChanged("RANKINGVALUE");
					this.OnRANKINGVALUEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkID", DbType="Int NOT NULL")]
		public int LinkID
		{
			get
			{
				return this._LinkID;
			}
			set
			{
				if ((this._LinkID != value))
				{
					this.OnLinkIDChanging(value);
					this.SendPropertyChanging();
					this._LinkID = value;
					this.SendPropertyChanged("LinkID");
					this.OnLinkIDChanged();
				}
			}
		}
		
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
					this.OnACTINDXChanging(value);
					this.SendPropertyChanging();
					this._ACTINDX = value;
					this.SendPropertyChanged("ACTINDX");
					this.OnACTINDXChanged();
				}
			}
		}
		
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
		partial void OnCreated();
		partial void OnImport_IDChanging(string value);
		partial void OnImport_IDChanged();
		partial void OnRECONUMChanging(decimal value);
		partial void OnRECONUMChanged();
		partial void OnCMRECNUMChanging(decimal value);
		partial void OnCMRECNUMChanged();
		partial void OnSEQNUMBRChanging(int value);
		partial void OnSEQNUMBRChanged();
		partial void OnCHEKBKIDChanging(string value);
		partial void OnCHEKBKIDChanged();
		partial void OnTRXTYPEChanging(short value);
		partial void OnTRXTYPEChanged();
		partial void OnDOCNUMBRChanging(string value);
		partial void OnDOCNUMBRChanged();
		partial void OnTRXDATEChanging(System.DateTime value);
		partial void OnTRXDATEChanged();
		partial void OnDepAmtChanging(decimal value);
		partial void OnDepAmtChanged();
		partial void OnTRXAMNTChanging(decimal value);
		partial void OnTRXAMNTChanged();
		partial void OnDSCRIPTNChanging(string value);
		partial void OnDSCRIPTNChanged();
		partial void OnClrdAmtChanging(decimal value);
		partial void OnClrdAmtChanged();
		partial void OnclearedateChanging(System.DateTime value);
		partial void OnclearedateChanged();
		partial void OnRANKINGVALUEChanging(decimal value);
		partial void OnRANKINGVALUEChanged();
		partial void OnLinkIDChanging(int value);
		partial void OnLinkIDChanged();
		partial void OnACTINDXChanging(int value);
		partial void OnACTINDXChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CM40100")]
	public partial class CM40100 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _CMRECNUM;
		
		private int _NXTNUM;
		
		private byte _CMHISTORY;
		
		private string _USRDFPR1;
		
		private string _USRDRPR2;
		
		private string _CHEKBKID;
		
		private int _DEX_ROW_ID;
		
		public CM40100()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMRECNUM", DbType="Decimal(19,5) NOT NULL", IsPrimaryKey=true)]
		public decimal CMRECNUM
		{
			get
			{
				return this._CMRECNUM;
			}
			set
			{
				if ((this._CMRECNUM != value))
				{
					this.OnCMRECNUMChanging(value);
					this.SendPropertyChanging();
					this._CMRECNUM = value;
					this.SendPropertyChanged("CMRECNUM");
					this.OnCMRECNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NXTNUM", DbType="Int NOT NULL")]
		public int NXTNUM
		{
			get
			{
				return this._NXTNUM;
			}
			set
			{
				if ((this._NXTNUM != value))
				{
					this.OnNXTNUMChanging(value);
					this.SendPropertyChanging();
					this._NXTNUM = value;
					this.SendPropertyChanged("NXTNUM");
					this.OnNXTNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMHISTORY", DbType="TinyInt NOT NULL")]
		public byte CMHISTORY
		{
			get
			{
				return this._CMHISTORY;
			}
			set
			{
				if ((this._CMHISTORY != value))
				{
					this.OnCMHISTORYChanging(value);
					this.SendPropertyChanging();
					this._CMHISTORY = value;
					this.SendPropertyChanged("CMHISTORY");
					this.OnCMHISTORYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USRDFPR1", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USRDFPR1
		{
			get
			{
				return this._USRDFPR1;
			}
			set
			{
				if ((this._USRDFPR1 != value))
				{
					this.OnUSRDFPR1Changing(value);
					this.SendPropertyChanging();
					this._USRDFPR1 = value;
					this.SendPropertyChanged("USRDFPR1");
					this.OnUSRDFPR1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USRDRPR2", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string USRDRPR2
		{
			get
			{
				return this._USRDRPR2;
			}
			set
			{
				if ((this._USRDRPR2 != value))
				{
					this.OnUSRDRPR2Changing(value);
					this.SendPropertyChanging();
					this._USRDRPR2 = value;
					this.SendPropertyChanged("USRDRPR2");
					this.OnUSRDRPR2Changed();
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
		partial void OnCreated();
		partial void OnCMRECNUMChanging(decimal value);
		partial void OnCMRECNUMChanged();
		partial void OnNXTNUMChanging(int value);
		partial void OnNXTNUMChanged();
		partial void OnCMHISTORYChanging(byte value);
		partial void OnCMHISTORYChanged();
		partial void OnUSRDFPR1Changing(string value);
		partial void OnUSRDFPR1Changed();
		partial void OnUSRDRPR2Changing(string value);
		partial void OnUSRDRPR2Changed();
		partial void OnCHEKBKIDChanging(string value);
		partial void OnCHEKBKIDChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CM20501")]
	public partial class CM20501 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _CHEKBKID;
		
		private decimal _CMRECNUM;
		
		private decimal _RECONUM;
		
		private int _DSTSQNUM;
		
		private int _DSTINDX;
		
		private System.DateTime _TRXDATE;
		
		private short _CMTrxType;
		
		private decimal _TRXAMNT;
		
		private byte _POSTED;
		
		private string _DistRef;
		
		private string _CMTrxNum;
		
		private System.DateTime _GLPOSTDT;
		
		private decimal _NOTEINDX;
		
		private string _CURNCYID;
		
		private short _CURRNIDX;
		
		private string _RATETPID;
		
		private string _EXGTBLID;
		
		private decimal _XCHGRATE;
		
		private System.DateTime _EXCHDATE;
		
		private System.DateTime _TIME1;
		
		private short _RTCLCMTD;
		
		private System.DateTime _EXPNDATE;
		
		private short _DECPLCUR;
		
		private decimal _DENXRATE;
		
		private short _MCTRXSTT;
		
		private int _DEX_ROW_ID;
		
		public CM20501()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHEKBKID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMRECNUM", DbType="Decimal(19,5) NOT NULL")]
		public decimal CMRECNUM
		{
			get
			{
				return this._CMRECNUM;
			}
			set
			{
				if ((this._CMRECNUM != value))
				{
					this.OnCMRECNUMChanging(value);
					this.SendPropertyChanging();
					this._CMRECNUM = value;
					this.SendPropertyChanged("CMRECNUM");
					this.OnCMRECNUMChanged();
				}
			}
		}
		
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
					this.OnRECONUMChanging(value);
					this.SendPropertyChanging();
					this._RECONUM = value;
					this.SendPropertyChanged("RECONUM");
					this.OnRECONUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSTSQNUM", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int DSTSQNUM
		{
			get
			{
				return this._DSTSQNUM;
			}
			set
			{
				if ((this._DSTSQNUM != value))
				{
					this.OnDSTSQNUMChanging(value);
					this.SendPropertyChanging();
					this._DSTSQNUM = value;
					this.SendPropertyChanged("DSTSQNUM");
					this.OnDSTSQNUMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DSTINDX", DbType="Int NOT NULL")]
		public int DSTINDX
		{
			get
			{
				return this._DSTINDX;
			}
			set
			{
				if ((this._DSTINDX != value))
				{
					this.OnDSTINDXChanging(value);
					this.SendPropertyChanging();
					this._DSTINDX = value;
					this.SendPropertyChanged("DSTINDX");
					this.OnDSTINDXChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTED", DbType="TinyInt NOT NULL")]
		public byte POSTED
		{
			get
			{
				return this._POSTED;
			}
			set
			{
				if ((this._POSTED != value))
				{
					this.OnPOSTEDChanging(value);
					this.SendPropertyChanging();
					this._POSTED = value;
					this.SendPropertyChanged("POSTED");
					this.OnPOSTEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DistRef", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string DistRef
		{
			get
			{
				return this._DistRef;
			}
			set
			{
				if ((this._DistRef != value))
				{
					this.OnDistRefChanging(value);
					this.SendPropertyChanging();
					this._DistRef = value;
					this.SendPropertyChanged("DistRef");
					this.OnDistRefChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTrxNum", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string CMTrxNum
		{
			get
			{
				return this._CMTrxNum;
			}
			set
			{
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
					this.OnGLPOSTDTChanging(value);
					this.SendPropertyChanging();
					this._GLPOSTDT = value;
					this.SendPropertyChanged("GLPOSTDT");
					this.OnGLPOSTDTChanged();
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
					this.OnNOTEINDXChanging(value);
					this.SendPropertyChanging();
					this._NOTEINDX = value;
					this.SendPropertyChanged("NOTEINDX");
					this.OnNOTEINDXChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CURRNIDX", DbType="SmallInt NOT NULL")]
		public short CURRNIDX
		{
			get
			{
				return this._CURRNIDX;
			}
			set
			{
				if ((this._CURRNIDX != value))
				{
					this.OnCURRNIDXChanging(value);
					this.SendPropertyChanging();
					this._CURRNIDX = value;
					this.SendPropertyChanged("CURRNIDX");
					this.OnCURRNIDXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RATETPID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string RATETPID
		{
			get
			{
				return this._RATETPID;
			}
			set
			{
				if ((this._RATETPID != value))
				{
					this.OnRATETPIDChanging(value);
					this.SendPropertyChanging();
					this._RATETPID = value;
					this.SendPropertyChanged("RATETPID");
					this.OnRATETPIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXGTBLID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string EXGTBLID
		{
			get
			{
				return this._EXGTBLID;
			}
			set
			{
				if ((this._EXGTBLID != value))
				{
					this.OnEXGTBLIDChanging(value);
					this.SendPropertyChanging();
					this._EXGTBLID = value;
					this.SendPropertyChanged("EXGTBLID");
					this.OnEXGTBLIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XCHGRATE", DbType="Decimal(19,7) NOT NULL")]
		public decimal XCHGRATE
		{
			get
			{
				return this._XCHGRATE;
			}
			set
			{
				if ((this._XCHGRATE != value))
				{
					this.OnXCHGRATEChanging(value);
					this.SendPropertyChanging();
					this._XCHGRATE = value;
					this.SendPropertyChanged("XCHGRATE");
					this.OnXCHGRATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXCHDATE", DbType="DateTime NOT NULL")]
		public System.DateTime EXCHDATE
		{
			get
			{
				return this._EXCHDATE;
			}
			set
			{
				if ((this._EXCHDATE != value))
				{
					this.OnEXCHDATEChanging(value);
					this.SendPropertyChanging();
					this._EXCHDATE = value;
					this.SendPropertyChanged("EXCHDATE");
					this.OnEXCHDATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIME1", DbType="DateTime NOT NULL")]
		public System.DateTime TIME1
		{
			get
			{
				return this._TIME1;
			}
			set
			{
				if ((this._TIME1 != value))
				{
					this.OnTIME1Changing(value);
					this.SendPropertyChanging();
					this._TIME1 = value;
					this.SendPropertyChanged("TIME1");
					this.OnTIME1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTCLCMTD", DbType="SmallInt NOT NULL")]
		public short RTCLCMTD
		{
			get
			{
				return this._RTCLCMTD;
			}
			set
			{
				if ((this._RTCLCMTD != value))
				{
					this.OnRTCLCMTDChanging(value);
					this.SendPropertyChanging();
					this._RTCLCMTD = value;
					this.SendPropertyChanged("RTCLCMTD");
					this.OnRTCLCMTDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXPNDATE", DbType="DateTime NOT NULL")]
		public System.DateTime EXPNDATE
		{
			get
			{
				return this._EXPNDATE;
			}
			set
			{
				if ((this._EXPNDATE != value))
				{
					this.OnEXPNDATEChanging(value);
					this.SendPropertyChanging();
					this._EXPNDATE = value;
					this.SendPropertyChanged("EXPNDATE");
					this.OnEXPNDATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DECPLCUR", DbType="SmallInt NOT NULL")]
		public short DECPLCUR
		{
			get
			{
				return this._DECPLCUR;
			}
			set
			{
				if ((this._DECPLCUR != value))
				{
					this.OnDECPLCURChanging(value);
					this.SendPropertyChanging();
					this._DECPLCUR = value;
					this.SendPropertyChanged("DECPLCUR");
					this.OnDECPLCURChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DENXRATE", DbType="Decimal(19,7) NOT NULL")]
		public decimal DENXRATE
		{
			get
			{
				return this._DENXRATE;
			}
			set
			{
				if ((this._DENXRATE != value))
				{
					this.OnDENXRATEChanging(value);
					this.SendPropertyChanging();
					this._DENXRATE = value;
					this.SendPropertyChanged("DENXRATE");
					this.OnDENXRATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MCTRXSTT", DbType="SmallInt NOT NULL")]
		public short MCTRXSTT
		{
			get
			{
				return this._MCTRXSTT;
			}
			set
			{
				if ((this._MCTRXSTT != value))
				{
					this.OnMCTRXSTTChanging(value);
					this.SendPropertyChanging();
					this._MCTRXSTT = value;
					this.SendPropertyChanged("MCTRXSTT");
					this.OnMCTRXSTTChanged();
				}
			}
		}
		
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
		partial void OnCreated();
		partial void OnCHEKBKIDChanging(string value);
		partial void OnCHEKBKIDChanged();
		partial void OnCMRECNUMChanging(decimal value);
		partial void OnCMRECNUMChanged();
		partial void OnRECONUMChanging(decimal value);
		partial void OnRECONUMChanged();
		partial void OnDSTSQNUMChanging(int value);
		partial void OnDSTSQNUMChanged();
		partial void OnDSTINDXChanging(int value);
		partial void OnDSTINDXChanged();
		partial void OnTRXDATEChanging(System.DateTime value);
		partial void OnTRXDATEChanged();
		partial void OnCMTrxTypeChanging(short value);
		partial void OnCMTrxTypeChanged();
		partial void OnTRXAMNTChanging(decimal value);
		partial void OnTRXAMNTChanged();
		partial void OnPOSTEDChanging(byte value);
		partial void OnPOSTEDChanged();
		partial void OnDistRefChanging(string value);
		partial void OnDistRefChanged();
		partial void OnCMTrxNumChanging(string value);
		partial void OnCMTrxNumChanged();
		partial void OnGLPOSTDTChanging(System.DateTime value);
		partial void OnGLPOSTDTChanged();
		partial void OnNOTEINDXChanging(decimal value);
		partial void OnNOTEINDXChanged();
		partial void OnCURNCYIDChanging(string value);
		partial void OnCURNCYIDChanged();
		partial void OnCURRNIDXChanging(short value);
		partial void OnCURRNIDXChanged();
		partial void OnRATETPIDChanging(string value);
		partial void OnRATETPIDChanged();
		partial void OnEXGTBLIDChanging(string value);
		partial void OnEXGTBLIDChanged();
		partial void OnXCHGRATEChanging(decimal value);
		partial void OnXCHGRATEChanged();
		partial void OnEXCHDATEChanging(System.DateTime value);
		partial void OnEXCHDATEChanged();
		partial void OnTIME1Changing(System.DateTime value);
		partial void OnTIME1Changed();
		partial void OnRTCLCMTDChanging(short value);
		partial void OnRTCLCMTDChanged();
		partial void OnEXPNDATEChanging(System.DateTime value);
		partial void OnEXPNDATEChanged();
		partial void OnDECPLCURChanging(short value);
		partial void OnDECPLCURChanged();
		partial void OnDENXRATEChanging(decimal value);
		partial void OnDENXRATEChanged();
		partial void OnMCTRXSTTChanging(short value);
		partial void OnMCTRXSTTChanged();
		partial void OnDEX_ROW_IDChanging(int value);
		partial void OnDEX_ROW_IDChanged();
	}
}
#pragma warning restore 1591
