/*
 * Maps rows of dbo.TWO04900 for LINQ to SQL, keyed by SETUPKEY alone, with columns named for SMTP
 * settings and one for e-invoice billing. Each setter fires the partial Changing hook and
 * PropertyChanging before it stores a new value, then PropertyChanged and the Changed hook
 * afterwards. It does nothing when the value is equal. Change tracking relies on that
 * before-and-after order to capture original values.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO04900")]
	public partial class TWO04900 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across all instances. Its empty property name means PropertyChanging never
		/// identifies the column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A new object starts with every numeric field at 0 and every string field at null.
		/// </summary>
		private short _SETUPKEY;
		
		private byte _CB_UseSMTP;
		
		private string _SMTP_eMailAddress;
		
		private byte _SMTP_EnableSSL;
		
		private string _SMTP_Password1;
		
		private string _SMTP_PortID;
		
		private string _SMTP_ServerID;
		
		private string _SMTP_UserID;
		
		private short _RG_eInvoiceBilling;

		private int _DEX_ROW_ID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnSETUPKEYChanging(short value);
    partial void OnSETUPKEYChanged();
    partial void OnCB_UseSMTPChanging(byte value);
    partial void OnCB_UseSMTPChanged();
    partial void OnSMTP_eMailAddressChanging(string value);
    partial void OnSMTP_eMailAddressChanged();
    partial void OnSMTP_EnableSSLChanging(byte value);
    partial void OnSMTP_EnableSSLChanged();
    partial void OnSMTP_Password1Changing(string value);
    partial void OnSMTP_Password1Changed();
    partial void OnSMTP_PortIDChanging(string value);
    partial void OnSMTP_PortIDChanged();
    partial void OnSMTP_ServerIDChanging(string value);
    partial void OnSMTP_ServerIDChanged();
    partial void OnSMTP_UserIDChanging(string value);
    partial void OnSMTP_UserIDChanged();
    partial void OnRG_eInvoiceBillingChanging(short value);
    partial void OnRG_eInvoiceBillingChanged();
    partial void OnDEX_ROW_IDChanging(int value);
    partial void OnDEX_ROW_IDChanged();
    #endregion

        /// <summary>
        /// OnCreated runs only if another part of this partial class implements it.
        /// </summary>
        public TWO04900()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The sole key column, so each SETUPKEY value identifies at most one row. It is a short in
		/// the range -32768 to 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SETUPKEY", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short SETUPKEY
		{
			get
			{
				return this._SETUPKEY;
			}
			set
			{
				// Assigning the value already held raises no events and leaves the object
				// untracked as changed.
				if ((this._SETUPKEY != value))
				{
					this.OnSETUPKEYChanging(value);
					this.SendPropertyChanging();
					this._SETUPKEY = value;
					this.SendPropertyChanged("SETUPKEY");
					this.OnSETUPKEYChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so only values 0 through 255 fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CB_UseSMTP", DbType="TinyInt NOT NULL")]
		public byte CB_UseSMTP
		{
			get
			{
				return this._CB_UseSMTP;
			}
			set
			{
				if ((this._CB_UseSMTP != value))
				{
					this.OnCB_UseSMTPChanging(value);
					this.SendPropertyChanging();
					this._CB_UseSMTP = value;
					this.SendPropertyChanged("CB_UseSMTP");
					this.OnCB_UseSMTPChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(61) pads values with spaces, and the string read back carries those trailing
		/// spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTP_eMailAddress", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string SMTP_eMailAddress
		{
			get
			{
				return this._SMTP_eMailAddress;
			}
			set
			{
				if ((this._SMTP_eMailAddress != value))
				{
					this.OnSMTP_eMailAddressChanging(value);
					this.SendPropertyChanging();
					this._SMTP_eMailAddress = value;
					this.SendPropertyChanged("SMTP_eMailAddress");
					this.OnSMTP_eMailAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTP_EnableSSL", DbType="TinyInt NOT NULL")]
		public byte SMTP_EnableSSL
		{
			get
			{
				return this._SMTP_EnableSSL;
			}
			set
			{
				if ((this._SMTP_EnableSSL != value))
				{
					this.OnSMTP_EnableSSLChanging(value);
					this.SendPropertyChanging();
					this._SMTP_EnableSSL = value;
					this.SendPropertyChanged("SMTP_EnableSSL");
					this.OnSMTP_EnableSSLChanged();
				}
			}
		}
		
		/// <summary>
		/// Fixed-width Char(31); a value read back is space-padded to 31 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTP_Password1", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string SMTP_Password1
		{
			get
			{
				return this._SMTP_Password1;
			}
			set
			{
				if ((this._SMTP_Password1 != value))
				{
					this.OnSMTP_Password1Changing(value);
					this.SendPropertyChanging();
					this._SMTP_Password1 = value;
					this.SendPropertyChanged("SMTP_Password1");
					this.OnSMTP_Password1Changed();
				}
			}
		}
		
		/// <summary>
		/// The port is kept as text in a Char(7) column, not as a number. A stored "587" comes back
		/// as "587" followed by four spaces, so numeric use needs trimming and parsing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTP_PortID", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string SMTP_PortID
		{
			get
			{
				return this._SMTP_PortID;
			}
			set
			{
				if ((this._SMTP_PortID != value))
				{
					this.OnSMTP_PortIDChanging(value);
					this.SendPropertyChanging();
					this._SMTP_PortID = value;
					this.SendPropertyChanged("SMTP_PortID");
					this.OnSMTP_PortIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(81) is the widest column in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTP_ServerID", DbType="Char(81) NOT NULL", CanBeNull=false)]
		public string SMTP_ServerID
		{
			get
			{
				return this._SMTP_ServerID;
			}
			set
			{
				if ((this._SMTP_ServerID != value))
				{
					this.OnSMTP_ServerIDChanging(value);
					this.SendPropertyChanging();
					this._SMTP_ServerID = value;
					this.SendPropertyChanged("SMTP_ServerID");
					this.OnSMTP_ServerIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTP_UserID", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string SMTP_UserID
		{
			get
			{
				return this._SMTP_UserID;
			}
			set
			{
				if ((this._SMTP_UserID != value))
				{
					this.OnSMTP_UserIDChanging(value);
					this.SendPropertyChanging();
					this._SMTP_UserID = value;
					this.SendPropertyChanged("SMTP_UserID");
					this.OnSMTP_UserIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short. Like the other non-key columns, it takes part in the default
		/// concurrency check on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RG_eInvoiceBilling", DbType="SmallInt NOT NULL")]
		public short RG_eInvoiceBilling
		{
			get
			{
				return this._RG_eInvoiceBilling;
			}
			set
			{
				if ((this._RG_eInvoiceBilling != value))
				{
					this.OnRG_eInvoiceBillingChanging(value);
					this.SendPropertyChanging();
					this._RG_eInvoiceBilling = value;
					this.SendPropertyChanged("RG_eInvoiceBilling");
					this.OnRG_eInvoiceBillingChanged();
				}
			}
		}
		
		/// <summary>
		/// Filled by the IDENTITY column on insert and refreshed after every insert and update by
		/// AutoSync.Always. It is not a key, so it plays no part in matching rows.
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
		
		/// <summary>
		/// Raises the shared empty-name arguments only when at least one handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments per call with the property name the setter supplies.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
