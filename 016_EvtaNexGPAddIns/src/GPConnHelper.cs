/*
 * Opens a SqlConnection through the GPConnection library using the server, database, system
 * database and credentials carried by an IConnection. BuildSqlConnection runs Startup, Init, then
 * Connect on a GPConn, throwing at the first step that fails. BuildGPAddInSqlConnection wraps it
 * with start and exception logging.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using static Microsoft.Dexterity.GPConnection;
using EvtaNex.Attributes;

namespace EvtaNex.GPAddIns
{
    public static class GPConnHelper
    {
        public static SqlConnection BuildSqlConnection(this IConnection connClass)
        {
            using (var conn = new GPConn())
            {
                conn.Catelog = connClass.Database;
                conn.DSN = connClass.Server;
                conn.SysCatelog = connClass.SysDatabase;
                conn.User = connClass.User;
                conn.Password = connClass.Password;
                SqlConnection _localSQLConnection = new SqlConnection();
                string dbName = conn.Catelog;
                // Startup and Init must each return 0 before Connect is tried; any other code
                // aborts the build.
                if (conn.Startup() != 0)
                {
                    throw new Exception(Messages.GPConnStartupFailure);
                }

                if (conn.Init() != 0)
                {
                    throw new Exception(Messages.GPConnInitFailure);
                }

                // Only SuccessfulLogin counts as success, and any other result throws with
                // GPConnReturnCodes in the message. The out parameter replaces the empty
                // SqlConnection created above.
                if (conn.Connect(dbName, out _localSQLConnection, true) == ReturnCodeFlags.SuccessfulLogin)
                {
                    try
                    {
                        return _localSQLConnection;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        // ShutDown runs after the return value is captured but before the caller
                        // gets it, and the using block then disposes the GPConn.
                        conn.ShutDown();
                    }
                }
                else
                {
                    throw new Exception(string.Format(Messages.GPConnConnectionFailure, conn.GPConnReturnCodes.ToString()));
                }
            }
        }

        [ExtendedDebug(true, false)]
        public static SqlConnection BuildGPAddInSqlConnection(this IConnection connClass)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                $"{MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return BuildSqlConnection(connClass);
            }
            catch (System.Exception e)
            {
                Logger.WriteLineException(e, MethodBase.GetCurrentMethod().Name);
                // throw; keeps the original stack trace once the failure has been logged under
                // this method's name.
                throw;
            }
        }
    }
}
