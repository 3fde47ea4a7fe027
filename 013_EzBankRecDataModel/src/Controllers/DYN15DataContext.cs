/*
 * Maps two database views whose rows carry checkbook IDs, transaction types, rule and processor
 * GUIDs and, in the second view, dates and credit and debit amounts. It also declares the LINQ to
 * SQL data context that opens a connection and hands out typed tables. LINQ to SQL reads the Table
 * and Column attributes to build SQL and to fill each object from a result row, writing the
 * private fields named by Storage. Queries go through the context. Each property setter runs its
 * partial Changing hook, writes the field, then runs its Changed hook, and skips all three when
 * the value is unchanged.
 */
namespace EzBankRec.DataModel.Controllers
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.selreRioViewBankDataSource")]
    public partial class selreRioViewBankDataSource
    {
        private Guid _ProcessID;

        /// <summary>
        /// One of only two columns in this class that may hold NULL; FilteredString is the other.
        /// Readers must check HasValue before using .Value.
        /// </summary>
        private System.Nullable<Guid> _SourceStringID;

        private string _CheckBookID;

        private string _DescrTypeCode;

        private string _TransTypeString;

        private int _TrxType;

        private Guid _PreProcessorStringID;

        private System.Nullable<bool> _FilteredString;

        private Guid _RuleStringID;

        private Guid _RuleID;

        private string _PostProcessorString;

        private Guid _PostProcessorStringID;

        private int _ProcessStatus;

        #region Extensibility Method Definitions
        /// <summary>
        /// Called from the constructor, so it runs for every instance. That includes instances LINQ
        /// to SQL creates through the parameterless constructor while reading rows, before any
        /// column value is set.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// A Changing hook receives the incoming value while the field still holds the old one, so
        /// a body here can compare the two. If no part of the class defines a body, the call does
        /// nothing.
        /// </summary>
        partial void OnProcessIDChanging(Guid value);
        partial void OnProcessIDChanged();
        partial void OnSourceStringIDChanging(System.Nullable<Guid> value);
        partial void OnSourceStringIDChanged();
        partial void OnCheckBookIDChanging(string value);
        partial void OnCheckBookIDChanged();
        partial void OnDescrTypeCodeChanging(string value);
        partial void OnDescrTypeCodeChanged();
        partial void OnTransTypeStringChanging(string value);
        partial void OnTransTypeStringChanged();
        partial void OnTrxTypeChanging(int value);
        partial void OnTrxTypeChanged();
        partial void OnPreProcessorStringIDChanging(Guid value);
        partial void OnPreProcessorStringIDChanged();
        partial void OnFilteredStringChanging(System.Nullable<bool> value);
        partial void OnFilteredStringChanged();
        partial void OnRuleStringIDChanging(Guid value);
        partial void OnRuleStringIDChanged();
        partial void OnRuleIDChanging(Guid value);
        partial void OnRuleIDChanged();
        partial void OnPostProcessorStringChanging(string value);
        partial void OnPostProcessorStringChanged();
        partial void OnPostProcessorStringIDChanging(Guid value);
        partial void OnPostProcessorStringIDChanged();
        partial void OnProcessStatusChanging(int value);
        partial void OnProcessStatusChanged();
        #endregion

        /// <summary>
        /// Parameterless, as LINQ to SQL needs to create instances when it materializes query
        /// results.
        /// </summary>
        public selreRioViewBankDataSource()
        {
            OnCreated();
        }

        /// <summary>
        /// Storage names the private field, so rows read from the database are written to the field
        /// directly and the setter and its hooks do not run on load. No column in this class is
        /// marked IsPrimaryKey, so LINQ to SQL can query these rows but cannot insert, update or
        /// delete them through SubmitChanges.
        /// </summary>
        [Column(Storage="_ProcessID", DbType="UniqueIdentifier NOT NULL")]
        public Guid ProcessID
        {
            get
            {
                return _ProcessID;
            }
            set
            {
                // The inequality guard keeps hooks from running on a no-op assignment. Assigning
                // the same Guid twice calls OnProcessIDChanging only once.
                if ((_ProcessID != value))
                {
                    OnProcessIDChanging(value);
                    _ProcessID = value;
                    OnProcessIDChanged();
                }
            }
        }

        [Column(Storage="_SourceStringID", DbType="UniqueIdentifier")]
        public Guid? SourceStringID
        {
            get
            {
                return _SourceStringID;
            }
            set
            {
                // Lifted comparison on Guid?: null to null counts as equal and fires nothing,
                // while null to a Guid, or a Guid to null, fires both hooks.
                if ((_SourceStringID != value))
                {
                    OnSourceStringIDChanging(value);
                    _SourceStringID = value;
                    OnSourceStringIDChanged();
                }
            }
        }

        /// <summary>
        /// VarChar(30) NOT NULL. The setter does not check length, so a longer string is only
        /// caught, if at all, by the database. A null here is mapped as not allowed, because
        /// CanBeNull is false.
        /// </summary>
        [Column(Storage="_CheckBookID", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
        public string CheckBookID
        {
            get
            {
                return _CheckBookID;
            }
            set
            {
                // String inequality compares ordinally and is case-sensitive, so changing "abc" to
                // "ABC" counts as a change and fires both hooks.
                if ((_CheckBookID != value))
                {
                    OnCheckBookIDChanging(value);
                    _CheckBookID = value;
                    OnCheckBookIDChanged();
                }
            }
        }

        [Column(Storage="_DescrTypeCode", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
        public string DescrTypeCode
        {
            get
            {
                return _DescrTypeCode;
            }
            set
            {
                if ((_DescrTypeCode != value))
                {
                    OnDescrTypeCodeChanging(value);
                    _DescrTypeCode = value;
                    OnDescrTypeCodeChanged();
                }
            }
        }

        /// <summary>
        /// VarChar(15), half the width of the other code columns here, so values copied in from
        /// wider strings may not fit.
        /// </summary>
        [Column(Storage="_TransTypeString", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
        public string TransTypeString
        {
            get
            {
                return _TransTypeString;
            }
            set
            {
                if ((_TransTypeString != value))
                {
                    OnTransTypeStringChanging(value);
                    _TransTypeString = value;
                    OnTransTypeStringChanged();
                }
            }
        }

        /// <summary>
        /// Int NOT NULL, so a row always supplies a number. Compare the nullable TrxType on
        /// selreRioViewBankTransaction.
        /// </summary>
        [Column(Storage="_TrxType", DbType="Int NOT NULL")]
        public int TrxType
        {
            get
            {
                return _TrxType;
            }
            set
            {
                if ((_TrxType != value))
                {
                    OnTrxTypeChanging(value);
                    _TrxType = value;
                    OnTrxTypeChanged();
                }
            }
        }

        [Column(Storage="_PreProcessorStringID", DbType="UniqueIdentifier NOT NULL")]
        public Guid PreProcessorStringID
        {
            get
            {
                return _PreProcessorStringID;
            }
            set
            {
                if ((_PreProcessorStringID != value))
                {
                    OnPreProcessorStringIDChanging(value);
                    _PreProcessorStringID = value;
                    OnPreProcessorStringIDChanged();
                }
            }
        }

        /// <summary>
        /// In this view FilteredString is a nullable Bit. In selreRioViewBankTransaction the same
        /// name maps to a VarChar(500) string. Code that moves values between the two types cannot
        /// assign one to the other directly.
        /// </summary>
        [Column(Storage="_FilteredString", DbType="Bit")]
        public System.Nullable<bool> FilteredString
        {
            get
            {
                return _FilteredString;
            }
            set
            {
                // Lifted bool? comparison: null to false fires both hooks, false to false fires
                // neither, and true to null fires both.
                if ((_FilteredString != value))
                {
                    OnFilteredStringChanging(value);
                    _FilteredString = value;
                    OnFilteredStringChanged();
                }
            }
        }

        [Column(Storage="_RuleStringID", DbType="UniqueIdentifier NOT NULL")]
        public Guid RuleStringID
        {
            get
            {
                return _RuleStringID;
            }
            set
            {
                if ((_RuleStringID != value))
                {
                    OnRuleStringIDChanging(value);
                    _RuleStringID = value;
                    OnRuleStringIDChanged();
                }
            }
        }

        [Column(Storage="_RuleID", DbType="UniqueIdentifier NOT NULL")]
        public Guid RuleID
        {
            get
            {
                return _RuleID;
            }
            set
            {
                if ((_RuleID != value))
                {
                    OnRuleIDChanging(value);
                    _RuleID = value;
                    OnRuleIDChanged();
                }
            }
        }

        /// <summary>
        /// VarChar(500) NOT NULL, unlike FilteredString on the transaction view, which shares that
        /// width but allows NULL.
        /// </summary>
        [Column(Storage="_PostProcessorString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
        public string PostProcessorString
        {
            get
            {
                return _PostProcessorString;
            }
            set
            {
                if ((_PostProcessorString != value))
                {
                    OnPostProcessorStringChanging(value);
                    _PostProcessorString = value;
                    OnPostProcessorStringChanged();
                }
            }
        }

        [Column(Storage="_PostProcessorStringID", DbType="UniqueIdentifier NOT NULL")]
        public Guid PostProcessorStringID
        {
            get
            {
                return _PostProcessorStringID;
            }
            set
            {
                if ((_PostProcessorStringID != value))
                {
                    OnPostProcessorStringIDChanging(value);
                    _PostProcessorStringID = value;
                    OnPostProcessorStringIDChanged();
                }
            }
        }

        /// <summary>
        /// Int NOT NULL. The setter does not check the value against any range or set of codes.
        /// </summary>
        [Column(Storage="_ProcessStatus", DbType="Int NOT NULL")]
        public int ProcessStatus
        {
            get
            {
                return _ProcessStatus;
            }
            set
            {
                if ((_ProcessStatus != value))
                {
                    OnProcessStatusChanging(value);
                    _ProcessStatus = value;
                    OnProcessStatusChanged();
                }
            }
        }
    }

    [Table(Name="dbo.selreRioViewBankTransactions")]
    public partial class selreRioViewBankTransaction
    {
        /// <summary>
        /// Backing fields for the transaction view. The Column attributes below bind each one by
        /// name through Storage, so renaming a field without updating its Storage string breaks
        /// mapping.
        /// </summary>
        private Guid _ProcessID;

        private string _CheckBookID;

        /// <summary>
        /// DateTime NOT NULL column. The value arrives with whatever Kind the provider assigns, and
        /// this class does no conversion.
        /// </summary>
        private System.DateTime _TransactionDate;

        private string _CheckNumber;

        private string _Descripton;

        private string _TransTypeString;

        private System.Nullable<int> _TrxType;

        /// <summary>
        /// Both amounts are separate non-null decimals, so a row with no credit still carries a
        /// value in CreditAmount rather than NULL.
        /// </summary>
        private decimal _CreditAmount;

        private decimal _DebitAmount;

        private int _BankRowID;

        /// <summary>
        /// BankRowID and DEX_ROW_ID are both Int NOT NULL, yet neither is marked IsPrimaryKey, so
        /// neither gives LINQ to SQL an identity for this row.
        /// </summary>
        private int _DEX_ROW_ID;

        private Guid _RuleStringID;

        private Guid _CacheResultStringID;

        private Guid _RuleID;

        private string _PostProcessorString;

        private Guid _PostProcessorStringID;

        private string _FilteredString;

        #region Extensibility Method Definitions
        /// <summary>
        /// The same hook pattern as in selreRioViewBankDataSource applies. Changing runs before the
        /// field is written, Changed runs after, and neither runs when the new value equals the
        /// old.
        /// </summary>
        partial void OnCreated();
        partial void OnProcessIDChanging(Guid value);
        partial void OnProcessIDChanged();
        partial void OnCheckBookIDChanging(string value);
        partial void OnCheckBookIDChanged();
        partial void OnTransactionDateChanging(System.DateTime value);
        partial void OnTransactionDateChanged();
        partial void OnCheckNumberChanging(string value);
        partial void OnCheckNumberChanged();
        partial void OnDescriptonChanging(string value);
        partial void OnDescriptonChanged();
        partial void OnTransTypeStringChanging(string value);
        partial void OnTransTypeStringChanged();
        partial void OnTrxTypeChanging(System.Nullable<int> value);
        partial void OnTrxTypeChanged();
        partial void OnCreditAmountChanging(decimal value);
        partial void OnCreditAmountChanged();
        partial void OnDebitAmountChanging(decimal value);
        partial void OnDebitAmountChanged();
        partial void OnBankRowIDChanging(int value);
        partial void OnBankRowIDChanged();
        partial void OnDEX_ROW_IDChanging(int value);
        partial void OnDEX_ROW_IDChanged();
        partial void OnRuleStringIDChanging(Guid value);
        partial void OnRuleStringIDChanged();
        partial void OnCacheResultStringIDChanging(Guid value);
        partial void OnCacheResultStringIDChanged();
        partial void OnRuleIDChanging(Guid value);
        partial void OnRuleIDChanged();
        partial void OnPostProcessorStringChanging(string value);
        partial void OnPostProcessorStringChanged();
        partial void OnPostProcessorStringIDChanging(Guid value);
        partial void OnPostProcessorStringIDChanged();
        partial void OnFilteredStringChanging(string value);
        partial void OnFilteredStringChanged();
        #endregion

        /// <summary>
        /// Same role as the other view's constructor. It runs OnCreated for both caller-created and
        /// query-created instances.
        /// </summary>
        public selreRioViewBankTransaction()
        {
            OnCreated();
        }

        [Column(Storage="_ProcessID", DbType="UniqueIdentifier NOT NULL")]
        public Guid ProcessID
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
                    this._ProcessID = value;
                    this.OnProcessIDChanged();
                }
            }
        }

        [Column(Storage="_CheckBookID", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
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
                    this._CheckBookID = value;
                    this.OnCheckBookIDChanged();
                }
            }
        }

        [Column(Storage="_TransactionDate", DbType="DateTime NOT NULL")]
        public System.DateTime TransactionDate
        {
            get
            {
                return this._TransactionDate;
            }
            set
            {
                // DateTime inequality compares ticks only and ignores Kind, so assigning the same
                // instant as Utc over a Local value keeps the old value and fires no hooks.
                if ((this._TransactionDate != value))
                {
                    this.OnTransactionDateChanging(value);
                    this._TransactionDate = value;
                    this.OnTransactionDateChanged();
                }
            }
        }

        [Column(Storage="_CheckNumber", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
        public string CheckNumber
        {
            get
            {
                return this._CheckNumber;
            }
            set
            {
                if ((this._CheckNumber != value))
                {
                    this.OnCheckNumberChanging(value);
                    this._CheckNumber = value;
                    this.OnCheckNumberChanged();
                }
            }
        }

        [Column(Storage="_Descripton", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
        public string Descripton
        {
            get
            {
                return this._Descripton;
            }
            set
            {
                if ((this._Descripton != value))
                {
                    this.OnDescriptonChanging(value);
                    this._Descripton = value;
                    this.OnDescriptonChanged();
                }
            }
        }

        [Column(Storage="_TransTypeString", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
        public string TransTypeString
        {
            get
            {
                return this._TransTypeString;
            }
            set
            {
                if ((this._TransTypeString != value))
                {
                    this.OnTransTypeStringChanging(value);
                    this._TransTypeString = value;
                    this.OnTransTypeStringChanged();
                }
            }
        }

        /// <summary>
        /// TrxType is nullable in this view, while selreRioViewBankDataSource.TrxType is Int NOT
        /// NULL. Joining or comparing the two needs a null check or .Value.
        /// </summary>
        [Column(Storage="_TrxType", DbType="Int")]
        public System.Nullable<int> TrxType
        {
            get
            {
                return this._TrxType;
            }
            set
            {
                // int? comparison: 5 to null fires both hooks, and null to null fires none. Code
                // reading this value must handle null before arithmetic.
                if ((this._TrxType != value))
                {
                    this.OnTrxTypeChanging(value);
                    this._TrxType = value;
                    this.OnTrxTypeChanged();
                }
            }
        }

        /// <summary>
        /// Decimal(13,5) holds 13 digits with 5 after the point, so the largest magnitude is
        /// 99,999,999.99999, with eight digits before the point.
        /// </summary>
        [Column(Storage="_CreditAmount", DbType="Decimal(13,5) NOT NULL")]
        public decimal CreditAmount
        {
            get
            {
                return this._CreditAmount;
            }
            set
            {
                // Decimal equality ignores scale: 1.0m and 1.00m are equal, so assigning 1.00m
                // over 1.0m keeps 1.0m in the field and fires no hooks.
                if ((this._CreditAmount != value))
                {
                    this.OnCreditAmountChanging(value);
                    this._CreditAmount = value;
                    this.OnCreditAmountChanged();
                }
            }
        }

        [Column(Storage="_DebitAmount", DbType="Decimal(13,5) NOT NULL")]
        public decimal DebitAmount
        {
            get
            {
                return this._DebitAmount;
            }
            set
            {
                if ((this._DebitAmount != value))
                {
                    this.OnDebitAmountChanging(value);
                    this._DebitAmount = value;
                    this.OnDebitAmountChanged();
                }
            }
        }

        [Column(Storage="_BankRowID", DbType="Int NOT NULL")]
        public int BankRowID
        {
            get
            {
                return this._BankRowID;
            }
            set
            {
                if ((this._BankRowID != value))
                {
                    this.OnBankRowIDChanging(value);
                    this._BankRowID = value;
                    this.OnBankRowIDChanged();
                }
            }
        }

        [Column(Storage="_DEX_ROW_ID", DbType="Int NOT NULL")]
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
                    this._DEX_ROW_ID = value;
                    this.OnDEX_ROW_IDChanged();
                }
            }
        }

        [Column(Storage="_RuleStringID", DbType="UniqueIdentifier NOT NULL")]
        public Guid RuleStringID
        {
            get
            {
                return _RuleStringID;
            }
            set
            {
                if ((_RuleStringID != value))
                {
                    OnRuleStringIDChanging(value);
                    _RuleStringID = value;
                    OnRuleStringIDChanged();
                }
            }
        }

        /// <summary>
        /// A column this view has and selreRioViewBankDataSource lacks. It is NOT NULL, like the
        /// other GUID columns in this class.
        /// </summary>
        [Column(Storage="_CacheResultStringID", DbType="UniqueIdentifier NOT NULL")]
        public Guid CacheResultStringID
        {
            get
            {
                return _CacheResultStringID;
            }
            set
            {
                if ((_CacheResultStringID != value))
                {
                    OnCacheResultStringIDChanging(value);
                    _CacheResultStringID = value;
                    OnCacheResultStringIDChanged();
                }
            }
        }

        [Column(Storage="_RuleID", DbType="UniqueIdentifier NOT NULL")]
        public Guid RuleID
        {
            get
            {
                return _RuleID;
            }
            set
            {
                if ((_RuleID != value))
                {
                    OnRuleIDChanging(value);
                    _RuleID = value;
                    OnRuleIDChanged();
                }
            }
        }

        [Column(Storage="_PostProcessorString", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
        public string PostProcessorString
        {
            get
            {
                return _PostProcessorString;
            }
            set
            {
                if ((_PostProcessorString != value))
                {
                    OnPostProcessorStringChanging(value);
                    _PostProcessorString = value;
                    OnPostProcessorStringChanged();
                }
            }
        }

        [Column(Storage="_PostProcessorStringID", DbType="UniqueIdentifier NOT NULL")]
        public Guid PostProcessorStringID
        {
            get
            {
                return _PostProcessorStringID;
            }
            set
            {
                if ((_PostProcessorStringID != value))
                {
                    OnPostProcessorStringIDChanging(value);
                    _PostProcessorStringID = value;
                    OnPostProcessorStringIDChanged();
                }
            }
        }

        /// <summary>
        /// This is a nullable string here, not the bool? used by
        /// selreRioViewBankDataSource.FilteredString. It is also the only string column in this
        /// class that may be NULL, so readers must allow for null.
        /// </summary>
        [Column(Storage="_FilteredString", DbType="VarChar(500)")]
        public string FilteredString
        {
            get
            {
                return _FilteredString;
            }
            set
            {
                // Assigning "" over null fires both hooks, because an empty string is not equal to
                // null.
                if ((_FilteredString != value))
                {
                    OnFilteredStringChanging(value);
                    _FilteredString = value;
                    OnFilteredStringChanged();
                }
            }
        }
    }

    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DYN15")]
    public partial class DynamicsDataClassesDataContext : System.Data.Linq.DataContext
    {
        
        /// <summary>
        /// Static, so every context instance shares one attribute mapping source. The mapping built
        /// from these attributes is reused instead of rebuilt for each new context.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        #region Extensibility Method Definitions
        /// <summary>
        /// Runs at the end of each constructor, after the base DataContext has its connection and
        /// mapping.
        /// </summary>
        partial void OnCreated();
        #endregion
        
        /// <summary>
        /// Reads the connection string from the project settings value DYN15ConnectionString, so
        /// changing that setting redirects every context built this way.
        /// </summary>
        public DynamicsDataClassesDataContext() : 
                base(global::EzBankRec.DataModel.Properties.Settings.Default.DYN15ConnectionString, mappingSource)
        {
            this.OnCreated();
        }
        
        /// <summary>
        /// Takes either a connection string or a file path, as DataContext accepts, and uses the
        /// shared attribute mapping.
        /// </summary>
        public DynamicsDataClassesDataContext(string connection) : 
                base(connection, mappingSource)
        {
            this.OnCreated();
        }
        
        /// <summary>
        /// Uses a connection the caller supplies. The caller keeps control of that connection
        /// object, and the context runs its commands on it.
        /// </summary>
        public DynamicsDataClassesDataContext(System.Data.IDbConnection connection) : 
                base(connection, mappingSource)
        {
            this.OnCreated();
        }
        
        /// <summary>
        /// The parameter mappingSource hides the static field, so a caller's mapping, for example
        /// an XML mapping, replaces the attribute mapping for this instance only.
        /// </summary>
        public DynamicsDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
            this.OnCreated();
        }
        
        public DynamicsDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
            this.OnCreated();
        }
        
        /// <summary>
        /// GetTable returns the context's table for the type. Queries built on it are deferred and
        /// run only when enumerated.
        /// </summary>
        public System.Data.Linq.Table<SY01500> SY01500s
        {
            get
            {
                return this.GetTable<SY01500>();
            }
        }

        /// <summary>
        /// Same pattern: a typed table, with no query sent until the result is enumerated.
        /// </summary>
        public System.Data.Linq.Table<MC40200> MC40200s
        {
            get
            {
                return this.GetTable<MC40200>();
            }
        }

        /// <summary>
        /// Same pattern. Its entity type is distinct from the one behind SY01500s, though the names
        /// differ by a single trailing letter.
        /// </summary>
        public System.Data.Linq.Table<SY01500a> SY01500as
        {
            get
            {
                return this.GetTable<SY01500a>();
            }
        }
        
        /// <summary>
        /// Same pattern: the property returns the table object, and the SQL runs when a query over
        /// it is enumerated.
        /// </summary>
        public System.Data.Linq.Table<SY026000> SY026000s
        {
            get
            {
                return this.GetTable<SY026000>();
            }
        }

        /// <summary>
        /// Same pattern: every call hands back the context's table for that type, and that table is
        /// tied to this context's connection and lifetime.
        /// </summary>
        public System.Data.Linq.Table<SY03500> SY03500s
        {
            get
            {
                return this.GetTable<SY03500>();
            }
        }
    }
}
