using System;
using System.Data.SqlClient;

namespace EvtaNex.Interfacez
{
    /// <summary>
    /// Record functions the code windows call.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Whether a record with this control code and type exists. The table it is read from is
        /// not named anywhere in the code, so there is nothing to query: a caller reaching this
        /// gets the same "not implemented" answer the base forms give for their table functions.
        /// </summary>
        public static bool LookupRecordExists(IConnection connClass, SqlConnection conn, string controlCode, int controlType)
        {
            throw new NotImplementedException(nameof(LookupRecordExists) + ": no table is known for the record.");
        }
    }
}
