/*
 * Maps rows of three SQL Server views onto plain C# classes so LINQ to SQL can read them through a
 * DataContext. Each class carries a Table attribute naming its view, and every property carries a
 * Column attribute. When a query is enumerated, LINQ to SQL builds each object with the
 * parameterless constructor and fills the private fields named in the Storage settings. The first
 * and third classes have the same ten columns and differ only in the view they read. No column is
 * marked IsPrimaryKey, so LINQ to SQL treats these entities as read-only and does not track them
 * for insert, update or delete.
 */
namespace EzBankRec.DataModel.Controllers
{
    [System.Data.Linq.Mapping.Table(Name = "dbo.two_vw_ebrRulesAppliedToPreProcessedStrings")]
    public partial class two_vw_ebrRulesAppliedToPreProcessedString
    {
        /// <summary>
        /// Backing fields hold the column values. Because every Column attribute names its field
        /// through Storage, LINQ to SQL writes these fields directly when it loads a row and does
        /// not call the property setters.
        /// </summary>
        private string _SourceString;

        private string _CheckBookID;

        private string _CheckNumber;

        /// <summary>
        /// Holds a Decimal(13,5) column: at most 13 digits, 5 of them after the point, so its
        /// largest value is 99999999.99999. A C# decimal holds that with room to spare.
        /// </summary>
        private decimal _CreditAmount;

        private decimal _DebitAmount;

        /// <summary>
        /// Holds a UniqueIdentifier column, which maps directly onto System.Guid.
        /// </summary>
        private System.Guid _ProcessID;

        private int _ProcessStatus;

        private int _SEQNUMBR;

        private System.DateTime _TransactionDate;

        private string _TransType;

        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create each row object before it
        /// fills in the fields.
        /// </summary>
        public two_vw_ebrRulesAppliedToPreProcessedString()
        {
        }

        /// <summary>
        /// CanBeNull = false together with NOT NULL records that the view never returns null here.
        /// The property's type is still a reference type, so an object built in code can hold null.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SourceString", DbType = "VarChar(500) NOT NULL", CanBeNull = false)]
        public string SourceString
        {
            get
            {
                return this._SourceString;
            }
            set
            {
                // The setter assigns only when the value differs. With string operands, !=
                // compares contents, so writing the same text again changes nothing. No change
                // event is raised either way, so the guard has no effect outside this field.
                if ((this._SourceString != value))
                {
                    this._SourceString = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckBookID", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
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
                    this._CheckBookID = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckNumber", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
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
                    this._CheckNumber = value;
                }
            }
        }

        /// <summary>
        /// CreditAmount and DebitAmount are separate non-null columns, so each row carries both.
        /// Code that needs a signed amount must combine them itself.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreditAmount", DbType = "Decimal(13,5) NOT NULL")]
        public decimal CreditAmount
        {
            get
            {
                return this._CreditAmount;
            }
            set
            {
                if ((this._CreditAmount != value))
                {
                    this._CreditAmount = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DebitAmount", DbType = "Decimal(13,5) NOT NULL")]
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
                    this._DebitAmount = value;
                }
            }
        }

        /// <summary>
        /// ProcessID and ProcessStatus are plain values here; nothing in this class uses them to
        /// filter, group or order rows.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProcessID", DbType = "UniqueIdentifier NOT NULL")]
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
                    this._ProcessID = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProcessStatus", DbType = "Int NOT NULL")]
        public int ProcessStatus
        {
            get
            {
                return this._ProcessStatus;
            }
            set
            {
                if ((this._ProcessStatus != value))
                {
                    this._ProcessStatus = value;
                }
            }
        }

