/*
 * Maps rows of the table dbo.SY04200 to objects for LINQ to SQL, with one property per column and
 * COMMNTID as the primary key. Each setter does nothing when the new value equals the current one.
 * Otherwise it raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property's name. A change tracker can therefore see the object before and after every real
 * change.
 */
namespace EzBankRec.DataModel.Controllers
{
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY04200")]
    public class SY04200 : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared instance with an empty property name is reused for every changing
        /// notification, so setters allocate nothing before a change. Listeners cannot tell from
        /// this event which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private short _CMTSRIES;
        private string _COMMNTID;
        private decimal _NOTEINDX;
        private int _DEX_ROW_ID;
        private string _CMMTTEXT;

        public SY04200()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMTSRIES", DbType="SmallInt NOT NULL")]
        public short CMTSRIES
        {
            get
            {
                return this._CMTSRIES;
            }
            set
            {
                if ((this._CMTSRIES != value))
                {
                    this.SendPropertyChanging();
                    this._CMTSRIES = value;
                    this.SendPropertyChanged("CMTSRIES");
                }
            }
        }

        /// <summary>
        /// LINQ to SQL identifies tracked objects by this key column, and CanBeNull=false marks it
        /// as never null in the mapping.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMMNTID", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
        public string COMMNTID
        {
            get
            {
                return this._COMMNTID;
            }
            set
            {
                // String inequality compares by value, so assigning an equal string raises no
                // events, and neither does null over null.
                if ((this._COMMNTID != value))
                {
                    this.SendPropertyChanging();
                    this._COMMNTID = value;
                    this.SendPropertyChanged("COMMNTID");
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

        /// <summary>
        /// IsDbGenerated leaves the value to the database on insert. AutoSync.Always reads it back
        /// after each insert and update, replacing whatever the object held.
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
        /// UpdateCheck.Never keeps this Text column out of the optimistic concurrency check on
        /// update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMMTTEXT", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string CMMTTEXT
        {
            get
            {
                return this._CMMTTEXT;
            }
            set
            {
                if ((this._CMMTTEXT != value))
                {
                    this.SendPropertyChanging();
                    this._CMMTTEXT = value;
                    this.SendPropertyChanged("CMMTTEXT");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is raised before the field is written, so a listener can capture the object's state
        /// while it still holds the old value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, this creates new arguments on each call, carrying the name of
        /// the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
