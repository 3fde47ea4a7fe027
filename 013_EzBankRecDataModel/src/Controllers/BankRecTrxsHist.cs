/*
 * Static extension methods on EvtaNex.IConnection count, read, insert, update and delete rows of
 * the TWO_BankTrxRec_HIST table through a LINQ to SQL data context. Each method wraps the caller's
 * SqlConnection in a new CompanyDataClassesDataContext, opens the connection when it is not
 * already open, switches it to connClass.Database and sets a command timeout. Write and the
 * single-record Delete first call Exists and the row-id Get, each of which builds its own context
 * on the same connection, and then attach the given record against the fetched row before
 * submitting. Checkbook filters compare CHEKBKID without regard to case or surrounding spaces.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The table name given here matches the mapped entity type that every method queries.
    /// </summary>
    [System.ComponentModel.Description("Table=TWO_BankTrxRec_HIST")]
    public static class BankRecTrxsHist
    {
        /// <summary>
        /// Counts the rows whose CHEKBKID, uppercased and trimmed, equals checkBookID treated the
        /// same way, so " abc " and "ABC" count the same rows.
        /// </summary>
        public static int Count(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (CompanyDataClassesDataContext dbContext = new CompanyDataClassesDataContext(sqlConn))
            {
                // ChangeDatabase needs an open connection, so the connection is opened first when
                // the caller passed it closed.
                if (dbContext.Connection.State != System.Data.ConnectionState.Open)
                {
                    dbContext.Connection.Open();
                }

                // This changes the database on the caller's SqlConnection object itself, so the
                // connection stays pointed at connClass.Database after the method returns.
                dbContext.Connection.ChangeDatabase(connClass.Database);

                // A TimeOut of 0 means the 300-second default; a TimeOut of 60 gives 60.
                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                //The count
                return ((from r in dbContext.TWO_BankTrxRec_HISTs where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() select r).Count());
            }
        }

        /// <summary>
        /// Deletes specified instance via primary key
        /// </summary>
        public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_HIST record)
        {
            using (CompanyDataClassesDataContext dbContext = new CompanyDataClassesDataContext(sqlConn))
            {
                if (dbContext.Connection.State != System.Data.ConnectionState.Open)
                {
                    dbContext.Connection.Open();
                }

                dbContext.Connection.ChangeDatabase(connClass.Database);

                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                try
                {
                    // Exists and Get each build their own context on the same connection, so the
                    // lookup runs as queries separate from this context's submit.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (TWO_BankTrxRec_HIST instance in connClass.Get(sqlConn, record))
                        {
                            // Attach makes the fetched row the original state of record, so this
                            // context tracks record and can then mark it for deletion.
                            dbContext.TWO_BankTrxRec_HISTs.Attach(record, instance);
                            dbContext.TWO_BankTrxRec_HISTs.DeleteOnSubmit(record);
                        }
                    }
                    // When no row shares the record's DEX_ROW_ID nothing is pending, and
                    // SubmitChanges sends no command.
                    dbContext.SubmitChanges();
                }
                catch (Exception)
                {
                    // A bare throw rethrows the exception with its stack trace as it was.
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes all instances of the supporting entity
        /// </summary>
        public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext dbContext = new CompanyDataClassesDataContext(sqlConn))
            {
                if (dbContext.Connection.State != System.Data.ConnectionState.Open)
                {
                    dbContext.Connection.Open();
                }

                dbContext.Connection.ChangeDatabase(connClass.Database);

                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                try
                {
                    // The SqlDeleteAll format is filled with the database name and with the table
                    // name read from the LINQ to SQL TableAttribute on the entity type, so the
                    // command follows the mapping.
                    string sqlCommand = string.Format(Messages.SqlDeleteAll, connClass.Database,
                        EvtaNex.Shared.Common.GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>
                        (typeof(TWO_BankTrxRec_HIST), ta => ta.Name));

                    // The command runs as a direct SQL statement, so no rows are loaded or tracked
                    // before they are removed.
                    dbContext.ExecuteCommand(sqlCommand);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the instances with the row id of the given record
        /// </summary>
        public static IEnumerable<TWO_BankTrxRec_HIST> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_HIST record)
        {
            // Being an iterator, nothing here runs until the result is enumerated; the context
            // then lives until the enumeration ends or is disposed. Only DEX_ROW_ID is compared;
            // the record's other fields are ignored.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                // The query is sent when the foreach starts, and rows are yielded one at a time as
                // they are read.
                foreach (TWO_BankTrxRec_HIST instance in (from r in db.TWO_BankTrxRec_HISTs where r.DEX_ROW_ID == record.DEX_ROW_ID select r))
                {
                    yield return instance;
                }
            }
        }

        /// <summary>
        /// Returns all instances of the supporting entity for the checkbook
        /// </summary>
        public static IEnumerable<TWO_BankTrxRec_HIST> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            // Returns every row of the checkbook, using the same case- and space-insensitive match
            // as Count.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                // An unknown checkbook yields an empty sequence, not null.
                foreach (TWO_BankTrxRec_HIST instance in (from r in db.TWO_BankTrxRec_HISTs where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() select r))
                {
                    yield return instance;
                }
            }
        }

        /// <summary>
        /// Narrows the checkbook match to rows whose RECONUM equals reconNum as well; both
        /// conditions must hold.
        /// </summary>
        public static IEnumerable<TWO_BankTrxRec_HIST> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, decimal reconNum, string checkBookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                // Because this is an iterator, the whole query, connection opening included, runs
                // only when the caller enumerates the result.
                foreach (TWO_BankTrxRec_HIST instance in (from r in db.TWO_BankTrxRec_HISTs where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.RECONUM == reconNum select r))
                {
                    yield return instance;
                }
            }
        }

        /// <summary>
        /// Adds a CMRECNUM match to the checkbook and RECONUM filters, so a row must satisfy all
        /// three.
        /// </summary>
        public static IEnumerable<TWO_BankTrxRec_HIST> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, decimal reconNum, string checkBookID, decimal cmrecnum)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                foreach (TWO_BankTrxRec_HIST instance in (from r in db.TWO_BankTrxRec_HISTs where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.RECONUM == reconNum && r.CMRECNUM == cmrecnum select r))
                {
                    yield return instance;
                }
            }
        }

        /// <summary>
        /// Checks for existence of the supporting entity instance
        /// </summary>
        public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_HIST record)
        {
            // Returns true when at least one row has the record's DEX_ROW_ID and false when none
            // has; no other field is compared.
            using (CompanyDataClassesDataContext dbContext = new CompanyDataClassesDataContext(sqlConn))
            {
                if (dbContext.Connection.State != System.Data.ConnectionState.Open)
                {
                    dbContext.Connection.Open();
                }

                dbContext.Connection.ChangeDatabase(connClass.Database);

                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                try
                {
                    // Count is run on the server, so only the number of matching rows comes back,
                    // not the rows.
                    return ((from r in dbContext.TWO_BankTrxRec_HISTs
                             where r.DEX_ROW_ID == record.DEX_ROW_ID
                             select r).Count() > 0);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Creates or Updates the instance into the database
        /// </summary>
        public static void Write(this EvtaNex.IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_HIST record)
        {
            // Chooses between update and insert by the record's DEX_ROW_ID alone.
            using (CompanyDataClassesDataContext dbContext = new CompanyDataClassesDataContext(sqlConn))
            {
                if (dbContext.Connection.State != System.Data.ConnectionState.Open)
                {
                    dbContext.Connection.Open();
                }

                dbContext.Connection.ChangeDatabase(connClass.Database);

                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;
                dbContext.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300; ;

                try
                {
                    // With a matching row, record is attached as a changed copy of the stored row,
                    // so SubmitChanges issues an UPDATE for the columns that differ.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (TWO_BankTrxRec_HIST instance in connClass.Get(sqlConn, record))
                        {
                            dbContext.TWO_BankTrxRec_HISTs.Attach(record, instance);
                        }
                    }
                    else
                    {
                        // Without a matching row the record is queued as a new row and
                        // SubmitChanges issues an INSERT.
                        dbContext.TWO_BankTrxRec_HISTs.InsertOnSubmit(record);
                    }
                    // One SubmitChanges sends whichever UPDATE or INSERT the branches above
                    // queued.
                    dbContext.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

    }
}