        /// <summary>
        /// SEQNUMBR is mapped as a 32-bit Int. It is not marked as a key or identity column, so
        /// LINQ to SQL does not use it to tell rows apart.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SEQNUMBR", DbType = "Int NOT NULL")]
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
                    this._SEQNUMBR = value;
                }
            }
        }

        /// <summary>
        /// SQL DateTime stores time in steps of about 1/300 of a second and covers a narrower range
        /// than System.DateTime. Values read from the view always fit, but values set in code may
        /// not round-trip exactly.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransactionDate", DbType = "DateTime NOT NULL")]
        public System.DateTime TransactionDate
        {
            get
            {
                return this._TransactionDate;
            }
            set
            {
                if ((this._TransactionDate != value))
                {
                    this._TransactionDate = value;
                }
            }
        }

        /// <summary>
        /// TransType is text of at most 15 characters. Nothing in this class relates it to the
        /// integer TransactionType of the view mapped below.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransType", DbType = "VarChar(15) NOT NULL", CanBeNull = false)]
        public string TransType
        {
            get
            {
                return this._TransType;
            }
            set
            {
                if ((this._TransType != value))
                {
                    this._TransType = value;
                }
            }
        }
    }

    [System.Data.Linq.Mapping.Table(Name = "dbo.selreRioViewBankRecTrxTypes")]
    public partial class selreRioViewBankRecTrxType
    {
        /// <summary>
        /// Holds a column of at most four characters. VarChar(4) limits only what the database
        /// stores; this field itself enforces no length.
        /// </summary>
        private string _TRXTYPESTRING;

        /// <summary>
        /// Paired with the string above, each row of this view links a short text code to an
        /// integer.
        /// </summary>
        private int _TransactionType;

        /// <summary>
        /// Parameterless constructor used by LINQ to SQL when it materializes rows of this view.
        /// </summary>
        public selreRioViewBankRecTrxType()
        {
        }

        /// <summary>
        /// Mapped through Storage like the other columns, so loading a row bypasses this setter and
        /// its equality check.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TRXTYPESTRING", DbType = "VarChar(4) NOT NULL", CanBeNull = false)]
        public string TRXTYPESTRING
        {
            get
            {
                return this._TRXTYPESTRING;
            }
            set
            {
                if ((this._TRXTYPESTRING != value))
                {
                    this._TRXTYPESTRING = value;
                }
            }
        }

        /// <summary>
        /// Int NOT NULL maps to a non-nullable int, so a null in this column would fail when the
        /// row is read, not yield zero.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransactionType", DbType = "Int NOT NULL")]
        public int TransactionType
        {
            get
            {
                return this._TransactionType;
            }
            set
            {
                if ((this._TransactionType != value))
                {
                    this._TransactionType = value;
                }
            }
        }
    }

    [System.Data.Linq.Mapping.Table(Name = "dbo.two_vw_ebrRulesAppliedToNativeStrings")]
    public partial class two_vw_ebrRulesAppliedToNativeString
    {
        /// <summary>
        /// These fields mirror the first class one for one: same names, types and database types.
        /// Only the view named in the Table attribute differs, so one shape can hold results from
        /// either view.
        /// </summary>
        private string _SourceString;

        private string _CheckBookID;

        private string _CheckNumber;

        private decimal _CreditAmount;

        private decimal _DebitAmount;

        private System.Guid _ProcessID;

        private int _ProcessStatus;

        private int _SEQNUMBR;

        private System.DateTime _TransactionDate;

        private string _TransType;

        /// <summary>
        /// Needed by LINQ to SQL for the same reason as in the other two classes.
        /// </summary>
        public two_vw_ebrRulesAppliedToNativeString()
        {
        }

        /// <summary>
        /// SourceString allows up to 500 characters, far more than the other text columns. It is
        /// the only column whose value is not clearly a code or identifier.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SourceString", DbType = "VarChar(500) NOT NULL", CanBeNull = false)]
        public string SourceString
        {
            get
            {
                return this._SourceString;
            }
            set
            {
                if ((this._SourceString != value))
                {
                    this._SourceString = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckBookID", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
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
                    this._CheckBookID = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckNumber", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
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
                    this._CheckNumber = value;
                }
            }
        }

        /// <summary>
        /// Same Decimal(13,5) mapping as in the first class, so amounts from both views convert to
        /// decimal the same way.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreditAmount", DbType = "Decimal(13,5) NOT NULL")]
        public decimal CreditAmount
        {
            get
            {
                return this._CreditAmount;
            }
            set
            {
                if ((this._CreditAmount != value))
                {
                    this._CreditAmount = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DebitAmount", DbType = "Decimal(13,5) NOT NULL")]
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
                    this._DebitAmount = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProcessID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid ProcessID
        {
            get
            {
                return this._ProcessID;
            }
            set
            {
                // Guid != compares all 16 bytes, so only a different identifier is written.
                if ((this._ProcessID != value))
                {
                    this._ProcessID = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProcessStatus", DbType = "Int NOT NULL")]
        public int ProcessStatus
        {
            get
            {
                return this._ProcessStatus;
            }
            set
            {
                if ((this._ProcessStatus != value))
                {
                    this._ProcessStatus = value;
                }
            }
        }

        /// <summary>
        /// Same non-key Int mapping as SEQNUMBR in the first class. Two rows of this view with
        /// equal values in every column cannot be told apart by LINQ to SQL.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SEQNUMBR", DbType = "Int NOT NULL")]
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
                    this._SEQNUMBR = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransactionDate", DbType = "DateTime NOT NULL")]
        public System.DateTime TransactionDate
        {
            get
            {
                return this._TransactionDate;
            }
            set
            {
                if ((this._TransactionDate != value))
                {
                    this._TransactionDate = value;
                }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransType", DbType = "VarChar(15) NOT NULL", CanBeNull = false)]
        public string TransType
        {
            get
            {
                return this._TransType;
            }
            set
            {
                // As in every setter here, an equal value is skipped and nothing else happens,
                // since the class raises no change notifications.
                if ((this._TransType != value))
                {
                    this._TransType = value;
                }
            }
        }
    }
}
