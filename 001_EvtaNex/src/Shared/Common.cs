/*
 * Extension helpers for logging, boolean parsing, field and key comparison, and record lookup over
 * IField/IKeyField lists, shared across the import code. Records are IList<IField>, and a set of
 * records is an IList<IList<IField>>. Key fields are the fields flagged KeyField, ordered by
 * KeyFieldOrder. GetKeyFields and GetKey pull them out, and the CompareTo overloads walk them in
 * that order, returning the first non-zero result. The remaining helpers convert strings and
 * numbers to bool, locate fields by name or Econ name, clone record layouts and expand import
 * types into their layouts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.InterFaces;
using EvtaNex.Exceptions;
using EvtaNex.TheMissingLink.Models;
using EvtaNex.TheMissingLink.InterFaces;
using IImportType = EvtaNex.TheMissingLink.InterFaces.IImportType;


namespace EvtaNex.Shared
{
    public static partial class Common
    {
        /// <summary>
        /// Forwards to the logger's own WriteLine; the null-conditional call makes a null logger a
        /// silent no-op, and CallerMemberName fills membername with the calling method's name when
        /// omitted.
        /// </summary>
        public static void WriteLine(this ILogging logger, string value, [CallerMemberName] string membername = "")
        {
            logger?.WriteLine(value, membername);
        }
        /// <summary>
        /// Same forwarding as above but passes format arguments through; a null logger again does
        /// nothing.
        /// </summary>
        public static void WriteLine(this ILogging logger, string value, [CallerMemberName] string membername = "", params object[] args)
        {
            logger?.WriteLine(value, membername, args);
        }
        /// <summary>
        /// Lets an exception log itself: ex.WriteLineException(logger) records the caller's member
        /// name, and nothing happens if logger is null.
        /// </summary>
        public static void WriteLineException(this Exception ex, ILogging logger, [CallerMemberName] string memberName = "")
        {
            logger?.WriteLineException(ex, memberName);
        }
        /// <summary>
        /// overrideExMessage is passed straight through to the logger, which decides how message
        /// and the exception text combine.
        /// </summary>
        public static void WriteLineException(this Exception ex, ILogging logger, string message, bool overrideExMessage = true, [CallerMemberName] string membername = "")
        {
            logger?.WriteLineException(ex, message, overrideExMessage, membername);
        }
        /// <summary>
        /// Accepts only 0 and 1, mapping 0 to false and 1 to true; any other value, such as 2 or
        /// -1, raises ArgumentException instead of being treated as true.
        /// </summary>
        public static bool ToBool(this int parm)
        {
            try
            {
                //// Throw exception if out of range
                if (parm != 1 && parm != 0)
                {
                    throw new ArgumentException("Invalid parm for boolean: " + parm);
                }

                //// Convert parm to boolean
                return Convert.ToBoolean(parm);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Tries the literal forms first, then numeric ones: "True" or "false" (any case) parse
        /// directly, "1" gives true and "0" false through the int overload, "2" throws
        /// ArgumentException, and non-numeric text such as "yes" reaches bool.Parse, which throws
        /// FormatException.
        /// </summary>
        public static bool ToBool(this string parm)
        {
            try
            {
                bool result;
                // bool.TryParse accepts "true"/"false" case-insensitively, so those return here
                // without the integer path.
                if (bool.TryParse(parm, out result))
                {
                    return result;
                }

                var iResult = 0;
                var boolResult = false;
                // Numeric strings are routed through the strict int overload so only 0 and 1 are
                // accepted.
                if (int.TryParse(parm, out iResult))
                {
                    boolResult = iResult.ToBool();
                }
                else
                {
                    boolResult = bool.Parse(parm);
                }

                return boolResult;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Unlike the int overload there is no range check: Convert.ToBoolean maps every nonzero
        /// byte, e.g. 5, to true.
        /// </summary>
        public static bool ToBool(this byte parm)
        {
            //// Convert parm to boolean
            return Convert.ToBoolean(parm);
        }
        /// <summary>
        /// Mirrors ToBool(string) but through an out parameter: the literal parse is tried first,
        /// then the integer path, then bool.Parse, so non-boolean text surfaces as an exception
        /// from the conversion rather than a false return.
        /// </summary>
        public static bool TryParse(this string parm, out bool result)
        {
            if (bool.TryParse(parm, out result))
            {
                return true;
            }

            var iResult = 0;
            if (int.TryParse(parm, out iResult))
            {
                result = iResult.ToBool();
            }
            else
            {
                result = bool.Parse(parm);
            }
            return true;
        }
        /// <summary>
        /// Platform invoke into the Windows User32 library, exposed as an extension on a window
        /// handle; the int it returns comes straight from that native call.
        /// </summary>
        [DllImport("User32")]
        public static extern int SetForegroundWindow(this IntPtr hwnd);
        /// <summary>
        /// Returns the value a field of this type would hold by default: null for a null type, any
        /// reference type and void, otherwise a boxed default instance from
        /// Activator.CreateInstance, e.g. 0 for int or DateTime.MinValue for DateTime.
        /// </summary>
        public static object GetDefaultValue(this Type type)
        {
            // Validate parameters.
            if (type == null || !type.IsValueType || type == typeof(void))
                return null;

            // Open generic value types such as a bare Nullable<T> cannot be instantiated, so they
            // are rejected before Activator is tried.
            if (type.ContainsGenericParameters)
            {
                throw new ArgumentException("{" + MethodInfo.GetCurrentMethod()?.ToString() + "} Error:\n\nThe supplied value type <" + type + "> contains generic parameters, so the default value cannot be retrieved");
            }

            // Primitives, and value types not flagged IsNotPublic, are created with Activator;
            // types flagged IsNotPublic fall through to the final exception.
            if (type.IsPrimitive || !type.IsNotPublic)
            {
                try
                {
                    return Activator.CreateInstance(type);
                }
                catch (Exception e)
                {
                    // Wraps the Activator failure so the inner exception is kept and its message
                    // appears in the new text.
                    throw new ArgumentException("{" + MethodInfo.GetCurrentMethod()?.ToString() + "} Error:\n\nThe Activator.CreateInstance method could not " + "create a default instance of the supplied value type <" + type +
                                                            "> (Inner Exception message: \"" + e.Message + "\")", e);
                }
            }
            throw new ArgumentException("{" + MethodInfo.GetCurrentMethod()?.ToString() + "} Error:\n\nThe supplied value type <" + type + "> is not a publicly-visible type, so the default value cannot be retrieved");
        }
        /// <summary>
        /// Converts a delimiter enum to its underlying integer value for callers that need the raw
        /// number; XML is not a character delimiter, so it raises DelimiterException instead.
        /// </summary>
        public static int IsDelimiter(this DelimiterTypes delimiterType)
        {
            if (delimiterType == DelimiterTypes.XML)
            {
                throw new DelimiterException(Messages.ExceptionDelimiterIsXml + ": Delimiter passed in:" + delimiterType);
            }

            return (int)delimiterType;
        }
        /// <summary>
        /// True only for float, double, decimal, byte, short, int and long; other numeric types
        /// such as uint, ulong, sbyte and ushort return false, which in turn sends them to the
        /// unsupported-type branch in Compare.
        /// </summary>
        public static bool IsNumeric(this IField field)
        {
            if (field.DataType == typeof(float) ||
                field.DataType == typeof(Double) ||
                field.DataType == typeof(decimal) ||
                field.DataType == typeof(byte) ||
                field.DataType == typeof(short) ||
                field.DataType == typeof(int) ||
                field.DataType == typeof(long))
            { return true; }

            return false;
        }
        /// <summary>
        /// Same numeric type test as the IField overload, applied to ICustomEconnectTypeField.
        /// </summary>
        public static bool IsNumeric(this ICustomEconnectTypeField field)
        {
            if (field.DataType == typeof(float) ||
                field.DataType == typeof(Double) ||
                field.DataType == typeof(decimal) ||
                field.DataType == typeof(byte) ||
                field.DataType == typeof(short) ||
                field.DataType == typeof(int) ||
                field.DataType == typeof(long))
            { return true; }

            return false;
        }
        /// <summary>
        /// Returns -1, 0 or 1 style ordering of two fields' values; both must share a DataType,
        /// otherwise DataCompareException is thrown, and types other than string, the numeric set
        /// and DateTime raise OutOfRangeException.
        /// </summary>
        public static int Compare(this IField fldA, IField fldB)
        {
            var result = 0;
            if (fldB.DataType != fldA.DataType)
            {
                throw new DataCompareException("Data Type mismatch for IField Comparison");
            }
            else if (fldB.DataType == typeof(string))
            {
                // Uses culture-sensitive string.Compare, so the result is any negative or positive
                // int, not strictly -1 or 1; a null Value would fail on ToString.
                result = string.Compare(fldA.Value.ToString(), fldB.Value.ToString());
            }
            else if (fldB.IsNumeric())
            {
                // All numeric types are widened to double so that, for example, a decimal 2.5 and
                // 3 compare as 2.5 < 3 giving -1; precision beyond double is lost for large long
                // or decimal values.
                Double recA = Convert.ToDouble(fldA.Value);
                Double recB = Convert.ToDouble(fldB.Value);

                // When either value is NaN none of the three comparisons is true, so the final
                // else throws.
                if (recA < recB)
                    result = -1;
                else if (recA > recB)
                    result = 1;
                else if (recA == recB)
                    result = 0;
                else
                    throw new OutOfRangeException("The IField.DataType is out of considered types.");
            }
            else if (fldB.DataType == typeof(DateTime))
            {
                // DateTime values are compared by ticks; with no trailing else, every DateTime
                // pair lands in one of the three branches.
                var recA = Convert.ToDateTime(fldA.Value);
                var recB = Convert.ToDateTime(fldB.Value);

                if (recA < recB)
                    result = -1;
                else if (recA > recB)
                    result = 1;
                else if (recA == recB)
                    result = 0;
            }
            else
            {
                throw new OutOfRangeException("The IField.DataType is out of considered types.");
            }

            return result;
        }
        /// <summary>
        /// Identical logic to the IField overload, applied to ICustomEconnectTypeField and its own
        /// numeric test.
        /// </summary>
        public static int Compare(this ICustomEconnectTypeField fldA, ICustomEconnectTypeField fldB)
        {
            var result = 0;
            if (fldB.DataType != fldA.DataType)
            {
                throw new DataCompareException("Data Type mismatch for ICustomEconnectTypeField Comparison");
            }
            else if (fldB.DataType == typeof(string))
            {
                result = string.Compare(fldA.Value.ToString(), fldB.Value.ToString());
            }
            else if (fldB.IsNumeric())
            {
                Double recA = Convert.ToDouble(fldA.Value);
                Double recB = Convert.ToDouble(fldB.Value);

                if (recA < recB)
                    result = -1;
                else if (recA > recB)
                    result = 1;
                else if (recA == recB)
                    result = 0;
                else
                    throw new OutOfRangeException("The ICustomEconnectTypeField.DataType is out of considered types.");
            }
            else if (fldB.DataType == typeof(DateTime))
            {
                var recA = Convert.ToDateTime(fldA.Value);
                var recB = Convert.ToDateTime(fldB.Value);

                if (recA < recB)
                    result = -1;
                else if (recA > recB)
                    result = 1;
                else if (recA == recB)
                    result = 0;
            }
            else
            {
                throw new OutOfRangeException("The ICustomEconnectTypeField.DataType is out of considered types.");
            }

            return result;
        }
        /// <summary>
        /// Compares two key sets in B's KeyFieldOrder, matching fields by FieldName and returning
        /// the first non-zero per-field result; a null list on either side counts as equal (0), and
        /// a B field name missing from A throws DataCompareException.
        /// </summary>
        public static int CompareTo(this IList<IKeyField> keyFieldsA, IList<IKeyField> keyFieldsB)
        {
            if (keyFieldsA == null || keyFieldsB == null)
            {
                return 0;
            }

            foreach (var keyFieldB in from k in keyFieldsB orderby k.Field.KeyFieldOrder select k)
            {
                IKeyField keyfieldA = null;
                // ForEach overwrites keyfieldA on each match, so if A holds the name twice the
                // last occurrence is the one compared.
                keyFieldsA.Where(r => r.Field.FieldName == keyFieldB.Field.FieldName).ToList().ForEach(r => keyfieldA = r);

                if (keyfieldA == null)
                {
                    throw new DataCompareException("FieldName " + keyFieldB.Field.FieldName + " not found in IKeyField Comparison.");
                }

                // Ordering of a single pair is delegated to the key field's own
                // IComparable<IKeyField> implementation.
                var result = ((IComparable<IKeyField>)keyfieldA).CompareTo(keyFieldB);

                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }
        /// <summary>
        /// Same walk as the two-argument overload, except that with throwError false a B field
        /// absent from A is skipped rather than raising, so A = {Id} and B = {Id, Line} compare on
        /// Id alone.
        /// </summary>
        public static int CompareTo(this IList<IKeyField> keyFieldsA, IList<IKeyField> keyFieldsB, bool throwError)
        {
            if (keyFieldsA == null || keyFieldsB == null)
            {
                return 0;
            }

            foreach (var keyFieldB in from k in keyFieldsB orderby k.Field.KeyFieldOrder select k)
            {
                IKeyField keyfieldA = null;
                keyFieldsA.Where(r => r.Field.FieldName == keyFieldB.Field.FieldName).ToList().ForEach(r => keyfieldA = r);

                if (keyfieldA == null)
                {
                    if (throwError)
                    {
                        throw new DataCompareException("FieldName " + keyFieldB.Field.FieldName + " not found in IKeyField Comparison.");
                    }
                }
                else
                {
                    var result = ((IComparable<IKeyField>)keyfieldA).CompareTo(keyFieldB);

                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// Compares B against only the first key list of the set (Take(1)); for each field of that
        /// list, every B field with the same name is compared in KeyFieldOrder, and the first
        /// non-zero result wins. Names present on only one side are ignored, and an empty set
        /// yields 0, while a null set or null B throws.
        /// </summary>
        public static int CompareTo(this IList<IList<IKeyField>> keyFieldsSetA, IList<IKeyField> keyFieldsB)
        {
            if (keyFieldsSetA == null || keyFieldsB == null)
            {
                throw new DataCompareException("FieldName not found in IKeyFieldSet Comparison.");
            }

            foreach (var keyFieldsA in keyFieldsSetA.Take(1))
            {
                foreach (var keyFieldA in keyFieldsA)
                {
                    foreach (var keyFieldB in from k in keyFieldsB where k.Field.FieldName == keyFieldA.Field.FieldName orderby k.Field.KeyFieldOrder select k)
                    {
                        var result = ((IComparable<IKeyField>)keyFieldA).CompareTo(keyFieldB);

                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }
            }

            return 0;
        }
        public static int QuasiCompareTo(this IList<IList<IKeyField>> keyFieldsSetA, IList<IKeyField> keyFieldsB)
        {
            if (keyFieldsSetA == null || keyFieldsB == null)
            {
                throw new DataCompareException("FieldName not found in IKeyFieldSet Comparison.");
            }

            // keysInSet reads index 0 directly, so an empty set throws here even though the later
            // loop would tolerate it.
            var keysInSet = keyFieldsSetA[0]?.Count() ?? 0;

            if ((keyFieldsB?.Count() ?? 0) < keysInSet)
            {
                foreach (var k in keyFieldsB)
                {
                    foreach (var ks in keyFieldsSetA)
                    {
                        var kset = (IList<IKeyField>)ks;
                    }
                }
            }

            // The result is produced exactly as in the set CompareTo: only the first key list is
            // consulted, matching by FieldName.
            foreach (var keyFieldsA in keyFieldsSetA.Take(1))
            {
                foreach (var keyFieldA in keyFieldsA)
                {
                    foreach (var keyFieldB in from k in keyFieldsB where k.Field.FieldName == keyFieldA.Field.FieldName orderby k.Field.KeyFieldOrder select k)
                    {
                        var result = ((IComparable<IKeyField>)keyFieldA).CompareTo(keyFieldB);

                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// Two records have equal keys when the strict CompareTo over their extracted key fields
        /// returns 0; a key name in B that A lacks throws DataCompareException rather than
        /// returning false.
        /// </summary>
        public static bool AreEqualKeys(this IList<IField> recordA, IList<IField> recordB)
        {
            var keyFieldA = recordA.GetKeyFields().ToList();
            var keyFieldB = recordB.GetKeyFields().ToList();

            return keyFieldA.CompareTo(keyFieldB) == 0;
        }
        /// <summary>
        /// Builds a new list of records whose fields are Clone copies, so edits to the result leave
        /// the source fields untouched; a null record becomes an empty list, keeping record
        /// positions aligned with the source.
        /// </summary>
        public static IList<IList<IField>> CloneLayout(this IList<IList<IField>> source)
        {
            IList<IList<IField>> ret = new List<IList<IField>>();
            foreach (var record in source)
            {
                var fields = new List<IField>();
                if (record != null)
                    foreach (var field in record)
                    {
                        fields.Add((IField)field.Clone());
                    }
                ret.Add(fields);
            }
            return ret;
        }
        /// <summary>
        /// Returns the first field whose EconField matches; with no match the result is null, but
        /// for an empty record the loop never runs and a new empty Field is returned instead.
        /// </summary>
        public static IField GetEconField(this IList<IField> record, string econFieldName)
        {
            if (record == null)
                throw new ArgumentNullException(nameof(record));
            if (string.IsNullOrEmpty(econFieldName))
                throw new ArgumentNullException(nameof(econFieldName));

            IField field = new Field();
            foreach (var fld in record)
            {
                if (fld.EconField == econFieldName)
                {
                    field = fld;
                    break;
                }
                field = null;
            }
            return field;
        }
        /// <summary>
        /// Positions are taken from the first record only, so the index is meaningful for the
        /// others only when they share its layout; returns -1 when no field matches, and First
        /// throws on an empty record list.
        /// </summary>
        public static int GetEconIndex(this IList<IList<IField>> records, string econFieldName)
        {
            if (records == null)
                throw new ArgumentNullException(nameof(records));
            if (string.IsNullOrEmpty(econFieldName))
                throw new ArgumentNullException(nameof(econFieldName));

            var index = -1;
            var i = 0;
            foreach (var cr in records?.First())
            {
                if (cr.EconField == econFieldName)
                {
                    index = i;
                    break;
                }
                i++;
            }
            return index;
        }
        /// <summary>
        /// Lookup by FieldName with the same result rules as GetEconField: the match, null when
        /// none matches, or a new Field when the record is empty.
        /// </summary>
        public static IField GetField(this IList<IField> record, string fieldName)
        {
            if (record == null)
                throw new ArgumentNullException(nameof(record));
            if (string.IsNullOrEmpty(fieldName))
                throw new ArgumentNullException(nameof(fieldName));

            IField field = new Field();
            foreach (var fld in record)
            {
                if (fld.FieldName == fieldName)
                {
                    field = fld;
                    break;
                }
                field = null;
            }
            return field;
        }
        /// <summary>
        /// Joins key-field values in KeyFieldOrder into one string, e.g. keys ordered 1="A" and
        /// 2="B" give "A|B"; null values become empty text, so a null first key yields "|B".
        /// </summary>
        public static string GetKey(this IList<IField> record, string delimiter = "|")
        {
            if (record == null)
                throw new ArgumentNullException(nameof(record));

            return string.Join(delimiter,
                            record.Where(r => r.KeyField)
                                .OrderBy(r => r.KeyFieldOrder)
                                .Select(r => r.Value?.ToString() ?? string.Empty).ToArray());
        }
        /// <summary>
        /// Evaluated lazily: each enumeration builds new KeyField objects carrying the value as a
        /// string and the source field, in KeyFieldOrder.
        /// </summary>
        public static IEnumerable<IKeyField> GetKeyFields(this IList<IField> record)
        {
            if (record == null)
                throw new ArgumentNullException(nameof(record));

            return record.Where(r => r.KeyField)
                    .OrderBy(r => r.KeyFieldOrder)
                    .Select(r => new KeyField
                    {
                        Value = r.Value?.ToString() ?? string.Empty,
                        Field = r ?? new Field()
                    }
                 );
        }
        /// <summary>
        /// Produces one materialized key list per record, in record order; the Contains check works
        /// with the list type's default equality.
        /// </summary>
        public static IList<IList<IKeyField>> GetKeyFields(this IList<IList<IField>> records)
        {
            if (records == null)
                throw new ArgumentNullException(nameof(records));

            IList<IList<IKeyField>> keyFields = new List<IList<IKeyField>>();
            foreach (var record in records)
            {
                var keyField = record.GetKeyFields().ToList();
                if (!keyFields.Contains(keyField))
                {
                    keyFields.Add(keyField);
                }
            }

            return keyFields;
        }
        /// <summary>
        /// Flattens an import type into its layouts: each layout contributes a Parent entry
        /// followed immediately by the entries its GetRelatedLayouts returns, preserving the import
        /// type's order.
        /// </summary>
        public static IEnumerable<LayoutsInImportType> GetLayouts(this IImportType importType)
        {
            IList<LayoutsInImportType> layoutsInImportTypes = new List<LayoutsInImportType>();

            foreach (var layout in importType.Layouts)
            {
                layoutsInImportTypes.Add(new LayoutsInImportType(layout.LayoutName, LayoutTypes.Parent));
                layout.GetRelatedLayouts().ToList().ForEach(r => { layoutsInImportTypes.Add(r); });
            }

            return layoutsInImportTypes;
        }
        /// <summary>
        /// For each record, collects clones of KeyField entries for every field whose FieldName
        /// appears in keyFields, so a name listed twice in keyFields yields two entries.
        /// </summary>
        public static IList<IList<IKeyField>> GetRelatedKeyFields(this IList<IList<IField>> records, IList<IField> keyFields)
        {
            if (records == null)
                throw new ArgumentNullException(nameof(records));

            IList<IList<IKeyField>> relatedKeyFields = new List<IList<IKeyField>>();
            foreach (var record in records)
            {
                IList<IKeyField> recordKeyFields = new List<IKeyField>();
                foreach (var field in record)
                {
                    foreach (var keyField in keyFields)
                    {
                        if (field.FieldName == keyField.FieldName)
                        {
                            IKeyField kf = new KeyField
                            {
                                Field = field,
                                Value = field.Value
                            };
                            // The KeyField is cloned before storing, so the list holds the clone's
                            // state rather than the temporary kf.
                            recordKeyFields.Add((IKeyField)kf.Clone());
                        }
                    }
                }
                // Records with no matching fields are dropped, so the result can be shorter than
                // records and its indexes need not line up with the input.
                if (recordKeyFields.Count > 0)
                    relatedKeyFields.Add(recordKeyFields);
            }

            return relatedKeyFields;
        }
    }
}
