/*
 * Maps a bank source string for a checkbook to its processed result, trying stored results first
 * and user-programmed command processors last. The public string entry loads or builds a
 * SourceString record and hands it to the cache-aware overload. That overload returns the cached
 * result string when a filter-cache row exists for the incoming ID; otherwise it runs the
 * command-processor search. The SourceString entry instead looks the value up in the strings
 * master and, on a Source match, applies the stored edit commands through CommandProcessor and
 * BuildCommandModule. When a result is found, WriteCacheRecord stores the preprocessor, incoming
 * and result ID triple so later calls can take the cache path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using System.Reflection;

using EvtaNex;
using EvtaNex.Attributes;
using EvtaNex.Logging;

using EzBankRec.Common;
using EvtaNex.Shared;
using CommonMessages = EvtaNex.Common.Descriptor.Messages;

namespace EzBankRec.BAL
{
    public static partial class StringProcessor
    {
        /// <summary>
        /// Static, so one value is shared by every caller and thread using this class.
        /// </summary>
        internal static SourceString _currentSourceString;

        /// <summary>
        /// Resolves a SourceString against the strings master. A Source match is rewritten by its
        /// stored edit commands; anything else goes to the command-processor search. A null
        /// sourceString throws NullReferenceException at the Clone call, because extension methods
        /// accept a null receiver.
        /// </summary>
        internal static SourceString GetPreProcessorResults(
           this SourceString sourceString,
           SqlConnection sqlConn,
           IConnection connClass,
           string checkBookID)
        {
            // Logs method entry with its name and declaring type via reflection; the catch below
            // logs any failure the same way before rethrowing.
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Copy taken before ID is overwritten below. Its Value is the baseline the command
                // result is compared with, and its ID becomes the incoming ID in the cache record.
                SourceString incommingSourceString = (SourceString)sourceString.Clone();

                // These checks sit inside the try, so an ArgumentNullException is logged by the
                // catch before it is rethrown.
                if (connClass == null) { throw new ArgumentNullException(nameof(connClass)); }
                if (String.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }

                //See if the string has been precessed for a command already...
                if (EbrSourceStringsMaster.Exists(connClass, sqlConn, checkBookID, sourceString.Value, SourceStringTypes.CommanderResult))
                {
                    // SingleOrDefault throws InvalidOperationException if more than one master row
                    // matches. The ID set here is replaced by the Source lookup below when that
                    // also matches, so a Source record takes precedence.
                    sourceString.ID = EbrSourceStringsMaster
                        .Get(connClass, sqlConn, checkBookID, sourceString.Value, SourceStringTypes.CommanderResult)
                        .SingleOrDefault()
                        .SourceStringID;
                }

                //it's not a message from a command processor, but a source string.
                //See if the string has been handled already..
                if (EbrSourceStringsMaster.Exists(connClass, sqlConn, checkBookID, sourceString.Value, SourceStringTypes.Source))
                {
                    // On a Source match the method returns from this block, so the search further
                    // down runs only for strings with no Source record.
                    sourceString.ID = EbrSourceStringsMaster
                        .Get(connClass, sqlConn, checkBookID, sourceString.Value, SourceStringTypes.Source)
                        .SingleOrDefault()
                        .SourceStringID;
                    Logger.WriteLine($@"String match found {sourceString.ID}");
                    // Selects the stored edit commands by the matched source string's ID
                    // (SelectOption ID); CommandProcessor then applies them to the value.
                    EditorCommand cmd = new EditorCommand() { SourceStringID = sourceString.ID, SelectOption = DataCommandSelectTypes.ID };

                    var result = CommandProcessor(cmd, sourceString.Value, sqlConn, connClass);
                    Logger.WriteLine("looking for command processor for this string value: " + sourceString.Value + " - result - " + result + " ");

                    // The cache record is written only when the command result differs from the
                    // incoming copy.
                    if (result.CompareTo(incommingSourceString.Value) != 0)
                    {
                        // resultID is the master ID just found and incommingID is the ID the
                        // caller passed in; the core overload writes nothing when either of these,
                        // or cmd.PreProcessID, is Guid.Empty.
                        WriteCacheRecord(sourceString, sqlConn, connClass, incommingSourceString, cmd);
                    }

                    // Preprocessed uses ordinal Equals, while the cache test above uses
                    // culture-sensitive CompareTo. HasCommanderResult is set even when the
                    // commands changed nothing.
                    return new SourceString()
                    {
                        ID = sourceString.ID,
                        Value = result,
                        Preprocessed = !result.Equals(sourceString.Value),
                        HasCommanderResult = true
                    };
                }

                Logger.WriteLine("No source string match.  Calling SEARCH in GetPreProcessorResults().");

                // Binds to the private iterator overload that takes connClass before sqlConn. It
                // yields exactly one item, so FirstOrDefault gives the matched command result or
                // the trimmed original with a fresh ID. This path does not consult the filter
                // cache.
                var sourceList = GetPreProcessorResults(sourceString.Value, connClass, sqlConn, checkBookID);
                return (sourceList != null) ? sourceList.FirstOrDefault() : null;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetPreProcessorResults");
                // throw; rethrows the same exception with its stack trace after logging, the
                // pattern every method here follows.
                throw;
            }
        }

        /// <summary>
        /// This will process a string and return a result in a SourceString object.
        /// </summary>
        /// <param name="stringValue"></param>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="checkBookID"></param>
        /// <returns></returns>
        public static SourceString GetPreProcessorResults(
            this string stringValue,
            SqlConnection sqlConn,
            IConnection connClass,
            string checkBookID)
        {
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t")}{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // new Guid() is Guid.Empty, not a random ID. If no master record replaces it
                // below, the cache lookup runs with Guid.Empty, and any cache write from the
                // search is skipped because WriteCacheRecord ignores an empty incoming ID.
                SourceString sourceString = new SourceString() { ID = new Guid(), Value = stringValue };

                // Each record returned replaces sourceString, so with several matches the last one
                // is used.
                EbrSourceStringsMaster.Get(connClass, sqlConn, checkBookID, stringValue).IsEmpty()
                    .ForEach(r => { sourceString = r; });

                // The literal true binds to the useCache overload, since a bool cannot convert to
                // AllowQuasiMatchesTypes; that overload tries the filter cache first, then the
                // search with quasi matching on.
                return GetPreProcessorResults(sourceString, connClass, sqlConn, checkBookID, true).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetPreProcessorResults");
                throw;
            }
        }

        /// <summary>
        /// This method will try to match a passed string to whatever entries
        /// have been programed by a user
        /// If nothing is found, the original sourceString parameter will be returned
        /// in the IENumerable
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="connClass"></param>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        private static IEnumerable<SourceString> GetPreProcessorResults(
            this String value,
            IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID)
        {
            // Being an iterator, none of this body, the argument checks below included, runs until
            // the caller first enumerates the result; a null sqlConn therefore throws at
            // FirstOrDefault, not at the call.
            Logger.WriteLine($@"{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            value = EvtaNex.Shared.Common.IsNullOEmpty(value, "");
            if (String.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }
            if (connClass == null) { throw new ArgumentNullException(nameof(connClass)); }
            if (sqlConn == null) { throw new ArgumentNullException(nameof(sqlConn)); }

            Logger.WriteLine("Searching for string value " + value);

            int startingLen = value.Trim().Length;

            var sourceList = new List<SourceString>();

            //Phase 1 - Check to see if we can right out match the string.
            //This handles simple match strings too.
            bool execNonQuery = false;
            // Exact matching only here; the SourceString overloads below can turn quasi matching
            // on.
            bool quasiMatch = false;
            Boolean foundMatch = false;

            SelreRioDataEditorSourceString selreRioDataEditorSourceString = null;

            // selreRioDataEditorSourceString is always null at this point, so the ID is always a new
            // Guid. The value is trimmed, for example "  ACH DEP " becomes "ACH DEP".
            SourceString sourceString = new SourceString()
            {
                ID = (selreRioDataEditorSourceString == null) ? Guid.NewGuid() : selreRioDataEditorSourceString.SourceStringID,
                Value = value.Trim(),
                Preprocessed = false,
            };

            // Rows whose NewStringID renders as Messages.FailedGuidID are dropped; ToList runs the
            // query once before the loop.
            var cmdMatchList = EbrCommandProcessorMain
                .Get(connClass, sqlConn, value, checkBookID, quasiMatch, execNonQuery, false)
                .Where(r => r.NewStringID.ToString() != Messages.FailedGuidID)
                .ToList();

            // Only the first remaining match is used. Its result overwrites the fields of
            // sourceString in place, a cache record is written, and the iterator ends.
            foreach (var r in cmdMatchList)
            {
                sourceString.ID = r.NewStringID;
                sourceString.HasCommanderResult = true;
                sourceString.Preprocessed = true;
                sourceString.Value = r.NewString;

                Logger.WriteLine($"match found.  result = {sourceString}");

                // The incoming ID here is the match row's SourceStringID, because this overload
                // has no caller record to take it from.
                StringProcessor.WriteCacheRecord(sqlConn, connClass, r.PreProcessorID, r.NewStringID, r.SourceStringID);

                yield return sourceString;
                yield break;
            }

            // Reached only when cmdMatchList is empty, because the loop body always ends with
            // yield break; the trimmed input with its new random ID is yielded unchanged.
            Logger.WriteLine("No match found.");

            yield return sourceString;
            yield break;
        }

        /// <summary>
        /// This method will try to match a passed string to whatever entries
        /// have been programed by a user
        /// If nothing is found, the original sourceString parameter will be returned
        /// in the IENumerable
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="connClass"></param>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        [ExtendedDebug(true, false)]
        internal static IEnumerable<SourceString> GetPreProcessorResults(
            this SourceString incommingSourceString,
            IConnection connClass,
            SqlConnection sqlConn,
            string checkBookID,
            AllowQuasiMatchesTypes allowQuasiMatches = AllowQuasiMatchesTypes.False)
        {
            // Same search as the string overload but driven by a SourceString. Quasi matching
            // follows allowQuasiMatches, and the cache record links the result to the caller's own
            // ID. It is also an iterator, so the checks below wait for enumeration.
            Logger.WriteLine($@"{ CommonMessages.LogStartMethod }, { MethodBase.GetCurrentMethod().Name }, { MethodBase.GetCurrentMethod().DeclaringType }");

            string value = EvtaNex.Shared.Common.IsNullOEmpty(incommingSourceString.Value, "");
            if (String.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }
            if (connClass == null) { throw new ArgumentNullException(nameof(connClass)); }
            if (sqlConn == null) { throw new ArgumentNullException(nameof(sqlConn)); }

            Logger.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t") + " Begin PreProcessor Recognition:");
            Logger.WriteLine("Searching for string value " + value);

            int startingLen = value.Trim().Length;

            var sourceList = new List<SourceString>();

            //Phase 1 - Check to see if we can right out match the string.
            //This handles simple match strings too.
            bool execNonQuery = false;
            // Any value other than AllowQuasiMatchesTypes.False enables quasi matching.
            bool quasiMatch = (allowQuasiMatches == AllowQuasiMatchesTypes.False) ? false : true;

            SelreRioDataEditorSourceString selreRioDataEditorSourceString = null;

            SourceString sourceString = new SourceString()
            {
                ID = (selreRioDataEditorSourceString == null) ? Guid.NewGuid() : selreRioDataEditorSourceString.SourceStringID,
                Value = value.Trim(),
                Preprocessed = false,
            };

            var cmdMatchList = EbrCommandProcessorMain
                .Get(connClass, sqlConn, value, checkBookID, quasiMatch, execNonQuery, false)
                .Where(r => r.NewStringID.ToString() != Messages.FailedGuidID)
                .ToList();

            // First match wins. The object yielded is the SourceString built above, not the
            // caller's, so incommingSourceString is left as it was.
            foreach (var r in cmdMatchList)
            {
                sourceString.ID = r.NewStringID;
                sourceString.HasCommanderResult = true;
                sourceString.Preprocessed = true;
                sourceString.Value = r.NewString;

                // The cache key uses incommingSourceString.ID, so when that is Guid.Empty nothing
                // is written.
                StringProcessor.WriteCacheRecord(sqlConn, connClass, r.PreProcessorID, r.NewStringID, incommingSourceString.ID);

                yield return sourceString;
                yield break;
            }

            // No match: the trimmed value comes back with Preprocessed false and a fresh random
            // ID.
            yield return sourceString;
            yield break;
        }

        /// <summary>
        /// This method will try to match a passed string to whatever entries
        /// have been programed by a user
        /// If nothing is found, the original sourceString parameter will be returned
        /// in the IENumerable.
        /// This version will also check the filter cache first.
        /// </summary>
        /// <param name="incommingSourceString"></param>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="checkBookID"></param>
        /// <param name="useCache"></param>
        /// <returns></returns>
        [ExtendedDebug(true, false)]
        internal static IEnumerable<SourceString> GetPreProcessorResults
        (
              this SourceString incommingSourceString,
              IConnection connClass,
              SqlConnection sqlConn,
              String checkBookID,
              Boolean useCache = true
        )
        {
            // Returns a list rather than yielding, so validation and both lookups run at call
            // time, not on enumeration.
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t")}{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            String value = EvtaNex.Shared.Common.IsNullOEmpty(incommingSourceString.Value, "");

            if (String.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }
            if (connClass == null) { throw new ArgumentNullException(nameof(connClass)); }
            if (sqlConn == null) { throw new ArgumentNullException(nameof(sqlConn)); }

            if (useCache)
            {
                SelreRioFilterCache cache = null;
                // Finds filter-cache rows for the incoming string ID; the last row returned
                // becomes cache.
                EbrFilterCacheMaster.Get(connClass, sqlConn, incommingSourceString.ID).IsEmpty().ToList().ForEach(r => { cache = r; });
                if (cache != null)
                {
                    SourceString stringMaster = null;

                    // Loads the CommanderResult string the cache points to. stringMaster is
                    // assigned only inside this ForEach, so the next line depends on a row having
                    // been found.
                    EbrSourceStringsMaster.Get(connClass, sqlConn, SourceStringTypes.CommanderResult, cache.ResultStringID)
                        .IsEmpty(
                            true,
                            $@"The cache indicates there should be a PostProcessor string for ID: { cache.ResultStringID } for incomming string ID { cache.IncommingStringID }. However, no record was found in the Strings Master table.")
                        .ToList()
                        .ForEach(r => { stringMaster = r; });
                    stringMaster.HasCommanderResult = true;
                    // The caller receives a clone of the master record in a one-item list.
                    return new List<SourceString> { (SourceString)stringMaster.Clone() };
                }
            }

            //As a last resort, we will process the value for commands.
            return incommingSourceString.GetPreProcessorResults(connClass, sqlConn, checkBookID, AllowQuasiMatchesTypes.True).ToList();


        }

        /// <summary>
        /// This method will try to match a passed string to whatever entries
        /// have been programed by a user
        /// If nothing is found, the original sourceString parameter will be returned
        /// in the IENumerable.
        /// This version will also check the filter cache first.
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="connClass"></param>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        internal static IEnumerable<SourceString> GetPreProcessorResults
        (
              this SourceString incommingSourceString,
              IConnection connClass,
              SqlConnection sqlConn,
              String checkBookID,
              AllowQuasiMatchesTypes allowQuasiMatching,
              Boolean useCache = true
        )
        {
            // Differs from the useCache overload above in two ways: the caller picks the
            // quasi-match setting for the fallback search, and a cache hit is flagged
            // HasCommanderResult only when stored edit commands exist for the incoming string.
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t")}{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            String value = EvtaNex.Shared.Common.IsNullOEmpty(incommingSourceString.Value, "");

            if (String.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }
            if (connClass == null) { throw new ArgumentNullException(nameof(connClass)); }
            if (sqlConn == null) { throw new ArgumentNullException(nameof(sqlConn)); }

            if (useCache)
            {
                SelreRioFilterCache cache = null;
                EbrFilterCacheMaster.Get(connClass, sqlConn, incommingSourceString.ID).IsEmpty().ToList().ForEach(r => { cache = r; });
                if (cache != null)
                {
                    SourceString stringMaster = null;

                    EbrSourceStringsMaster.Get(connClass, sqlConn, SourceStringTypes.CommanderResult, cache.ResultStringID)
                        .IsEmpty(
                            true,
                            $@"The cache indicates there should be a PostProcessor string for ID: { cache.ResultStringID } for incomming string ID { cache.IncommingStringID }. However, no record was found in the Strings Master table.")
                        .ToList()
                        .ForEach(r => { stringMaster = r; });

                    // Take(1) limits the flag to one assignment however many command rows come
                    // back; with none, the flag keeps the value loaded from the master.
                    EbrPreCommandsMaster
                        .Get(connClass, sqlConn, incommingSourceString)
                        .IsEmpty()
                        .ToList()
                        .Take(1)
                        .ForEach(r => { stringMaster.HasCommanderResult = true; });

                    return new List<SourceString> { (SourceString)stringMaster.Clone() };
                }
            }

            //As a last resort, we will process the value for commands.
            return incommingSourceString.GetPreProcessorResults(connClass, sqlConn, checkBookID, allowQuasiMatching).ToList();


        }
        /// <summary>
        /// Applies the commands the EditorCommand selects to the value, in Sequence order: each one
        /// removes the characters from StartPosition to EndPosition and puts its DataEntryChar text
        /// at DestinationPosition (positions beyond the text are taken as its end).
        /// </summary>
        private static string CommandProcessor(EditorCommand cmd, string value, SqlConnection sqlConn, IConnection connClass)
        {
            Logger.WriteLine($@"{ CommonMessages.LogStartMethod }, { MethodBase.GetCurrentMethod().Name }, { MethodBase.GetCurrentMethod().DeclaringType }");
            try
            {
                // A null value is treated as empty, so with no commands the result is the empty
                // string.
                var result = value ?? string.Empty;
                // Each command works on the output of the one before it, so their Sequence order
                // changes the final text.
                foreach (var command in BuildCommandModule(connClass, sqlConn, cmd))
                {
                    // Worked example: value "ABC123" with start 1, end 3, destination 0 and text
                    // "X" gives Remove(1, 2) = "A123", then Insert(0, "X") = "XA123". An end below
                    // start is raised to start, so nothing is removed and the text is only
                    // inserted.
                    int start = Math.Min(Math.Max(command.Item2, 0), result.Length);
                    int end = Math.Min(Math.Max(command.Item3, start), result.Length);
                    result = result.Remove(start, end - start);
                    // The destination is clamped against the already shortened text, so it refers
                    // to positions after the removal; a null DataEntryChar inserts nothing.
                    result = result.Insert(Math.Min(Math.Max(command.Item4, 0), result.Length), command.Item5 ?? string.Empty);
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CommandProcessor");
                throw;
            }
        }

        /// <summary>
        /// Loads the edit commands for a preprocessor ID sorted by Sequence and packs them as
        /// tuples: Sequence, start, end, destination, insert text and source string ID. OrderBy is
        /// stable, so rows sharing a Sequence keep the order the query returned.
        /// </summary>
        private static List<Tuple<Int32, Int32, Int32, Int32, String, Guid>> BuildCommandModule(
             IConnection connClass,
             SqlConnection sqlConn,
             Guid preProcessorID)
        {
            Logger.WriteLine($@"{ CommonMessages.LogStartMethod }, { MethodBase.GetCurrentMethod().Name }, { MethodBase.GetCurrentMethod().DeclaringType }");
            try
            {
                var cmdMsgList = new List<Tuple<int, int, int, int, string, Guid>>();
                foreach (var cmd in EbrPreCommandsMaster.Get(connClass, sqlConn, preProcessorID).OrderBy(r => r.Sequence))
                {
                    cmdMsgList.Add(new Tuple<int, int, int, int, string, Guid>(
                        cmd.Sequence,
                        cmd.StartPosition,
                        cmd.EndPosition,
                        cmd.DestinationPosition,
                        cmd.DataEntryChar,
                        cmd.SourceStringID)
                    );
                }
                return cmdMsgList;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "BuildCommandModule");
                throw;
            }
        }

        /// <summary>
        /// Same as the overload above but selects commands through an EditorCommand and leaves out
        /// the source string ID. CommandProcessor reads Items 2 to 5, so Item1 only reflects the
        /// sort already applied.
        /// </summary>
        private static List<Tuple<Int32, Int32, Int32, Int32, String>> BuildCommandModule(
            IConnection connClass,
            SqlConnection sqlConn,
            EditorCommand cmd)
        {
            Logger.WriteLine($@"{ CommonMessages.LogStartMethod }, { MethodBase.GetCurrentMethod().Name }, { MethodBase.GetCurrentMethod().DeclaringType }");
            try
            {
                var cmdMsgList = new List<Tuple<int, int, int, int, string>>();
                foreach (var cmd1 in EbrPreCommandsMaster.Get(connClass, sqlConn, cmd).OrderBy(r => r.Sequence))
                {
                    cmdMsgList.Add(new Tuple<int, int, int, int, string>(
                        cmd1.Sequence,
                        cmd1.StartPosition,
                        cmd1.EndPosition,
                        cmd1.DestinationPosition,
                        cmd1.DataEntryChar)
                    );
                }
                return cmdMsgList;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "BuildCommandModule");
                throw;
            }
        }

        /// <summary>
        /// Adapts an EditorCommand call to the ID-based overload: cmd.PreProcessID is the
        /// preprocessor, sourceString.ID the result and incommingSourceString.ID the incoming
        /// string.
        /// </summary>
        private static void WriteCacheRecord(SourceString sourceString,
            SqlConnection sqlConn,
            IConnection connClass,
            SourceString incommingSourceString,
            EditorCommand cmd)
        {
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t")}{CommonMessages.LogStartMethod}, { MethodBase.GetCurrentMethod().Name }, { MethodBase.GetCurrentMethod().DeclaringType }");
            try
            {
                WriteCacheRecord(sqlConn, connClass, cmd.PreProcessID, sourceString.ID, incommingSourceString.ID);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "WriteCacheRecord");
                throw;
            }
        }

        /// <summary>
        /// Stores one filter-cache row linking an incoming string ID to its result ID through a
        /// preprocessor ID; the cache-aware overloads of GetPreProcessorResults read these rows
        /// back by incoming ID.
        /// </summary>
        private static void WriteCacheRecord(
            SqlConnection sqlConn,
            IConnection connClass,
            Guid preProcessID,
            Guid resultID,
            Guid incommingID)
        {
            Logger.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t")}{CommonMessages.LogStartMethod}, { MethodBase.GetCurrentMethod().Name }, { MethodBase.GetCurrentMethod().DeclaringType }");
            try
            {
                //This value is not found in any master commander table.
                if (preProcessID == Guid.Empty || resultID == Guid.Empty || incommingID == Guid.Empty) { return; }

                // Built first, so Write gets this new row when no existing one matches.
                SelreRioFilterCache cache = new SelreRioFilterCache()
                {
                    PreProcessID = preProcessID,
                    IncommingStringID = incommingID,
                    ResultStringID = resultID,
                };

                // When a row with the same three IDs already exists, the last one found replaces
                // the new object, so Write is handed that existing row instead of a second copy of
                // the triple.
                EbrFilterCacheMaster.Get(connClass, sqlConn, preProcessID, resultID, incommingID)
                    .IsEmpty().ToList()
                    .ForEach(r =>
                    {
                        cache = r;
                    });

                EbrFilterCacheMaster.Write(connClass, sqlConn, cache);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "WriteCacheRecord");
                throw;
            }
        }
    }
}
