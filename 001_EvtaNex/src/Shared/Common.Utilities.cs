using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.Formatting;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Shared
{
    /// <summary>
    /// The general helpers the parts call on Shared.Common: text, conversion, enum, collection,
    /// file, command line and WinForms field helpers.
    /// </summary>
    public static partial class Common
    {
        #region Object / error text

        /// <summary>
        /// "TypeName:" followed by one "\tName - value" line per readable public property.
        /// </summary>
        public static string PropertiesToString(object obj)
        {
            if (obj == null) return string.Empty;

            var sb = new StringBuilder($"{obj.GetType().Name.Trim()}:\r\n");

            foreach (var p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length != 0) continue;

                object value;
                try
                {
                    value = p.GetValue(obj, null);
                }
                catch (Exception ex)
                {
                    value = ex.GetBaseException().Message;
                }

                sb.Append($"\t{p.Name.Trim()} - {value ?? string.Empty}\r\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Logs the exception and, unless testMode is set or the program has no message loop and no open
        /// window (a service), shows its message. Mono reports no loop after a modal dialog, hence the windows.
        /// </summary>
        public static void StandardErrorMessage(Exception ex, bool testMode = false)
        {
            if (ex == null) return;

            SeriLogLogging.WriteLineException(ex, "StandardErrorMessage");

            if (!testMode && (Application.MessageLoop || Application.OpenForms.Count > 0))
            {
                MessageBox.Show(ex.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the message box, or returns testResult without showing anything in test mode.
        /// </summary>
        public static DialogResult MessageBoxShowTestRunSafe(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool testMode = false, DialogResult testResult = DialogResult.OK)
        {
            return testMode ? testResult : MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Writes the exception to the debug output and to the log.
        /// </summary>
        public static void DebugWriteLineException(Exception ex)
        {
            if (ex == null) return;
            Debug.WriteLine(ex.ToString());
            SeriLogLogging.WriteLineException(ex, "DebugWriteLineException");
        }

        #endregion

        #region Conversions

        public static int ToInt(this object value)
        {
            switch (value)
            {
                case null:
                    return 0;
                case bool b:
                    return b ? 1 : 0;
                case string s:
                    s = s.Trim();
                    if (s.Length == 0) return 0;
                    return int.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out int i)
                        ? i
                        : Convert.ToInt32(decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture));
                default:
                    return Convert.ToInt32(value, CultureInfo.CurrentCulture);
            }
        }

        public static short ToShort(this object value)
        {
            if (value is string s)
            {
                s = s.Trim();
                return s.Length == 0 ? (short)0 : short.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
            }
            return value == null ? (short)0 : Convert.ToInt16(value, CultureInfo.CurrentCulture);
        }

        public static decimal ToDecimal(this object value)
        {
            if (value is string s)
            {
                s = s.Trim();
                return s.Length == 0 ? 0m : decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
            }
            return value == null ? 0m : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// An empty value gives DateTime.MinValue.
        /// </summary>
        public static DateTime ToDate(this object value)
        {
            if (value is DateTime d) return d;
            var s = value?.ToString().Trim();
            return string.IsNullOrEmpty(s) ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// An empty value gives Guid.Empty.
        /// </summary>
        public static Guid ToGuid(this string value)
        {
            return string.IsNullOrWhiteSpace(value) ? Guid.Empty : Guid.Parse(value.Trim());
        }

        /// <summary>
        /// The enum member for a value: a string is read as member name or number (or description),
        /// anything else as the enum's number; a number the enum does not define is out of range.
        /// </summary>
        public static TEnum ToEnumValue<TEnum, TValue>(this TValue value) where TEnum : struct
        {
            object obj = value;
            if (obj is string s)
            {
                if (Enum.TryParse(s.Trim(), true, out TEnum parsed)) return Enum.IsDefined(typeof(TEnum), parsed) ? parsed : throw new ArgumentOutOfRangeException(nameof(value), value, null);
                return s.GetEnumFromDescription<TEnum>();
            }

            var number = (TEnum)Enum.ToObject(typeof(TEnum), Convert.ChangeType(obj, Enum.GetUnderlyingType(typeof(TEnum)), CultureInfo.InvariantCulture));
            return Enum.IsDefined(typeof(TEnum), number) ? number : throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        /// <summary>
        /// Reads the enum member named (or numbered) by the text, ignoring case.
        /// </summary>
        public static bool TryParse<T>(this string value, out T result) where T : struct
        {
            return Enum.TryParse(value?.Trim(), true, out result);
        }

        /// <summary>
        /// The default value of a type: null for reference types.
        /// </summary>
        public static object GetDefault(Type type)
        {
            return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        public static bool IsNullableType(Type type)
        {
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        public static bool IsNumeric(this string value)
        {
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out _);
        }

        /// <summary>
        /// Like SQL ISNULL: the replacement when value is null.
        /// </summary>
        public static T IsNull<T>(this T value, T replacement)
        {
            return value == null ? replacement : value;
        }

        /// <summary>
        /// The replacement when the text is null or empty.
        /// </summary>
        public static string IsNullOEmpty(string value, string replacement)
        {
            return string.IsNullOrEmpty(value) ? replacement : value;
        }

        #endregion

        #region Enums and attributes

        /// <summary>
        /// The DescriptionAttribute text of an enum member, or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            if (value == null) return string.Empty;

            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>(false);

            return attribute?.Description ?? value.ToString();
        }

        /// <summary>
        /// The member whose description (or name) is the text, compared ignoring case; the default
        /// member when none matches.
        /// </summary>
        public static T GetEnumFromDescription<T>(this string description) where T : struct
        {
            var text = (description ?? string.Empty).Trim();

            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attribute = field.GetCustomAttribute<DescriptionAttribute>(false);
                if (string.Equals(attribute?.Description, text, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(field.Name, text, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)field.GetValue(null);
                }
            }

            return default(T);
        }

        /// <summary>
        /// The enum member of type for value (name, number or description).
        /// </summary>
        public static object GetEnum(Type type, object value)
        {
            if (value is string s)
            {
                s = s.Trim();
                try
                {
                    return Enum.Parse(type, s, true);
                }
                catch (ArgumentException)
                {
                    foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (string.Equals(field.GetCustomAttribute<DescriptionAttribute>(false)?.Description, s, StringComparison.OrdinalIgnoreCase))
                            return field.GetValue(null);
                    }
                    throw;
                }
            }

            return Enum.ToObject(type, value);
        }

        public static T GetCustomAttr<T>(Type type, bool inherit) where T : Attribute
        {
            return (T)type?.GetCustomAttributes(typeof(T), inherit).FirstOrDefault();
        }

        /// <summary>
        /// A value read from the attribute TAttribute on type, e.g. a LINQ table name.
        /// </summary>
        public static TValue GetAttributeValue<TAttribute, TValue>(Type type, Func<TAttribute, TValue> valueSelector) where TAttribute : Attribute
        {
            var attribute = type.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault() as TAttribute;
            return attribute == null ? default(TValue) : valueSelector(attribute);
        }

        #endregion

        #region Strings

        /// <summary>
        /// Substring that stops at the end of the text instead of throwing.
        /// </summary>
        public static string SubString(string value, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(value) || startIndex >= value.Length || length <= 0) return string.Empty;
            startIndex = Math.Max(0, startIndex);
            return value.Substring(startIndex, Math.Min(length, value.Length - startIndex));
        }

        public static string RemoveAll(this string value, char character)
        {
            return value?.Replace(character.ToString(), string.Empty);
        }

        /// <summary>
        /// Compares two texts the way the method says: Exact, Standard (trimmed, any case),
        /// CaseInsensitive or Trimmed.
        /// </summary>
        public static bool CompareStrings(string value1, string value2, CompareMethodTypes method)
        {
            value1 = value1 ?? string.Empty;
            value2 = value2 ?? string.Empty;

            switch (method)
            {
                case CompareMethodTypes.Exact:
                    return string.Equals(value1, value2, StringComparison.Ordinal);
                case CompareMethodTypes.Standard:
                    return string.Equals(value1.Trim(), value2.Trim(), StringComparison.OrdinalIgnoreCase);
                case CompareMethodTypes.CaseInsensitive:
                    return string.Equals(value1, value2, StringComparison.OrdinalIgnoreCase);
                case CompareMethodTypes.Trimmed:
                    return string.Equals(value1.Trim(), value2.Trim(), StringComparison.Ordinal);
                case CompareMethodTypes.EndWith:
                    return value1.EndsWith(value2, StringComparison.Ordinal);
                default:
                    return string.Equals(value1, value2, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Replaces each character of from with the character at the same position of to.
        /// </summary>
        public static FlipSpecialCharsResult FlipSpecialChars(string value, char[] from, char[] to)
        {
            var result = new FlipSpecialCharsResult { Result = value, Flipped = false };
            if (string.IsNullOrEmpty(value)) return result;

            var chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int index = Array.IndexOf(from, chars[i]);
                if (index >= 0 && index < to.Length)
                {
                    chars[i] = to[index];
                    result.Flipped = true;
                }
            }

            result.Result = new string(chars);
            return result;
        }

        /// <summary>
        /// The first position of startIndicator + variable marker that has an endIndicator after
        /// it, or -1. Indicators may carry doubled braces (format-escaped).
        /// </summary>
        public static int IndexOfAny(string value, string[] variables, string startIndicator, string endIndicator)
        {
            if (string.IsNullOrEmpty(value)) return -1;

            string start = Unescape(startIndicator), end = Unescape(endIndicator);
            int found = -1;

            foreach (var variable in variables ?? new[] { string.Empty })
            {
                string head = start + (variable ?? string.Empty);
                int index = value.IndexOf(head, StringComparison.Ordinal);
                if (index < 0) continue;
                if (end.Length > 0 && value.IndexOf(end, index + head.Length, StringComparison.Ordinal) < 0) continue;
                found = found < 0 ? index : Math.Min(found, index);
            }

            return found;
        }

        /// <summary>
        /// Every text found between startIndicator and endIndicator (every word when both are
        /// empty); Indicator is the variable marker the text starts with.
        /// </summary>
        public static IEnumerable<IndexOfAnyResults> IndexOfAny(string value, string startIndicator, string endIndicator, string[] variables = null)
        {
            var results = new List<IndexOfAnyResults>();
            if (string.IsNullOrEmpty(value)) return results;

            string start = Unescape(startIndicator), end = Unescape(endIndicator);
            var markers = (variables ?? new string[0]).Where(v => !string.IsNullOrEmpty(v)).OrderByDescending(v => v.Length).ToArray();

            IEnumerable<string> found;
            if (start.Length == 0 && end.Length == 0)
            {
                found = Regex.Matches(value, @"[^\s\w]?\w+").Cast<Match>().Select(m => m.Value);
            }
            else
            {
                var list = new List<string>();
                int pos = 0;
                while (pos < value.Length)
                {
                    int s = start.Length == 0 ? pos : value.IndexOf(start, pos, StringComparison.Ordinal);
                    if (s < 0) break;
                    int from = s + start.Length;
                    int e = end.Length == 0 ? FindWordEnd(value, from) : value.IndexOf(end, from, StringComparison.Ordinal);
                    if (e < 0 || e <= from && end.Length == 0) break;
                    list.Add(value.Substring(from, e - from));
                    pos = e + Math.Max(1, end.Length);
                }
                found = list;
            }

            foreach (var text in found)
            {
                results.Add(new IndexOfAnyResults
                {
                    Result = text,
                    Indicator = markers.FirstOrDefault(m => text.StartsWith(m, StringComparison.Ordinal)) ?? string.Empty
                });
            }

            return results;
        }

        private static int FindWordEnd(string value, int from)
        {
            int e = from;
            while (e < value.Length && !char.IsWhiteSpace(value[e])) e++;
            return e;
        }

        private static string Unescape(string indicator)
        {
            return (indicator ?? string.Empty).Replace("{{", "{").Replace("}}", "}");
        }

        #endregion

        #region Collections

        /// <summary>
        /// Typed form of Clone(object): the copy cast back to T.
        /// </summary>
        public static T Clone<T>(this T source)
        {
            return (T)Clone((object)source);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source == null) return;
            foreach (var item in source) action(item);
        }

        /// <summary>
        /// Removes the last count items (fewer when the list is shorter).
        /// </summary>
        public static void RemoveLastElement<T>(this IList<T> list, int count = 1)
        {
            for (int i = 0; i < count && list != null && list.Count > 0; i++)
            {
                list.RemoveAt(list.Count - 1);
            }
        }

        /// <summary>
        /// A copy of the array without the item at index.
        /// </summary>
        public static T[] RemoveAt<T>(this T[] source, int index)
        {
            if (source == null || index < 0 || index >= source.Length) return source;
            var result = new T[source.Length - 1];
            Array.Copy(source, 0, result, 0, index);
            Array.Copy(source, index + 1, result, index, source.Length - index - 1);
            return result;
        }

        /// <summary>
        /// The sequence itself; when it is empty and throwException is set, a DataSetEmptyException
        /// naming table (or the item type).
        /// </summary>
        public static IEnumerable<T> IsEmpty<T>(IEnumerable<T> source, bool throwException = false, string table = null)
        {
            var list = source?.ToList() ?? new List<T>();
            if (list.Count == 0 && throwException) throw new DataSetEmptyException(table ?? typeof(T).Name);
            return list;
        }

        /// <summary>
        /// The sequence itself; a DataSetEmptyException naming table when it is empty.
        /// </summary>
        public static IEnumerable<T> IsEmpty<T>(IEnumerable<T> source, string table)
        {
            return IsEmpty(source, true, table);
        }

        /// <summary>
        /// The sequence itself; a DataSetEmptyException when it holds no rows.
        /// </summary>
        public static IEnumerable<T> VerifyResult<T>(this IEnumerable<T> source)
        {
            return IsEmpty(source, true, typeof(T).Name);
        }

        public static bool IsIn<T>(this IEnumerable<T> source, T item)
        {
            return source != null && source.Contains(item);
        }

        /// <summary>
        /// True when every item of required is in source.
        /// </summary>
        public static bool ContainsAllItems<T>(IEnumerable<T> source, IEnumerable<T> required)
        {
            return !(required ?? Enumerable.Empty<T>()).Except(source ?? Enumerable.Empty<T>()).Any();
        }

        /// <summary>
        /// Sorts the list in place with IComparable.
        /// </summary>
        public static void BubbleSort<T>(this IList<T> list)
        {
            if (list == null) return;
            var comparer = Comparer<T>.Default;
            for (int i = list.Count - 1; i > 0; i--)
            {
                bool swapped = false;
                for (int j = 0; j < i; j++)
                {
                    if (comparer.Compare(list[j], list[j + 1]) > 0)
                    {
                        var tmp = list[j];
                        list[j] = list[j + 1];
                        list[j + 1] = tmp;
                        swapped = true;
                    }
                }
                if (!swapped) break;
            }
        }

        /// <summary>
        /// True when an element of the path has the local name.
        /// </summary>
        public static bool ContainsPath(List<XElement> path, string name)
        {
            return path != null && path.Any(e => e != null && e.Name.LocalName == name);
        }

        #endregion

        #region Tables

        /// <summary>
        /// Reads the table's grants (sp_helprotect) and checks them against its required groups
        /// and rights; violations lists what is wrong.
        /// </summary>
        public static bool TablePermsExists(Validations.TableCheckerTable tbl, System.Data.Linq.DataContext dc, out List<TablePermissionsException> violations)
        {
            var perms = dc.ExecuteQuery<EvtaNex.Common.Models.ResultsSqlPerms>("EXEC sp_helprotect {0}", tbl.Name).ToList();
            return tbl.ComparePerms(perms, out violations);
        }

        #endregion

        #region SQL scripts

        /// <summary>
        /// The text an embedded SQL script writes where the system database name goes.
        /// </summary>
        private const string _systemDatabaseMarker = "%SYSTEMDATABASE%";

        /// <summary>
        /// The script cut at every separator, without empty statements.
        /// </summary>
        public static string[] Split(string sql, string[] separators)
        {
            return (sql ?? string.Empty).Split(separators, StringSplitOptions.None)
                .Select(r => r.Trim())
                .Where(r => r.Length > 0)
                .ToArray();
        }

        #endregion

        #region Dates

        /// <summary>
        /// The last day of the month of date, at the same time of day.
        /// </summary>
        public static DateTime EndOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)).Add(date.TimeOfDay);
        }

        #endregion

        #region Files and command line

        public static void CreateDirectory(string path)
        {
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path)) Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Creates the folder when it is missing; an empty path is an error.
        /// </summary>
        public static void ValidateDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentNullException(nameof(path));
            CreateDirectory(path);
        }

        /// <summary>
        /// The text after the switch (e.g. "/Cc:\x.xml" for "/C"), matched ignoring case; null
        /// when the switch is absent.
        /// </summary>
        public static string GetArgsParm(string[] args, string parm)
        {
            return args?.FirstOrDefault(a => a != null && a.StartsWith(parm, StringComparison.OrdinalIgnoreCase))?.Substring(parm.Length);
        }

        /// <summary>
        /// Splits one command line into its switches (each starting with '/'), keeping quoted text together.
        /// </summary>
        public static IEnumerable<string> ParseCommandPrompt(string[] args)
        {
            var line = string.Join(" ", args ?? new string[0]);
            return Regex.Matches(line, @"/(?:""[^""]*""|[^/])*").Cast<Match>()
                .Select(m => m.Value.Trim().Replace("\"", string.Empty))
                .Where(s => s.Length > 0);
        }

        #endregion

        #region WinForms fields

        public static void DisplayField(Control field, bool show)
        {
            field.Enabled = show;
            field.Visible = show;
        }

        public static void MoveField(Control field, Point point)
        {
            field.Location = new Point(point.X, point.Y);
        }

        /// <summary>
        /// Ctrl+A selects all the text of a text box.
        /// </summary>
        public static void HandleSelectAll(this object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A && sender is TextBoxBase textBox)
            {
                textBox.SelectAll();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Ctrl+V pastes the clipboard text only when it matches validator and fits in maxChars,
        /// upper-cased when asked.
        /// </summary>
        public static void HandleCopyPaste(this object sender, KeyEventArgs e, Regex validator, bool upperCase, int maxChars)
        {
            if (!(e.Control && e.KeyCode == Keys.V) || !(sender is TextBoxBase textBox)) return;

            e.Handled = true;
            e.SuppressKeyPress = true;

            var text = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
            if (upperCase) text = text.ToUpper();
            if (text.Length == 0 || validator != null && !validator.IsMatch(text)) return;

            var room = maxChars - (textBox.TextLength - textBox.SelectionLength);
            if (room <= 0) return;

            textBox.SelectedText = text.Length > room ? text.Substring(0, room) : text;
        }

        /// <summary>
        /// Key press filter of a GP style text field: control keys pass, other keys must match
        /// validator and fit in maxChars; letters are upper-cased when asked.
        /// </summary>
        public static void HandleGPTextField(this object sender, KeyPressEventArgs e, int maxChars, Regex validator, bool upperCase)
        {
            if (char.IsControl(e.KeyChar)) return;

            var key = upperCase ? char.ToUpper(e.KeyChar) : e.KeyChar;

            if (validator != null && !validator.IsMatch(key.ToString()))
            {
                e.Handled = true;
                return;
            }

            if (sender is TextBoxBase textBox && textBox.TextLength - textBox.SelectionLength >= maxChars)
            {
                e.Handled = true;
                return;
            }

            e.KeyChar = key;
        }

        #endregion
    }

    /// <summary>
    /// Extension forms of the Shared.Common helpers that are also called by simple name through
    /// "using static EvtaNex.Shared.Common" (which cannot reach extension methods).
    /// </summary>
    public static class CommonExtensions
    {
        public static string PropertiesToString(this object obj) => Common.PropertiesToString(obj);

        public static void StandardErrorMessage(this Exception ex, bool testMode = false) => Common.StandardErrorMessage(ex, testMode);

        public static string IsNullOEmpty(this string value, string replacement) => Common.IsNullOEmpty(value, replacement);

        public static string GetArgsParm(this string[] args, string parm) => Common.GetArgsParm(args, parm);

        public static IEnumerable<T> IsEmpty<T>(this IEnumerable<T> source, bool throwException = false, string table = null) => Common.IsEmpty(source, throwException, table);

        public static IEnumerable<T> IsEmpty<T>(this IEnumerable<T> source, string table) => Common.IsEmpty(source, table);

        public static TValue GetAttributeValue<TAttribute, TValue>(this Type type, Func<TAttribute, TValue> valueSelector) where TAttribute : Attribute
            => Common.GetAttributeValue(type, valueSelector);
    }
}
