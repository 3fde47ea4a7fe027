/*
 * Extension methods over the program's field records: a record is a list of IField, a dataset is a
 * list of records, and grouped data is a list of such datasets, one per key group. The grouping
 * helpers compare records through GetKeyFields and CompareTo, so which records share a group is
 * decided there. Several helpers read only the first record or first group, expecting every record
 * to share one field layout. Other helpers re-split command-line arguments, look up dictionary
 * values by key prefix, compare SecureString contents, and manage an activity lock file and a Data
 * directory beside the application. Several entry points log their start, and log and rethrow any
 * exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using EvtaNex.Attributes;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;
using ILayout = EvtaNex.TheMissingLink.InterFaces.ILayout;
using IImportType = EvtaNex.TheMissingLink.InterFaces.IImportType;

namespace EvtaNex.Shared
{
    /// <summary>
    /// Provides a set of static methods for querying objects that implement the <see cref="System.Collections.Generic.IList"/> interface.
    /// </summary>
    public static partial class Common
    {

        /// <summary>
        /// Wraps every related layout name of the layout as a LayoutsInImportType tagged
        /// LayoutTypes.Related. An empty RelatedLayouts gives an empty list.
        /// </summary>
        public static IList<LayoutsInImportType> GetRelatedLayouts(this ILayout layout)
        {
            IList<LayoutsInImportType> relatedLayouts = new List<LayoutsInImportType>();

            foreach (RelatedLayout relatedLayout in layout.RelatedLayouts)
            {
                relatedLayouts.Add(new LayoutsInImportType(relatedLayout.Name, LayoutTypes.Related));
            }

            return relatedLayouts;
        }

        /// <summary>
        /// Returns the import type's layouts whose LayoutName exactly equals this related layout's
        /// Name, in the import type's order. Several layouts can share the name, and no match gives
        /// an empty list.
        /// </summary>
        public static IList<ILayout> GetRelatedLayouts(this IRelatedLayout relatedLayout, IImportType importType)
        {
            IList<ILayout> layouts = new List<ILayout>();

            foreach (ILayout layout in importType.Layouts.Where(r => r.LayoutName == relatedLayout.Name).Select(r => r))
            {
                layouts.Add(layout);
            }
            return layouts;
        }
        /// <summary>
        /// Reads the field at index from the first record only. An empty outer list makes First
        /// throw InvalidOperationException.
        /// </summary>
        public static object GetValue(this IList<IList<IField>> layouts, int index)
        {
            if (layouts == null)
            {
                throw new ArgumentNullException("layouts");
            }
            if (layouts == null)
            {
                return null;
            }
            return layouts.First()[index].Value;
        }

        /// <summary>
        /// Method for extracting Value of a Field Object
        /// </summary>
        /// <param name="record">record object implementing IList Interface</param>
        /// <param name="index">Index of element to return</param>
        /// <returns>object value of field element</returns>
        public static object GetValue(this IList<IField> record, int index)
        {
            if (record == null)
            {
                throw new ArgumentNullException("record");
            }
            // ElementAt with an index outside 0..Count-1 throws ArgumentOutOfRangeException rather
            // than returning null.
            return record.ElementAt<IField>(index).Value;
        }


        /// <summary>
        /// Matches names ignoring case and surrounding spaces on both sides, so " qty " finds a
        /// field named "QTY". No match returns null, and two fields that normalize to the same name
        /// make SingleOrDefault throw InvalidOperationException. fieldName must be non-null because
        /// it is upper-cased for every field.
        /// </summary>
        public static object GetValue(this IList<IField> record, string fieldName)
        {
            if (record == null)
            {
                throw new ArgumentNullException("record");
            }
            return record.Where(r => r.FieldName.ToUpper().Trim() == fieldName.ToUpper().Trim()).Select(r => r.Value).SingleOrDefault();
        }

        /// <summary>
        /// Counts the key fields GetKeyFields finds in the record, and a null record counts as zero
        /// keys.
        /// </summary>
        public static int HasKeys(this IList<IField> record)
        {
            if (record == null)
            {
                return 0;
            }
            return GetKeyFields(record).Count();
        }
        /// <summary>
        /// The dataset and grouped overloads inspect only the first record, or the first record of
        /// the first group. A null list gives 0, but an empty list makes First throw.
        /// </summary>
        public static int HasKeys(this IList<IList<IField>> records)
        {
            if (records == null)
            {
                return 0;
            }
            return (records.First().HasKeys());
        }
        public static int HasKeys(this IList<IList<IList<IField>>> groupedData)
        {
            if (groupedData == null)
            {
                return 0;
            }
            return (groupedData.First().HasKeys());
        }



        /// <summary>
        /// Method for converting results to a DataSet.
        /// </summary>
        /// <param name="data">Result set from a database query.</param>
        /// <returns>Returns a DataSet wiith embedded DataTable, <see cref="System.Data.DataSet"/></returns>
        public static DataSet ToDataSet(this IList<IList<IField>> data)
        {
            // Logs a timestamp (MM/dd/yyyy HH:mm:ss plus a tab), the start message, the method
            // name and the declaring type before any work.
            SeriLogLogging.WriteLine(String.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                List<IList<IField>> records = data.ToList();
                DataSet dSet = new DataSet("DataSet");

                DataTable dt = new DataTable("Data");
                // Column names come from the first record only, so every record must list its
                // fields in that same order. An empty input makes First throw, and duplicate field
                // names make the column collection throw DuplicateNameException. Both are logged
                // and rethrown below.
                DataColumn[] cols = records.First().Select(f => f).Select(l => new DataColumn(l.FieldName)).ToArray();//create a array of columns to be imported

                dt.Columns.AddRange(cols);

                foreach (IList<IField> record in data)
                {
                    // Values are added by position. Each value goes through IsNull with
                    // string.Empty as the fallback and then ToString, filling columns that default
                    // to the string type. A record with more fields than columns makes Rows.Add
                    // throw ArgumentException.
                    dt.Rows.Add(record.Select(r => IsNull<object>(r.Value, string.Empty).ToString()).ToArray());
                }

                dSet.Tables.Add(dt);

                return (dSet);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ToDataSet");
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Method for converting results to a DataSet.
        /// </summary>
        /// <param name="groupedData">Grouped Result set from a database query.</param>
        /// <returns>Returns a DataSet wiith embedded DataTable, <see cref="System.Data.DataSet"/></returns>
        public static DataSet ToDataSet(this IList<IList<IList<IField>>> groupedData)
        {
            SeriLogLogging.WriteLine(String.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                List<IList<IList<IField>>> data = groupedData.ToList();

                DataSet dSet = new DataSet("DataSet");
                // Builds one DataTable per group, each with columns from that group's own first
                // record, so groups may differ in layout. An empty group makes First throw.
                foreach (IList<IList<IField>> dataset in groupedData)
                {
                    DataColumn[] cols = dataset.First().Select(f => f).Select(l => new DataColumn(l.FieldName)).ToArray();//create a array of columns to be imported

                    // The table is named by GetKey on the group's first record with "|" as
                    // separator. DataSet table names must be unique, so two groups producing the
                    // same key make Tables.Add throw DuplicateNameException.
                    DataTable dt = new DataTable(GetKey(dataset.First(), "|"));
                    dt.Columns.AddRange(cols);
                    foreach (IList<IField> record in dataset)
                    {
                        dt.Rows.Add(record.Select(r => IsNull<object>(r.Value, string.Empty).ToString()).ToArray());
                    }

                    dSet.Tables.Add(dt);
                }

                return (dSet);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ToDataSet");
                throw;
            }
        }

        /// <summary>
        /// Method to convert grouped data set (data grouped by primary key) to a key only dataset
        /// </summary>
        /// <param name="groupedDataset"></param>
        /// <returns>An IList containing all KeyFields in the Dataset.  <see cref="System.Collections.Generic.IList"/></returns>
        public static IList<IList<IKeyField>> ToGroup(this IList<IList<IList<IField>>> groupedDataset)
        {
            // Produces one key list per group, taken from that group's first record, so entry i of
            // the result describes group i of the input.
            IList<IList<IKeyField>> groupedKeys = new List<IList<IKeyField>>();
            foreach (IList<IList<IField>> dataset in groupedDataset)
            {
                groupedKeys.Add(GetKeyFields(dataset.FirstOrDefault()).ToList());
            }
            return (groupedKeys);
        }

        /// <summary>
        /// Method to run the layout sorter over a dataset
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns>Always null.</returns>
        public static IList<string> ToGroup(this IList<IList<IField>> dataSet, IList<IList<IKeyField>> keyFields)
        {
            // The sorter is fed the whole dataset through Reader and disposed when the using block
            // ends. Nothing from it reaches the caller.
            using (LayoutSorter sorter = new LayoutSorter())
            {
                sorter.Reader(dataSet);
            }
            return null;
        }
        /// <summary>
        /// This is an iterator, so nothing is scanned until the caller enumerates, and each new
        /// enumeration rescans all groups. It yields every record across all groups whose key
        /// fields compare equal to groupKeys, in input order, passing false as CompareTo's third
        /// argument.
        /// </summary>
        public static IEnumerable<IList<IField>> ToGroupData(this IList<IList<IList<IField>>> dataSet, IList<IKeyField> groupKeys)
        {

            foreach (IList<IList<IField>> dataset in dataSet)
            {

                foreach (IList<IField> record in dataset.Where(r =>
                {
                    return (CompareTo(GetKeyFields(r).ToList(), groupKeys, false) == 0);
                }))
                {
                    yield return record;
                }
            }
        }
        /// <summary>
        /// Returns the first record, in group order and then record order, whose keys compare equal
        /// to groupKeys, and stops scanning at that hit. When nothing matches, the result is a new
        /// empty list.
        /// </summary>
        public static IList<IField> ToGroupFirstHeader(this IList<IList<IList<IField>>> dataSet, IList<IKeyField> groupKeys)
        {
            foreach (IList<IList<IField>> dataset in dataSet)
            {

                foreach (IList<IField> record in dataset)
                {
                    if (CompareTo(GetKeyFields(record).ToList(), groupKeys) == 0)
                        return record;
                }
            }
            return new List<IField>();
        }
        /// <summary>
        /// Method to return a distinct set of Group records from an IEnumerable<IList<IList<IField>>> dataset  
        /// </summary>
        /// <param name="data"></param>
        /// <config name="Debug"></config>
        /// <returns>Returns the distinct group records</returns>
        [ExtendedDebug(true, false)]
        public static IEnumerable<IList<IList<IField>>> ToUniqueRecords(this IEnumerable<IList<IList<IField>>> data)
        {
            // Unlike the other logged methods, this start entry has no timestamp prefix.
            SeriLogLogging.WriteLine(String.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                IList<IList<IList<IField>>> recordsuniqueRecords = new List<IList<IList<IField>>>();
                // For each input group, the group's key sets are made distinct and the first is
                // kept, so the loop runs once per input group.
                foreach (IList<IKeyField> recordKeyFields in data.Select(r => GetKeyFields(r).Distinct()).Select(s => s.FirstOrDefault()).ToList())
                {
                    // Rescans the whole input for groups whose keys compare equal to this key set,
                    // so the work grows with the square of the group count. data is enumerated
                    // again on every pass, so a lazily built sequence is re-executed each time.
                    List<IList<IList<IField>>> recd = data.Where(r => CompareTo(GetKeyFields(r), recordKeyFields) == 0).ToList();
                    IList<IList<IField>> uniquerecd = new List<IList<IField>>();
                    // Keeps only the first record of the first matching group, wrapped in a
                    // one-record list. Each input group thus contributes exactly one entry.
                    uniquerecd.Add(recd.FirstOrDefault().FirstOrDefault());
                    recordsuniqueRecords.Add(uniquerecd);
                }
                return (recordsuniqueRecords);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ToUniqueRecords");
                throw;
            }

        }

        /// <summary>
        /// Returns True if both <see cref="System.SecureString"/> values are equal. False otherwise.
        /// </summary>
        /// <param name="val1">Reference to first <see cref="System.SecureString"/>. Upon return this parameter is unchanged.</param>
        /// <param name="val2">Reference to second <see cref="System.SecureString"/>. Upon return this parameter is unchanged.</param>
        /// <returns>Returns True if both <see cref="System.SecureString"/> values are equal</returns>
        public static Boolean Equals(this SecureString val1, SecureString val2)
        {
            // This body runs when called as Common.Equals(a, b). On a SecureString instance,
            // a.Equals(b) binds to object.Equals, because C# prefers instance methods over
            // extension methods. Either value being null gives false, so two nulls do not count as
            // equal.
            if ((val1 == null) || (val2 == null) || (val1.GetType() != val2.GetType())) { return false; }
            // Both values are turned into plain strings by Security.ConvertToUnsecureString and
            // compared with string.Equals, which is ordinal and case-sensitive.
            if (Security.ConvertToUnsecureString(val1).Equals(Security.ConvertToUnsecureString(val2)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Finds a value whose key text starts with a prefix that parm's text also starts with. The
        /// prefix is everything before the first searchIdentifier in the key, so keys without the
        /// identifier, or with it at position 0, never match.
        /// </summary>
        public static bool TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey parm, string searchIdentifier, out TValue value) where TValue : struct
        {
            try
            {
                if (dic == null)
                    throw new ArgumentNullException("dic");
                if (parm == null)
                    throw new ArgumentNullException("parm");
                // These argument checks sit inside the try, so each ArgumentNullException is
                // logged through Logger before it is rethrown.
                if (string.IsNullOrEmpty(searchIdentifier))
                    throw new ArgumentNullException("searchIdentifier");

                Boolean found = false;
                TValue val = new TValue();
                value = new TValue();
                // Entries whose key text is empty are skipped before parsing.
                foreach (KeyValuePair<TKey, TValue> pair in dic.Where(r =>
                {
                    string value1 = r.Key.ToString();
                    return (!string.IsNullOrEmpty(value1)); }
                ))
                {
                    String key = pair.Key.ToString();
                    int index = key.IndexOf(searchIdentifier);

                    // Example: searchIdentifier "_" and key "AB12_X" give index 4 and prefix
                    // "AB12". A parm whose text is "AB12999" has length 7 >= 4 and its first four
                    // characters are "AB12", so it matches.
                    String Sku_from_ParmList = index > 0 ? key.Substring(0, index) : string.Empty;
                    if (!string.IsNullOrEmpty(Sku_from_ParmList) && !string.IsNullOrEmpty(key) && index > 0 && parm.ToString().Length >= index && SubString(parm.ToString(), 0, index).Equals(Sku_from_ParmList))
                    {
                        // The loop does not stop on a match, so with several matching keys the
                        // last in the dictionary's enumeration order supplies the value. With no
                        // match, value stays default(TValue) and the method returns false.
                        val = pair.Value;
                        found = true;
                    }
                }
                value = val;
                return found;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "TryGetValue");
                throw;
            }
        }

        /// <summary>
        /// Re-splits arguments on a delimiter character instead of on spaces. The args are joined
        /// with single spaces and every delimiter position is recorded, and each piece runs from
        /// one delimiter to just before the next. Example with '-': args "-a", "x", "-b" join to
        /// "-a x -b" (length 7), with delimiters at 0 and 5.
        /// </summary>
        public static string[] ArgsSplitCorrection(this string[] args, char parmDelimiter)
        {
            SeriLogLogging.WriteLine(String.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                string inputArgs = string.Empty;
                Queue myQ = new Queue();

                StringBuilder Nextwhile = new StringBuilder();
                // A null args array makes Count throw ArgumentNullException, which is logged and
                // rethrown.
                for (int i = 0; i < args.Count(); i++)
                {
                    if (i != 0)
                    {
                        Nextwhile.Append(' ');
                    }

                    Nextwhile.Append(args[i]);
                }

                inputArgs = Nextwhile.ToString();

                int index = 0;
                // The queue receives the zero-based position of every delimiter, left to right,
                // and index advances once per character callback.
                ForEach<char>(inputArgs, r =>
                {
                    if (r == parmDelimiter)
                    {
                        myQ.Enqueue(index);
                    }
                    index++;
                }
                );

                // Text before the first delimiter is never returned, and input with no delimiter
                // gives an empty array.
                ArrayList final = new ArrayList();

                int remLen = inputArgs.Length;
                while (myQ.Count != 0)
                {
                    // The non-generic Queue holds boxed ints, hence the casts on Dequeue and Peek.
                    int substrStart = (int)myQ.Dequeue();
                    int nextSubStrStart = remLen;
                    int currSubStrLen = 0;
                    int delimLen = 1;

                    if (myQ.Count != 0)
                    {
                        // A piece ends one character before the next delimiter, dropping the
                        // separating space. In the example, 5 - 1 - 0 = 4 gives "-a x".
                        nextSubStrStart = (int)myQ.Peek() - delimLen;
                        currSubStrLen = nextSubStrStart - substrStart;
                    }
                    else
                    {
                        // For the last delimiter, the piece runs to the end of the text. In
                        // the example, 7 - 5 = 2, giving "-b".
                        currSubStrLen = inputArgs.Length - substrStart;
                    }

                    // remLen starts at the full length and shrinks by each piece plus one, going
                    // 7, 2, then -1 in the example. Pieces are added only while it is still
                    // positive.
                    if (remLen > 0)
                    {
                        final.Add(inputArgs.Substring(substrStart, currSubStrLen));
                        // Removes the piece plus one delimiter position from the remaining length.
                        remLen -= (currSubStrLen + delimLen);
                    }
                }
                return (string[])final.ToArray(typeof(string));
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ArgsSplitCorrection");
                throw;
            }
        }

        // method to check for ActivityLock
        // true means lock exists - no new data should be loaded
        // false means no lock exists, and an update should be needed
        public static bool CheckForActivityLock(this IDravonixService service, string activityLockFileName, out string lastProcessTime)
        {
            SeriLogLogging.WriteLine(String.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // A null or empty name is thrown inside the try, so it is logged before reaching
                // the caller.
                if (string.IsNullOrEmpty(activityLockFileName))
                {
                    throw new ArgumentNullException("activityLockFileName");
                }
                lastProcessTime = string.Empty;
                bool bRetVal = false;
                // The file's existence alone marks the lock, and its content is not checked.
                if (System.IO.File.Exists(activityLockFileName))
                {
                    bRetVal = true;
                    // A found lock clears the service's RemoveActivityLock flag. The flag is left
                    // unchanged when no lock file exists.
                    service.RemoveActivityLock = false;

                    // FileShare.ReadWrite lets the file be read while a writer such as
                    // CreateActivityLock still holds it open. ReadLine returns the first line, or
                    // null for an empty file.
                    using (var strm = new FileStream(activityLockFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (var Reader = new StreamReader(strm))
                        {
                            lastProcessTime = Reader.ReadLine();
                        }
                    }
                }
                return bRetVal;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "CheckForActivityLock");
                throw;
            }

        }

        public static string CreateActivityLock(this IDravonixService service, string lockFile)
        {
            SeriLogLogging.WriteLine(String.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The status line is written to the file and also returned. Its first line is what
                // CheckForActivityLock later hands back as lastProcessTime, with the time in the
                // current culture's default format.
                string sWriteStatus = @"Processing started @ " + System.DateTime.Now.ToString();
                // FileMode.CreateNew throws IOException when the lock file already exists, so an
                // existing lock is never overwritten, and the error is logged and rethrown.
                // FileShare.Read lets CheckForActivityLock read it meanwhile.
                using (var strm = new FileStream(lockFile, FileMode.CreateNew, FileAccess.Write, FileShare.Read))
                {
                    using (var writer = new StreamWriter(strm))
                    {
                        writer.WriteLine(sWriteStatus);
                    }
                }
                return sWriteStatus;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "CreateActivityLock");
                throw;
            }

        }
        /// <summary>
        /// Method to Set location for data storage
        /// </summary>
        /// <param name="service"><see cref="IDravonixService"/></param>
        /// <returns>Absolute path to dataDirectory file as string</returns>
        public static string GetApplicationDataDirectory(this IDravonixService service)
        {
            SeriLogLogging.WriteLine(String.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The folder is "Data" under AppDomain.CurrentDomain.BaseDirectory, so it follows
                // the application's location rather than the working directory. It is created on
                // first use, and any creation failure is logged and rethrown.
                string dataDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
                //If the datdirectory does not exist create it
                if (!Directory.Exists(dataDirectory))
                {
                    Directory.CreateDirectory(dataDirectory);
                }
                return dataDirectory;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetApplicationDataDirectory");
                throw;
            }
        }
    }
}
