/*
 * Counts, checks for, reads, writes and deletes rows of the rules master table through LINQ to
 * SQL, with one static method per lookup shape. Every method wraps the caller's SqlConnection in a
 * new CompanyDataClassesDataContext and opens the connection if it is closed. It then switches the
 * connection to the database named by the IConnection and applies that object's timeout, or 300
 * seconds when it is zero. Text key columns are compared upper-cased and trimmed on both sides,
 * while Guid and transaction-type columns must match exactly. Write and Delete first look the
 * record up by its DEX_ROW_ID through Exists and Get, which run their own contexts over the same
 * connection, and then submit the change from the method's own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.ComponentModel;
using EvtaNex;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Controllers
{
   /// <summary>
   /// Static class of extension methods on IConnection, except Count, which takes connClass as a
   /// plain parameter, so most calls read as connClass.Exists(...) or connClass.Get(...). The
   /// Description attribute carries the table name as a string. Overloads differ only by parameter
   /// types and order: (Guid ruleID, string checkBookID) selects the rule-ID lookup, while (string
   /// checkBookID, Guid origStringID) selects the original-string lookup. Swapping arguments
   /// therefore changes which column is filtered.
   /// </summary>
   [Description("Table=SelreRioRulesMaster")]
   public static class EbrRulesMaster
   {
      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns number of record from the table
      /// associated with the data model
      /// </summary>
      /// <returns>int</returns>
      // ------------------------------------------------------
      #region Count

      public static int Count(IConnection connClass, 
                              SqlConnection sqlConn,
                              string checkbookID)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               // The connection is opened only when its state is not Open, so callers may pass
               // either an open or a closed connection.
               context.Connection.Open();
            }

            // ChangeDatabase acts on the connection object itself, so the caller's sqlConn stays
            // pointed at connClass.Database after this method returns, for as long as it remains
            // open.
            context.Connection.ChangeDatabase(connClass.Database);
            // The timeout is in seconds: a TimeOut of 0 falls back to 300, and any other value is
            // used as given, so 60 gives 60-second commands.
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // Counts every rule row for the checkbook. Matching ignores case and surrounding
               // spaces, so a stored "  chk01" matches an argument of "CHK01 ".
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()
                       select r;

                // Count() is sent to the server as a single COUNT query, so no rows are loaded
                // into memory.
                return A.Count();
            }
            catch (System.Exception)
            {
               // The bare throw rethrows with the original stack trace, and the using block still
               // disposes the context on the way out.
               throw;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Delete <prg>SelreRioRulesMasters</prg> based on connection string, 
      /// </summary>
      /// <param name="connClass"></param>
      /// <param name="sqlConn"></param>
      /// <param name="record"></param>
      // ------------------------------------------------------
      #region Delete

      public static void Delete(this IConnection connClass, 
                                SqlConnection sqlConn,
                                SelreRioRulesMaster record)
      {
         // This context only performs the delete itself. The Exists and Get calls below build
         // their own contexts over the same sqlConn.
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               // Once this opens the connection, the nested Exists and Get calls find it already
               // open and skip their own Open.
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            // Exists and Get both match on DEX_ROW_ID alone, so the other fields of record play no
            // part in finding the row. If no row has that id, nothing is queued and the delete
            // does nothing.
            try
            {
               // ------------------
               // Delete any record
               // ------------------
               if (Exists(connClass, sqlConn, record))
               {
                  // Get is an iterator, so its own context connects and queries only when this
                  // foreach starts, while this method's context is already open on the same
                  // connection.
                  foreach (var A in Get(connClass, sqlConn, record))
                  {
                     // Attach(record, A) registers record with A's database values as its original
                     // state. LINQ to SQL needs this before it can build a DELETE for an entity
                     // this context did not load.
                     context.SelreRioRulesMasters.Attach(record, A);
                     // This marks the attached record for deletion; the DELETE statement is sent
                     // only by SubmitChanges below.
                     context.SelreRioRulesMasters.DeleteOnSubmit(record);
                  }
               }
               // Sends the queued delete. When nothing was attached, there are no pending changes
               // and no statement is issued.
               context.SubmitChanges();
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns existence from the table
      /// associated with the data model
      /// </summary>
      /// <returns>bool</returns>
      // ------------------------------------------------------
      #region Exists (--base)

      public static bool Exists(this IConnection connClass, 
                                SqlConnection sqlConn,
                                string checkBookID, 
                                string descTypeCode)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // Matches on checkbook and description type code only, so rows with any original
               // string id or transaction type satisfy it.
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                              r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim()                          
                       select r;

               // Count() > 0 is true for one or more matches; for example, three rules sharing the
               // checkbook and code still give true.
               return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns existence from the table
      /// associated with the data model
      /// </summary>
      /// <returns>bool</returns>
      // ------------------------------------------------------
      #region Exists (key 2)

      public static bool Exists(this IConnection connClass,
                                SqlConnection sqlConn,
                                string checkBookID,
                                Guid origStringID,
                                string descTypeCode )
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               // Same open-if-closed step as the other methods; it is skipped when the caller's
               // connection is already open.
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // Adds an exact OriginalStringID match to the checkbook and description-code test.
               // The Guid is compared as is, with none of the upper-casing or trimming applied to
               // the text columns.
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                              r.OriginalStringID == origStringID &&
                              r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim()
                       select r;

               return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion

      #region Exists (partial key 3)

      /// <summary>
      /// This overload takes a transaction type where the one above takes a description code. The
      /// compiler chooses between them by the type of the last argument.
      /// </summary>
      public static bool Exists(this IConnection connClass,
                                SqlConnection sqlConn,
                                string checkBookID,
                                Guid origStringID,
                                RulesTrxTypes transactionType)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // The enum is cast to byte to compare with the stored TransactionType column, so
               // the column holds the enum's numeric value.
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                              r.OriginalStringID == origStringID &&
                             r.TransactionType == (byte)transactionType
                       select r;

               return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion

      #region Exists (key 3)

      /// <summary>
      /// The strictest existence check: checkbook, original string id, description code and
      /// transaction type must all match.
      /// </summary>
      public static bool Exists(this IConnection connClass,
                                SqlConnection sqlConn,
                                string checkBookID,
                                Guid origStringID,
                                string descTypeCode,
                                RulesTrxTypes transactionType)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                              r.OriginalStringID == origStringID &&
                              r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim() &&
                              r.TransactionType == (byte)transactionType
                       select r;

               return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion

      #region Exists (partial key 1)

      /// <summary>
      /// Checks only checkbook and original string id. It is true whenever any of the narrower
      /// Guid-based overloads above is true for the same checkbook and id.
      /// </summary>
      public static bool Exists(this IConnection connClass,
                                 SqlConnection sqlConn,
                                 string checkBookID,
                                 Guid origStringID)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                              r.OriginalStringID == origStringID
                       select r;

               return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion
      #region Exists (key 1)

      /// <summary>
      /// Putting ruleID first and checkBookID second is what separates this rule-id check from the
      /// (checkBookID, origStringID) overload, since both take a string and a Guid.
      /// </summary>
      public static bool Exists(this IConnection connClass,
                                SqlConnection sqlConn,
                                Guid ruleID,
                                string checkBookID)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // Filters on the row's ID as well as the checkbook, so a rule id stored under
               // another checkbook is reported as absent.
               var A = from r in context.SelreRioRulesMasters
                       where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                             r.ID == ruleID
                       select r;

               return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }

      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns existence of a record based on its DEX_ROW_ID
      /// </summary>
      /// <param name="connClass"></param>
      /// <param name="sqlConn"></param>
      /// <param name="record"></param>
      /// <returns>if yes</returns>
      // ------------------------------------------------------
      #region Exists (key)

      public static bool Exists(this IConnection connClass,
                                SqlConnection sqlConn,
                                SelreRioRulesMaster record)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // Looks only at DEX_ROW_ID and ignores the checkbook and every other field of
               // record. Write and Delete rely on this check to decide between update, insert or
               // nothing.
               var A = from r in context.SelreRioRulesMasters
                       where r.DEX_ROW_ID == record.DEX_ROW_ID
                       select r;

                 return A.Count() > 0;
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns <prg>SelreRioRulesMasters</prg> based on <prg>Keyset</prg>
      /// associated with the data model
      /// </summary>
      /// <returns>SelreRioRulesMaster</returns>
      // ------------------------------------------------------
      #region Get (Exact Sorting Sequence) key 3

      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID,
                                                        Guid origStringID,
                                                        string descTypeCode)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               // This runs on the caller's first MoveNext, not when Get is called, because the
               // whole method body is deferred.
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            // This method is an iterator. The context, connection opening, ChangeDatabase and
            // query all run only when the caller starts enumerating. The context is disposed when
            // enumeration ends or the enumerator is disposed, so stopping early, as First() does,
            // still runs the using cleanup.
            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                                    r.OriginalStringID == origStringID &&
                                    r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim()
                              select r)
            {
               // Rows are yielded one at a time as they are read, so the query's reader stays open
               // on sqlConn until the caller finishes iterating.
               yield return A;
            }
         }
      }
      #endregion

      #region Get (Exact Sorting Sequence) key 3a

      /// <summary>
      /// Same filter as the key-3 Get above, but with the transaction type in place of the
      /// description code.
      /// </summary>
      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID,
                                                        Guid origStringID,
                                                        RulesTrxTypes transactionType)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                                    r.OriginalStringID == origStringID &&
                                    r.TransactionType == (byte)transactionType
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion

      #region Get query key:  4 

      /// <summary>
      /// All four fields must match. The result can still hold several rows, because this query
      /// does not enforce uniqueness.
      /// </summary>
      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID,
                                                        Guid origStringID,
                                                        string descTypeCode,
                                                        RulesTrxTypes transactionType)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                                    r.OriginalStringID == origStringID &&
                                    r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim() &&
                                    r.TransactionType == (byte)transactionType
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion

      #region Get query key:  4b

      /// <summary>
      /// Unlike the overloads above, this one filters on NewStringID, not OriginalStringID. The
      /// transaction type comes before the Guid in the parameter list, which tells it apart from
      /// the (checkBookID, Guid, RulesTrxTypes) overload.
      /// </summary>
      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID,
                                                        RulesTrxTypes transactionType,
                                                        Guid newStringID,
                                                        string descTypeCode )
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            // Checkbook and description code are upper-cased and trimmed before comparing, while
            // NewStringID and TransactionType must match exactly.
            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&                                    
                                    r.NewStringID == newStringID &&
                                    r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim() &&
                                    r.TransactionType == (byte)transactionType
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion
      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns <prg>SelreRioRulesMasters</prg> based on <prg>Keyset</prg>
      /// associated with the data model
      /// </summary>
      /// <returns>SelreRioRulesMaster</returns>
      // ------------------------------------------------------
      #region Get (Partial key 2)

      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID,
                                                        Guid origStringID)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                                    r.OriginalStringID == origStringID
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion
      #region Get (Partial key 2b)

      /// <summary>
      /// Of the two Guids, the first is compared with OriginalStringID and the second with
      /// NewStringID, so swapping them finds different rows.
      /// </summary>
      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID,
                                                        Guid origStringID,
                                                        Guid newStringID )
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                                    r.OriginalStringID == origStringID &&
                                    r.NewStringID == newStringID
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns <prg>SelreRioRulesMasters</prg> based on <prg>Keyset</prg>
      /// associated with the data model
      /// </summary>
      /// <returns>SelreRioRulesMaster</returns>
      // ------------------------------------------------------
      #region Get (Partial key 1)

      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        Guid ruleID,
                                                        string checkBookID)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            // Rule id plus checkbook: the result is either empty or the rows carrying that id
            // under that checkbook.
            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() &&
                                    r.ID == ruleID
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      // 
      /// <summary>
      /// Returns <prg>SelreRioRulesMasters</prg> based on <prg>Keyset</prg>
      /// associated with the data model
      /// </summary>
      /// <returns>SelreRioRulesMaster</returns>
      // ------------------------------------------------------
      #region Get (Partial key 1)

      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass,
                                                        SqlConnection sqlConn,
                                                        string checkBookID)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            // Returns every rule of the checkbook, the same set that Count tallies for the same
            // argument.
            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() 
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion

      // ------------------------------------------------------
      //
      /// <summary>
      /// Returns <prg>SelreRioRulesMasters</prg> based on <prg>Keyset</prg>
      /// associated with the data model
      /// </summary>
      /// <returns>SelreRioRulesMaster</returns>
      // ------------------------------------------------------
      #region Get (DEX_ROW_ID)

      public static IEnumerable<SelreRioRulesMaster> Get(this IConnection connClass, 
                                                        SqlConnection sqlConn,
                                                        SelreRioRulesMaster record)
      {
         // ------------------------------
         // Get database connection string
         // ------------------------------
         using (var db = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (db.Connection.State != ConnectionState.Open)
            {
               db.Connection.Open();
            }

            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            // Matches DEX_ROW_ID only. Write and Delete enumerate this to obtain the current
            // database copy of a record.
            foreach (var A in from r in db.SelreRioRulesMasters
                              where r.DEX_ROW_ID == record.DEX_ROW_ID
                              select r)
            {
               yield return A;
            }
         }
      }
      #endregion
      // ------------------------------------------------------
      // 
      /// <summary>
      /// Writes a <prg>SelreRioRulesMaster</prg> 
      /// </summary>
      /// <param name="connClass"></param>
      /// <param name="sqlConn"></param>
      /// <param name="record"></param>
      // ------------------------------------------------------
      #region Write

      public static void Write(this IConnection connClass,
                                SqlConnection sqlConn,
                                SelreRioRulesMaster record)
      {
         // This context is used for the submit. Exists and Get run their own queries on the same
         // sqlConn before this context sends anything.
         using (var context = new CompanyDataClassesDataContext(sqlConn))
         {
            // ---------------------
            // Establish Connection
            // ---------------------
            if (context.Connection.State != ConnectionState.Open)
            {
               context.Connection.Open();
            }

            context.Connection.ChangeDatabase(connClass.Database);
            context.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

            try
            {
               // ---------------------
               // Update exists memory
               // ---------------------
               if (Exists(connClass, sqlConn, record))
               {
                  // When a row with record's DEX_ROW_ID exists, the database copy returned by Get
                  // becomes the original state passed to Attach.
                  foreach (var A in Get(connClass, sqlConn, record))
                  {
                     // Attach(record, A) treats record as modified relative to A, so SubmitChanges
                     // writes an UPDATE built from the differences. For example, if only
                     // TransactionType changed, only that column is set.
                     context.SelreRioRulesMasters.Attach(record, A);
                  }   
               }

               // ---------------------
               // Insert New Memory
               // ---------------------
               else
               {
                  // No row has that DEX_ROW_ID, so record is queued as a new row and SubmitChanges
                  // issues an INSERT.
                  context.SelreRioRulesMasters.InsertOnSubmit(record);
               }
               // A single SubmitChanges sends whichever update or insert was queued. Any failure
               // propagates unchanged through the catch below.
               context.SubmitChanges();
            }
            catch (System.Exception)
            {
               throw;
            }
         }
      }
      #endregion
   }
}
