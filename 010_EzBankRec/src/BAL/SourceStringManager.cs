/*
 * Keeps two in-memory SourceString slots for a DataEditorForm, an original and a new one, and
 * reads and writes source strings in the database for one checkbook. The constructor validates its
 * inputs, initializes the connection settings if needed and fixes the checkbook ID that scopes
 * most queries and writes. Each database method opens its own SqlConnection from those settings,
 * switches to the configured database, runs one lookup or write through EbrViewStringsMaster or
 * EbrSourceStringsMaster, maps the rows to SourceString and disposes the connection. Set with
 * original true goes through SetCurrentString. That path keeps a string that already has an ID,
 * otherwise finds it by text and type, and otherwise writes a new row and reads it back. Failures
 * are logged and rethrown, so callers still see every exception.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.PAL;
using EvtaNex;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;
using Messages = EzBankRec.Common.Descriptor.Messages;

namespace EzBankRec.BAL
{
    /// <summary>
    /// Contains methods for manipulating the <see cref="SourceString"/>'s used by the <see cref="DataEditorForm"/>.
    /// </summary>
    internal class SourceStringManager 
    {

        /// <summary>
        /// The original slot. It is filled by Set(original: true) through SetCurrentString,
        /// replaced with an empty SourceString by Reset(true) and returned by Get(true). It is null
        /// until one of these runs.
        /// </summary>
        private SourceString _currentSourceString;

        /// <summary>
        /// The new slot. Set with original false stores the caller's reference here with no
        /// database lookup, and Get() with no argument returns it.
        /// </summary>
        private SourceString _currentNewString;

        /// <summary>
        /// Connection settings from which every database method builds a fresh SqlConnection. Its
        /// Database property picks the database each call switches to.
        /// </summary>
        private IConnection _connClass;

        /// <summary>
        /// Checkbook that scopes the view lookups and every write. It is trimmed before it is
        /// written, but not when it is passed to lookups.
        /// </summary>
        private string _checkbookID;

        private SelreRioDataEditorSourceString _recordBuffer;

        public DataEditorForm Frm { get; set; }

        /// <summary>
        /// Determines if the object has been saved or changed that a save is required
        /// </summary>
        /// <value>
        /// A changed value is changed that requires to be saved, a value of false results
        /// from a prior save operation.
        /// </value>
        public bool Changed { get; private set; }   

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceStringManager" /> class with the connection
        /// class, the checkbook and the owning form.
        /// </summary>
        public SourceStringManager(IConnection connClass, string checkBookID, DataEditorForm frm)
        {
            //Parameter Validation
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            // The checks run in order: connClass, then frm, then checkBookID. An empty checkbook
            // ID also throws ArgumentNullException rather than ArgumentException.
            if (connClass == null)
                throw new ArgumentNullException(nameof(connClass));

            if (frm == null)
                throw new ArgumentNullException(nameof(frm));

            if (string.IsNullOrEmpty(checkBookID))
                throw new ArgumentNullException(nameof(checkBookID));


            //Setting local variables
            if (!connClass.IsInitialized)
                connClass.Init();

            Frm = frm;

            // The fields are assigned only after connClass has had Init() called when it was not
            // yet initialized. Later calls therefore read its Database without checking again.
            _connClass = connClass;

            _checkbookID = checkBookID;
        }
       
        #region IEZRTPMethods

        /// <summary>
        /// Returns one of the in-memory slots and makes no database call. The result is null if
        /// that slot was never set. After Reset it is an empty SourceString.
        /// </summary>
        internal SourceString Get(bool original = false)
        {
            //Parameter Validation 
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                return original ? _currentSourceString : _currentNewString;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }
        }


        /// <summary>
        /// Finds one view row matching the checkbook, ID, string type, description type code and
        /// rules transaction type. It returns null when Exists finds none. returnNewstring picks
        /// the new side (NewStringID, NewString) or the source side (SourceStringID, SourceString)
        /// of the same row.
        /// </summary>
        internal SourceString Get(Guid id, SourceStringTypes stringType, string descTypeCode, RulesTrxTypes rulesTrxType, bool returnNewstring = false)
        {

            //Parameter Validation 
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {

                // The connection lives only for this call and is disposed when the using block
                // ends, also when an exception is thrown.
                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);

                    // Exists runs first, so the Get query runs only when a row matches.
                    // SingleOrDefault then throws InvalidOperationException if the query returns
                    // two or more rows.
                    if (EbrViewStringsMaster.Exists(_connClass, conn, _checkbookID, id, stringType, descTypeCode,  rulesTrxType))
                    {
                        return EbrViewStringsMaster.Get(_connClass, conn, _checkbookID, id, stringType, descTypeCode, rulesTrxType)
                            .IsEmpty(false, null).Select(r => new SourceString

                            {

                                ID = returnNewstring ? r.NewStringID : r.SourceStringID,
                                HasCommanderResult = r.PreProcessed.ToBool(),
                                Preprocessed = r.PreProcessed.ToBool(),
                                Value = returnNewstring ? r.NewString : r.SourceString

                            }).SingleOrDefault();
                    }

                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }


        }

        /// <summary>
        /// Gets the data in a <see cref="SourceString"/> form for use against the data base or system data source
        /// </summary>
        /// <returns></returns>
        internal SourceString Get(Guid id)
        {
            Logger.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + Messages.LogStartMethod + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {

                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);


                    // The count picks the query: 0 gives null, 1 uses GetFirst, more uses Get.
                    // The first row is used if the chosen query yields more than one row.
                    switch (EbrViewStringsMaster.Count(_connClass, conn, _checkbookID, id))
                    {
                        case 0:
                            return null;
                        case 1:
                            // SingleOrDefault throws if GetFirst yields a second row rather than
                            // skipping it. For example, a count of 3 goes to the default branch,
                            // where FirstOrDefault keeps the first row in query order.
                            return EbrViewStringsMaster.GetFirst(_connClass, conn, _checkbookID, id)
                                .IsEmpty(true, null).Select(r => new SourceString
                                {
                                    ID = r.SourceStringID,
                                    HasCommanderResult = r.PreProcessed.ToBool(),
                                    Preprocessed = r.PreProcessed.ToBool(),
                                    Value = r.SourceString
                                }).SingleOrDefault();
                        default:
                            return EbrViewStringsMaster.Get(_connClass, conn, _checkbookID, id)
                                .IsEmpty(true, null).Select(r => new SourceString
                                {
                                    ID = r.SourceStringID,
                                    HasCommanderResult = r.PreProcessed.ToBool(),
                                    Preprocessed = r.PreProcessed.ToBool(),
                                    Value = r.SourceString
                                }).FirstOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }
        }




        /// <summary>
        /// Same count-driven lookup as Get(Guid), narrowed to one SourceStringTypes value.
        /// HasCommanderResult is filled from the row's HasCommanderResult column.
        /// </summary>
        internal SourceString Get(Guid id, SourceStringTypes sourceStringType)
        {
            Logger.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + Messages.LogStartMethod + ", " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);

                    // Example: a count of 0 returns null without a second query. A count of 1 uses
                    // GetFirst with SingleOrDefault. A count of 2 or more uses Get with
                    // FirstOrDefault.
                    switch (EbrViewStringsMaster.Count(_connClass, conn, _checkbookID, id, sourceStringType))
                    {
                        case 0:
                            return null;
                        case 1:
                            return EbrViewStringsMaster.GetFirst(_connClass, conn, _checkbookID, id, sourceStringType).IsEmpty(true, null)
                                .Select(r => new SourceString
                                {
                                    ID = r.SourceStringID,
                                    HasCommanderResult = r.HasCommanderResult.ToBool(),
                                    Preprocessed = r.PreProcessed.ToBool(),
                                    Value = r.SourceString
                                })
                                .SingleOrDefault();
                        default:
                            return EbrViewStringsMaster.Get(_connClass, conn, _checkbookID, id, sourceStringType).IsEmpty(true, null)
                                .Select(r => new SourceString
                                {
                                    ID = r.SourceStringID,
                                    HasCommanderResult = r.HasCommanderResult.ToBool(),
                                    Preprocessed = r.PreProcessed.ToBool(),
                                    Value = r.SourceString
                                })
                                .FirstOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }
        }
        /// <summary>
        /// Gets the data in a <see cref="SourceString"/> form for use against the data base or system data source
        /// </summary>
        /// <param name="value">Search text</param>
        /// <param name="stringType"><see cref="SourceStringTypes"/></param>
        /// <returns></returns>
        internal SourceString Get(string value, SourceStringTypes stringType)
        {
            //Parameter Validation
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);

                    if (EbrViewStringsMaster.Exists(_connClass, conn, _checkbookID, value, stringType))
                    {
                        return EbrViewStringsMaster.Get(_connClass, conn, _checkbookID, value, stringType).IsEmpty(false, null)
                            .Select(r => new SourceString
                            {
                                ID = r.SourceStringID,
                                HasCommanderResult = r.PreProcessed.ToBool(),
                                Preprocessed = r.PreProcessed.ToBool(),
                                Value = r.SourceString
                            })
                            .SingleOrDefault();
                    }

                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }
        }

        /// <summary>
        /// Tries MatchText first and falls back to Note, so a text stored as both types resolves to
        /// its MatchText row. Example: a text stored only as a Note gives null on the first call
        /// and the Note row on the second. When nothing matches, both lookups run, each on its own
        /// connection, and null is returned.
        /// </summary>
        internal SourceString Get(string value)
        {
            Logger.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + Messages.LogStartMethod + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                SourceString sourceStr = null;

                sourceStr = Get(value, SourceStringTypes.MatchText);

                if (sourceStr != null)
                    return sourceStr;


                return Get(value, SourceStringTypes.Note);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Get));
                throw;
            }
        }

        /// <summary>
        /// Returns the new side (NewStringID, NewString) of a view row linked to the rule, or null
        /// when the rule has none.
        /// </summary>
        internal SourceString GetByRuleID(Guid ruleID)
        {
            Logger.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + Messages.LogStartMethod + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);

                    // The count only separates zero from non-zero. Both other branches run the
                    // same query, and Take(1) lets at most one row reach SingleOrDefault, so
                    // several rows never throw here.
                    switch (EbrViewStringsMaster.CountByRule(_connClass, conn, _checkbookID, ruleID))
                    {
                        case 0:
                            return null;
                        case 1:
                            return EbrViewStringsMaster.GetByRule(_connClass, conn, _checkbookID, ruleID).Take(1)
                                .IsEmpty(true, null)
                                .Select(r => new SourceString
                                {
                                    ID = r.NewStringID,
                                    HasCommanderResult = r.PreProcessed.ToBool(),
                                    Preprocessed = r.PreProcessed.ToBool(),
                                    Value = r.NewString
                                })
                                .SingleOrDefault();
                        default:

                            return EbrViewStringsMaster.GetByRule(_connClass, conn, _checkbookID, ruleID).Take(1)
                                .IsEmpty(true, null)
                                .Select(r => new SourceString
                                {
                                    ID = r.NewStringID,
                                    HasCommanderResult = r.PreProcessed.ToBool(),
                                    Preprocessed = r.PreProcessed.ToBool(),
                                    Value = r.NewString
                                })
                                .SingleOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(GetByRuleID));
                throw;
            }
        }

        /// <summary>
        /// Checks the source strings table directly by ID and type. Unlike the view lookups, this
        /// check is not limited to the checkbook.
        /// </summary>
        internal bool Exists(Guid id, SourceStringTypes sourceStringType)
        {
            Logger.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t") + Messages.LogStartMethod + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);


                    return EbrSourceStringsMaster.Exists(_connClass, conn, id, sourceStringType);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Exists));
                throw;
            }
        }


        /// <summary>
        /// Resest this Instane of <see cref="SourceString"/>
        /// </summary>
        internal void Reset(bool original = false)
        {
            //Parameter Validation
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (original)
                    _currentSourceString = new SourceString();
                else
                    _currentNewString = new SourceString();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Reset));
                throw;
            }
        }

        /// <summary>
        /// Sets the current original or new <see cref="SourceString"/> for the data on the dataEditor form
        /// </summary>
        /// <param name="sourceString"></param>
        internal void Set(SourceString sourceString, bool original = false, SourceStringTypes stringType = SourceStringTypes.Note)
        {
            //Parameter Validation
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            if (sourceString == null)
                throw new ArgumentNullException(nameof(sourceString));


            try
            {
                if (original)
                    SetCurrentString(sourceString, stringType);
                else
                    _currentNewString = sourceString;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Set));
                throw;
            }
        }
       
        /// <summary>
        /// Writes the data in an <see cref="SourceString"/> form to the destination
        /// </summary>
        /// <param name="sourceString"><see cref="SourceString"/></param>
        internal void Save(SourceString sourceString, SourceStringTypes type = SourceStringTypes.Note)
        {
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            //Parameter Validation

            try
            {
                if (sourceString == null)
                    throw new ArgumentNullException(nameof(sourceString));

                using (var conn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);

                        EbrSourceStringsMaster.Write(_connClass, conn, new SelreRioDataEditorSourceString
                        {
                            CheckBookID = _checkbookID.Trim(),
                            SourceString = sourceString.Value,
                            SourceStringID = sourceString.ID,
                            StringType = (byte)type
                        });
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Save));
                throw;
            }
        }

        #endregion

        #region IEZRTP Support

        /// <summary>
        /// Sets the <see cref="Get(bool)"/> for the string that is passed, reading it from the
        /// database or writing it there first when it does not exist yet.
        /// </summary>
        /// <param name="value">The <see cref="string"/> to work with</param>
        /// <param name="stringType">The <see cref="SourceStringTypes" />. Assumption is a NOTE <see cref="SourceStringTypes.Note"/></param>
        private void SetCurrentString(string value, SourceStringTypes stringType)
        {
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using (var oConn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    oConn.Open();
                    oConn.ChangeDatabase(_connClass.Database);

                    if (EbrSourceStringsMaster.Exists(_connClass, oConn, _checkbookID, value, stringType))
                    {
                        _currentSourceString = EbrSourceStringsMaster.Get(_connClass, oConn, stringType, _checkbookID, value)
                            .IsEmpty(false, null).SingleOrDefault();
                    }
                    else
                    {
                        // The fresh ID lets the row be read back by ID on the same connection
                        // right after the write. The slot then holds the stored record rather than
                        // the input text.
                        Guid sourceId = Guid.NewGuid();

                        EbrSourceStringsMaster.Write(_connClass, oConn, new SelreRioDataEditorSourceString

                        {
                            SourceString = value.Trim(),
                            CheckBookID = _checkbookID.Trim(),
                            SourceStringID = sourceId,
                            StringType = (byte)stringType
                        });

                        _currentSourceString = EbrSourceStringsMaster.Get(_connClass, oConn, stringType, sourceId).SingleOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(SetCurrentString));
                throw;
            }
        }

        /// <summary>
        /// Sets the <see cref="Get(bool)"/> with items populated from the most recent database search.
        /// </summary>
        /// <param name="currentSourceString">The <see cref="SourceString"/></param>
        /// <param name="stringType">The <see cref="SourceStringTypes" />. Assumption is a NOTE <see cref="SourceStringTypes.Note"/></param>
        private void SetCurrentString(SourceString currentSourceString, SourceStringTypes stringType)
        {
            Logger.WriteLine(Messages.LogStartMethod + ", " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " +
                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // A null or empty Value throws ArgumentNullException naming the whole argument. It
                // is thrown inside the try block, so it is logged and rethrown.
                if (string.IsNullOrEmpty(currentSourceString.Value))
                    throw new ArgumentNullException(nameof(currentSourceString));

                if (currentSourceString.ID == Guid.Empty)
                {
                    // On a match the lookup runs twice, once for the test and once for the
                    // assignment. Each run opens its own connection.
                    if (Get(currentSourceString.Value, stringType) != null)
                    {
                        _currentSourceString = Get(currentSourceString.Value, stringType);
                    }
                    else
                    {
                        SetCurrentString(currentSourceString.Value, stringType);
                    }
                }
                else
                {
                    _currentSourceString = currentSourceString;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(SetCurrentString));
                throw;
            }
        }
        #endregion

    }
}
