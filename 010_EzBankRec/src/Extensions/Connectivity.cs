namespace EvtaNex.Data
{
    using System.Data.SqlClient;

    using EvtaNex.Sql;

    /// <summary>
    /// Builds the SQL connection of a connection class (the same as SqlHelper.CreateSqlConnection).
    /// </summary>
    public static class Connectivity
    {
        public static SqlConnection BuildSqlConnection(IConnection connClass, bool multiResultSets = true, bool useSecuredConnectionString = false)
        {
            return connClass.CreateSqlConnection(multiResultSets, useSecuredConnectionString);
        }
    }
}
