/*
 * Maps rows of dbo.SY01200 for LINQ to SQL with the same pattern as RM00301: fields are written
 * directly when rows load, and setters skip equal values and raise PropertyChanging, then
 * PropertyChanged. The object's identity is the three-column key Master_Type, Master_ID and
 * ADRSCODE, so a row is found and updated only with all three together. Four Text columns are left
 * out of the optimistic concurrency check, while the Char columns and DEX_ROW_TS take part in it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ECR.DataModel
{
    /// <summary>
    /// Rows of dbo.SY01200; as before, column names come from the property names because no
    /// ColumnAttribute sets Name.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY01200")]
	public class SY01200 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, empty-named arguments: a listener to PropertyChanging cannot tell which column
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Master_Type;
		
		private string _Master_ID;
		
		private string _ADRSCODE;
		
		private string _INET1;
		
		private string _INET2;
		
		private string _INET3;
		
		private string _INET4;
		
		private string _INET5;
		
		private string _INET6;
		
		private string _INET7;
		
		private string _INET8;
		
		private string _Messenger_Address;
		
		/// <summary>
		/// Field order has no effect on mapping; each ColumnAttribute names its own Storage field.
		/// </summary>
		private System.DateTime _DEX_ROW_TS;

		private int _DEX_ROW_ID;

		/// <summary>
		/// These four strings back Text columns, which have no fixed width, unlike the space-padded
		/// Char(201) fields above.
		/// </summary>
		private string _INETINFO;

		private string _EmailToAddress;

		private string _EmailCcAddress;

		private string _EmailBccAddress;

		/// <summary>
		/// All fields start null or zero. The three key strings must be set before an insert, since
		/// together they identify the row.
		/// </summary>
		public SY01200()
		{
		}
		
		/// <summary>
		/// First of three key members. LINQ to SQL builds the object's identity from Master_Type,
		/// Master_ID and ADRSCODE in combination, so two rows may share any one or two of them.
		/// Char(3) pads shorter values with spaces when stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Master_Type", DbType="Char(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Master_Type
		{
			get
			{
				return this._Master_Type;
			}
			set
			{
				if ((this._Master_Type != value))
				{
					this.SendPropertyChanging();
					this._Master_Type = value;
					this.SendPropertyChanged("Master_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Master_ID", DbType="Char(31) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Master_ID
		{
			get
			{
				return this._Master_ID;
			}
			set
			{
				if ((this._Master_ID != value))
				{
					this.SendPropertyChanging();
					this._Master_ID = value;
					this.SendPropertyChanged("Master_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRSCODE", DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ADRSCODE
		{
			get
			{
				return this._ADRSCODE;
			}
			set
			{
				if ((this._ADRSCODE != value))
				{
					this.SendPropertyChanging();
					this._ADRSCODE = value;
					this.SendPropertyChanged("ADRSCODE");
				}
			}
		}
		
		/// <summary>
		/// Char(201) column, stored padded with spaces to 201 characters, so values read back carry
		/// trailing blanks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET1", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET1
		{
			get
			{
				return this._INET1;
			}
			set
			{
				if ((this._INET1 != value))
				{
					this.SendPropertyChanging();
					this._INET1 = value;
					this.SendPropertyChanged("INET1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET2", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET2
		{
			get
			{
				return this._INET2;
			}
			set
			{
				if ((this._INET2 != value))
				{
					this.SendPropertyChanging();
					this._INET2 = value;
					this.SendPropertyChanged("INET2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET3", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET3
		{
			get
			{
				return this._INET3;
			}
			set
			{
				if ((this._INET3 != value))
				{
					this.SendPropertyChanging();
					this._INET3 = value;
					this.SendPropertyChanged("INET3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET4", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET4
		{
			get
			{
				return this._INET4;
			}
			set
			{
				if ((this._INET4 != value))
				{
					this.SendPropertyChanging();
					this._INET4 = value;
					this.SendPropertyChanged("INET4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET5", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET5
		{
			get
			{
				return this._INET5;
			}
			set
			{
				if ((this._INET5 != value))
				{
					this.SendPropertyChanging();
					this._INET5 = value;
					this.SendPropertyChanged("INET5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET6", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET6
		{
			get
			{
				return this._INET6;
			}
			set
			{
				if ((this._INET6 != value))
				{
					this.SendPropertyChanging();
					this._INET6 = value;
					this.SendPropertyChanged("INET6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET7", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET7
		{
			get
			{
				return this._INET7;
			}
			set
			{
				if ((this._INET7 != value))
				{
					this.SendPropertyChanging();
					this._INET7 = value;
					this.SendPropertyChanged("INET7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INET8", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string INET8
		{
			get
			{
				return this._INET8;
			}
			set
			{
				if ((this._INET8 != value))
				{
					this.SendPropertyChanging();
					this._INET8 = value;
					this.SendPropertyChanged("INET8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Messenger_Address", DbType="Char(201) NOT NULL", CanBeNull=false)]
		public string Messenger_Address
		{
			get
			{
				return this._Messenger_Address;
			}
			set
			{
				if ((this._Messenger_Address != value))
				{
					this.SendPropertyChanging();
					this._Messenger_Address = value;
					this.SendPropertyChanged("Messenger_Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEX_ROW_TS", DbType="DateTime NOT NULL")]
		public System.DateTime DEX_ROW_TS
		{
			get
			{
				return this._DEX_ROW_TS;
			}
			set
			{
				if ((this._DEX_ROW_TS != value))
				{
					this.SendPropertyChanging();
					this._DEX_ROW_TS = value;
					this.SendPropertyChanged("DEX_ROW_TS");
				}
			}
		}
		
		/// <summary>
		/// As in RM00301, SQL Server produces the IDENTITY value, and it is read back after inserts
		/// and updates.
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
		/// UpdateCheck.Never leaves this Text column out of the WHERE clause LINQ to SQL builds for
		/// optimistic concurrency. SQL Server cannot compare text values with =, and a change to
		/// this column alone by another user does not make SubmitChanges fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INETINFO", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string INETINFO
		{
			get
			{
				return this._INETINFO;
			}
			set
			{
				if ((this._INETINFO != value))
				{
					this.SendPropertyChanging();
					this._INETINFO = value;
					this.SendPropertyChanged("INETINFO");
				}
			}
		}
		
		/// <summary>
		/// Same Text mapping. The setter still compares whole strings in memory, even though the
		/// database never compares this column.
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
					this.SendPropertyChanging();
					this._EmailToAddress = value;
					this.SendPropertyChanged("EmailToAddress");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._EmailCcAddress = value;
					this.SendPropertyChanged("EmailCcAddress");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._EmailBccAddress = value;
					this.SendPropertyChanged("EmailBccAddress");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name arguments, as in every setter above.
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
				// Fresh arguments per call carry the name, e.g. "INET1".
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
