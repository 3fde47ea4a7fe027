#region Using Directives

using System;
using System.Security;
using System.Security.Principal;

using Microsoft.Dexterity;
using Microsoft.Dexterity.Applications;
using System.Data.SqlClient;

using EvtaNex.CustomControls;
using EvtaNex.Logging;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;

#endregion

namespace EvtaNex.GPAddIns
{
    /// <summary>
    /// Class provides an interface for connecting to a Dynamics GP instance 
    /// and a mechanism for querying a SQL database.
    /// 
    /// The object can be used as a Dynamics add-in, or as a standalone application.
    /// </summary>
    /// <remarks>
    /// Add Connection Object to Program.cs file in Visual Studio GP Solution.
    /// Datatype: EvtaNex.GPAddIns.GPConn
    /// Initilize onstartup method with a call to connection Structure.
    /// ForEx. Program.Conn.Init();
    /// </remarks>
    public sealed class GPConn : IDisposable, ICloneable
    {

        #region Private Members

        private string pCAtelog;
		private string pSysCatelog;
        private string pDSN;
        private string pUser;
        private System.Security.SecureString pPassword;
        private string pConnectionString;
        private Int32 pErrorCode;
        /// <summary>
        /// Created with the object and set to null by Dispose, so Init and Connect work only before
        /// Dispose.
        /// </summary>
        private Microsoft.Dexterity.GPConnection connDex = new Microsoft.Dexterity.GPConnection();
        private Microsoft.Dexterity.GPConnection.ReturnCodeFlags pRetCode;
        private bool disposed;

        #endregion

        #region Public Properties

        /// <summary>
        /// Return code of the last failed GP connection attempt.
        /// </summary>
        public Microsoft.Dexterity.GPConnection.ReturnCodeFlags GPConnReturnCodes
        {
            get { return this.pRetCode; }
            set { this.pRetCode = value; }
        }

        /// <summary>
        /// Error code of the connection.
        /// </summary>
        public Int32 ErrorCode
        {
            get { return this.pErrorCode; }
            set { this.pErrorCode = value; }
        }

        /// <summary>
        /// SQL connection string.
        /// </summary>
        public string ConnectionString
        {
            get { return this.pConnectionString; }
            set { this.pConnectionString = value; }
        }

        /// <summary>
        /// GP Windows User Password.
        /// </summary>
        public System.Security.SecureString Password
        {
            get { return this.pPassword; }
            set { this.pPassword = value; }
        }

        /// <summary>
        /// GP Windows User Name.
        /// </summary>
        public string User
        {
            get { return this.pUser; }
            set { this.pUser = value; }
        }

        /// <summary>
        /// GP Dynamics ODBC Connection.
        /// </summary>
        public string DSN
        {
            get { return this.pDSN; }
            set { this.pDSN = value; }
        }

        /// <summary>
        /// Dynamics GP Company Data Base Name.
        /// </summary>
        public string Catelog
        {
            get { return this.pCAtelog; }
            set { this.pCAtelog = value; }
        }

