/*
 * Maps one row of the dbo.TWO_Activity_MSTR table to a LINQ to SQL entity. Each public property
 * fronts a private field named in its Column attribute's Storage, so loading a row fills the
 * fields silently. An assignment through a setter raises PropertyChanging, writes the field and
 * then raises PropertyChanged, and it does so only when the value actually changes. The database
 * generates DEX_ROW_ID, which is refreshed after each write.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The primary key is the pair WINTYPE and ACTIVITY. USERID, CMPANYID and WINDSPNM are ordinary
    /// data columns, so two rows with the same key but different users cannot coexist.
    /// </summary>
    [Table(Name = "dbo.TWO_Activity_MSTR")]
    public class TWO_Activity_MSTR : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start null and must be set before an insert, because their columns are NOT
        /// NULL.
        /// </summary>
        public TWO_Activity_MSTR()
        {
        }
        #region Public Properties

        /// <summary>
        /// This is the first key member, a SmallInt in the range -32768 through 32767. As a key, it
        /// cannot be changed on an attached entity.
        /// </summary>
        [Column(Storage = "_WINTYPE", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
        public global::System.Int16 WINTYPE
        {
            get { return this._WINTYPE; }
            set
            {
                // When the new value equals the current one, no events fire and the entity stays
                // unmodified.
                if ((this._WINTYPE != value))
                {
                    this.SendPropertyChanging();
                    this._WINTYPE = value;
                    this.SendPropertyChanged("WINTYPE");
                }
            }
        }

        /// <summary>
        /// This is a Char(15) column that is not part of the key. A loaded value is padded with
        /// spaces to 15 characters.
        /// </summary>
        [Column(Storage = "_USERID", DbType = "Char(15) NOT NULL", CanBeNull = false)]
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

        [Column(Storage = "_CMPANYID", DbType = "SmallInt NOT NULL")]
        public global::System.Int16 CMPANYID
        {
            get { return this._CMPANYID; }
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

        [Column(Storage = "_WINDSPNM", DbType = "Char(53) NOT NULL", CanBeNull = false)]
        public global::System.String WINDSPNM
        {
            get { return this._WINDSPNM; }
            set
            {
                if ((this._WINDSPNM != value))
                {
                    this.SendPropertyChanging();
                    this._WINDSPNM = value;
                    this.SendPropertyChanged("WINDSPNM");
                }
            }
        }

        /// <summary>
        /// This is the second key member, Char(51), and it comes back space-padded on load.
        /// </summary>
        [Column(Storage = "_ACTIVITY", DbType = "Char(51) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public global::System.String ACTIVITY
        {
            get { return this._ACTIVITY; }
            set
            {
                if ((this._ACTIVITY != value))
                {
                    this.SendPropertyChanging();
                    this._ACTIVITY = value;
                    this.SendPropertyChanged("ACTIVITY");
                }
            }
        }

        /// <summary>
        /// This is an IDENTITY column. It is left out of inserts and reloaded after each insert and
        /// update because of AutoSync.Always.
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

        private global::System.Int16 _WINTYPE;

        private global::System.String _USERID;

        private global::System.Int16 _CMPANYID;

        private global::System.String _WINDSPNM;

        private global::System.String _ACTIVITY;

        private global::System.Int32 _DEX_ROW_ID;


        #endregion

        #region INotifyPropertyChanging/Changed Support
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method does nothing without handlers. The shared args it sends give no property
        /// name.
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
        /// A single static instance with an empty name is reused for every changing event, avoiding
        /// an allocation per assignment.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion


    }
}
