/*
 * Extension helpers for a record model built from nested lists, plus a few startup and reflection
 * utilities. A list of ILayout fields is one record, a list of records is a group, and a list of
 * groups is a data set. Groups are keyed by joining their key-field values in KeyFieldOrder; the
 * Compare and Sort methods build on that key. Other helpers clone these lists, look fields up by
 * position or name, read and write values, and flatten records into strings, jagged arrays or a
 * DataTable. The remaining methods remove a lock file, resolve and create the Data folder, read a
 * log switch from an argument, and create instances by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.InterFaces.TheMissingLink;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using ILayout = EvtaNex.InterFaces.ILayout;

namespace EvtaNex.Shared
{
    public static partial class Common
    {
        /// <summary>
        /// Returns the Data folder under the application base directory, creating it first when
        /// absent, so a successful call always yields an existing directory.
        /// </summary>
        public static string GetApplicationDataDirectory(this ITheMissingLinkService service)
        {
            SeriLogLogging.WriteLine($@"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var assemblyLocation = AppDomain.CurrentDomain.BaseDirectory;
                var dataDirectory = Path.Combine(assemblyLocation, "Data");
                if (!Directory.Exists(dataDirectory))
                {
                    Directory.CreateDirectory(dataDirectory);
                }
                return dataDirectory;
            }
            catch (Exception ex)
            {
                // The failure is logged here and then rethrown unchanged, so callers still receive
                // the original exception.
                SeriLogLogging.WriteLineException(ex, "GetApplicationDataDirectory");
                throw;
            }
        }

        /// <summary>
        /// Returns true only when arg starts with "/L" or "/l" and the text after those two
        /// characters converts through ToBool. A null arg or one shorter than two characters
        /// returns false without calling ToBool.
        /// </summary>
        public static bool IsLogDebugInArgs(this string[] args, string arg)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (arg is null)
                {
                    return false;
                }

                bool logIsOn = false;

                if ((arg.Length >= 2) && (arg.Substring(0, 2).ToUpper().Trim() == "/L"))
                {
                    // The length is taken from the trimmed string minus the two prefix characters.
                    // For example, "/Ltrue" gives Substring(2, 4), which is "true", and that text
                    // is what ToBool converts.
                    logIsOn = arg.Substring(2, (arg.ToString().Trim().Length - 2)).ToBool();
                }
                return logIsOn;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "IsLogDebugInArgs");
                throw;
            }
        }

        /// <summary>
        /// Deletes the lock file only when it exists and the service's RemoveActivityLock flag is
        /// set. Any exception, including the one thrown for a null or empty path, is caught below
        /// and only logged, so callers are never told that removal failed.
        /// </summary>
        public static void RemoveActivityLock(this IDravonixService service, string lockFile)
        {
            SeriLogLogging.WriteLine($"[{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}]{Messages.LogStartMethodNew}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SeriLogLogging.WriteLine($"LockFile: {lockFile}.  service.RemoveActivityLock: {service.RemoveActivityLock}");
                if (string.IsNullOrEmpty(lockFile))
                {
                    throw new ArgumentNullException(nameof(lockFile));
                }
                if (File.Exists(lockFile) && service.RemoveActivityLock)
                {
                    File.Delete(lockFile);
                    SeriLogLogging.WriteLine("Lock File should be removed");
                    // This checks again after the delete so that a file still present afterwards
                    // is reported through the log instead of passing silently.
                    if (File.Exists(lockFile))
                    {
                        throw new Exception("Could not delete lockfile.");
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "RemoveActivityLock");
            }
        }

        //for force start
        public static void RemoveActivityLock(this ITheMissingLinkService service, string lockFile)
        {
            // Used when forcing a start. This overload deletes an existing lock file whatever the
            // service's settings are. Otherwise it behaves like the IDravonixService overload: a
            // null or empty path throws, and all errors are caught and logged rather than
            // rethrown.
            SeriLogLogging.WriteLine($"[{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}]{Messages.LogStartMethodNew}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SeriLogLogging.WriteLine($"LockFile: {lockFile}.  service.RemoveActivityLock: {"true via force on start"}");
                if (string.IsNullOrEmpty(lockFile))
                {
                    throw new ArgumentNullException(nameof(lockFile));
                }
                if (File.Exists(lockFile))
                {
                    File.Delete(lockFile);
                    SeriLogLogging.WriteLine("Lock File should be removed");
                    if (File.Exists(lockFile))
                    {
                        throw new Exception("Could not delete lockfile.");
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "RemoveActivityLock");
            }
        }

        public static IEnumerable TupleToEnumerable(this object tuple)
        {
            // Reads every public instance property of the object through reflection. Because
            // Select is deferred, the values are read when the result is enumerated, not when this
            // method returns.
            return tuple.GetType().GetProperties().Select(property => property.GetValue(tuple));
        }

        [return: SuppressMessage("Globalization", "CA1307:Specify StringComparison for clarity")]
        public static object CreateInstance<T>(this Type type) where T : class, new()
        {
            // The cast to T throws InvalidCastException when the created object is not a T. On
            // success the instance is still returned typed as object.
            object item = Activator.CreateInstance(type);
            return (T)item;
        }

        public static object CreateInstance(this string nameSpaceName, string className)
        {
            // This Activator overload treats the first string as an assembly name and the second
            // as a type name. It returns an ObjectHandle wrapping the new instance, and that
            // handle is what this method returns.
            object item = Activator.CreateInstance(nameSpaceName, className);
            return item;
        }

        [return: SuppressMessage("Globalization", "CA1307:Specify StringComparison for clarity")]
        public static object CreateInstance(this Type type)
        {
            // For an interface, the first character of its name is dropped, and every loaded
            // assembly is searched for a type with that simple name. For example, ILayout looks
            // for a type named Layout. SingleOrDefault throws when two loaded types share that
            // name, and a missing match yields null, which fails on AssemblyQualifiedName.
            if (type.IsInterface)
            {
                return Activator.CreateInstance(Type.GetType(AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).Where(t => t.Name == type.Name.Substring(1, type.Name.Length - 1)).SingleOrDefault().AssemblyQualifiedName));
            }
            // A string starts empty, as it has no parameterless constructor. Any other type is
            // created directly from the given type.
            return type == typeof(string) ? string.Empty : Activator.CreateInstance(type);
        }

        public static object GetInstance(this Type t)
        {
            // Invokes the public parameterless constructor. When the type has none, GetConstructor
            // returns null and the Invoke call throws NullReferenceException.
            return t.GetConstructor(new Type[] { }).Invoke(new object[] { });
        }

        /// <summary>
        /// Copies a group record by record, calling ShallowCopy on each field, so the result has
        /// the same number of records as the source. A record whose first element is null becomes
        /// an empty list. An empty record makes record[0] throw.
        /// </summary>
        public static IList<IList<ILayout>> CloneLayout(this IList<IList<ILayout>> source)
        {
            IList<IList<ILayout>> results = new List<IList<ILayout>>();
            foreach (IList<ILayout> record in source)
            {
                List<ILayout> newRecords = new List<ILayout>();
                if (record[0] is not null)
                {
                    foreach (ILayout field in record)
                    {
                        newRecords.Add(field.ShallowCopy());
                    }
                }
                results.Add(newRecords);
            }
            return results;
        }

        /// <summary>
        /// Copies one record field by field through ShallowCopy, so the new list shares no ILayout
        /// instances with the source.
        /// </summary>
        public static IList<ILayout> CloneLayout(this IList<ILayout> record)
        {
            IList<ILayout> newRecord = new List<ILayout>();
            foreach (ILayout field in record)
            {
                newRecord.Add(field.ShallowCopy());
            }
            return newRecord;
        }

        public static IList<IField> CloneLayout(this IList<IField> record)
        {
            IList<IField> newRecord = new List<IField>();
            foreach (IField field in record)
            {
                // IField copies come from Clone, which returns object, so each copy is cast back
                // to IField.
                newRecord.Add((IField)field.Clone());
            }
            return newRecord;
        }

        /// <summary>
        /// Create a new copy of a data record
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public static IList<IList<IList<ILayout>>> CloneLayout(this IList<IList<IList<ILayout>>> dataSet)
        {
            // Each group is copied through the group overload, so the null-first-record and
            // empty-record rules above apply to every group here.
            IList<IList<IList<ILayout>>> newDataSet = new List<IList<IList<ILayout>>>();
            foreach (IList<IList<ILayout>> record in dataSet)
            {
                newDataSet.Add(record.CloneLayout());
            }
            return newDataSet;
        }

        public static int Compare(this IList<IList<ILayout>> x, IList<IList<ILayout>> y)
        {
            // Groups are ordered by their joined key strings using string.CompareTo, which
            // compares by current culture and not by number. For example, "A|10" sorts before
            // "A|9".
            var xValue = x.GetKey();
            var yValue = y.GetKey();
            return xValue.CompareTo(yValue);
        }

        /// <summary>
        /// Searches only the first record of the group and returns the zero-based position of the
        /// first field whose EconField equals the name exactly, or -1 when none does. An empty
        /// group makes First throw. For example, EconField values "AMT" and "QTY" with "QTY" give
        /// 1.
        /// </summary>
        public static int GetEconIndex(this IList<IList<ILayout>> layouts, string econFieldName)
        {
            if (layouts is null)
            {
                throw new ArgumentNullException(nameof(layouts));
            }
            if (string.IsNullOrEmpty(econFieldName))
            {
                throw new ArgumentNullException(nameof(econFieldName));
            }
            int result = -1;

            int index = 0;
            foreach (ILayout field in layouts?.First())
            {
                if (field.EconField == econFieldName)
                {
                    result = index;
                    break;
                }
                index++;
            }
            return result;
        }

        /// <summary>
        /// Works like GetEconIndex but matches FieldName, also with a case-sensitive comparison
        /// against the first record only. For example, fields "Id" and "Name" searched for "name"
        /// give -1.
        /// </summary>
        public static int GetIndex(this IList<IList<ILayout>> layouts, string fieldName)
        {
            if (layouts is null)
            {
                throw new ArgumentNullException(nameof(layouts));
            }
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException(nameof(fieldName));
            }
            int result = -1;

            int index = 0;
            foreach (ILayout field in layouts?.First())
            {
                if (field.FieldName == fieldName)
                {
                    result = index;
                    break;
                }
                index++;
            }
            return result;
        }

        public static string GetKey(this IList<IList<ILayout>> record, string delimiter = "|")
        {
            _ = record ?? throw new ArgumentNullException(nameof(record));
            // Flattens every record in the group, keeps the key fields, orders them by
            // KeyFieldOrder and joins their values. OrderBy is stable, so ties keep their original
            // order, and null values become empty strings. For example, B (order 1, value 7) and A
            // (order 2, value X) give "7|X". A group without key fields gives "".
            return string.Join(delimiter
                            , record.SelectMany(r => r)
                                             .Where(r => r.KeyField == true)
                                             .OrderBy(r => r.KeyFieldOrder)
                                             .Select(r => r.Value?.ToString() ?? string.Empty).ToArray());
        }

        public static object GetValue(this IList<IList<ILayout>> layouts, int index)
        {
            if (layouts is null)
            {
                throw new ArgumentNullException(nameof(layouts));
            }
            // Only the first record of the group is read. An index outside that record throws.
            return layouts?.First()[index].Value;
        }

        public static object GetValue(this IList<ILayout> recordLayout, int index)
        {
            _ = recordLayout ?? throw new ArgumentNullException(nameof(recordLayout));
            return recordLayout.ElementAt(index).Value;
        }

        public static object GetValue(this IList<ILayout> recordLayout, string fieldName)
        {
            _ = recordLayout ?? throw new ArgumentNullException(nameof(recordLayout));
            // Names match after trimming and upper-casing both sides, so " id" finds "ID".
            // SingleOrDefault returns null when nothing matches and throws
            // InvalidOperationException when two fields match.
            return recordLayout.Where(r => r.FieldName.ToUpper().Trim() == fieldName.ToUpper().Trim())
                               .Select(r => r.Value).SingleOrDefault();
        }

        public static IList<IField> Item(this IList<IList<IField>> layouts, int index)
        {
            foreach (var layout in layouts)
            {
                // The loop returns on its first pass, so only the group's first record is used,
                // and its field at index is wrapped in a one-element list. An empty group returns
                // null.
                return new List<IField>() { layout.ElementAt(index) };
            }
            return null;
        }

        public static IList<ILayout> Item(this IList<IList<ILayout>> layouts, int index)
        {
            foreach (var layout in layouts)
            {
                return new List<ILayout>() { layout.ElementAt(index) };
            }
            return null;
        }

        public static ILayout Item(this IList<ILayout> recordLayout, string fieldName)
        {
            if (recordLayout is null)
            {
                throw new ArgumentNullException(nameof(recordLayout));
            }
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException(nameof(fieldName));
            }
            // Uses the same trimmed, case-insensitive match as GetValue by name. It returns null
            // for no match and throws when the name occurs twice.
            return recordLayout.Where(r => r.FieldName.ToUpper().Trim() == fieldName.ToUpper().Trim()).SingleOrDefault();
        }

        public static object SetValue(this IList<IList<IField>> layouts, int index, object value)
        {
            if (layouts is null)
            {
                throw new ArgumentNullException(nameof(layouts));
            }
            // Item yields just the first record's field, so only that record is updated. An empty
            // group makes Item return null, and the foreach then throws NullReferenceException.
            foreach (IField record in layouts.Item(index))
            {
                record.Value = value;
            }
            return layouts?.First()[index].Value;
        }

        public static object SetValue(this IList<IList<ILayout>> layouts, int index, object value)
        {
            if (layouts is null)
            {
                throw new ArgumentNullException(nameof(layouts));
            }
            // As in the IField overload, only the field in the first record is assigned, and the
            // value is read back from that same record.
            foreach (ILayout record in layouts.Item(index))
            {
                record.Value = value;
            }
            return layouts?.First()[index].Value;
        }

        public static ILayout SetValue(this IList<ILayout> recordLayout, string fieldName, object data)
        {
            // When no field matches, Item returns null and this assignment throws
            // NullReferenceException. The field is looked up a second time to return it.
            recordLayout.Item(fieldName).Value = data;
            return recordLayout.Item(fieldName);
        }

        /// <summary>
        /// Sort the groups of data by keyfields
        /// </summary>
        /// <param name="data">3 layered list</param>
        /// <param name="ascending"></param>
        /// <returns></returns>
        public static IList<IList<IList<ILayout>>> Sort(this IList<IList<IList<ILayout>>> data, bool ascending = true)
        {
            // Bubble-sorts a copy of the outer list, so the caller's list keeps its order,
            // although the group objects themselves are shared with it. Passes repeat until one
            // makes no swap. Groups with equal keys are never swapped, which keeps them in input
            // order.
            IList<IList<IList<ILayout>>> dSe = new List<IList<IList<ILayout>>>(data);
            bool swapped = true;
            while (swapped)
            {
                swapped = false;
                for (int i = 0; i < dSe.Count - 1; i++)
                {
                    // Each group must be a concrete List<IList<ILayout>>; any other IList
                    // implementation makes this cast throw InvalidCastException.
                    List<IList<ILayout>> fieldsX = (List<IList<ILayout>>)dSe[i];
                    List<IList<ILayout>> fieldsY = (List<IList<ILayout>>)dSe[i + 1];
                    if (ascending)
                    {
                        if (fieldsX.Compare(fieldsY) > 0)
                        {
                            dSe[i] = fieldsY;
                            dSe[i + 1] = fieldsX;
                            swapped = true;
                        }
                    }
                    else
                    {
                        // In descending mode a pair swaps when the first key is smaller, which is
                        // the reverse of the ascending test above.
                        if (fieldsX.Compare(fieldsY) < 0)
                        {
                            dSe[i] = fieldsY;
                            dSe[i + 1] = fieldsX;
                            swapped = true;
                        }
                    }
                }
            }
            return dSe;
        }

        /// <summary>
        /// Convert a single data layout to string/values
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public static string[] ToData(this IList<ILayout> record)
        {
            try
            {
                IList<string> results = new List<string>();
                foreach (ILayout field in record)
                {
                    // Null values become empty strings, so the array length always equals the
                    // number of fields in the record.
                    results.Add(field.Value?.ToString() ?? string.Empty);
                }
                return results.ToArray();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(ToData));
                throw;
            }
        }

        /// <summary>
        /// Convert the data to a data set with a single table
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DataSet ToDataSet(this IEnumerable<IList<IList<ILayout>>> data)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Columns come from the first group only, with all of its records flattened into
                // one column per field. Each group then becomes one row of flattened values, and a
                // null value formats as an empty string. Empty data makes lData[0] throw. A row
                // with more values than columns, or a repeated field name, makes the DataTable
                // throw.
                List<IList<IList<ILayout>>> lData = data.ToList();
                DataSet dataSet = new("DataSet");
                DataTable table = new("Data");

                //         Columns
                table.Columns.AddRange(lData[0].SelectMany(f => f).Select(l => new DataColumn(l.FieldName)).ToArray());
                //        Rows
                foreach (var row in lData)
                    _ = table.Rows.Add(row.SelectMany(f => f).Select(l => $"{l.Value}").ToArray());

                dataSet.Tables.Add(table);
                return dataSet;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(ToDataSet));
                throw;
            }
        }

        /// <summary>
        /// Take a single field and data and create a list of values.
        /// This is used by grouping functions
        /// </summary>
        /// <param name="recordSet"></param>
        /// <param name="fieldNames"></param>
        /// <returns></returns>
        public static IList<string> ToGroup(this IList<IList<IList<ILayout>>> recordSet, string[] fieldNames)
        {
            // For each record, the values of the fields named in fieldNames are joined with "|" in
            // KeyFieldOrder, not in the order of fieldNames. Each distinct name is kept once, in
            // first-seen order. For example, City (order 2, Leeds) and State (order 1, WY) give
            // "WY|Leeds".
            List<string> results = new();
            foreach (IList<IList<ILayout>> record in recordSet)
            {
                foreach (IList<ILayout> field in record)
                {
                    string groupName = string.Join("|", field.Where(r => fieldNames.IsIn(r.FieldName))
                                                             .OrderBy(r => r.KeyFieldOrder)
                                                             .Select(r => r.Value));

                    if (!results.IsIn(groupName))
                    {
                        results.Add(groupName ?? string.Empty);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Convert the value side of the layout to string which
        /// is used by the import/export routines
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        public static string[][] ToRecord(this IList<IList<ILayout>> records)
        {
            // Produces one string array per record of the group, with each entry coming from
            // ToData, so nulls have already become empty strings.
            List<string[]> results = new();
            foreach (IList<ILayout> record in records)
            {
                List<string> data = new();
                foreach (string field in record.ToRecord())
                {
                    data.Add(field ?? string.Empty);
                }
                results.Add(data.ToArray());
            }
            return results.ToArray();
        }

        /// <summary>
        /// Convert the value side of the layout to string which
        /// is used by the import/export routines
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public static string[] ToRecord(this IList<ILayout> record)
        {
            return record.ToData();
        }

        /// <summary>
        /// Convert the value side of the layout to string which
        /// is used by the import/export routines
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        public static string[][] ToRecords(this IList<IList<IList<ILayout>>> records, char delimiter)
        {
            // Turns each group into an array of delimited lines, one per record. The shared
            // builder is cleared before each record, and the separator is left out after the last
            // field, so "a", "b" and "" with ',' give "a,b,".
            List<string[]> results = new();
            foreach (IList<IList<ILayout>> record in records)
            {
                StringBuilder sb = new();
                List<string> data = new();
                record.ToRecord().ForEach(rec =>
                    {
                        int index = 0;
                        _ = sb.Clear();
                        rec.ForEach(fld =>
                        {
                            index++;
                            _ = sb.Append(fld);
                            if (index != rec.Length)
                            {
                                _ = sb.Append(delimiter);
                            }
                        });
                        data.Add(sb.ToString());
                    }
                    );
                results.Add(data.ToArray());
            }
            return results.ToArray();
        }

        /// <summary>
        /// Convert the record to it's string equiv
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public static string ToStringLayout(this IList<ILayout> record, char delimiter = '|')
        {
            // Joins the record's values with the delimiter, so fields 1, null and x give "1||x"
            // with the default '|'.
            return string.Join(delimiter.ToString(), record.ToRecord());
        }
    }
}
