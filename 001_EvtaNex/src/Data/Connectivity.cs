using System.Data.SqlClient;
using System.Security;
using EvtaNex.Authentication;

namespace EvtaNex.Data
{
    /// <summary>
    /// SqlClient connection string helpers.
    /// </summary>
    public static partial class Connectivity
    {
        /// <summary>
        /// Server, database and user (integrated security when there is no user); the password is
        /// left out when omitPassword is set (ConnectionStringAddPassword adds it).
        /// </summary>
        public static string CreateConnectionString(string server, string user, SecureString password, string database, bool omitPassword)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = server ?? string.Empty };

            if (!string.IsNullOrEmpty(database)) builder.InitialCatalog = database;

            if (string.IsNullOrEmpty(user))
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = user;
                if (!omitPassword && password != null) builder.Password = password.ConvertToUnsecureString();
            }

            return builder.ConnectionString;
        }

        /// <summary>
        /// The connection string with the password set (when it names a user).
        /// </summary>
        public static SecureString ConnectionStringAddPassword(SecureString connectionString, SecureString password)
        {
            var builder = new SqlConnectionStringBuilder(connectionString.ConvertToUnsecureString());

            if (!string.IsNullOrEmpty(builder.UserID) && password != null) builder.Password = password.ConvertToUnsecureString();

            return builder.ConnectionString.ConvertToSecureString();
        }

        public static string CreateUnsecureConnectionString(SecureString connectionString)
        {
            return connectionString.ConvertToUnsecureString();
        }

        /// <summary>
        /// The data source (server) named by the connection string.
        /// </summary>
        public static string GetDSNFromConnectionString(string connectionString)
        {
            return new SqlConnectionStringBuilder(connectionString).DataSource;
        }
    }
}
