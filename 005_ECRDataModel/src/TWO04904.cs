/*
 * Maps rows of dbo.TWO04904 for LINQ to SQL, one per RPRTNAME. Each row carries a
 * Crystal_Report_Type, a Crystal_Source_File of up to 255 characters, a DSCRIPTN and a
 * Default_Output_Type. Setters raise PropertyChanging before storing a new value and
 * PropertyChanged after it, calling the partial hooks around both. An equal value is ignored.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TWO04904")]
	public partial class TWO04904 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-name instance reused for every PropertyChanging event of every object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _RPRTNAME;
		
		private short _Crystal_Report_Type;
		
		private string _Crystal_Source_File;
		
		private string _DSCRIPTN;
		
		private short _Default_Output_Type;

		/// <summary>
		/// Remains 0 on a new object until an insert returns the database-generated value.
		/// </summary>
		private int _DEX_ROW_ID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnRPRTNAMEChanging(string value);
    partial void OnRPRTNAMEChanged();
    partial void OnCrystal_Report_TypeChanging(short value);
    partial void OnCrystal_Report_TypeChanged();
    partial void OnCrystal_Source_FileChanging(string value);
    partial void OnCrystal_Source_FileChanged();
    partial void OnDSCRIPTNChanging(string value);
    partial void OnDSCRIPTNChanged();
    partial void OnDefault_Output_TypeChanging(short value);
    partial void OnDefault_Output_TypeChanged();
    partial void OnDEX_ROW_IDChanging(int value);
    partial void OnDEX_ROW_IDChanged();
    #endregion

        public TWO04904()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The only key column. Rows are told apart by the space-padded Char(31) text, so trailing
		/// spaces in a stored name are part of the value read back.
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
		/// SmallInt maps to short, range -32768 to 32767.
		/// </summary>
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
		/// Char(255) pads values to 255 characters, so a short value read back carries many
		/// trailing spaces.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Default_Output_Type", DbType="SmallInt NOT NULL")]
		public short Default_Output_Type
		{
			get
			{
				return this._Default_Output_Type;
			}
			set
			{
				if ((this._Default_Output_Type != value))
				{
					this.OnDefault_Output_TypeChanging(value);
					this.SendPropertyChanging();
					this._Default_Output_Type = value;
					this.SendPropertyChanged("Default_Output_Type");
					this.OnDefault_Output_TypeChanged();
				}
			}
		}
		
		/// <summary>
		/// IDENTITY value the database assigns; it is left out of inserts and re-read after inserts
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
		/// Raised before each field assignment so the original value can be captured; skipped when
		/// no handler is attached.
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
	}
}
#pragma warning restore 1591