        /// <summary>
        /// System Dynamics GP Data Base Name.
        /// </summary>
        public string SysCatelog
        {
            get { return this.pSysCatelog; }
            set { this.pSysCatelog = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create GP environment needed for external application.
        /// Interface to GP SDK Environment.
        /// </summary>
        public int Startup()
        {
			// Startup is static on GPConnection, not tied to this instance's connDex. It applies
			// to the whole GP environment.
			try
			{
				// Call Dexterity Interface.
				return Microsoft.Dexterity.GPConnection.Startup();
			}
			catch ( Exception ex ) { throw ex; }
        }

        /// <summary>
        /// Kill GP environment needed for external application.
        /// </summary>
        public int ShutDown()
        {
            // Shut down the Dexterity shell
            return Microsoft.Dexterity.GPConnection.Shutdown();
        }

        /// <summary>
        /// Call this function to initialize the connection to GP. Returns 
        /// <see href = "Microsoft.Dexterity.GPConnection.ReturnCodeFlags.Success" /> 
        /// if the connection was successful.
        /// </summary>
        public int Init()
        {
			try
			{
				// GPKey1 is passed as given. GPKey2 goes through ReturnGPConnKey between
				// SecureString conversions before reaching Init.
				return connDex.Init(EvtaNex.Common.Descriptor.Keys.GPKey1, Security.ConvertToUnsecureString(Security.ReturnGPConnKey(Security.ConvertToSecureString(Keys.GPKey2))));
			}
			catch ( Exception ex ) { throw ex; }
        }

        /// <summary>
        /// Call this function to connect to the specified SQL database, or the startup database
        /// if not specified.  The database must be valid for this version of GP and must be in
        /// the GL setup record. The function returns 
        /// <see href = "Microsoft.Dexterity.GPConnection.ReturnCodeFlags.Success" /> 
        /// if the connection was successful.
        /// </summary>
        /// <param name="database">SQL database name</param>
        /// <param name="sqlConn">Receives the SQL connection when successful.</param>
        /// <param name="multipleActiveResultSets">Whether to enable multiple active result sets.</param>
        public Microsoft.Dexterity.GPConnection.ReturnCodeFlags Connect( string database, out SqlConnection sqlConn, bool multipleActiveResultSets = true )
        {
            #region Guards

            // A null or empty name throws here, outside the try, so this case raises an exception
            // instead of returning Failure.
            if ( string.IsNullOrEmpty(database) )
                throw new ArgumentException(Messages.MsgDatabaseRequired, nameof(database));

            #endregion

            try
            {
                SqlConnection conn = new SqlConnection();
                // The database name is appended to Messages.GpConnString. CnTrueString is added
                // only when multipleActiveResultSets is true.
                conn.ConnectionString = Messages.GpConnString + database + ( multipleActiveResultSets ? Messages.CnTrueString : string.Empty );

                connDex.Connect(conn, DSN, User, Authentication.Security.ConvertToUnsecureString(Password));

                // ReturnCode is treated as flags: success needs the Success bit set, even if other
                // bits are set too.
                if ( ( connDex.ReturnCode & (Int32)Microsoft.Dexterity.GPConnection.ReturnCodeFlags.Success ) == (Int32)Microsoft.Dexterity.GPConnection.ReturnCodeFlags.Success )
                {
                    // Closed before it is handed out, so the caller must Open the connection
                    // before use.
                    conn.Close();
                    sqlConn = conn;
                    return Microsoft.Dexterity.GPConnection.ReturnCodeFlags.Success;
                }
                else
                {
                    sqlConn = null;
                    // This throw lands in the catch below, so a failed connect returns Failure
                    // with GPConnReturnCodes set, not an exception.
                    throw new SecurityException(Messages.MsgConnectionFailed + connDex.ReturnCode.ToString());
                }

            }
            catch ( Exception ex )
            {
                Logger.WriteLineException(ex, nameof(Connect));

                // Keeps the last ReturnCode so callers can see why Failure came back.
                GPConnReturnCodes = (Microsoft.Dexterity.GPConnection.ReturnCodeFlags)Enum.Parse(typeof(Microsoft.Dexterity.GPConnection.ReturnCodeFlags), connDex.ReturnCode.ToString());
                sqlConn = null;
                return Microsoft.Dexterity.GPConnection.ReturnCodeFlags.Failure;
            }
        }

        /// <summary>
        /// Dispose of memory.
        /// </summary>
        /// <param name="disposing">True to also shut down the GP environment.</param>
        public void Dispose(bool disposing)
        {
            // A repeat call skips the cleanup, and disposed ends true either way.
            if ( !this.disposed )
            {
                // ShutDown is static, so it ends the GP environment for every GPConn, clones
                // included.
                if ( disposing )
                {
                    // Dispose managed resources...
                    this.ShutDown();
                }

                // Cleared even when disposing is false. ConnectionString and SysCatelog keep their
                // values.
                Catelog = null;
                DSN = null;
                ErrorCode = (Int32)0;
                Password = null;
                User = null;
                connDex = null;
            }

            disposed = true;
        }


        /// <summary>
        /// Dispose of memory.
        /// </summary>
        public void Dispose()
        {
            // Always passes true, so disposing through IDisposable always calls ShutDown.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clone this class.
        /// </summary>
        public object Clone()
        {
            // Shallow copy: the clone shares connDex, the Password SecureString and the disposed
            // flag. Disposing either copy shuts down GP for both.
            return this.MemberwiseClone();
        }

        #endregion

    }

}
