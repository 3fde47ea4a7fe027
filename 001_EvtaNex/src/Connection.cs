using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using EvtaNex.Authentication;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex
{
    /// <summary>
    /// SQL Server connection settings shared by every program. Init builds the SqlClient
    /// connection string from Server, Database (or SysDatabase), User, Password and TimeOut and
    /// keeps it in SecuredConnectionString.
    /// </summary>
    public class Connection : IConnection, IDisposable, ICloneable
    {
        #region Properties

        public string ApplicationName { get; set; }
        public string ConnStr { get; set; }
        public string Database { get; set; }
        public int ErrNumber { get; set; }
        public bool IsInitialized { get; set; }
        public SecureString Password { get; set; }
        public string Schema { get; set; }
        public SecureString SecuredConnectionString { get; set; }
        public string Server { get; set; }
        public string SysDatabase { get; set; }

        /// <summary>
        /// Seconds; used as the connect timeout and by callers as their command timeout.
        /// </summary>
        public short TimeOut { get; set; }
        public string User { get; set; }
        public bool UseSecureStringForCreds { get; set; }

        #endregion

        #region Constructors

        public Connection()
        {
            Schema = "dbo";
            TimeOut = 30;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the connection string. A connection without a user name uses integrated security.
        /// </summary>
        public void Init(bool multipleActiveResultSets = false, bool useSecureString = false)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = Server ?? string.Empty,
                    InitialCatalog = string.IsNullOrEmpty(Database) ? SysDatabase ?? string.Empty : Database,
                    ConnectTimeout = TimeOut
                };

                if (multipleActiveResultSets) builder.MultipleActiveResultSets = true;

                if (string.IsNullOrEmpty(User))
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = User;
                    builder.Password = Password == null ? string.Empty : Password.ConvertToUnsecureString();
                }

                if (!string.IsNullOrEmpty(ApplicationName)) builder.ApplicationName = ApplicationName;

                UseSecureStringForCreds = useSecureString;
                SecuredConnectionString = builder.ConnectionString.ConvertToSecureString();
                ConnStr = builder.ConnectionString;
                ErrNumber = 0;
                IsInitialized = true;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "Init");
                IsInitialized = false;
                throw;
            }
        }

        /// <summary>
        /// Init called on behalf of the named caller, which is logged.
        /// </summary>
        public void Init(string caller)
        {
            SeriLogLogging.WriteLine($"Connection.Init called by {caller}");
            Init();
        }

        /// <summary>
        /// Points the data context at this connection; the connection must be initialized.
        /// </summary>
        public void dbConnect(DataContext dataContext)
        {
            if (dataContext == null) throw new ArgumentNullException(nameof(dataContext));
            if (!IsInitialized) Init();

            if (dataContext.Connection.State != System.Data.ConnectionState.Closed) dataContext.Connection.Close();
            dataContext.Connection.ConnectionString = SecuredConnectionString.ConvertToUnsecureString();
            dataContext.CommandTimeout = TimeOut;
        }

        public string HelpVersion()
        {
            var info = new AssemblyInfoHelper(typeof(Connection));
            return String.Format("Dll Version {0}", info.AssemblyVersion);
        }

        /// <summary>
        /// A full copy: the secure strings are copied, so disposing the clone leaves this one intact.
        /// </summary>
        public object Clone()
        {
            var clone = (Connection)MemberwiseClone();
            clone.Password = Password?.Copy();
            clone.SecuredConnectionString = SecuredConnectionString?.Copy();
            return clone;
        }

        public void Dispose()
        {
            Password?.Dispose();
            SecuredConnectionString?.Dispose();
            Password = null;
            SecuredConnectionString = null;
            ConnStr = null;
            IsInitialized = false;
        }

        public override string ToString() => Shared.Common.PropertiesToString(this);

        #endregion

        #region IXDravonixCustomSerializable

        public void DeSerialize(XElement xml, out bool invoked)
        {
            Serialization.Common.Deserialize<IXDravonixSerializable>(this, xml, false, true);
            invoked = true;
        }

        public XElement Serialize()
        {
            return Serialization.Common.SerializeDravonixSerilizableObject(this).Root;
        }

        #endregion
    }
}
