// Plain stand-in for the accounting system client's connection library (GPConnNet): not a rebuild.
// Init is the client's licence-key check; this stand-in always refuses it, so Connect never connects.
using System.Data.SqlClient;

namespace Microsoft.Dexterity
{
    /// <summary>Connection to the accounting system through its client; the key check always refuses.</summary>
    public class GPConnection
    {
        /// <summary>Result codes; the callers test them as bits of <see cref="ReturnCode"/>.</summary>
        [System.Flags]
        public enum ReturnCodeFlags
        {
            Success = 1,
            Failure = 2,
            SuccessfulLogin = 4
        }

        /// <summary>Code of the last Init or Connect call.</summary>
        public int ReturnCode { get; private set; }

        /// <summary>Starts the connection environment (nothing to start here); 0.</summary>
        public static int Startup()
        {
            return 0;
        }

        /// <summary>Stops the connection environment (nothing to stop here); 0.</summary>
        public static int Shutdown()
        {
            return 0;
        }

        /// <summary>Licence-key check: always refused here, whatever keys are given.</summary>
        public int Init(string key1, string key2)
        {
            ReturnCode = (int)ReturnCodeFlags.Failure;
            return ReturnCode;
        }

        /// <summary>Connects only after a passed key check, which never happens here: always fails
        /// and leaves the connection unopened.</summary>
        public void Connect(SqlConnection connection, string dsn, string user, string password)
        {
            ReturnCode = (int)ReturnCodeFlags.Failure;
        }
    }
}
