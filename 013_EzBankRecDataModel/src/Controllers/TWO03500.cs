/*
 * Maps one row of the dbo.TWO03500 table to an object that LINQ to SQL can load, track and write
 * back. Each public property wraps a private field named in its Column attribute's Storage, so
 * rows loaded from the database fill the fields directly and raise no events. Assignments made
 * later through a setter raise PropertyChanging before the field is written and PropertyChanged
 * after it. The change tracker relies on that order to record the value a column held before it
 * was edited.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The pair SITENAME and PRODID is the composite primary key. LINQ to SQL uses it for identity
    /// tracking and in the WHERE clause of updates and deletes, so two rows with the same SITENAME
    /// but different PRODID are distinct entities.
    /// </summary>
    [Table(Name="dbo.TWO03500")]
    public class TWO03500 : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start out null and numeric fields start at zero. Every string column is
        /// NOT NULL, so each one must be given a value before an insert is submitted.
        /// </summary>
        public TWO03500()
        {
        }
        #region Public Properties

        /// <summary>
        /// Char(81) is fixed width, so SQL Server pads a shorter value with trailing spaces and the
        /// padded text is what comes back on load. The setter does not check length, and a value
        /// longer than 81 characters fails at the database on submit. As a key member, it cannot be
        /// changed on an attached entity under LINQ to SQL.
        /// </summary>
        [Column(Storage = "_SITENAME", DbType = "Char(81) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String SITENAME
        {
            get { return this._SITENAME; }
            set
            {
                // The comparison is ordinal and case-sensitive. Assigning the value already held
                // raises no events and does not mark the entity modified. A loaded "ABC" padded to
                // "ABC  " still differs from a plain "ABC".
                if ((this._SITENAME != value))
                {
                    // The changing event must fire while the field still holds its old value, so
                    // that a tracker listening to it can snapshot the original before it is
                    // overwritten.
                    this.SendPropertyChanging();
                    this._SITENAME = value;
                    this.SendPropertyChanged("SITENAME");
                }
            }
        }

        /// <summary>
        /// This is the second key member. Int16 limits it to the range -32768 through 32767, and no
        /// CanBeNull setting is needed because a value type cannot be null.
        /// </summary>
        [Column(Storage = "_PRODID", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
        public global::System.Int16 PRODID
        {
            get { return this._PRODID; }
            set
            {
                if ((this._PRODID != value))
                {
                    this.SendPropertyChanging();
                    this._PRODID = value;
                    this.SendPropertyChanged("PRODID");
                }
            }
        }

        /// <summary>
        /// This column and REGNKEYS_2 through REGNKEYS_5 are non-key Char(23) columns with the same
        /// setter pattern. Shorter values come back padded to 23 characters.
        /// </summary>
        [Column(Storage = "_REGNKEYS_1", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String REGNKEYS_1
        {
            get { return this._REGNKEYS_1; }
            set
            {
                if ((this._REGNKEYS_1 != value))
                {
                    this.SendPropertyChanging();
                    this._REGNKEYS_1 = value;
                    this.SendPropertyChanged("REGNKEYS_1");
                }
            }
        }

        [Column(Storage = "_REGNKEYS_2", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String REGNKEYS_2
        {
            get { return this._REGNKEYS_2; }
            set
            {
                if ((this._REGNKEYS_2 != value))
                {
                    this.SendPropertyChanging();
                    this._REGNKEYS_2 = value;
                    this.SendPropertyChanged("REGNKEYS_2");
                }
            }
        }

        [Column(Storage = "_REGNKEYS_3", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String REGNKEYS_3
        {
            get { return this._REGNKEYS_3; }
            set
            {
                if ((this._REGNKEYS_3 != value))
                {
                    this.SendPropertyChanging();
                    this._REGNKEYS_3 = value;
                    this.SendPropertyChanged("REGNKEYS_3");
                }
            }
        }

        [Column(Storage = "_REGNKEYS_4", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String REGNKEYS_4
        {
            get { return this._REGNKEYS_4; }
            set
            {
                if ((this._REGNKEYS_4 != value))
                {
                    this.SendPropertyChanging();
                    this._REGNKEYS_4 = value;
                    this.SendPropertyChanged("REGNKEYS_4");
                }
            }
        }

        [Column(Storage = "_REGNKEYS_5", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String REGNKEYS_5
        {
            get { return this._REGNKEYS_5; }
            set
            {
                if ((this._REGNKEYS_5 != value))
                {
                    this.SendPropertyChanging();
                    this._REGNKEYS_5 = value;
                    this.SendPropertyChanged("REGNKEYS_5");
                }
            }
        }

        /// <summary>
        /// Registration_Keys_Advanc_1 through _5 repeat the Char(23) NOT NULL shape of the REGNKEYS
        /// columns, and each raises events under its own property name.
        /// </summary>
        [Column(Storage = "_Registration_Keys_Advanc_1", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String Registration_Keys_Advanc_1
        {
            get { return this._Registration_Keys_Advanc_1; }
            set
            {
                if ((this._Registration_Keys_Advanc_1 != value))
                {
                    this.SendPropertyChanging();
                    this._Registration_Keys_Advanc_1 = value;
                    this.SendPropertyChanged("Registration_Keys_Advanc_1");
                }
            }
        }

        [Column(Storage = "_Registration_Keys_Advanc_2", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String Registration_Keys_Advanc_2
        {
            get { return this._Registration_Keys_Advanc_2; }
            set
            {
                if ((this._Registration_Keys_Advanc_2 != value))
                {
                    this.SendPropertyChanging();
                    this._Registration_Keys_Advanc_2 = value;
                    this.SendPropertyChanged("Registration_Keys_Advanc_2");
                }
            }
        }

        [Column(Storage = "_Registration_Keys_Advanc_3", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String Registration_Keys_Advanc_3
        {
            get { return this._Registration_Keys_Advanc_3; }
            set
            {
                if ((this._Registration_Keys_Advanc_3 != value))
                {
                    this.SendPropertyChanging();
                    this._Registration_Keys_Advanc_3 = value;
                    this.SendPropertyChanged("Registration_Keys_Advanc_3");
                }
            }
        }

        [Column(Storage = "_Registration_Keys_Advanc_4", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String Registration_Keys_Advanc_4
        {
            get { return this._Registration_Keys_Advanc_4; }
            set
            {
                if ((this._Registration_Keys_Advanc_4 != value))
                {
                    this.SendPropertyChanging();
                    this._Registration_Keys_Advanc_4 = value;
                    this.SendPropertyChanged("Registration_Keys_Advanc_4");
                }
            }
        }

        [Column(Storage = "_Registration_Keys_Advanc_5", DbType = "Char(23) NOT NULL", CanBeNull = false)]
        public global::System.String Registration_Keys_Advanc_5
        {
            get { return this._Registration_Keys_Advanc_5; }
            set
            {
                if ((this._Registration_Keys_Advanc_5 != value))
                {
                    this.SendPropertyChanging();
                    this._Registration_Keys_Advanc_5 = value;
                    this.SendPropertyChanged("Registration_Keys_Advanc_5");
                }
            }
        }

        /// <summary>
        /// This is an IDENTITY column. LINQ to SQL leaves it out of INSERT statements and, because
        /// of AutoSync.Always, reads it back after each insert and update. Any value assigned
        /// before an insert is replaced by the one the database generates.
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

        #endregion

        #region Private Fields

        /// <summary>
        /// LINQ to SQL reads and writes these fields directly through each Storage name, so
        /// renaming a field requires the same change in its Column attribute.
        /// </summary>
        private global::System.String _SITENAME;

        private global::System.Int16 _PRODID;

        private global::System.String _REGNKEYS_1;

        private global::System.String _REGNKEYS_2;

        private global::System.String _REGNKEYS_3;

        private global::System.String _REGNKEYS_4;

        private global::System.String _REGNKEYS_5;

        private global::System.String _Registration_Keys_Advanc_1;

        private global::System.String _Registration_Keys_Advanc_2;

        private global::System.String _Registration_Keys_Advanc_3;

        private global::System.String _Registration_Keys_Advanc_4;

        private global::System.String _Registration_Keys_Advanc_5;

        private global::System.Int32 _DEX_ROW_ID;


        #endregion

        #region INotifyPropertyChanging/Changed Support
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method does nothing when no handler is attached. Otherwise it passes the shared
        /// args, so a handler learns which object is changing but not which property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, this event carries the property name, and a new args object
        /// is allocated for each notification.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// One static instance with an empty property name serves every changing notification from
        /// every instance of this class, which avoids an allocation per assignment.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion
    }
}
