/*
 * Reads, counts, inserts, updates and deletes rows of the bank transaction import work table
 * through LINQ to SQL, mostly as extension methods on IConnection. Every method builds its own
 * CompanyDataClassesDataContext over the caller's SqlConnection, opens it if it is closed,
 * switches it to connClass.Database and sets the command timeout, so the caller's connection is
 * left pointing at that database afterward. Write and the record-based Delete first call the
 * record-based Exists and Get, each of which opens another context on the same connection, and
 * match rows by DEX_ROW_ID. The Get overloads are lazy iterators, so no query runs until their
 * result is enumerated.
 */
using EzBankRec.Common.Descriptor;
using EvtaNex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex.Logging;
using static EvtaNex.Shared.Common;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The Description names the mapped table, but the SQL-text deletes read the table name from
    /// the LINQ to SQL TableAttribute on TWO_BankTrxImports_WORK instead.
    /// </summary>
    [Description("Table=TWO_BankTrxImports_WORKs")]
    public static class BankRecTrxImportsWork
    {
        /// <summary>
        /// Deletes the stored row whose DEX_ROW_ID equals the record's. If no such row exists,
        /// nothing is queued and SubmitChanges has no work.
        /// </summary>
        public static void Delete(
            this IConnection connClass,
            SqlConnection sqlConn,
            TWO_BankTrxImports_WORK record)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened only when it is not already open, because opening an
                // open connection throws. ChangeDatabase then points this connection, which the
                // caller shares, at the company database.
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 falls back to 300 seconds. Any other value is used as is, so 45
                // gives a 45-second command timeout.
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (TWO_BankTrxImports_WORK r in connClass.Get(sqlConn, record))
                        {
                            // Attach(record, r) registers the caller's record as the current
                            // state, with r, the freshly read row, as its original. This lets
                            // DeleteOnSubmit target that existing row.
                            data.TWO_BankTrxImports_WORKs.Attach(record, r);
                            data.TWO_BankTrxImports_WORKs.DeleteOnSubmit(record);
                        }
                    }

                    data.SubmitChanges();
                }
                catch (Exception)
                {
                    // A bare throw rethrows with the original stack trace, so failures reach the
                    // caller unchanged.
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes every row for the checkbook by running SQL text directly, not through tracked
        /// entities.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    // The format receives four values: the database, the table name from the
                    // mapping attribute, the column CHEKBKID, and the value with each single quote
                    // doubled. For example, O'BANK becomes O''BANK, so the value stays inside its
                    // SQL string literal.
                    var sqlCmd = string.Format(Messages.SqlDeleteAllParm4,
                        connClass.Database,
                        GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(TWO_BankTrxImports_WORK), ta => ta.Name),
                        "CHEKBKID",
                        checkbookID?.Replace("'", "''"));
                    data.ExecuteCommand(sqlCmd);

                    data.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Runs the same delete as the two-argument overload, but the column name comes from
        /// Messages.SqlFieldNameCheckBookID and the affected row count is returned. A call passing
        /// only a checkbook ID binds to the void overload, because C# prefers a candidate that
        /// needs no default arguments. To reach this overload, returnCount must be supplied; its
        /// value is not read.
        /// </summary>
        public static int Delete(this IConnection connClass, SqlConnection sqlConn, string checkbookID, bool returnCount = true)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    var sqlCmd = string.Format(Messages.SqlDeleteAllParm4,
                        connClass.Database,
                        GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(TWO_BankTrxImports_WORK), ta => ta.Name),
                        Messages.SqlFieldNameCheckBookID,
                        checkbookID?.Replace("'", "''"));
                    // ExecuteCommand returns the row count the server reports for the DELETE, for
                    // example 12 when twelve rows matched.
                    int rowsDeleted = data.ExecuteCommand(sqlCmd);

                    data.SubmitChanges();
                    return rowsDeleted;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Deletes only the checkbook's rows that also carry the given ReconStat value.
        /// </summary>
        public static void Delete(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkbookID,
            short reconStat)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    // The doubled braces leave a literal {0} in the text, which ExecuteCommand
                    // replaces with a parameter. reconStat is written into the text as a number,
                    // so 2 gives ReconStat = 2. The database name is trimmed inside the brackets.
                    var sqlCmd = $"DELETE c FROM [{connClass.Database.Trim()}].{GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(TWO_BankTrxImports_WORK), ta => ta.Name)} c " +
                        $"WHERE c.[CHEKBKID] = {{0}} AND c.[ReconStat] = {reconStat}";
                    // The logged text still shows the {0} placeholder, not the checkbook value.
                    Logger.WriteLine(sqlCmd);
                    // checkbookID is trimmed before it is bound, so a null value throws before any
                    // command runs.
                    data.ExecuteCommand(sqlCmd, checkbookID.Trim());

                    data.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Return the records with the same DEX_ROW_ID as the given record
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public static IEnumerable<TWO_BankTrxImports_WORK> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            TWO_BankTrxImports_WORK record)
        {
            // Because this is an iterator, the context is created only when enumeration starts. It
            // is disposed when enumeration finishes or the enumerator is disposed, so the
            // connection is touched only while the caller iterates.
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return r;
                }
            }
        }

        public static IEnumerable<TWO_BankTrxImports_WORK> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // Both sides are upper-cased and trimmed inside the query, so ' ab01' matches a
                // stored 'AB01 '. The same matching rule is used by every checkbook filter below.
                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()))
                {
                    yield return r;
                }
            }
        }

        public static IEnumerable<TWO_BankTrxImports_WORK> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID,
            int sequenceID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // Narrows the checkbook's rows to those whose SEQNUMBR equals sequenceID.
                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                        r.SEQNUMBR == sequenceID))
                {
                    yield return r;
                }
            }
        }

        public static IEnumerable<TWO_BankTrxImports_WORK> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID,
            decimal linkID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // Narrows the checkbook's rows to those whose LinkID equals linkID.
                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && 
                        r.LinkID == linkID))
                {
                    yield return r;
                }
            }
        }

        public static IEnumerable<TWO_BankTrxImports_WORK> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID,
            decimal sequenceNumber,
            int linkID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // A row must match all three conditions: checkbook, SEQNUMBR and LinkID.
                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                        r.SEQNUMBR == sequenceNumber && r.LinkID == linkID))
                {
                    yield return r;
                }
            }
        }

        public static IEnumerable<TWO_BankTrxImports_WORK> GetLinks(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // Rows with LinkID 0 are excluded, so only rows that carry a link are returned.
                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.LinkID != 0))
                {
                    yield return r;
                }
            }
        }

        public static IEnumerable<int> GetLinkIDs(
            this IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // Yields one LinkID per row, with zeros and repeats included. For example, rows
                // linked 5, 5 and 0 give 5, 5, 0.
                foreach (TWO_BankTrxImports_WORK r in data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()))
                {
                    yield return r.LinkID;
                }
            }
        }

        /// <summary>
        /// Unlike most of its siblings this is not an extension method, so it is called as
        /// BankRecTrxImportsWork.Exists(conn, sqlConn, id).
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    // Count runs immediately, inside the using block, while the context is still
                    // open. Any row for the checkbook gives true.
                    return data.TWO_BankTrxImports_WORKs
                        .Where(r => r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim())
                       .Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Write and the record-based Delete use this check to decide whether a row with the
        /// record's DEX_ROW_ID is already stored.
        /// </summary>
        public static bool Exists(
            this IConnection connClass,
            SqlConnection sqlConn,
            TWO_BankTrxImports_WORK record)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    // Only DEX_ROW_ID is compared; every other field of the record is ignored.
                    return data.TWO_BankTrxImports_WORKs
                        .Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID)
                        .Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Like the other static Exists, this is not an extension method. It is true when the
        /// checkbook has a row with SEQNUMBR equal to sequenceID.
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, string checkbookID, int sequenceID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    return data.TWO_BankTrxImports_WORKs
                        .Where(r => r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim() &&
                            r.SEQNUMBR == sequenceID)
                       .Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the highest SEQNUMBR stored for the checkbook.
        /// </summary>
        public static int Max(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                // Casting to int? lets Max return null when the checkbook has no rows, and
                // GetValueOrDefault turns that null into 0. With sequence numbers 1, 4 and 7 the
                // result is 7; with no rows it is 0.
                int rst = data.TWO_BankTrxImports_WORKs
                    .Where(r => r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                    .Select(r => (int?)r.SEQNUMBR).Max().GetValueOrDefault();
                return rst;
            }
        }

        /// <summary>
        /// Returns DEX_ROW_ID if successful
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public static int Write(
            this IConnection connClass,
            SqlConnection sqlConn,
            TWO_BankTrxImports_WORK record)
        {
            // rst stays 0 unless an existing row is found.
            int rst = 0;
            using (var data = new CompanyDataClassesDataContext(sqlConn))
            {
                if (data.Connection.State != System.Data.ConnectionState.Open) data.Connection.Open();
                data.Connection.ChangeDatabase(connClass.Database);
                data.CommandTimeout = (connClass.TimeOut == 0) ? 300 : (int)connClass.TimeOut;

                try
                {
                    // A stored row with the same DEX_ROW_ID leads to an update; otherwise the
                    // record is queued for insert.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (TWO_BankTrxImports_WORK r in connClass.Get(sqlConn, record))
                        {
                            // Attaching with r as the original lets SubmitChanges issue an UPDATE
                            // for the columns that differ between record and r. rst takes the
                            // stored row's DEX_ROW_ID.
                            data.TWO_BankTrxImports_WORKs.Attach(record, r);
                            rst = r.DEX_ROW_ID;
                        }
                    }
                    else
                    {
                        data.TWO_BankTrxImports_WORKs.InsertOnSubmit(record);
                    }
                    // SubmitChanges sends either the update or the insert on this context, using
                    // the timeout set above.
                    data.SubmitChanges();
                    // On insert rst is still 0, so the record's own DEX_ROW_ID, as it stands after
                    // SubmitChanges, is returned. An update that found a stored DEX_ROW_ID of 0
                    // also falls through to this line.
                    if (rst == 0) rst = record.DEX_ROW_ID;
                    return rst;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

    }
}
