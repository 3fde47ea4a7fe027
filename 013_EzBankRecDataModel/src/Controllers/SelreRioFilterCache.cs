/*
 * Maps rows of dbo.SelreRioFilterCache for LINQ to SQL: three Guid columns held in backing fields
 * that LINQ to SQL fills directly on load, plus a DEX_ROW_ID the database generates. Each setter
 * acts only when Guid value equality finds a difference, and then raises PropertyChanging, writes
 * the field, and raises PropertyChanged with the property name.
 */
#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of dbo.SelreRioFilterCache linking three Guid ids. The mapping treats none of the Guid
    /// columns as a key, so LINQ to SQL tells rows apart only by DEX_ROW_ID.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SelreRioFilterCache")]
    public class SelreRioFilterCache : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// Args with an empty name, shared by every PropertyChanging event that any instance
		/// raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private global::System.Guid _PreProcessID;
		
		private global::System.Guid _IncommingStringID;
		
		private global::System.Guid _ResultStringID;
		
		private int _DEX_ROW_ID;

		public SelreRioFilterCache()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute (Storage="_PreProcessID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid PreProcessID
		{
			get
			{
				return this._PreProcessID;
			}
			set
			{
				if ((this._PreProcessID != value))
				{
					this.SendPropertyChanging();
					this._PreProcessID = value;
					this.SendPropertyChanged("PreProcessID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute (Storage="_IncommingStringID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid IncommingStringID
		{
			get
			{
				return this._IncommingStringID;
			}
			set
			{
				if ((this._IncommingStringID != value))
				{
					this.SendPropertyChanging();
					this._IncommingStringID = value;
					this.SendPropertyChanged("IncommingStringID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute (Storage="_ResultStringID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid ResultStringID {
			get {
				return this._ResultStringID;
			}
			set {
				if ((this._ResultStringID != value)) {
					this.SendPropertyChanging();
					this._ResultStringID = value;
					this.SendPropertyChanged("ResultStringID");
				}
			}
		}

		/// <summary>
		/// Unlike in CM00100, DEX_ROW_ID here is the key: the database assigns it on insert, and
		/// AutoSync.OnInsert makes LINQ to SQL read it back only then. A new object therefore holds
		/// zero until the insert is submitted, and from then on LINQ to SQL uses this value to find
		/// the row for updates and deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute (Storage="_DEX_ROW_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int DEX_ROW_ID {
			get {
				return this._DEX_ROW_ID;
			}
			set {
				if ((this._DEX_ROW_ID != value)) {
					this.SendPropertyChanging();
					this._DEX_ROW_ID = value;
					this.SendPropertyChanged ("DEX_ROW_ID");
				}
			}
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips raising the event when nothing has subscribed, since invoking a null event would
		/// throw.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((PropertyChanging != null)) {
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after each write, with new args that carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
