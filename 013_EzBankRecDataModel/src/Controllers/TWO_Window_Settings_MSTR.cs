/*
 * Maps one row of the dbo.TWO_Window_Settings_MSTR table to a LINQ to SQL entity. Every column
 * except Field_Setting and DEX_ROW_ID belongs to the primary key, so each row holds one setting
 * value for one combination of window, form, user and field name. Setters raise PropertyChanging,
 * write the field and then raise PropertyChanged, and they do so only for a real change. Rows
 * loaded through the Storage fields raise no events.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The primary key has four parts: WINNAME, FORMNAME, USERID and FIELDNAM. Changing any of
    /// these parts means a different row, which has to be inserted rather than edited, since LINQ
    /// to SQL rejects changes to the key of an attached entity.
    /// </summary>
    [Table(Name = "dbo.TWO_Window_Settings_MSTR")]
    public class TWO_Window_Settings_MSTR : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start out null, and all of them need values before an insert because every
        /// string column is NOT NULL.
        /// </summary>
        public TWO_Window_Settings_MSTR()
        {
        }
        #region Public Properties

        /// <summary>
        /// This is a Char(79) key member. A value shorter than 79 characters is read back padded
        /// with spaces.
        /// </summary>
        [Column(Storage = "_WINNAME", DbType = "Char(79) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String WINNAME
        {
            get { return this._WINNAME; }
            set
            {
                // The comparison is ordinal. Reassigning an identical value raises nothing and
                // does not mark the row changed.
                if ((this._WINNAME != value))
                {
                    // This call runs before the assignment so that a change tracker can capture
                    // the old value first.
                    this.SendPropertyChanging();
                    this._WINNAME = value;
                    this.SendPropertyChanged("WINNAME");
                }
            }
        }

        [Column(Storage = "_FORMNAME", DbType = "Char(79) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String FORMNAME
        {
            get { return this._FORMNAME; }
            set
            {
                if ((this._FORMNAME != value))
                {
                    this.SendPropertyChanging();
                    this._FORMNAME = value;
                    this.SendPropertyChanged("FORMNAME");
                }
            }
        }

        /// <summary>
        /// Here USERID is part of the key, unlike in TWO_Activity_MSTR, so each user can hold
        /// separate rows for the same window, form and field.
        /// </summary>
        [Column(Storage = "_USERID", DbType = "Char(15) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String USERID
        {
            get { return this._USERID; }
            set
            {
                if ((this._USERID != value))
                {
                    this.SendPropertyChanging();
                    this._USERID = value;
                    this.SendPropertyChanged("USERID");
                }
            }
        }

        [Column(Storage = "_FIELDNAM", DbType = "Char(31) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String FIELDNAM
        {
            get { return this._FIELDNAM; }
            set
            {
                if ((this._FIELDNAM != value))
                {
                    this.SendPropertyChanging();
                    this._FIELDNAM = value;
                    this.SendPropertyChanged("FIELDNAM");
                }
            }
        }

        /// <summary>
        /// This is the only non-key data column, Char(61). The setter does not check length, and
        /// longer text fails at the database on submit.
        /// </summary>
        [Column(Storage = "_Field_Setting", DbType = "Char(61) NOT NULL", CanBeNull = false)]
        public global::System.String Field_Setting
        {
            get { return this._Field_Setting; }
            set
            {
                if ((this._Field_Setting != value))
                {
                    this.SendPropertyChanging();
                    this._Field_Setting = value;
                    this.SendPropertyChanged("Field_Setting");
                }
            }
        }

        /// <summary>
        /// This is an IDENTITY column generated by the database. It is skipped on insert and
        /// refreshed after each insert and update.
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

        private global::System.String _WINNAME;

        private global::System.String _FORMNAME;

        private global::System.String _USERID;

        private global::System.String _FIELDNAM;

        private global::System.String _Field_Setting;

        private global::System.Int32 _DEX_ROW_ID;


        #endregion

        #region INotifyPropertyChanging/Changed Support
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method is a no-op with no subscribers. The shared args it passes name no property.
        /// </summary>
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


        /// <summary>
        /// One static args object with an empty name is shared by every changing notification from
        /// all instances.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion


    }
}
