namespace EzBankRec.DataModel.Controllers
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO_BankTrxRec_HIST")]
    public partial class TWO_BankTrxRec_HIST : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private string _Import_ID;
        private decimal _RECONUM;
        
        private string _VersionNumber;
        
        private string _CHEKBKID;
        
        private decimal _CMRECNUM;
        
        private int _SEQNUMBR;
        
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

        public TWO_BankTrxRec_HIST()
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VersionNumber", DbType="Char(21) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
        public string VersionNumber
        {
            get
            {
                return this._VersionNumber;
            }
            set
            {
                if ((this._VersionNumber != value))
                {
                    this.OnVersionNumberChanging(value);
                    this.SendPropertyChanging();
                    this._VersionNumber = value;
                    this.SendPropertyChanged("VersionNumber");
                    this.OnVersionNumberChanged();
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
                    this.Onclearedate_Changing(value);
                    this.SendPropertyChanging();
                    this._clearedate = value;
                    this.SendPropertyChanged("clearedate");
                    this.Onclearedate_Changed();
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

        partial void OnLinkIDChanged();

        partial void OnCreated();
        partial void OnImport_IDChanging(string value);
        partial void OnImport_IDChanged();
        partial void OnRECONUMChanging(decimal value);
        partial void OnRECONUMChanged();
        partial void OnVersionNumberChanging(string value);
        partial void OnVersionNumberChanged();
        partial void OnCHEKBKIDChanging(string value);
        partial void OnCHEKBKIDChanged();
        partial void OnCMRECNUMChanging(decimal value);
        partial void OnCMRECNUMChanged();
        partial void OnSEQNUMBRChanging(int value);
        partial void OnSEQNUMBRChanged();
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
        partial void Onclearedate_Changing(System.DateTime value);
        partial void Onclearedate_Changed();
        partial void OnRANKINGVALUEChanging(decimal value);
        partial void OnRANKINGVALUEChanged();
        partial void OnLinkIDChanging(int value);

        partial void OnACTINDXChanging(int value);
        partial void OnACTINDXChanged();
        partial void OnDEX_ROW_IDChanging(int value);
        partial void OnDEX_ROW_IDChanged();
    }
}
