/*
 * Static extension methods read, test for, insert, update and delete rows of the
 * SelreRioDataEditorSourceString table through LINQ to SQL over a SqlConnection the caller
 * supplies. Every method builds its own CompanyDataClassesDataContext on that connection and opens
 * it if it is not already open. Overloads that take an IConnection also switch the connection to
 * connClass.Database and set the command timeout. Write and Delete first call Exists and then Get,
 * each with its own context over the same connection, and then submit changes in their own
 * context. The Get overloads are iterators, so their query runs, and their context is disposed,
 * only as the caller enumerates them; some yield table rows and others project each row to a
 * SourceString of ID and Value.
 */
using System;
using System.ComponentModel;

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EzBankRec.Common.Descriptor;
using EvtaNex.Logging;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// Records the table these methods work on as a Table= string in the Description attribute.
    /// </summary>
    [Description("Table=SelreRioDataEditorSourceString")]

    public static class EbrSourceStringsMaster
    {
        // Deletions
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {
            // Deletes the row whose DEX_ROW_ID matches the record, after switching the connection
            // to connClass.Database. The Exists and Get calls below open their own contexts over
            // the same SqlConnection, so all three run against whatever database it is switched
            // to.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                // Opening only when needed lets the caller pass a connection that is open or
                // closed; after this the connection stays open for the nested Exists and Get
                // calls.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }


                // ChangeDatabase acts on the caller's SqlConnection itself, not on this context.
                // The connection stays on connClass.Database after the method returns, and later
                // commands on it run there too.
                db.Connection.ChangeDatabase(connClass.Database);
                // TimeOut of 0 means the 300 second default, so TimeOut 0 gives 300 and TimeOut 60
                // gives 60.
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {

                    // When no row has this DEX_ROW_ID, nothing is queued and the SubmitChanges
                    // below sends no delete.
                    if (Exists(connClass, sqlConn, record))
                    {

                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            // Attach with an original registers the caller's record with this
                            // context, using the row fetched by Get as its original values;
                            // DeleteOnSubmit can then delete it by key.
                            db.SelreRioDataEditorSourceStrings.Attach(record, rec);
                            db.SelreRioDataEditorSourceStrings.DeleteOnSubmit(record);
                        }

                    }

                    // Sends the queued delete; this happens only here, after the Get enumeration
                    // above has finished.
                    db.SubmitChanges();

                }
                catch (Exception )
                {
                    // The bare throw passes the exception on unchanged, with its original stack
                    // trace.
                    throw;
                }
            }
        }
        /// <summary>
        /// Same delete as above, but without IConnection it neither switches database nor sets a
        /// timeout. It works on the database the connection already points to, with the context's
        /// default timeout.
        /// </summary>
        public static void Delete(this SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                try
                {

                    if (Exists(sqlConn, record))
                    {

                        foreach (var rec in Get(sqlConn, record))
                        {
                            db.SelreRioDataEditorSourceStrings.Attach(record, rec);
                            db.SelreRioDataEditorSourceStrings.DeleteOnSubmit(record);
                        }

                    }

                    db.SubmitChanges();

                }
                catch (Exception )
                {
                    throw;
                }
            }
        }
        // Get

        public static IEnumerable<SelreRioDataEditorSourceString> Get(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {


            // Yields the rows whose DEX_ROW_ID equals the record's. As an iterator, nothing runs
            // until enumeration starts; the context, and its open reader, live until enumeration
            // ends or the enumerator is disposed.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.DEX_ROW_ID == record.DEX_ROW_ID
                                   select r)
                {
                    yield return rr;
                }

            }
        }
        /// <summary>
        /// Same DEX_ROW_ID lookup on the connection's current database and default timeout.
        /// </summary>
        public static IEnumerable<SelreRioDataEditorSourceString> Get(this SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {

            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.DEX_ROW_ID == record.DEX_ROW_ID
                                   select r)
                {
                    yield return rr;
                }
            }
        }
        /// <summary>
        /// Yields rows matching both SourceStringID and StringType; the enum is cast to short to
        /// compare with the StringType column.
        /// </summary>
        public static IEnumerable<SelreRioDataEditorSourceString> Get(this IConnection connClass, SqlConnection sqlConn, Guid ID, SourceStringTypes type)
        {


            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceStringID == ID && r.StringType == (short)type
                                   select r)
                {
                    yield return rr;
                }
            }
        }
        /// <summary>
        /// Not an extension method, so it is called as EbrSourceStringsMaster.Get. It does no
        /// database switch and uses the default timeout.
        /// </summary>
        public static IEnumerable<SelreRioDataEditorSourceString> Get(SqlConnection sqlConn, Guid ID, SourceStringTypes type)
        {

            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {



                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
   
                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceStringID == ID && r.StringType == (short)type
                                   select r)
                {
                    yield return rr;
                }
            }
        }
        /// <summary>
        /// Matches SourceString exactly as passed, with no trimming or case folding on either side.
        /// The comparison is done by the database, so case sensitivity follows the column's
        /// collation.
        /// </summary>
        public static IEnumerable<SelreRioDataEditorSourceString> Get(SqlConnection sqlConn, String sourceString, SourceStringTypes type)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceString == sourceString && r.StringType == (short)type
                                   select r)
                {
                    yield return rr;
                }
            }
        }
        /// <summary>
        /// The checkbook is compared after ToUpper and Trim on both sides, so " chk1 " matches a
        /// stored "CHK1". The checkbookID argument is evaluated when the query is built, so it must
        /// not be null. Each row is projected to a SourceString holding only SourceStringID and
        /// SourceString.
        /// </summary>
        public static IEnumerable<SourceString> Get(SqlConnection sqlConn, String checkbookID, Guid ID, SourceStringTypes type)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceStringID == ID && r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.StringType == (short)type
                                   select r)
                {
                    yield return new SourceString
                    {

                        ID = rr.SourceStringID,
                        Value = rr.SourceString

                    };

                }
            }
        }

        /// <summary>
        /// Yields every row in the table, whatever its type or checkbook, as SourceString
        /// projections.
        /// </summary>
        public static IEnumerable<SourceString> Get(this IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (var rr in  db.SelreRioDataEditorSourceStrings)
                {
                    yield return new SourceString
                    {

                        ID = rr.SourceStringID,
                        Value = rr.SourceString

                    };

                }
            }
        }

        /// <summary>
        /// Same SourceStringID and StringType filter as the overload taking the Guid first, but
        /// yields projections. The order of type and iD in the parameters is what tells the two
        /// overloads apart.
        /// </summary>
        public static IEnumerable<SourceString> Get(this IConnection connClass,SqlConnection sqlConn, SourceStringTypes type, Guid iD)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceStringID == iD && r.StringType == (short)type
                                   select r)
                {
                    yield return new SourceString
                    {

                        ID = rr.SourceStringID,
                        Value = rr.SourceString

                    };

                }
            }
        }

        /// <summary>
        /// SourceString must match exactly, while the checkbook is upper-cased and trimmed on both
        /// sides; yields full table rows.
        /// </summary>
        public static IEnumerable<SelreRioDataEditorSourceString> Get(this IConnection connClass, SqlConnection sqlConn, String checkBookID, String sourceString, SourceStringTypes type)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
      
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceString == sourceString && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.StringType == (short)type
                                   select r)
                {
                    yield return rr;
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, SourceString is trimmed on both sides too. A stored "ACME "
        /// therefore matches "ACME", as does a checkbook " chk1" against "CHK1".
        /// </summary>
        public static IEnumerable<SourceString> Get(this IConnection connClass, SqlConnection sqlConn, SourceStringTypes type, String checkBookID, String sourceString)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {        
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                   where r.SourceString.Trim() == sourceString.Trim() && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.StringType == (short)type
                                   select r)
                {
                    yield return new SourceString
                    {

                        ID = rr.SourceStringID,
                        Value = rr.SourceString

                    };

                }
            }
        }

        /// <summary>
        /// Prefers checkbook-specific strings: when any CheckBookSourceString row matches the
        /// checkbook and source string, those are yielded. Otherwise the GeneralSourceString rows
        /// with the same checkbook are yielded, which may be none. For example, if checkbook CHK1
        /// has no CheckBookSourceString row for "ACME", only its GeneralSourceString rows for
        /// "ACME" come back.
        /// </summary>
        public static IEnumerable<SourceString> Get(this IConnection connClass, SqlConnection sqlConn, String checkBookID, String sourceString)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
       
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // Exists compares SourceString without trimming, while both queries below trim.
                // Which type is searched therefore depends on an untrimmed match. Exists also logs
                // the source string and switches the shared connection to the same database again.
                if (Exists(connClass, sqlConn, checkBookID, sourceString,SourceStringTypes.CheckBookSourceString))
                {
                    foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                       where r.SourceString.Trim() == sourceString.Trim() && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.StringType == (short)SourceStringTypes.CheckBookSourceString
                                       select r)
                    {
                        yield return new SourceString
                        {

                            ID = rr.SourceStringID,
                            Value = rr.SourceString

                        };

                    }

                }
                else
                {
                    foreach (var rr in from r in db.SelreRioDataEditorSourceStrings
                                       where r.SourceString.Trim() == sourceString.Trim() && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.StringType == (short)SourceStringTypes.GeneralSourceString
                                       select r)
                    {
                        yield return new SourceString
                        {

                            ID = rr.SourceStringID,
                            Value = rr.SourceString

                        };
                    }
                }
            }
        }

        // Exists
        public static Boolean Exists(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {

            // Reports whether any row has the record's DEX_ROW_ID, after switching to
            // connClass.Database. Count() > 0 runs a single count query in the database rather
            // than loading rows.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                    
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

          
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;


                var query = from r in db.SelreRioDataEditorSourceStrings
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r;

                try
                {


                    // Count runs at once, unlike the Get iterators, so the context is disposed as
                    // soon as this returns.
                    return query.Count() > 0;
                }
                catch (Exception )
                {
                    throw;
                }
            }

        }
        /// <summary>
        /// Same DEX_ROW_ID test on the connection's current database and default timeout; the
        /// Delete and Write overloads without IConnection rely on it.
        /// </summary>
        public static Boolean Exists(this SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {

            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
          
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }



                var query = from r in db.SelreRioDataEditorSourceStrings
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r;

                try
                {


                    return query.Count() > 0;
                }
                catch (Exception )
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Reports whether any row has this SourceStringID with the given StringType; it is not an
        /// extension method.
        /// </summary>
        public static Boolean Exists(IConnection connClass, SqlConnection sqlConn, Guid id, SourceStringTypes type)
        {

            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {


                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }


                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;


                var query = from r in db.SelreRioDataEditorSourceStrings
                            where r.SourceStringID ==id && r.StringType == (short)type
                            select r;

                try
                {


                    return query.Count() > 0;
                }
                catch (Exception )
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// Reports whether a row exists for the source string, checkbook and type. This is the test
        /// the fallback Get above uses to choose between checkbook and general strings.
        /// </summary>
        public static Boolean Exists(IConnection connClass, SqlConnection sqlConn, String checkBookID,String sourceString,SourceStringTypes type)
        {
            // Logs the source string before any database work; the brackets mark where the value
            // starts and ends, so surrounding spaces show in the log.
            Logger.WriteLine("sourcestring:[" + sourceString + "]");

            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {

                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // SourceString is compared as given, with no trimming, while the checkbook is
                // upper-cased and trimmed on both sides.
                var query = from r in db.SelreRioDataEditorSourceStrings
                            where r.SourceString == sourceString && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.StringType == (short)type
                            select r;

                try
                {
                
                    return query.Count() > 0;
                }
                catch (Exception )
                {
                    throw;
                }
            }

        }

        // Writes
        public static void Write(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorSourceString record)
        {
            // Inserts or updates by DEX_ROW_ID. If a row with the record's DEX_ROW_ID exists, the
            // record is attached against the stored values; if none exists, the record is inserted
            // as new, whatever DEX_ROW_ID it carries.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {          
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }


                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {
                    // Exists and Get each open their own context over this same connection, so the
                    // stored row is read outside the context that submits the change.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (SelreRioDataEditorSourceString rec in Get(connClass, sqlConn, record))
                        {

                            // Attach with an original makes this context track the record as
                            // modified relative to the row just read, so SubmitChanges writes an
                            // UPDATE with the new column values.
                            db.SelreRioDataEditorSourceStrings.Attach(record, rec);
                        }
                    }
                    else { db.SelreRioDataEditorSourceStrings.InsertOnSubmit(record); }

                    // One SubmitChanges call sends either the UPDATE or the INSERT queued above.
                    db.SubmitChanges();


                }
                catch (Exception )
                {
                    // The bare throw passes the exception on unchanged, with its original stack
                    // trace.
                    throw;
                }
            }
        }

    }
}
