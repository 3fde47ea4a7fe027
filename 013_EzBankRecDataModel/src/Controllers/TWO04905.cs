/*
 * Maps one row of the dbo.TWO04905 table to an entity that LINQ to SQL can load, track and write
 * back. Each public property wraps a private field named in its Column attribute's Storage, so
 * materialized rows fill the fields without raising events. A setter raises PropertyChanging,
 * writes the field and then raises PropertyChanged, but only when the new value differs from the
 * current one. Three columns declared as SQL Text are excluded from optimistic concurrency checks,
 * while all other columns take part in them.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// EmailDictionaryID, EmailCardID and RPRTNAME together form the primary key. Note that they
    /// are not adjacent in declaration order, since EmailFromAddress sits between the first two.
    /// Rows that differ in any one of these three columns are separate entities.
    /// </summary>
    [Table(Name = "dbo.TWO04905")]
    public class TWO04905 : INotifyPropertyChanging, INotifyPropertyChanged 
    {
        /// <summary>
        /// String fields begin as null and numeric fields begin at zero. Because every string
        /// column is NOT NULL, each string property needs a value before the entity is inserted.
        /// </summary>
        public TWO04905()
        {
        }
        #region Public Properties

        /// <summary>
        /// This is the first key member, limited by Int16 to -32768 through 32767. LINQ to SQL does
        /// not allow a key member to be changed on an attached entity.
        /// </summary>
        [Column(Storage = "_EmailDictionaryID", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
        public global::System.Int16 EmailDictionaryID
        {
            get { return this._EmailDictionaryID; }
            set
            {
                // An ordinal inequality test guards the update. Reassigning the current value
                // raises no events and leaves the entity unmodified.
                if ((this._EmailDictionaryID != value))
                {
                    // The changing event comes before the assignment so that a tracker listening
                    // to it can copy the original value while it is still in the field.
                    this.SendPropertyChanging();
                    this._EmailDictionaryID = value;
                    this.SendPropertyChanged("EmailDictionaryID");
                }
            }
        }

        /// <summary>
        /// This is a plain Char(255) data column, not part of the key. Shorter values are padded
        /// with spaces by the database and are read back padded.
        /// </summary>
        [Column(Storage = "_EmailFromAddress", DbType = "Char(255) NOT NULL", CanBeNull = false)]
        public global::System.String EmailFromAddress
        {
            get { return this._EmailFromAddress; }
            set
            {
                if ((this._EmailFromAddress != value))
                {
                    this.SendPropertyChanging();
                    this._EmailFromAddress = value;
                    this.SendPropertyChanged("EmailFromAddress");
                }
            }
        }

        /// <summary>
        /// This is the second key member, Char(25). A loaded value comes back space-padded to 25
        /// characters, so key comparisons in code must account for the trailing spaces.
        /// </summary>
        [Column(Storage = "_EmailCardID", DbType = "Char(25) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String EmailCardID
        {
            get { return this._EmailCardID; }
            set
            {
                if ((this._EmailCardID != value))
                {
                    this.SendPropertyChanging();
                    this._EmailCardID = value;
                    this.SendPropertyChanged("EmailCardID");
                }
            }
        }

        /// <summary>
        /// This is the third key member, Char(31).
        /// </summary>
        [Column(Storage = "_RPRTNAME", DbType = "Char(31) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String RPRTNAME
        {
            get { return this._RPRTNAME; }
            set
            {
                if ((this._RPRTNAME != value))
                {
                    this.SendPropertyChanging();
                    this._RPRTNAME = value;
                    this.SendPropertyChanged("RPRTNAME");
                }
            }
        }

        /// <summary>
        /// Stored as TinyInt, so the Byte range 0 through 255 applies. Auto_Send_Email, Auto_Export
        /// and Email_Document share this type.
        /// </summary>
        [Column(Storage = "_Default_Report", DbType = "TinyInt NOT NULL")]
        public global::System.Byte Default_Report
        {
            get { return this._Default_Report; }
            set
            {
                if ((this._Default_Report != value))
                {
                    this.SendPropertyChanging();
                    this._Default_Report = value;
                    this.SendPropertyChanged("Default_Report");
                }
            }
        }

        [Column(Storage = "_DSCRIPTN", DbType = "Char(31) NOT NULL", CanBeNull = false)]
        public global::System.String DSCRIPTN
        {
            get { return this._DSCRIPTN; }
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

        [Column(Storage = "_Email_Document", DbType = "TinyInt NOT NULL")]
        public global::System.Byte Email_Document
        {
            get { return this._Email_Document; }
            set
            {
                if ((this._Email_Document != value))
                {
                    this.SendPropertyChanging();
                    this._Email_Document = value;
                    this.SendPropertyChanged("Email_Document");
                }
            }
        }

        /// <summary>
        /// A SmallInt column mapped to Int16, like Crystal_Report_Type.
        /// </summary>
        [Column(Storage = "_EmailDocumentFormat", DbType = "SmallInt NOT NULL")]
        public global::System.Int16 EmailDocumentFormat
        {
            get { return this._EmailDocumentFormat; }
            set
            {
                if ((this._EmailDocumentFormat != value))
                {
                    this.SendPropertyChanging();
                    this._EmailDocumentFormat = value;
                    this.SendPropertyChanged("EmailDocumentFormat");
                }
            }
        }

        [Column(Storage = "_EmailMessageID", DbType = "Char(25) NOT NULL", CanBeNull = false)]
        public global::System.String EmailMessageID
        {
            get { return this._EmailMessageID; }
            set
            {
                if ((this._EmailMessageID != value))
                {
                    this.SendPropertyChanging();
                    this._EmailMessageID = value;
                    this.SendPropertyChanged("EmailMessageID");
                }
            }
        }

        [Column(Storage = "_Auto_Send_Email", DbType = "TinyInt NOT NULL")]
        public global::System.Byte Auto_Send_Email
        {
            get { return this._Auto_Send_Email; }
            set
            {
                if ((this._Auto_Send_Email != value))
                {
                    this.SendPropertyChanging();
                    this._Auto_Send_Email = value;
                    this.SendPropertyChanged("Auto_Send_Email");
                }
            }
        }

        [Column(Storage = "_Auto_Export", DbType = "TinyInt NOT NULL")]
        public global::System.Byte Auto_Export
        {
            get { return this._Auto_Export; }
            set
            {
                if ((this._Auto_Export != value))
                {
                    this.SendPropertyChanging();
                    this._Auto_Export = value;
                    this.SendPropertyChanged("Auto_Export");
                }
            }
        }

        [Column(Storage = "_Crystal_Report_Type", DbType = "SmallInt NOT NULL")]
        public global::System.Int16 Crystal_Report_Type
        {
            get { return this._Crystal_Report_Type; }
            set
            {
                if ((this._Crystal_Report_Type != value))
                {
                    this.SendPropertyChanging();
                    this._Crystal_Report_Type = value;
                    this.SendPropertyChanged("Crystal_Report_Type");
                }
            }
        }

        /// <summary>
        /// This Char(255) column and Crystal_Destination_File are not validated for length here. A
        /// value longer than 255 characters fails at the database on submit.
        /// </summary>
        [Column(Storage = "_Crystal_Source_File", DbType = "Char(255) NOT NULL", CanBeNull = false)]
        public global::System.String Crystal_Source_File
        {
            get { return this._Crystal_Source_File; }
            set
            {
                if ((this._Crystal_Source_File != value))
                {
                    this.SendPropertyChanging();
                    this._Crystal_Source_File = value;
                    this.SendPropertyChanged("Crystal_Source_File");
                }
            }
        }

        [Column(Storage = "_Crystal_Destination_File", DbType = "Char(255) NOT NULL", CanBeNull = false)]
        public global::System.String Crystal_Destination_File
        {
            get { return this._Crystal_Destination_File; }
            set
            {
                if ((this._Crystal_Destination_File != value))
                {
                    this.SendPropertyChanging();
                    this._Crystal_Destination_File = value;
                    this.SendPropertyChanged("Crystal_Destination_File");
                }
            }
        }

        /// <summary>
        /// This is an IDENTITY column that the database generates. It is omitted from inserts and,
        /// because of AutoSync.Always, refreshed after each insert and update, so any value set in
        /// code before an insert is discarded.
        /// </summary>
        [Column(Storage = "_DEX_ROW_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public global::System.Int32 DEX_ROW_ID
        {
            get { return this._DEX_ROW_ID; }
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
        /// SQL Text columns cannot be compared with = in SQL Server, so UpdateCheck.Never keeps
        /// this column out of the WHERE clause that LINQ to SQL builds for optimistic concurrency.
        /// As a result, a concurrent edit to this column alone is not detected. Text is not
        /// length-limited like the Char columns.
        /// </summary>
        [Column(Storage = "_EmailToAddress", DbType = "Text NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public global::System.String EmailToAddress
        {
            get { return this._EmailToAddress; }
            set
            {
                if ((this._EmailToAddress != value))
                {
                    this.SendPropertyChanging();
                    this._EmailToAddress = value;
                    this.SendPropertyChanged("EmailToAddress");
                }
            }
        }

        /// <summary>
        /// This is a Text column that, like EmailToAddress, is excluded from concurrency checks.
        /// </summary>
        [Column(Storage = "_EmailBccAddress", DbType = "Text NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public global::System.String EmailBccAddress
        {
            get { return this._EmailBccAddress; }
            set
            {
                if ((this._EmailBccAddress != value))
                {
                    this.SendPropertyChanging();
                    this._EmailBccAddress = value;
                    this.SendPropertyChanged("EmailBccAddress");
                }
            }
        }

        /// <summary>
        /// This is the third Text column, and it is also excluded from the concurrency WHERE
        /// clause.
        /// </summary>
        [Column(Storage = "_EmailCcAddress", DbType = "Text NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public global::System.String EmailCcAddress
        {
            get { return this._EmailCcAddress; }
            set
            {
                if ((this._EmailCcAddress != value))
                {
                    this.SendPropertyChanging();
                    this._EmailCcAddress = value;
                    this.SendPropertyChanged("EmailCcAddress");
                }
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// LINQ to SQL writes these fields directly through each Storage name, so a field rename
        /// must be mirrored in its Column attribute.
        /// </summary>
        private global::System.Int16 _EmailDictionaryID;

        private global::System.String _EmailFromAddress;

        private global::System.String _EmailCardID;

        private global::System.String _RPRTNAME;

        private global::System.Byte _Default_Report;

        private global::System.String _DSCRIPTN;

        private global::System.Byte _Email_Document;

        private global::System.Int16 _EmailDocumentFormat;

        private global::System.String _EmailMessageID;

        private global::System.Byte _Auto_Send_Email;

        private global::System.Byte _Auto_Export;

        private global::System.Int16 _Crystal_Report_Type;

        private global::System.String _Crystal_Source_File;

        private global::System.String _Crystal_Destination_File;

        private global::System.Int32 _DEX_ROW_ID;

        private global::System.String _EmailToAddress;

        private global::System.String _EmailBccAddress;

        private global::System.String _EmailCcAddress;


        #endregion

        #region INotifyPropertyChanging/Changed Support
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method is a no-op without subscribers. Otherwise it sends the shared args, which
        /// name no property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// The args for this event carry the property name and are allocated anew on each call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// A single static args object with an empty name is reused for every changing notification
        /// from all instances.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion


    }
}
