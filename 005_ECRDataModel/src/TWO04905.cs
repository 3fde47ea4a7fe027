/*
 * Maps rows of dbo.TWO04905 for LINQ to SQL, identified by the three-part key EmailDictionaryID,
 * EmailCardID and RPRTNAME. Most columns are fixed-width Char, SmallInt or TinyInt, and they come
 * back space-padded or range-limited. The three address columns are Text, and they are excluded
 * from the concurrency check on update. Each setter ignores equal values. Otherwise it wraps the
 * assignment in the Changing hook and PropertyChanging before, and PropertyChanged and the Changed
 * hook after. Through this, a DataContext records originals and finds modified columns at
 * SubmitChanges.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO04905")]
	public partial class TWO04905 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances and every property. PropertyChanging arguments therefore never
		/// name the column that is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// In a new object the numeric fields start at 0 and the string fields at null. All string
		/// columns are NOT NULL, so each must be given a value before an insert.
		/// </summary>
		private short _EmailDictionaryID;
		
		private string _EmailFromAddress;
		
		private string _EmailCardID;
		
		private string _RPRTNAME;
		
		private byte _Default_Report;
		
		private string _DSCRIPTN;
		
		private byte _Email_Document;
		
		private short _EmailDocumentFormat;
		
		private string _EmailMessageID;
		
		private byte _Auto_Send_Email;
		
		private byte _Auto_Export;
		
		private short _Crystal_Report_Type;
		
		private string _Crystal_Source_File;
		
		private string _Crystal_Destination_File;

		/// <summary>
		/// Declared before the address fields, but column binding goes through the Storage names in
		/// the attributes, not through field order.
		/// </summary>
		private int _DEX_ROW_ID;
		
		private string _EmailToAddress;
		
		private string _EmailBccAddress;
		
		private string _EmailCcAddress;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Every hook is optional. Unimplemented partial methods and their calls compile away.
    /// </summary>
    partial void OnCreated();
    partial void OnEmailDictionaryIDChanging(short value);
    partial void OnEmailDictionaryIDChanged();
    partial void OnEmailFromAddressChanging(string value);
    partial void OnEmailFromAddressChanged();
    partial void OnEmailCardIDChanging(string value);
    partial void OnEmailCardIDChanged();
    partial void OnRPRTNAMEChanging(string value);
    partial void OnRPRTNAMEChanged();
    partial void OnDefault_ReportChanging(byte value);
    partial void OnDefault_ReportChanged();
    partial void OnDSCRIPTNChanging(string value);
    partial void OnDSCRIPTNChanged();
    partial void OnEmail_DocumentChanging(byte value);
    partial void OnEmail_DocumentChanged();
    partial void OnEmailDocumentFormatChanging(short value);
    partial void OnEmailDocumentFormatChanged();
    partial void OnEmailMessageIDChanging(string value);
    partial void OnEmailMessageIDChanged();
    partial void OnAuto_Send_EmailChanging(byte value);
    partial void OnAuto_Send_EmailChanged();
    partial void OnAuto_ExportChanging(byte value);
    partial void OnAuto_ExportChanged();
    partial void OnCrystal_Report_TypeChanging(short value);
    partial void OnCrystal_Report_TypeChanged();
    partial void OnCrystal_Source_FileChanging(string value);
    partial void OnCrystal_Source_FileChanged();
    partial void OnCrystal_Destination_FileChanging(string value);
    partial void OnCrystal_Destination_FileChanged();
    partial void OnDEX_ROW_IDChanging(int value);
    partial void OnDEX_ROW_IDChanged();
    partial void OnEmailToAddressChanging(string value);
    partial void OnEmailToAddressChanged();
    partial void OnEmailBccAddressChanging(string value);
    partial void OnEmailBccAddressChanged();
    partial void OnEmailCcAddressChanging(string value);
    partial void OnEmailCcAddressChanged();
    #endregion

        /// <summary>
        /// The only construction path; it runs OnCreated when that hook is implemented elsewhere in
        /// the partial class.
        /// </summary>
        public TWO04905()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First key column, a short from -32768 to 32767. It must be combined with EmailCardID and
		/// RPRTNAME to identify one row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailDictionaryID", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short EmailDictionaryID
		{
			get
			{
				return this._EmailDictionaryID;
			}
			set
			{
				// An equal assignment returns without events, so reloading the same value does not
				// flag the object.
				if ((this._EmailDictionaryID != value))
				{
					// The hook sees the incoming value while the field still holds the old one.
					this.OnEmailDictionaryIDChanging(value);
					// Must precede the assignment; a change tracker that copies values on this
					// event would otherwise copy the new value as the original.
					this.SendPropertyChanging();
					this._EmailDictionaryID = value;
					this.SendPropertyChanged("EmailDictionaryID");
					this.OnEmailDictionaryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(255), not part of the key. Stored values are space-padded to 255 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailFromAddress", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string EmailFromAddress
		{
			get
			{
				return this._EmailFromAddress;
			}
			set
			{
				if ((this._EmailFromAddress != value))
				{
					this.OnEmailFromAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailFromAddress = value;
					this.SendPropertyChanged("EmailFromAddress");
					this.OnEmailFromAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Second key column, Char(25). Key values read back include trailing spaces up to 25
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailCardID", DbType="Char(25) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EmailCardID
		{
			get
			{
				return this._EmailCardID;
			}
			set
			{
				if ((this._EmailCardID != value))
				{
					this.OnEmailCardIDChanging(value);
					this.SendPropertyChanging();
					this._EmailCardID = value;
					this.SendPropertyChanged("EmailCardID");
					this.OnEmailCardIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Third key column, Char(31), padded the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RPRTNAME", DbType="Char(31) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string RPRTNAME
		{
			get
			{
				return this._RPRTNAME;
			}
			set
			{
				if ((this._RPRTNAME != value))
				{
					this.OnRPRTNAMEChanging(value);
					this.SendPropertyChanging();
					this._RPRTNAME = value;
					this.SendPropertyChanged("RPRTNAME");
					this.OnRPRTNAMEChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, 0 through 255. This column keeps the default update check, so its
		/// original value is compared on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Default_Report", DbType="TinyInt NOT NULL")]
		public byte Default_Report
		{
			get
			{
				return this._Default_Report;
			}
			set
			{
				if ((this._Default_Report != value))
				{
					this.OnDefault_ReportChanging(value);
					this.SendPropertyChanging();
					this._Default_Report = value;
					this.SendPropertyChanged("Default_Report");
					this.OnDefault_ReportChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email_Document", DbType="TinyInt NOT NULL")]
		public byte Email_Document
		{
			get
			{
				return this._Email_Document;
			}
			set
			{
				if ((this._Email_Document != value))
				{
					this.OnEmail_DocumentChanging(value);
					this.SendPropertyChanging();
					this._Email_Document = value;
					this.SendPropertyChanged("Email_Document");
					this.OnEmail_DocumentChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailDocumentFormat", DbType="SmallInt NOT NULL")]
		public short EmailDocumentFormat
		{
			get
			{
				return this._EmailDocumentFormat;
			}
			set
			{
				if ((this._EmailDocumentFormat != value))
				{
					this.OnEmailDocumentFormatChanging(value);
					this.SendPropertyChanging();
					this._EmailDocumentFormat = value;
					this.SendPropertyChanged("EmailDocumentFormat");
					this.OnEmailDocumentFormatChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(25), padded with spaces on read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageID", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string EmailMessageID
		{
			get
			{
				return this._EmailMessageID;
			}
			set
			{
				if ((this._EmailMessageID != value))
				{
					this.OnEmailMessageIDChanging(value);
					this.SendPropertyChanging();
					this._EmailMessageID = value;
					this.SendPropertyChanged("EmailMessageID");
					this.OnEmailMessageIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Byte column, 0 through 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Auto_Send_Email", DbType="TinyInt NOT NULL")]
		public byte Auto_Send_Email
		{
			get
			{
				return this._Auto_Send_Email;
			}
			set
			{
				if ((this._Auto_Send_Email != value))
				{
					this.OnAuto_Send_EmailChanging(value);
					this.SendPropertyChanging();
					this._Auto_Send_Email = value;
					this.SendPropertyChanged("Auto_Send_Email");
					this.OnAuto_Send_EmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Auto_Export", DbType="TinyInt NOT NULL")]
		public byte Auto_Export
		{
			get
			{
				return this._Auto_Export;
			}
			set
			{
				if ((this._Auto_Export != value))
				{
					this.OnAuto_ExportChanging(value);
					this.SendPropertyChanging();
					this._Auto_Export = value;
					this.SendPropertyChanged("Auto_Export");
					this.OnAuto_ExportChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Crystal_Report_Type", DbType="SmallInt NOT NULL")]
		public short Crystal_Report_Type
		{
			get
			{
				return this._Crystal_Report_Type;
			}
			set
			{
				if ((this._Crystal_Report_Type != value))
				{
					this.OnCrystal_Report_TypeChanging(value);
					this.SendPropertyChanging();
					this._Crystal_Report_Type = value;
					this.SendPropertyChanged("Crystal_Report_Type");
					this.OnCrystal_Report_TypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(255), padded to full width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Crystal_Source_File", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string Crystal_Source_File
		{
			get
			{
				return this._Crystal_Source_File;
			}
			set
			{
				if ((this._Crystal_Source_File != value))
				{
					this.OnCrystal_Source_FileChanging(value);
					this.SendPropertyChanging();
					this._Crystal_Source_File = value;
					this.SendPropertyChanged("Crystal_Source_File");
					this.OnCrystal_Source_FileChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(255), padded to full width like Crystal_Source_File.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Crystal_Destination_File", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string Crystal_Destination_File
		{
			get
			{
				return this._Crystal_Destination_File;
			}
			set
			{
				if ((this._Crystal_Destination_File != value))
				{
					this.OnCrystal_Destination_FileChanging(value);
					this.SendPropertyChanging();
					this._Crystal_Destination_File = value;
					this.SendPropertyChanged("Crystal_Destination_File");
					this.OnCrystal_Destination_FileChanged();
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated on an IDENTITY column keeps this out of INSERT statements. AutoSync.Always
		/// reloads it after every insert and update, and it is not a key column.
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
		
		/// <summary>
		/// Text is variable length, so unlike the Char columns no padding is added. SQL Server
		/// cannot compare text values with =, so UpdateCheck.Never leaves this column out of the
		/// concurrency check. A concurrent change to it is overwritten without a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailToAddress", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailToAddress
		{
			get
			{
				return this._EmailToAddress;
			}
			set
			{
				if ((this._EmailToAddress != value))
				{
					this.OnEmailToAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailToAddress = value;
					this.SendPropertyChanged("EmailToAddress");
					this.OnEmailToAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Also Text with UpdateCheck.Never, so it is neither padded nor compared when a row is
		/// updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailBccAddress", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailBccAddress
		{
			get
			{
				return this._EmailBccAddress;
			}
			set
			{
				if ((this._EmailBccAddress != value))
				{
					this.OnEmailBccAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailBccAddress = value;
					this.SendPropertyChanged("EmailBccAddress");
					this.OnEmailBccAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Text mapping as the other two address columns, excluded from conflict detection.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailCcAddress", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailCcAddress
		{
			get
			{
				return this._EmailCcAddress;
			}
			set
			{
				if ((this._EmailCcAddress != value))
				{
					this.OnEmailCcAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailCcAddress = value;
					this.SendPropertyChanged("EmailCcAddress");
					this.OnEmailCcAddressChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name arguments and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on every call so that PropertyChanged carries the actual property
		/// name.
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
