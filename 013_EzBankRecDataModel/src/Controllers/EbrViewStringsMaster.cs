/*
 * Reads rows of the selreRioViewStringsMasters table on the data context, filtered by checkbook
 * and by source string ID, text, type, rule or row ID, as counts, row sequences and yes/no checks.
 * Every method takes the same steps: it wraps the caller's SqlConnection in a new
 * CompanyDataClassesDataContext, opens the connection if needed, switches to connClass.Database
 * and sets the command timeout, then runs one query. Checkbook IDs and string values are compared
 * after upper-casing and trimming both sides. The Get, GetFirst and GetByRule methods are
 * iterators: no query runs until the caller enumerates the result.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;

namespace EzBankRec.DataModel.Controllers
{
    [Description("Table=selreRioViewStringsMaster")]
    public static class EbrViewStringsMaster
    {
        #region Extractors

        /// <summary>
        /// Returns the plain number of rows for the checkbook, with no Distinct, so duplicate rows
        /// all count. The match ignores case and surrounding spaces, so " chk01" and "CHK01" select
        /// the same rows.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn, string checkBook)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Opens the connection only when it is not already open, so a caller may pass an
                // open or a closed connection.
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                // Points the connection at the database named by connClass before querying, since
                // the same SqlConnection may be used against more than one database.
                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 means "not set" and becomes 300 seconds, so a 0 never reaches
                // CommandTimeout. Any other value, such as 60, is used as it is.
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                var count = db.selreRioViewStringsMasters.Where(r => r.CheckBookID.ToUpper().Trim() == checkBook.ToUpper().Trim()).Count();
                return count;
            }
        }

        /// <summary>
        /// Counts distinct (CheckBookID, SourceStringID, StringType) combinations for one source
        /// string rather than raw rows. With three matching rows of types 1, 1 and 2, the result is
        /// 2.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn, string checkBook, System.Guid id)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // The first projection narrows each row to the three key columns. The filter then
                // works on those columns, and the second projection plus Distinct make repeated
                // combinations count once.
                var count = (from r in db.selreRioViewStringsMasters
                             select new
                             {
                                 r.CheckBookID,
                                 r.SourceStringID, r.StringType
                             } into a where a.CheckBookID.Trim().ToUpper() == checkBook.ToUpper().Trim()
                             && a.SourceStringID == id
                             select new { a.CheckBookID, a.SourceStringID, a.StringType }).Distinct().Count();

                return count;
            }
        }

        /// <summary>
        /// Fixes checkbook, source string ID and type together, so Distinct collapses every
        /// duplicate row for that combination.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn, string checkBook, System.Guid id, EzBankRec.Common.Descriptor.SourceStringTypes stringType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // Same projection and Distinct shape as the overload above, with the string type
                // as an extra filter. The enum is cast to int to compare with the stored column.
                var count = (from r in db.selreRioViewStringsMasters
                             select new
                             {
                                 r.CheckBookID,
                                 r.SourceStringID,
                                 r.StringType
                             } into a where a.CheckBookID.Trim().ToUpper() == checkBook.ToUpper().Trim()
                              && a.SourceStringID == id
                              && a.StringType == (int)stringType
                             select new
                             {
                                 a.CheckBookID,
                                 a.SourceStringID,
                                 a.StringType
                             }).Distinct().Count();

                return count;
            }
        }

        /// <summary>
        /// Counts distinct (CheckBookID, RuleID, SourceStringID, StringType) combinations for one
        /// rule in a checkbook. Several rows naming the same source string and type under that rule
        /// count once.
        /// </summary>
        public static int CountByRule(this IConnection connClass, SqlConnection sqlConn, string checkBook, System.Guid ruleID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // RuleID is carried through both projections so it can be filtered on. Since it is
                // fixed by the filter, it does not add extra combinations to the count.
                var count = (from r in db.selreRioViewStringsMasters
                             select new
                             {
                                 r.CheckBookID,
                                 r.SourceStringID,
                                 r.StringType,
                                 r.RuleID
                             } into a where a.CheckBookID.Trim().ToUpper() == checkBook.ToUpper().Trim()
                             && a.RuleID == ruleID
                             select new
                             {
                                 a.CheckBookID,a.RuleID,
                                 a.SourceStringID,
                                 a.StringType                           
                             }).Distinct().Count();

                return count;
            }
        }

        /// <summary>
        /// Looks a row up by the DEX_ROW_ID of the record passed in; no other field of the record
        /// is used for the match.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> Get(this IConnection connClass, SqlConnection sqlConn, selreRioViewStringsMaster record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // Because this is a yield iterator, the data context is disposed only when
                // enumeration finishes or the enumerator is disposed. The query runs on the first
                // MoveNext, not when Get is called.
                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                    yield return r;
            }
        }

        /// <summary>
        /// Yields at most one row for the checkbook and source string ID. Take(1) has no ordering,
        /// so when several rows match, the query does not fix which one comes back.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> GetFirst(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // The result is empty when nothing matches, so callers test the sequence rather
                // than expect a null.
                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim()
                   && r.SourceStringID == stringID).Take(1))
                    yield return r;
            }
        }

        /// <summary>
        /// Same as the GetFirst above, with the string type also required to match.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> GetFirst(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID, EzBankRec.Common.Descriptor.SourceStringTypes stringType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim()
                   && r.SourceStringID == stringID && r.StringType == (int)stringType).Take(1))
                    yield return r;
            }
        }

        /// <summary>
        /// Yields every row of the checkbook with this source string ID, across all string types
        /// and rules.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> Get(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r =>
                    r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim()
                    && r.SourceStringID == stringID))
                    yield return r;
            }
        }

        /// <summary>
        /// Matches on the SourceString text rather than its ID. A string argument picks this
        /// overload, a Guid picks the one above.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> Get(this IConnection connClass, SqlConnection sqlConn, string checkbook, string stringValue)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // Both the text and the checkbook are compared upper-cased and trimmed, so
                // "Deposit " matches a stored "DEPOSIT".
                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.SourceString.ToUpper().Trim() == stringValue.ToUpper().Trim() && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim()))
                    yield return r;
            }
        }

        /// <summary>
        /// Text lookup as above, restricted to one string type; it yields the same rows whose
        /// presence the matching Exists overload reports.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> Get(this IConnection connClass, SqlConnection sqlConn, string checkbook, string stringValue, EzBankRec.Common.Descriptor.SourceStringTypes stringType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.SourceString.ToUpper().Trim() == stringValue.ToUpper().Trim() && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim()
                    && r.StringType == (int)stringType))
                    yield return r;
            }
        }

        /// <summary>
        /// ID lookup restricted to one string type; it is the row-returning counterpart of the
        /// Exists overload with the same parameters.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> Get(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID, EzBankRec.Common.Descriptor.SourceStringTypes stringType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.StringType == (int)stringType && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim() && r.SourceStringID == stringID))
                    yield return r;
            }
        }

        /// <summary>
        /// Narrows the ID-and-type lookup further to one description type code, compared
        /// upper-cased and trimmed, and to one transaction type, cast to int. All five conditions
        /// must hold.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> Get(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID, EzBankRec.Common.Descriptor.SourceStringTypes stringType, string descTypeCode, EzBankRec.Common.Descriptor.RulesTrxTypes rulesTrxType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.StringType == (int)stringType
                   && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim() && r.SourceStringID == stringID
                   && r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim()
                   && r.TransactionType == (int)rulesTrxType))
                    yield return r;
            }
        }

        /// <summary>
        /// Yields every row of the checkbook that belongs to the given rule; CountByRule counts
        /// distinct combinations over the same filter.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewStringsMaster> GetByRule(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid ruleID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewStringsMaster r in db.selreRioViewStringsMasters.Where(r => r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim() && r.RuleID == ruleID))
                    yield return r;
            }
        }
        #endregion

        #region Exists

        /// <summary>
        /// Reports whether a row with the record's DEX_ROW_ID is present; the record's other fields
        /// play no part.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, selreRioViewStringsMaster record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // Any exception from the query is thrown again unchanged, so callers see database
                // and timeout errors as they are.
                try
                {
                    // Count() > 0 makes this true for one or more matches and false for none.
                    return (from r in db.selreRioViewStringsMasters where r.DEX_ROW_ID == record.DEX_ROW_ID select r).Count() > 0;
                }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// True when at least one row has this source text and string type in the checkbook. The
        /// text and checkbook are compared upper-cased and trimmed, as in the matching Get.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string checkbook, string stringValue, EzBankRec.Common.Descriptor.SourceStringTypes stringType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {
                    return (from r in db.selreRioViewStringsMasters where r.SourceString.ToUpper().Trim() == stringValue.ToUpper().Trim() && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim() && r.StringType == (int)stringType select r).Count() > 0;
                }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// True when the checkbook has at least one row with this source string ID and type.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID, EzBankRec.Common.Descriptor.SourceStringTypes stringType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {
                    return (from r in db.selreRioViewStringsMasters where r.StringType == (int)stringType && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim() && r.SourceStringID == stringID select r).Count() > 0;
                }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// True only when a row matches all five values: type, checkbook, source string ID,
        /// description type code and transaction type. This is the same filter as the five-argument
        /// Get.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string checkbook, System.Guid stringID, EzBankRec.Common.Descriptor.SourceStringTypes stringType, string descTypeCode, EzBankRec.Common.Descriptor.RulesTrxTypes rulesTrxType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {
                    return (from r in db.selreRioViewStringsMasters where r.StringType == (int)stringType && r.CheckBookID.ToUpper().Trim() == checkbook.ToUpper().Trim() && r.SourceStringID == stringID && r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim() && r.TransactionType == (int)rulesTrxType select r).Count() > 0;
                }
                catch (System.Exception) { throw; }
            }
        }
        #endregion
    }
}
