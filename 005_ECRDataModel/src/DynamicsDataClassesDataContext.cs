/*
 * Opens a LINQ to SQL session over the DYN15 database and exposes dbo.SY04907 as a queryable,
 * change-tracked table. Every constructor hands its connection to DataContext and then runs the
 * OnCreated hook, and the entity classes are mapped by their attributes.
 */
namespace ECR.DataModel
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DYN15")]
	public partial class DynamicsDataClassesDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static so that every context reuses one mapping model built from the attributes instead
		/// of rebuilding it for each instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
        /// <summary>
        /// Reads the connection string from the DYN15ConnectionString application setting.
        /// </summary>
        public DynamicsDataClassesDataContext() : 
                base(global::ECR.DataModel.Properties.Settings.Default.DYN15ConnectionString, mappingSource)
        {
            OnCreated();
        }
		
        public DynamicsDataClassesDataContext(string connection) : 
                base(connection, mappingSource)
        {
            OnCreated();
        }
		
        public DynamicsDataClassesDataContext(System.Data.IDbConnection connection) : 
                base(connection, mappingSource)
        {
            OnCreated();
        }
		
        public DynamicsDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
            OnCreated();
        }
		
        public DynamicsDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
            OnCreated();
        }

        /// <summary>
        /// Only SY04907 has a property here; the other mapped classes are reached through
        /// GetTable&lt;T&gt;().
        /// </summary>
        public System.Data.Linq.Table<SY04907> SY04907s
		{
			get
			{
				return this.GetTable<SY04907>();
			}
		}
	}
}
#pragma warning restore 1591
