/*
 * Maps one row of the dbo.SY01500 table to an object that LINQ to SQL can query, insert and
 * update, with one public property per column. LINQ to SQL reads and writes the private fields
 * directly through each column's Storage setting, so loading a row raises no events. Application
 * code goes through the public setters instead. Each setter raises PropertyChanging before storing
 * a new value and PropertyChanged after it, which lets a subscribed change tracker capture the old
 * state and lets bound views refresh. Assigning a value equal to the current one raises neither
 * event and leaves the object unmodified.
 */
namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The Table mapping ties the class to dbo.SY01500 with no inheritance mapping, so every row of
	/// that table materializes as an SY01500a, for example through a DataContext's
	/// GetTable&lt;SY01500a&gt;().
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SY01500")]
	public class SY01500a : INotifyPropertyChanging, INotifyPropertyChanged
    {	
		/// <summary>
		/// A single static instance, shared by every SY01500a, is passed with each PropertyChanging
		/// event. The event therefore never names the property about to change: listeners learn
		/// only that some column of this object is changing, and no arguments object is allocated
		/// per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// On a new instance the string fields start as null, the DateTime fields as
		/// DateTime.MinValue and the numeric fields as zero. Every string column here is NOT NULL
		/// with CanBeNull=false, so each string field must be given a value before the object is
		/// inserted.
		/// </summary>
		private string _LSTUSRED;
		
		/// <summary>
		/// DateTime.MinValue is year 1, earlier than the 1753 lower bound of SQL Server's datetime
		/// type, so CREATDDT and MODIFDT need real dates before an insert.
		/// </summary>
		private System.DateTime _CREATDDT;
		
		private System.DateTime _MODIFDT;
		
		/// <summary>
		/// Backs the primary key; a new instance starts at 0 until a caller sets it.
		/// </summary>
		private short _CMPANYID;
		
		private string _CMPNYNAM;
		
		private string _TAXEXMT1;
		
		private string _TAXEXMT2;
		
		private string _TAXREGTN;
		
		private string _COPTXSCH;
		
		private string _COSTXSCH;
		
		private string _LOCATNNM;
		
		private string _ADRCNTCT;
		
		private string _ADDRESS1;
		
		private string _ADDRESS2;
		
		private string _ADDRESS3;
		
		private string _CITY;
		
		private string _COUNTY;
		
		private string _STATE;
		
		private string _ZIPCODE;
		
		private string _PHONE1;
		
		private string _PHONE2;
		
		private string _PHONE3;
		
		private string _FAXNUMBR;
		
		private byte _USESCRTY;
		
		private string _UDCOSTR1;
		
		private string _UDCOSTR2;
		
		private string _CMPCNTRY;
		
		private decimal _NOTEINDX;
		
		private string _PPSFRNUM;
		
		private short _PPSTAXRT;
		
		private string _PPSVNDID;
		
		private byte _VATMODE;
		
		private string _LOCATNID;
		
		private string _INTERID;
		
		/// <summary>
		/// A char field, so a new instance holds '\0' until set.
		/// </summary>
		private char _ACSEGSEP;
		
		/// <summary>
		/// Binary is a reference type, so this field and _Company_Options start as null on a new
		/// instance even though both columns are NOT NULL.
		/// </summary>
		private System.Data.Linq.Binary _SECOPTS;
		
		private byte _DisplayRegisteredPalette;
		
		private System.Data.Linq.Binary _Company_Options;
		
		private string _Vets100CompanyNumber;
		
		private string _TYPEOFBUSINESS;
		
		private string _DUNS_Number;
		
		private string _SICNUMBER;
		
		private string _GOVCRPID;
		
		private string _BRNCHNMBR;
		
		private string _DFLTTXDTLID;
		
		private string _PurchasesTaxDetailID;
		
		private string _CCode;
		
		private short _IVTRFDOCFMT;
		
		private string _Offline_User;
		
		private byte _WORKFLOWENABLED;
		
		private short _CrmCredentialsMethod;
		
		private string _CrmOrganizationName;
		
		private string _CrmServiceUrl;
		
		private byte _EnableGLReporting;
		
		private byte _EnableAAReporting;
		
		private byte _UseDateEffectiveTax;
		
		private short _DateToUse;
    	
		/// <summary>
		/// Set by the database on insert and copied back by LINQ to SQL.
		/// </summary>
		private int _DEX_ROW_ID;
		
		/// <summary>
		/// The constructor sets nothing, so every field keeps its default as described above;
		/// callers building a row for insert must fill every NOT NULL column themselves.
		/// </summary>
		public SY01500a()
		{
		}
		
		/// <summary>
		/// Char(15) is fixed width. SQL Server pads shorter values with trailing spaces, so "SA" is
		/// read back as "SA" plus 13 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LSTUSRED", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LSTUSRED
		{
			get
			{
				return this._LSTUSRED;
			}
			set
			{
				// The setter compares with ordinal string equality. Writing back the trimmed "SA"
				// over the padded value therefore counts as a change and raises both events, while
				// writing back the exact value that was read raises none.
				if ((this._LSTUSRED != value))
				{
					// PropertyChanging is raised while the field still holds the old value, so a
					// listener can record the original state before it is overwritten; moving this
					// call after the assignment would hand listeners the new value instead.
					this.SendPropertyChanging();
					this._LSTUSRED = value;
					// The name passed here must match the public property name, because data
					// binding looks the property up by this string.
					this.SendPropertyChanged("LSTUSRED");
				}
			}
		}
		
		/// <summary>
		/// DateTime values are compared with !=, which compares ticks only. Two values that differ
		/// only in Kind count as equal and raise no event.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CREATDDT", DbType="DateTime NOT NULL")]
		public System.DateTime CREATDDT
		{
			get
			{
				return this._CREATDDT;
			}
			set
			{
				if ((this._CREATDDT != value))
				{
					this.SendPropertyChanging();
					this._CREATDDT = value;
					this.SendPropertyChanged("CREATDDT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MODIFDT", DbType="DateTime NOT NULL")]
		public System.DateTime MODIFDT
		{
			get
			{
				return this._MODIFDT;
			}
			set
			{
				if ((this._MODIFDT != value))
				{
					this.SendPropertyChanging();
					this._MODIFDT = value;
					this.SendPropertyChanged("MODIFDT");
				}
			}
		}
		
		/// <summary>
		/// CMPANYID is the only column marked IsPrimaryKey. LINQ to SQL uses it to find the row in
		/// the WHERE clause of updates and deletes, and to hand back the same object for the same
		/// key within one DataContext. Changing it on an object that context already tracks is
		/// rejected when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMPANYID", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short CMPANYID
		{
			get
			{
				return this._CMPANYID;
			}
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
		
		/// <summary>
		/// Char(65): a 10-character name comes back with 55 trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMPNYNAM", DbType="Char(65) NOT NULL", CanBeNull=false)]
		public string CMPNYNAM
		{
			get
			{
				return this._CMPNYNAM;
			}
			set
			{
				if ((this._CMPNYNAM != value))
				{
					this.SendPropertyChanging();
					this._CMPNYNAM = value;
					this.SendPropertyChanged("CMPNYNAM");
				}
			}
		}
		
		/// <summary>
		/// TAXEXMT1, TAXEXMT2 and TAXREGTN share the Char(25) width and the same padding and
		/// comparison behaviour as the other Char columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXEXMT1", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TAXEXMT1
		{
			get
			{
				return this._TAXEXMT1;
			}
			set
			{
				if ((this._TAXEXMT1 != value))
				{
					this.SendPropertyChanging();
					this._TAXEXMT1 = value;
					this.SendPropertyChanged("TAXEXMT1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXEXMT2", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TAXEXMT2
		{
			get
			{
				return this._TAXEXMT2;
			}
			set
			{
				if ((this._TAXEXMT2 != value))
				{
					this.SendPropertyChanging();
					this._TAXEXMT2 = value;
					this.SendPropertyChanged("TAXEXMT2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAXREGTN", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TAXREGTN
		{
			get
			{
				return this._TAXREGTN;
			}
			set
			{
				if ((this._TAXREGTN != value))
				{
					this.SendPropertyChanging();
					this._TAXREGTN = value;
					this.SendPropertyChanged("TAXREGTN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COPTXSCH", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string COPTXSCH
		{
			get
			{
				return this._COPTXSCH;
			}
			set
			{
				if ((this._COPTXSCH != value))
				{
					this.SendPropertyChanging();
					this._COPTXSCH = value;
					this.SendPropertyChanged("COPTXSCH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COSTXSCH", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string COSTXSCH
		{
			get
			{
				return this._COSTXSCH;
			}
			set
			{
				if ((this._COSTXSCH != value))
				{
					this.SendPropertyChanging();
					this._COSTXSCH = value;
					this.SendPropertyChanged("COSTXSCH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOCATNNM", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string LOCATNNM
		{
			get
			{
				return this._LOCATNNM;
			}
			set
			{
				if ((this._LOCATNNM != value))
				{
					this.SendPropertyChanging();
					this._LOCATNNM = value;
					this.SendPropertyChanged("LOCATNNM");
				}
			}
		}
		
		/// <summary>
		/// This and the ADDRESS1–3 columns are Char(61).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRCNTCT", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADRCNTCT
		{
			get
			{
				return this._ADRCNTCT;
			}
			set
			{
				if ((this._ADRCNTCT != value))
				{
					this.SendPropertyChanging();
					this._ADRCNTCT = value;
					this.SendPropertyChanged("ADRCNTCT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS1", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADDRESS1
		{
			get
			{
				return this._ADDRESS1;
			}
			set
			{
				if ((this._ADDRESS1 != value))
				{
					this.SendPropertyChanging();
					this._ADDRESS1 = value;
					this.SendPropertyChanged("ADDRESS1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS2", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADDRESS2
		{
			get
			{
				return this._ADDRESS2;
			}
			set
			{
				if ((this._ADDRESS2 != value))
				{
					this.SendPropertyChanging();
					this._ADDRESS2 = value;
					this.SendPropertyChanged("ADDRESS2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS3", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADDRESS3
		{
			get
			{
				return this._ADDRESS3;
			}
			set
			{
				if ((this._ADDRESS3 != value))
				{
					this.SendPropertyChanging();
					this._ADDRESS3 = value;
					this.SendPropertyChanged("ADDRESS3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CITY", DbType="Char(35) NOT NULL", CanBeNull=false)]
		public string CITY
		{
			get
			{
				return this._CITY;
			}
			set
			{
				if ((this._CITY != value))
				{
					this.SendPropertyChanging();
					this._CITY = value;
					this.SendPropertyChanged("CITY");
				}
			}
		}
		
		/// <summary>
		/// COUNTY is Char(61), wider than CITY's Char(35) and STATE's Char(29).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COUNTY", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string COUNTY
		{
			get
			{
				return this._COUNTY;
			}
			set
			{
				if ((this._COUNTY != value))
				{
					this.SendPropertyChanging();
					this._COUNTY = value;
					this.SendPropertyChanged("COUNTY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE", DbType="Char(29) NOT NULL", CanBeNull=false)]
		public string STATE
		{
			get
			{
				return this._STATE;
			}
			set
			{
				if ((this._STATE != value))
				{
					this.SendPropertyChanging();
					this._STATE = value;
					this.SendPropertyChanged("STATE");
				}
			}
		}
		
		/// <summary>
		/// Char(11): a 5-character value is padded with 6 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZIPCODE", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string ZIPCODE
		{
			get
			{
				return this._ZIPCODE;
			}
			set
			{
				if ((this._ZIPCODE != value))
				{
					this.SendPropertyChanging();
					this._ZIPCODE = value;
					this.SendPropertyChanged("ZIPCODE");
				}
			}
		}
		
		/// <summary>
		/// PHONE1–3 and FAXNUMBR are all Char(21) and follow the same pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHONE1", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE1
		{
			get
			{
				return this._PHONE1;
			}
			set
			{
				if ((this._PHONE1 != value))
				{
					this.SendPropertyChanging();
					this._PHONE1 = value;
					this.SendPropertyChanged("PHONE1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHONE2", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE2
		{
			get
			{
				return this._PHONE2;
			}
			set
			{
				if ((this._PHONE2 != value))
				{
					this.SendPropertyChanging();
					this._PHONE2 = value;
					this.SendPropertyChanged("PHONE2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHONE3", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE3
		{
			get
			{
				return this._PHONE3;
			}
			set
			{
				if ((this._PHONE3 != value))
				{
					this.SendPropertyChanging();
					this._PHONE3 = value;
					this.SendPropertyChanged("PHONE3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FAXNUMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string FAXNUMBR
		{
			get
			{
				return this._FAXNUMBR;
			}
			set
			{
				if ((this._FAXNUMBR != value))
				{
					this.SendPropertyChanging();
					this._FAXNUMBR = value;
					this.SendPropertyChanged("FAXNUMBR");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, 0 to 255. Nothing in this class restricts USESCRTY or the other
		/// TinyInt columns to 0 or 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USESCRTY", DbType="TinyInt NOT NULL")]
		public byte USESCRTY
		{
			get
			{
				return this._USESCRTY;
			}
			set
			{
				if ((this._USESCRTY != value))
				{
					this.SendPropertyChanging();
					this._USESCRTY = value;
					this.SendPropertyChanged("USESCRTY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UDCOSTR1", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string UDCOSTR1
		{
			get
			{
				return this._UDCOSTR1;
			}
			set
			{
				if ((this._UDCOSTR1 != value))
				{
					this.SendPropertyChanging();
					this._UDCOSTR1 = value;
					this.SendPropertyChanged("UDCOSTR1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UDCOSTR2", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string UDCOSTR2
		{
			get
			{
				return this._UDCOSTR2;
			}
			set
			{
				if ((this._UDCOSTR2 != value))
				{
					this.SendPropertyChanging();
					this._UDCOSTR2 = value;
					this.SendPropertyChanged("UDCOSTR2");
				}
			}
		}
		
		/// <summary>
		/// CMPCNTRY is Char(61).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CMPCNTRY", DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string CMPCNTRY
		{
			get
			{
				return this._CMPCNTRY;
			}
			set
			{
				if ((this._CMPCNTRY != value))
				{
					this.SendPropertyChanging();
					this._CMPCNTRY = value;
					this.SendPropertyChanged("CMPCNTRY");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) holds 5 digits after the point and up to 14 before it, so a value of 12.5
		/// is stored and read back as 12.50000. The C# decimal comparison ignores trailing zeros,
		/// so 12.5 and 12.50000 count as equal.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PPSFRNUM", DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string PPSFRNUM
		{
			get
			{
				return this._PPSFRNUM;
			}
			set
			{
				if ((this._PPSFRNUM != value))
				{
					this.SendPropertyChanging();
					this._PPSFRNUM = value;
					this.SendPropertyChanged("PPSFRNUM");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, -32768 to 32767; the column type and the C# type have the same
		/// range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PPSTAXRT", DbType="SmallInt NOT NULL")]
		public short PPSTAXRT
		{
			get
			{
				return this._PPSTAXRT;
			}
			set
			{
				if ((this._PPSTAXRT != value))
				{
					this.SendPropertyChanging();
					this._PPSTAXRT = value;
					this.SendPropertyChanged("PPSTAXRT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PPSVNDID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PPSVNDID
		{
			get
			{
				return this._PPSVNDID;
			}
			set
			{
				if ((this._PPSVNDID != value))
				{
					this.SendPropertyChanging();
					this._PPSVNDID = value;
					this.SendPropertyChanged("PPSVNDID");
				}
			}
		}
		
		/// <summary>
		/// VATMODE is a TinyInt, held as a byte like the other flag-style columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VATMODE", DbType="TinyInt NOT NULL")]
		public byte VATMODE
		{
			get
			{
				return this._VATMODE;
			}
			set
			{
				if ((this._VATMODE != value))
				{
					this.SendPropertyChanging();
					this._VATMODE = value;
					this.SendPropertyChanged("VATMODE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOCATNID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LOCATNID
		{
			get
			{
				return this._LOCATNID;
			}
			set
			{
				if ((this._LOCATNID != value))
				{
					this.SendPropertyChanging();
					this._LOCATNID = value;
					this.SendPropertyChanged("LOCATNID");
				}
			}
		}
		
		/// <summary>
		/// Char(5) is the narrowest string column after Char(1), so a value longer than 5
		/// characters cannot be stored in it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INTERID", DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string INTERID
		{
			get
			{
				return this._INTERID;
			}
			set
			{
				if ((this._INTERID != value))
				{
					this.SendPropertyChanging();
					this._INTERID = value;
					this.SendPropertyChanged("INTERID");
				}
			}
		}
		
		/// <summary>
		/// Char(1) is mapped to a single char rather than a string, so no padding applies. Its
		/// default '\0' is what a new instance holds until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACSEGSEP", DbType="Char(1) NOT NULL")]
		public char ACSEGSEP
		{
			get
			{
				return this._ACSEGSEP;
			}
			set
			{
				if ((this._ACSEGSEP != value))
				{
					this.SendPropertyChanging();
					this._ACSEGSEP = value;
					this.SendPropertyChanged("ACSEGSEP");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic-concurrency comparison in the
		/// WHERE clause of UPDATE and DELETE statements. A concurrent change to it by another
		/// writer therefore causes no conflict. The other columns use the default check and are
		/// compared against their originally read values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SECOPTS", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary SECOPTS
		{
			get
			{
				return this._SECOPTS;
			}
			set
			{
				// The Binary comparison decides whether events fire; a new instance starts with
				// null here, so the first assignment of any non-null value raises both events.
				if ((this._SECOPTS != value))
				{
					this.SendPropertyChanging();
					this._SECOPTS = value;
					this.SendPropertyChanged("SECOPTS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayRegisteredPalette", DbType="TinyInt NOT NULL")]
		public byte DisplayRegisteredPalette
		{
			get
			{
				return this._DisplayRegisteredPalette;
			}
			set
			{
				if ((this._DisplayRegisteredPalette != value))
				{
					this.SendPropertyChanging();
					this._DisplayRegisteredPalette = value;
					this.SendPropertyChanged("DisplayRegisteredPalette");
				}
			}
		}
		
		/// <summary>
		/// Same concurrency treatment as SECOPTS: excluded from the WHERE-clause comparison on
		/// update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Company_Options", DbType="Binary(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Company_Options
		{
			get
			{
				return this._Company_Options;
			}
			set
			{
				if ((this._Company_Options != value))
				{
					this.SendPropertyChanging();
					this._Company_Options = value;
					this.SendPropertyChanged("Company_Options");
				}
			}
		}
		
		/// <summary>
		/// Char(21), padded like the other fixed-width string columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vets100CompanyNumber", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string Vets100CompanyNumber
		{
			get
			{
				return this._Vets100CompanyNumber;
			}
			set
			{
				if ((this._Vets100CompanyNumber != value))
				{
					this.SendPropertyChanging();
					this._Vets100CompanyNumber = value;
					this.SendPropertyChanged("Vets100CompanyNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYPEOFBUSINESS", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string TYPEOFBUSINESS
		{
			get
			{
				return this._TYPEOFBUSINESS;
			}
			set
			{
				if ((this._TYPEOFBUSINESS != value))
				{
					this.SendPropertyChanging();
					this._TYPEOFBUSINESS = value;
					this.SendPropertyChanged("TYPEOFBUSINESS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DUNS_Number", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string DUNS_Number
		{
			get
			{
				return this._DUNS_Number;
			}
			set
			{
				if ((this._DUNS_Number != value))
				{
					this.SendPropertyChanging();
					this._DUNS_Number = value;
					this.SendPropertyChanged("DUNS_Number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SICNUMBER", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string SICNUMBER
		{
			get
			{
				return this._SICNUMBER;
			}
			set
			{
				if ((this._SICNUMBER != value))
				{
					this.SendPropertyChanging();
					this._SICNUMBER = value;
					this.SendPropertyChanged("SICNUMBER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GOVCRPID", DbType="Char(31) NOT NULL", CanBeNull=false)]
		public string GOVCRPID
		{
			get
			{
				return this._GOVCRPID;
			}
			set
			{
				if ((this._GOVCRPID != value))
				{
					this.SendPropertyChanging();
					this._GOVCRPID = value;
					this.SendPropertyChanged("GOVCRPID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BRNCHNMBR", DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string BRNCHNMBR
		{
			get
			{
				return this._BRNCHNMBR;
			}
			set
			{
				if ((this._BRNCHNMBR != value))
				{
					this.SendPropertyChanging();
					this._BRNCHNMBR = value;
					this.SendPropertyChanged("BRNCHNMBR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DFLTTXDTLID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string DFLTTXDTLID
		{
			get
			{
				return this._DFLTTXDTLID;
			}
			set
			{
				if ((this._DFLTTXDTLID != value))
				{
					this.SendPropertyChanging();
					this._DFLTTXDTLID = value;
					this.SendPropertyChanged("DFLTTXDTLID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchasesTaxDetailID", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string PurchasesTaxDetailID
		{
			get
			{
				return this._PurchasesTaxDetailID;
			}
			set
			{
				if ((this._PurchasesTaxDetailID != value))
				{
					this.SendPropertyChanging();
					this._PurchasesTaxDetailID = value;
					this.SendPropertyChanged("PurchasesTaxDetailID");
				}
			}
		}
		
		/// <summary>
		/// Char(7): "US" is read back as "US" plus 5 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCode", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string CCode
		{
			get
			{
				return this._CCode;
			}
			set
			{
				if ((this._CCode != value))
				{
					this.SendPropertyChanging();
					this._CCode = value;
					this.SendPropertyChanged("CCode");
				}
			}
		}
		
		/// <summary>
		/// IVTRFDOCFMT is a SmallInt held as a short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IVTRFDOCFMT", DbType="SmallInt NOT NULL")]
		public short IVTRFDOCFMT
		{
			get
			{
				return this._IVTRFDOCFMT;
			}
			set
			{
				if ((this._IVTRFDOCFMT != value))
				{
					this.SendPropertyChanging();
					this._IVTRFDOCFMT = value;
					this.SendPropertyChanged("IVTRFDOCFMT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Offline_User", DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string Offline_User
		{
			get
			{
				return this._Offline_User;
			}
			set
			{
				if ((this._Offline_User != value))
				{
					this.SendPropertyChanging();
					this._Offline_User = value;
					this.SendPropertyChanged("Offline_User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WORKFLOWENABLED", DbType="TinyInt NOT NULL")]
		public byte WORKFLOWENABLED
		{
			get
			{
				return this._WORKFLOWENABLED;
			}
			set
			{
				if ((this._WORKFLOWENABLED != value))
				{
					this.SendPropertyChanging();
					this._WORKFLOWENABLED = value;
					this.SendPropertyChanged("WORKFLOWENABLED");
				}
			}
		}
		
		/// <summary>
		/// CrmCredentialsMethod is a SmallInt held as a short; this class places no limit on which
		/// values it may take.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CrmCredentialsMethod", DbType="SmallInt NOT NULL")]
		public short CrmCredentialsMethod
		{
			get
			{
				return this._CrmCredentialsMethod;
			}
			set
			{
				if ((this._CrmCredentialsMethod != value))
				{
					this.SendPropertyChanging();
					this._CrmCredentialsMethod = value;
					this.SendPropertyChanged("CrmCredentialsMethod");
				}
			}
		}
		
		/// <summary>
		/// Char(255), the widest column here. Even a short value such as "Org" comes back 255
		/// characters long, which matters to any code that compares or displays it without
		/// trimming.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CrmOrganizationName", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string CrmOrganizationName
		{
			get
			{
				return this._CrmOrganizationName;
			}
			set
			{
				if ((this._CrmOrganizationName != value))
				{
					this.SendPropertyChanging();
					this._CrmOrganizationName = value;
					this.SendPropertyChanged("CrmOrganizationName");
				}
			}
		}
		
		/// <summary>
		/// Also Char(255), with the same padding as CrmOrganizationName.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CrmServiceUrl", DbType="Char(255) NOT NULL", CanBeNull=false)]
		public string CrmServiceUrl
		{
			get
			{
				return this._CrmServiceUrl;
			}
			set
			{
				if ((this._CrmServiceUrl != value))
				{
					this.SendPropertyChanging();
					this._CrmServiceUrl = value;
					this.SendPropertyChanged("CrmServiceUrl");
				}
			}
		}
		
		/// <summary>
		/// EnableGLReporting, EnableAAReporting and UseDateEffectiveTax are TinyInt columns held as
		/// bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnableGLReporting", DbType="TinyInt NOT NULL")]
		public byte EnableGLReporting
		{
			get
			{
				return this._EnableGLReporting;
			}
			set
			{
				if ((this._EnableGLReporting != value))
				{
					this.SendPropertyChanging();
					this._EnableGLReporting = value;
					this.SendPropertyChanged("EnableGLReporting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnableAAReporting", DbType="TinyInt NOT NULL")]
		public byte EnableAAReporting
		{
			get
			{
				return this._EnableAAReporting;
			}
			set
			{
				if ((this._EnableAAReporting != value))
				{
					this.SendPropertyChanging();
					this._EnableAAReporting = value;
					this.SendPropertyChanged("EnableAAReporting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseDateEffectiveTax", DbType="TinyInt NOT NULL")]
		public byte UseDateEffectiveTax
		{
			get
			{
				return this._UseDateEffectiveTax;
			}
			set
			{
				if ((this._UseDateEffectiveTax != value))
				{
					this.SendPropertyChanging();
					this._UseDateEffectiveTax = value;
					this.SendPropertyChanged("UseDateEffectiveTax");
				}
			}
		}
		
		/// <summary>
		/// DateToUse is a SmallInt held as a short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateToUse", DbType="SmallInt NOT NULL")]
		public short DateToUse
		{
			get
			{
				return this._DateToUse;
			}
			set
			{
				if ((this._DateToUse != value))
				{
					this.SendPropertyChanging();
					this._DateToUse = value;
					this.SendPropertyChanged("DateToUse");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated makes LINQ to SQL leave this column out of INSERT statements and let the
		/// IDENTITY supply it. AutoSync.Always makes it read the value back after each insert and
		/// update. That value goes straight into _DEX_ROW_ID through Storage, so the refresh raises
		/// no change events.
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
		/// LINQ to SQL subscribes to this event on objects it tracks that implement
		/// INotifyPropertyChanging. On the first notification it copies the object's original
		/// values, rather than keeping a copy of every loaded object up front.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the new value is stored, carrying the public property name, so bound views
		/// read the updated value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when nothing is subscribed. Being protected virtual, it lets a derived
		/// class hook every column change in one place; an override that skips the base call would
		/// cut off the change tracker, which then would not see later edits.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates a new arguments object on every call, unlike SendPropertyChanging. The name is
		/// the literal each setter passes, so renaming a property without changing its string
		/// leaves listeners receiving the old name.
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
