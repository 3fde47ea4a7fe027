using System.Data.Linq.Mapping;

namespace QuasaVia.DAL
{
	/// <summary>
	/// Maps dbo.SY01200, the internet address of a master record (here the company's, by address
	/// code), with the columns this program reads.
	/// </summary>
	[Table(Name="dbo.SY01200")]
	public class SY01200
	{
		[Column(DbType="Char(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Master_Type { get; set; }

		[Column(DbType="Char(31) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Master_ID { get; set; }

		[Column(DbType="Char(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ADRSCODE { get; set; }

		[Column(DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailToAddress { get; set; }

		[Column(AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int DEX_ROW_ID { get; set; }
	}
}
