using System;
namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// LINQ to SQL maps each instance to one row of dbo.SY026000, and each property below to the
	/// column named after it.
	/// </summary>
	[System.Data.Linq.Mapping.Table(Name="dbo.SY026000")]
  public class SY026000
	{
    private string _DICTID;

    private System.DateTime _DATE1;

    private int _DEX_ROW_ID;

    private string _TXTFIELD;

    private string _PASSWRD;
    public SY026000()
    {
    }
    /// <summary>
    /// Char(15) is fixed-width, so values read back from SQL Server may carry trailing spaces up to
    /// 15 characters.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Storage="_DICTID", DbType="Char(15) NOT NULL", CanBeNull=false)]
    public string DICTID
    {
      get
      {
        return this._DICTID;
      }
      set
      {
        // Setters assign only when the value differs and raise no change events, so the
        // DataContext detects edits by comparing against its original snapshot.
        if ((this._DICTID != value))
        {
          this._DICTID = value;
        }
      }
    }
    
    /// <summary>
    /// An unset DATE1 stays at DateTime.MinValue, which is earlier than the SQL datetime range
    /// allows, so inserting it fails.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Storage="_DATE1", DbType="DateTime NOT NULL")]
    public System.DateTime DATE1
    {
      get
      {
        return this._DATE1;
      }
      set
      {
        if ((this._DATE1 != value))
        {
          this._DATE1 = value;
        }
      }
    }
    
    /// <summary>
    /// The database assigns this identity, and AutoSync.Always reads it back after every insert and
    /// update, overwriting any assigned value.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Storage="_DEX_ROW_ID", AutoSync=System.Data.Linq.Mapping.AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
          this._DEX_ROW_ID = value;
        }
      }
    }
    
    /// <summary>
    /// UpdateCheck.Never leaves this Text column out of the concurrency WHERE clause, because SQL
    /// Server cannot compare text values for equality.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Storage="_TXTFIELD", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=System.Data.Linq.Mapping.UpdateCheck.Never)]
    public string TXTFIELD
    {
      get
      {
        return this._TXTFIELD;
      }
      set
      {
        if ((this._TXTFIELD != value))
        {
          this._TXTFIELD = value;
        }
      }
    }
    
    /// <summary>
    /// PASSWRD is the only mapped column that allows null, and its length is capped at 40
    /// characters.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Storage="_PASSWRD", DbType="VarChar(40)")]
    public string PASSWRD
    {
      get
      {
        return this._PASSWRD;
      }
      set
      {
        if ((this._PASSWRD != value))
        {
          this._PASSWRD = value;
        }
      }
    }
  }
}
