using System.Data.Linq.Mapping;

namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// Maps dbo.MC40200, the currency setup table of the system database; only read access to it is
	/// granted, so just its key columns are mapped.
	/// </summary>
	[Table(Name = "dbo.MC40200")]
	public class MC40200
	{
		[Column(Storage = "_CURNCYID", DbType = "Char(15) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
		public string CURNCYID { get => _CURNCYID; set => _CURNCYID = value; }
		private string _CURNCYID;

		[Column(Storage = "_CURRNIDX", DbType = "SmallInt NOT NULL")]
		public short CURRNIDX { get => _CURRNIDX; set => _CURRNIDX = value; }
		private short _CURRNIDX;

		[Column(Storage = "_DEX_ROW_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
		public int DEX_ROW_ID { get => _DEX_ROW_ID; set => _DEX_ROW_ID = value; }
		private int _DEX_ROW_ID;
	}
}
