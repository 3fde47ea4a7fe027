using System.Data.Linq.Mapping;

namespace QuasaVia.DAL
{
	/// <summary>
	/// Maps dbo.SY01500, the company master of the system database, with the columns this program
	/// reads. The controllers find a row by DEX_ROW_ID, so that column is the key here.
	/// </summary>
	[Table(Name="dbo.SY01500")]
	public class SY01500
	{
		[Column(DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string INTERID { get; set; }

		[Column(DbType="Char(15) NOT NULL", CanBeNull=false)]
		public string LOCATNID { get; set; }

		[Column(DbType="Char(21) NOT NULL", CanBeNull=false)]
		public string PHONE1 { get; set; }

		[Column(DbType="Char(61) NOT NULL", CanBeNull=false)]
		public string ADRCNTCT { get; set; }

		[Column(DbType="Char(25) NOT NULL", CanBeNull=false)]
		public string TAXREGTN { get; set; }

		[Column(DbType="Int NOT NULL IDENTITY", IsDbGenerated=true, IsPrimaryKey=true)]
		public int DEX_ROW_ID { get; set; }
	}
}
