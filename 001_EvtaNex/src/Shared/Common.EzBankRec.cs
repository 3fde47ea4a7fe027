using System;
using System.Collections.Generic;
using System.Linq;

using EvtaNex.Exceptions;

namespace EvtaNex.Shared
{
    /// <summary>
    /// Steps a numbered text (a version or document number) up or down by one.
    /// </summary>
    public static class NumberedTextExtensions
    {
        /// <summary>
        /// Adds (increment) or subtracts one from the number the text holds, keeping its width with
        /// leading zeros: "01" gives "02". A text that holds no number is returned unchanged.
        /// </summary>
        public static string IncrementDecrement(this string value, bool increment)
        {
            var text = (value ?? string.Empty).Trim();
            if (!long.TryParse(text, out long number)) return value;

            return (increment ? number + 1 : number - 1).ToString().PadLeft(text.Length, '0');
        }
    }

    /// <summary>
    /// Shows a list of public (user-facing) exceptions as one error message.
    /// </summary>
    public static class PublicExceptionExtensions
    {
        /// <summary>
        /// Shows every message of the list in one standard error dialog; an empty list shows nothing.
        /// </summary>
        public static void ShowErrorDialog(this IEnumerable<PublicException> exceptions, bool testMode = false)
        {
            if (exceptions == null || !exceptions.Any()) return;

            Common.StandardErrorMessage(new PublicException(string.Join(Environment.NewLine, exceptions.Select(r => r.Message))), testMode);
        }
    }
}

namespace EvtaNex.Shared
{
    /// <summary>
    /// Text helpers called in extension form.
    /// </summary>
    public static class TextExtensions
    {
        /// <summary>True when the text is null or empty.</summary>
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>The byte the text holds; 0 when it holds none.</summary>
        public static byte ToByte(this string value) => byte.TryParse((value ?? string.Empty).Trim(), out byte b) ? b : (byte)0;

        /// <summary>The value of a nullable flag; false when it has none.</summary>
        public static bool BoolValueHandler(this bool? value) => value ?? false;
    }
}

namespace EvtaNex.Shared
{
    using System.Globalization;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// Helpers for reading bank files (OFX tags and dates, amounts, byte blocks) and their format settings.
    /// </summary>
    public static class BankFileExtensions
    {
        /// <summary>The one-byte-per-character encoding used for byte blocks, so text indexes are byte offsets.</summary>
        private static readonly Encoding BlockEncoding = Encoding.GetEncoding(28591);

        /// <summary>The opening tag a line starts with ("&lt;NAME&gt;"); empty when the line starts with none.</summary>
        public static string GetTag(this string line)
        {
            var text = (line ?? string.Empty).Trim();
            var end = text.IndexOf('>');
            return text.StartsWith("<") && end > 0 ? text.Substring(0, end + 1) : string.Empty;
        }

        /// <summary>The end form of an opening tag: "&lt;NAME&gt;" gives "&lt;/NAME&gt;".</summary>
        public static string MakeEndTag(this string tag) =>
            string.IsNullOrEmpty(tag) ? string.Empty : "</" + tag.TrimStart('<');

        /// <summary>
        /// The date and time of an OFX date ("yyyyMMdd", optionally "HHmmss", fraction and zone, which are ignored);
        /// a plain date text (such as the "01/01/1900" callers pass for a missing date) is read as a date.
        /// </summary>
        public static DateTime OfxToDate(this string value)
        {
            var digits = new string((value ?? string.Empty).Trim().TakeWhile(char.IsDigit).ToArray());
            if (digits.Length < 8) return DateTime.Parse(value, CultureInfo.InvariantCulture);
            var format = digits.Length >= 14 ? "yyyyMMddHHmmss" : "yyyyMMdd";
            return DateTime.ParseExact(digits.Substring(0, format.Length), format, CultureInfo.InvariantCulture);
        }

        /// <summary>The amount the text holds (currency signs, thousands separators and brackets allowed); 0 when it holds none.</summary>
        public static decimal ToNumeric(this string value) =>
            decimal.TryParse((value ?? string.Empty).Trim(), NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal d) ? d : 0m;

        /// <summary>"0" for a null or blank text; otherwise the text.</summary>
        public static string BlankToZero(this string value) => string.IsNullOrWhiteSpace(value) ? "0" : value;

        /// <summary>Every start index of <paramref name="toFind"/> in the text; empty when it is not there.</summary>
        public static int[] SearchString(this string value, string toFind)
        {
            var found = new List<int>();
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(toFind)) return found.ToArray();

            for (var i = value.IndexOf(toFind, StringComparison.Ordinal); i >= 0; i = value.IndexOf(toFind, i + 1, StringComparison.Ordinal))
                found.Add(i);
            return found.ToArray();
        }

        /// <summary>The bytes as text, one character per byte.</summary>
        public static string ToStringExt(this byte[] bytes) => bytes == null ? string.Empty : BlockEncoding.GetString(bytes);

        /// <summary>The text as bytes, one byte per character.</summary>
        public static byte[] ToBinary(this string value) => BlockEncoding.GetBytes(value ?? string.Empty);

        /// <summary>The values of the <paramref name="name"/> children of every element.</summary>
        public static List<string> ToList(this IEnumerable<XElement> elements, string name) =>
            elements.SelectMany(r => r.Elements(name)).Select(r => r.Value).ToList();
    }
}
