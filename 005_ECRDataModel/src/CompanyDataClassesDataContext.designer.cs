#pragma warning disable 1591

namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DYN18_3")]
	public class CompanyDataClassesDataContext : System.Data.Linq.DataContext
	{

		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public CompanyDataClassesDataContext() : 
				base(global::ECR.DataModel.Properties.Settings.Default.DYN18_3ConnectionString, mappingSource)
		{
		}

		public CompanyDataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}

		public CompanyDataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}

		public CompanyDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public CompanyDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<SY04900> SY04900s
		{
			get
			{
				return this.GetTable<SY04900>();
			}
		}

		public System.Data.Linq.Table<SY04901> SY04901s
		{
			get
			{
				return this.GetTable<SY04901>();
			}
		}

		public System.Data.Linq.Table<RM00301> RM00301s
		{
			get
			{
				return this.GetTable<RM00301>();
			}
		}

		public System.Data.Linq.Table<SY01200> SY01200s
		{
			get
			{
				return this.GetTable<SY01200>();
			}
		}

		public System.Data.Linq.Table<TWO_SOP_CrystalBatch> TWO_SOP_CrystalBatches
		{
			get
			{
				return this.GetTable<TWO_SOP_CrystalBatch>();
			}
		}

		public System.Data.Linq.Table<SOP00100> SOP00100s
		{
			get
			{
				return this.GetTable<SOP00100>();
			}
		}

		public System.Data.Linq.Table<SOP30200> SOP30200s
		{
			get
			{
				return this.GetTable<SOP30200>();
			}
		}

		public System.Data.Linq.Table<SOP10100> SOP10100s
		{
			get
			{
				return this.GetTable<SOP10100>();
			}
		}

		public System.Data.Linq.Table<TWO04904> TWO04904s
		{
			get
			{
				return this.GetTable<TWO04904>();
			}
		}

		public System.Data.Linq.Table<TWO04900> TWO04900s
		{
			get
			{
				return this.GetTable<TWO04900>();
			}
		}

		public System.Data.Linq.Table<TWO_Window_Settings_MSTR> TWO_Window_Settings_MSTRs
		{
			get
			{
				return this.GetTable<TWO_Window_Settings_MSTR>();
			}
		}

		public System.Data.Linq.Table<TWO04905> TWO04905s
		{
			get
			{
				return this.GetTable<TWO04905>();
			}
		}
	}
}
#pragma warning restore 1591
