#pragma warning disable 1591

namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY04900")]
	public class SY04900 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _SETUPKEY;
		
		private byte _EmailAllowEmbedding;
		
		private byte _EmailAllowAttachments;
		
		private byte _EmailAllowDocXAttach;
		
		private byte _EmailAllowHTMLAttach;
		
		private byte _EmailAllowPDFAttach;
		
		private byte _EmailAllowXPSAttach;
		
		private int _DEX_ROW_ID;
		
		public SY04900()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SETUPKEY", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short SETUPKEY
		{
			get
			{
				return this._SETUPKEY;
			}
			set
			{
				if ((this._SETUPKEY != value))
				{
					this.SendPropertyChanging();
					this._SETUPKEY = value;
					this.SendPropertyChanged("SETUPKEY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAllowEmbedding", DbType="TinyInt NOT NULL")]
		public byte EmailAllowEmbedding
		{
			get
			{
				return this._EmailAllowEmbedding;
			}
			set
			{
				if ((this._EmailAllowEmbedding != value))
				{
					this.SendPropertyChanging();
					this._EmailAllowEmbedding = value;
					this.SendPropertyChanged("EmailAllowEmbedding");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAllowAttachments", DbType="TinyInt NOT NULL")]
		public byte EmailAllowAttachments
		{
			get
			{
				return this._EmailAllowAttachments;
			}
			set
			{
				if ((this._EmailAllowAttachments != value))
				{
					this.SendPropertyChanging();
					this._EmailAllowAttachments = value;
					this.SendPropertyChanged("EmailAllowAttachments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAllowDocXAttach", DbType="TinyInt NOT NULL")]
		public byte EmailAllowDocXAttach
		{
			get
			{
				return this._EmailAllowDocXAttach;
			}
			set
			{
				if ((this._EmailAllowDocXAttach != value))
				{
					this.SendPropertyChanging();
					this._EmailAllowDocXAttach = value;
					this.SendPropertyChanged("EmailAllowDocXAttach");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAllowHTMLAttach", DbType="TinyInt NOT NULL")]
		public byte EmailAllowHTMLAttach
		{
			get
			{
				return this._EmailAllowHTMLAttach;
			}
			set
			{
				if ((this._EmailAllowHTMLAttach != value))
				{
					this.SendPropertyChanging();
					this._EmailAllowHTMLAttach = value;
					this.SendPropertyChanged("EmailAllowHTMLAttach");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAllowPDFAttach", DbType="TinyInt NOT NULL")]
		public byte EmailAllowPDFAttach
		{
			get
			{
				return this._EmailAllowPDFAttach;
			}
			set
			{
				if ((this._EmailAllowPDFAttach != value))
				{
					this.SendPropertyChanging();
					this._EmailAllowPDFAttach = value;
					this.SendPropertyChanged("EmailAllowPDFAttach");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAllowXPSAttach", DbType="TinyInt NOT NULL")]
		public byte EmailAllowXPSAttach
		{
			get
			{
				return this._EmailAllowXPSAttach;
			}
			set
			{
				if ((this._EmailAllowXPSAttach != value))
				{
					this.SendPropertyChanging();
					this._EmailAllowXPSAttach = value;
					this.SendPropertyChanged("EmailAllowXPSAttach");
				}
			}
		}
		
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY04901")]
	public class SY04901 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _EmailMessageID;
		
		private short _EmailDictionaryID;
		
		private short _EmailSeriesID;
		
		private short _EmailDocumentID;
		
		private string _Workflow_Type_Name;
		
		private string _EmailMessageDesc;
		
		private string _EmailMessageSubject;
		
		private string _EmailMessageFrom;
		
		private short _Email_Message_Type;
		
		private int _DEX_ROW_ID;
		
		private string _EmailReplyToAddress;
		
		private string _EmailMessageBody;
		
		public SY04901()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageID", DbType="Char(25) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._EmailMessageID = value;
					this.SendPropertyChanged("EmailMessageID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailDictionaryID", DbType="SmallInt NOT NULL")]
		public short EmailDictionaryID
		{
			get
			{
				return this._EmailDictionaryID;
			}
			set
			{
				if ((this._EmailDictionaryID != value))
				{
					this.SendPropertyChanging();
					this._EmailDictionaryID = value;
					this.SendPropertyChanged("EmailDictionaryID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSeriesID", DbType="SmallInt NOT NULL")]
		public short EmailSeriesID
		{
			get
			{
				return this._EmailSeriesID;
			}
			set
			{
				if ((this._EmailSeriesID != value))
				{
					this.SendPropertyChanging();
					this._EmailSeriesID = value;
					this.SendPropertyChanged("EmailSeriesID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailDocumentID", DbType="SmallInt NOT NULL")]
		public short EmailDocumentID
		{
			get
			{
				return this._EmailDocumentID;
			}
			set
			{
				if ((this._EmailDocumentID != value))
				{
					this.SendPropertyChanging();
					this._EmailDocumentID = value;
					this.SendPropertyChanged("EmailDocumentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Workflow_Type_Name", DbType="Char(51) NOT NULL", CanBeNull=false)]
		public string Workflow_Type_Name
		{
			get
			{
				return this._Workflow_Type_Name;
			}
			set
			{
				if ((this._Workflow_Type_Name != value))
				{
					this.SendPropertyChanging();
					this._Workflow_Type_Name = value;
					this.SendPropertyChanged("Workflow_Type_Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageDesc", DbType="Char(151) NOT NULL", CanBeNull=false)]
		public string EmailMessageDesc
		{
			get
			{
				return this._EmailMessageDesc;
			}
			set
			{
				if ((this._EmailMessageDesc != value))
				{
					this.SendPropertyChanging();
					this._EmailMessageDesc = value;
					this.SendPropertyChanged("EmailMessageDesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageSubject", DbType="Char(151) NOT NULL", CanBeNull=false)]
		public string EmailMessageSubject
		{
			get
			{
				return this._EmailMessageSubject;
			}
			set
			{
				if ((this._EmailMessageSubject != value))
				{
					this.SendPropertyChanging();
					this._EmailMessageSubject = value;
					this.SendPropertyChanged("EmailMessageSubject");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageFrom", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string EmailMessageFrom
		{
			get
			{
				return this._EmailMessageFrom;
			}
			set
			{
				if ((this._EmailMessageFrom != value))
				{
					this.SendPropertyChanging();
					this._EmailMessageFrom = value;
					this.SendPropertyChanged("EmailMessageFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email_Message_Type", DbType="SmallInt NOT NULL")]
		public short Email_Message_Type
		{
			get
			{
				return this._Email_Message_Type;
			}
			set
			{
				if ((this._Email_Message_Type != value))
				{
					this.SendPropertyChanging();
					this._Email_Message_Type = value;
					this.SendPropertyChanged("Email_Message_Type");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailReplyToAddress", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailReplyToAddress
		{
			get
			{
				return this._EmailReplyToAddress;
			}
			set
			{
				if ((this._EmailReplyToAddress != value))
				{
					this.SendPropertyChanging();
					this._EmailReplyToAddress = value;
					this.SendPropertyChanged("EmailReplyToAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageBody", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailMessageBody
		{
			get
			{
				return this._EmailMessageBody;
			}
			set
			{
				if ((this._EmailMessageBody != value))
				{
					this.SendPropertyChanging();
					this._EmailMessageBody = value;
					this.SendPropertyChanged("EmailMessageBody");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
	}
}
#pragma warning restore 1591
