/*
 * Reads, writes and deletes rows of the bank transaction matching temp table, keyed by
 * reconciliation number together with link ID, GP sequence, bank sequence or DEX_ROW_ID. Each
 * method opens its own LINQ to SQL DataContext over the caller's SqlConnection, opens the
 * connection if it is closed, switches it to connClass.Database and sets a command timeout before
 * touching the table. Deletes either go through tracked entities (the record overload) or run
 * DELETE statements built from the entity's mapped table name. Write and Delete(record) call
 * Exists and Get first, so they run extra queries on the same connection. The Get overloads are
 * lazy iterators: no query runs and no database switch happens until the caller enumerates them.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using EzBankRec.DataModel.Models;
using System.Data.SqlClient;
using EzBankRec.Common.Descriptor;
using EvtaNex;
using Shared = EvtaNex.Shared;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The Description attribute names the table these helpers operate on. Many overloads share a
    /// name and differ only in parameter types and order, so the static types of the arguments
    /// decide which filter runs.
    /// </summary>
    [Description("Table=TWO_BankTrxMatching_TEMPs")]
    public static class BankRecTrxMatchingTemp
    {
        // Delete row by criterion

        public static void Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, TWO_BankTrxMatching_TEMP record)
        {
            // Matches only by DEX_ROW_ID. Exists and Get each open their own context on the same
            // connection before this context sends anything.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened only when it is not already open, so a caller that
                // passes an open connection keeps using it as it is.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                // ChangeDatabase acts on the caller's SqlConnection itself, so the caller's
                // connection stays switched to connClass.Database after this method returns.
                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 falls back to 300 seconds rather than meaning no limit. For
                // example, a TimeOut of 60 gives 60 and a TimeOut of 0 gives 300. Every method
                // here repeats this rule.
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (TWO_BankTrxMatching_TEMP data in Get(connClass, sqlConn, record))
                        {
                            // Attaching with data as the original state makes this context track
                            // record as an existing row, so DeleteOnSubmit below turns into a
                            // DELETE rather than acting on an untracked entity.
                            db.TWO_BankTrxMatching_TEMPs.Attach(record, data);

                            db.TWO_BankTrxMatching_TEMPs.DeleteOnSubmit(record);
                        }
                    }

                    // When Exists finds no row, nothing is pending and no statement is sent, so a
                    // missing row is not an error.
                    db.SubmitChanges();

                }
                catch (Exception)
                {

                    // Rethrows the exception unchanged with its original stack trace, and the
                    // using block still disposes the context.
                    throw;
                }
            }
        }

        /// <summary>
        /// A call that passes only reconum binds to this overload, not to the bool overload below,
        /// because C# prefers the candidate that needs no default argument. It removes every row of
        /// that reconciliation.
        /// </summary>
        public static void Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconum)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // Messages.SqlDeleteAllParm4 receives the database, the mapped table name, the
                    // reconciliation field name and reconum, in that order. Here reconum is
                    // written into the statement text by string.Format rather than sent as a
                    // parameter.
                    string sqlCommand = string.Format(Messages.SqlDeleteAllParm4, connClass.Database, Shared.Common.GetAttributeValue(typeof(TWO_BankTrxMatching_TEMP), (TableAttribute ta) => ta.Name), Messages.SqlFieldNameReconNum, reconum);

                    db.ExecuteCommand(sqlCommand);

                    db.SubmitChanges();

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Runs the same delete as the void overload but returns the affected row count from
        /// ExecuteCommand. The bool must be passed explicitly to reach this overload.
        /// </summary>
        public static int Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconum, bool returnCount = true)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    string sqlCommand = string.Format(Messages.SqlDeleteAllParm4, connClass.Database, Shared.Common.GetAttributeValue(typeof(TWO_BankTrxMatching_TEMP), (TableAttribute ta) => ta.Name), Messages.SqlFieldNameReconNum, reconum);

                    int dr = db.ExecuteCommand(sqlCommand);

                    db.SubmitChanges();

                    return dr;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Takes the reconciliation number as int and the bank sequence as decimal. If the
        /// reconciliation number is passed as a decimal, the call binds to the GP sequence overload
        /// further down instead.
        /// </summary>
        public static int Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconNumber, decimal bkSequenceNumber)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // The doubled braces leave {0} and {1} in the text as literal placeholders, and
                // ExecuteCommand turns them into SQL parameters. bkSequenceNumber fills {0} and
                // reconNumber fills {1}.
                string sqlCommand = "DELETE" +
                  $" FROM [{connClass.Database}]." + Shared.Common.GetAttributeValue(typeof(TWO_BankTrxMatching_TEMP), (TableAttribute ta) => ta.Name) + " " +
                  $"WHERE [{Messages.SqlFieldNameBKSequenceNumber}] = {{0}} AND [{Messages.SqlFieldNameReconNum}] = {{1}};";
                try
                {
                    int dr = db.ExecuteCommand(sqlCommand, bkSequenceNumber, reconNumber);
                    db.SubmitChanges();
                    return dr;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Here linkID comes before reconNumber, unlike the other two-key deletes, where the
        /// reconciliation number comes first. A call with two int arguments always lands on this
        /// overload.
        /// </summary>
        public static int Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int linkID, int reconNumber)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                string sqlCommand = "DELETE" +
                  $" FROM [{connClass.Database}]." + Shared.Common.GetAttributeValue(typeof(TWO_BankTrxMatching_TEMP), (TableAttribute ta) => ta.Name) + " " +
                  $"WHERE [{Messages.SqlFieldNameLinkID}] = {{0}} AND [{Messages.SqlFieldNameReconNum}] = {{1}};";
                try
                {
                    int dr = db.ExecuteCommand(sqlCommand, linkID, reconNumber);
                    db.SubmitChanges();
                    return dr;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes a link's rows under any reconciliation number except those of another
        /// checkbook's reconciliations: link IDs are numbered per reconciliation, so another
        /// checkbook's links can carry the same ID.
        /// </summary>
        public static int DeleteLinkID(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int linkID, string checkbookID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                // NOT IN keeps a reconciliation number only when no CM20500 row assigns it to a
                // different checkbook. As a result, rows whose RECONUM does not appear in CM20500
                // are deleted too. Under standard SQL NULL rules, a NULL RECONUM returned by the
                // subquery makes NOT IN match nothing.
                string sqlCommand = "DELETE" +
                  $" FROM [{connClass.Database}]." + Shared.Common.GetAttributeValue(typeof(TWO_BankTrxMatching_TEMP), (TableAttribute ta) => ta.Name) + " " +
                  $"WHERE [{Messages.SqlFieldNameLinkID}] = {{0}} AND [{Messages.SqlFieldNameReconNum}] NOT IN " +
                  $"(SELECT [{Messages.SqlFieldNameReconNum}] FROM [{connClass.Database}]." + Shared.Common.GetAttributeValue(typeof(CM20500), (TableAttribute ta) => ta.Name) + " " +
                  $"WHERE [{Messages.SqlFieldNameCheckBookID}] <> {{1}});";
                try
                {
                    // linkID fills {0} and checkbookID fills {1}, as in the statement.
                    int dr = db.ExecuteCommand(sqlCommand, linkID, checkbookID);
                    db.SubmitChanges();
                    return dr;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }
        // Select row(s) by criterion

        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, TWO_BankTrxMatching_TEMP record)
        {
            // This is a lazy iterator. The connection opens and the database switch happens only
            // when enumeration starts, and the context is disposed when enumeration ends or the
            // enumerator is disposed.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Unlike the DEX_ROW_ID overload, this is not an extension method, so it is called through
        /// the class name. An int reconNum with a decimal second argument binds here and filters on
        /// the GP sequence, while a decimal reconNum binds to the bank sequence overload.
        /// </summary>
        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconNum, decimal gPRowID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum && r.GPSequenceNumber == gPRowID))
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Yields each reconciliation number in the table once, because Distinct runs inside the
        /// query on the server. An empty table yields an empty sequence.
        /// </summary>
        public static IEnumerable<decimal> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Select(r => r.RECONUM).Distinct())
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Filters on BankSequenceNumber. This overload is chosen over the GP sequence overload
        /// only when reconNum is passed as a decimal.
        /// </summary>
        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, decimal reconNum, decimal bankRowID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum && r.BankSequenceNumber == bankRowID))
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Yields every row of one reconciliation, and nothing for a number that has no rows.
        /// </summary>
        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconNum)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum))
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Requires all three keys to match, so a difference in any one of them excludes the row.
        /// </summary>
        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconNum, decimal gPRowID, decimal bkRowID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum && r.GPSequenceNumber == gPRowID && r.BankSequenceNumber == bkRowID))
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Adds the link ID to the three-key filter, narrowing the result to one link's rows that
        /// pair the given GP and bank sequences.
        /// </summary>
        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconNum, int linkID, decimal gPRowID, decimal bkRowID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum && r.LinkID == linkID && r.GPSequenceNumber == gPRowID && r.BankSequenceNumber == bkRowID))
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// A call with two int arguments binds here, so an int second argument selects a link ID
        /// rather than a GP sequence, which needs a decimal.
        /// </summary>
        public static IEnumerable<TWO_BankTrxMatching_TEMP> Get(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconNum, int linkID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (var data in db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum && r.LinkID == linkID))
                {
                    yield return data;
                }
            }
        }

        public static bool Exists(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, TWO_BankTrxMatching_TEMP record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // Count() > 0 is translated into a COUNT query on the server and is true for
                    // one or more matching rows.
                    return db.TWO_BankTrxMatching_TEMPs.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        public static bool Exists(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, int reconum)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // True when at least one row belongs to the reconciliation.
                    return db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconum).Count() > 0;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Both keys are decimal, which is what separates this overload from the int and decimal
        /// bank sequence delete. gpCMRecnumber fills {0} as the GP sequence and reconNumber fills
        /// {1}.
        /// </summary>
        public static int Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, decimal reconNumber, decimal gpCMRecnumber)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                string sqlCommand = "DELETE" +
                  $" FROM [{connClass.Database}]." + Shared.Common.GetAttributeValue(typeof(TWO_BankTrxMatching_TEMP), (TableAttribute ta) => ta.Name) + " " +
                  $"WHERE [{Messages.SqlFieldNameGPSequenceNumber}] = {{0}} AND [{Messages.SqlFieldNameReconNum}] = {{1}};";
                try
                {
                    int dr = db.ExecuteCommand(sqlCommand, gpCMRecnumber, reconNumber);

                    db.SubmitChanges();

                    return dr;

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }


        /// <summary>
        /// Returns the next free link ID for a reconciliation rather than the current maximum.
        /// </summary>
        public static int Max(IConnection connClass, SqlConnection sqlConn, int reconNum)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                // The int? cast makes Max return null instead of throwing when there are no rows,
                // and ?? turns that null into 0. For example, link IDs 1, 2 and 5 give 5, so 6 is
                // returned; a reconciliation with no rows returns 1.
                var queryResult = db.TWO_BankTrxMatching_TEMPs.Where(r => r.RECONUM == reconNum).Max(r => (int?)r.LinkID) ?? 0;

                return 1 + queryResult;
            }
        }

        /// <summary>
        /// Inserts the record or updates it, keyed by DEX_ROW_ID.
        /// </summary>
        public static void Write(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, TWO_BankTrxMatching_TEMP record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // Exists and Get run in their own contexts on the shared connection. The row
                    // they find is used only as the original state passed to Attach.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (TWO_BankTrxMatching_TEMP data in Get(connClass, sqlConn, record))
                        {
                            // Attaching with data as the original makes SubmitChanges send an
                            // UPDATE for the columns where record differs from the stored row.
                            db.TWO_BankTrxMatching_TEMPs.Attach(record, data);
                        }
                    }
                    else
                    {
                        // No row has this DEX_ROW_ID, so the record is queued as new and
                        // SubmitChanges sends an INSERT.
                        db.TWO_BankTrxMatching_TEMPs.InsertOnSubmit(record);
                    }

                    db.SubmitChanges();
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }
    }
}
