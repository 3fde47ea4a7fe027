/*
 * Expands template tokens in text, where a token is a start indicator, an optional '@' or '#'
 * prefix, a VariableTypes description and an end indicator. ReplaceVariablesAll runs the
 * indicator-driven overload once per indicator pair, first with the caller's replacements and then
 * with the default ReplacementSuggestions list. That overload hides the text's square brackets and
 * braces behind placeholder characters so tokens can be found with either bracket style, and
 * locates tokens through Shared.Common.IndexOfAny. It hands each matched name to the enum-driven
 * overload, which builds the substitute from the replacement's Value, OptionalValue or the current
 * clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;

namespace EvtaNex.Formatting
{
    public static class Common
    {
        /// <summary>
        /// Returns a value that has variables replaced using startIndicator, endIndicator and the variables passed in.
        /// </summary>
        /// <param name="value">Text that includes variables to be replaced</param>
        /// <param name="variables">Variables to be searched and replaced</param>
        /// <param name="startIndicator">Indicator for the start of a variable. Defaults to '{%'</param>
        /// <param name="endIndicator">Idicator for the end of a variable. Defaults to '%}'</param>
        /// <param name="replacements">Variables to be used in replacement operations</param>
        /// <returns>String</returns>
        /// <exception cref="ArgumentException">If parameter 'value' is null or empty</exception>
        /// <exception cref="ArgumentNullException">If parameter 'variables' is null or empty</exception>
        /// <exception cref="Exception">If an unhandled exception occurs</exception>
        // DESC: Search a string for specific indicators and variables. I.e. "{%" "#Variable" "%}". Can pass findings to an object for replacement.
        public static string ReplaceVariables(this string value, string[] variables, string startIndicator = "{%", string endIndicator = "%}", IEnumerable<Replacement> replacements = null)
        {
            // Placeholder characters that stand in for the text's brackets while tokens are
            // matched: c16 and c15 (originalReplacementsCurly) take the place of square brackets,
            // and c2 and c3 (unusedReplacementsCurly) take the place of braces.
            var c16 = (char)6; var c15 = (char)15;
            var c2 = (char)2; var c3 = (char)3;
            var aCurlyBraces = new[] { '[', ']' }; var cCurlyBraces = new[] { '{', '}' };
            var originalReplacementsCurly = new[] { c16, c15 };
            var unusedReplacementsCurly = new[] { c2, c3 };

            // Unmodified copy, returned at the early exit because by then value has already been
            // rewritten with placeholders.
            var value_orig = value + string.Empty;
            FlipSpecialCharsResult val;
            try
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException("value");

                // An empty array is rejected with ArgumentNullException, the same as a null one.
                if (variables == null || variables.Count() == 0)
                    throw new ArgumentNullException("variables");

                // Without caller replacements, the default list from ReplacementSuggestions is
                // used, with one entry per VariableTypes member.
                replacements = replacements ?? new ReplacementSuggestions().Suggestions;

                // Because these operations are done at the same time flipping back will undo the changes!! i.e. [] => {} or {} => [] operations
                var hasFlipped = false;
                // The text's square brackets go to the first placeholder pair and its braces to
                // the second, so neither bracket style can be mistaken for an indicator until one
                // of them is restored below.
                value = Shared.Common.FlipSpecialChars(value, aCurlyBraces, originalReplacementsCurly).Result;

                value = Shared.Common.FlipSpecialChars(value, cCurlyBraces, unusedReplacementsCurly).Result;

                // An indicator written with square brackets is converted to braces, and the text's
                // hidden square brackets are restored as braces so that they line up with it. For
                // example, indicator "[%" becomes "{%", and text "[%#ID%]" is then matched as
                // "{%#ID%}".
                val = Shared.Common.FlipSpecialChars(startIndicator, aCurlyBraces, cCurlyBraces);
                if (val.Flipped)
                {
                    startIndicator = val.Result;
                    value = Shared.Common.FlipSpecialChars(value, originalReplacementsCurly, cCurlyBraces).Result;
                    hasFlipped = true;
                }
                else if (startIndicator.Contains('{') || startIndicator.Contains('}'))
                    value = Shared.Common.FlipSpecialChars(value, unusedReplacementsCurly, cCurlyBraces).Result;

                // The end indicator gets the same handling, and either indicator can set
                // hasFlipped.
                val = Shared.Common.FlipSpecialChars(endIndicator, aCurlyBraces, cCurlyBraces);
                if (val.Flipped)
                {
                    endIndicator = val.Result;
                    value = Shared.Common.FlipSpecialChars(value, originalReplacementsCurly, cCurlyBraces).Result;
                    hasFlipped = true;
                }
                else if (endIndicator.Contains('{') || endIndicator.Contains('}'))
                    value = Shared.Common.FlipSpecialChars(value, unusedReplacementsCurly, cCurlyBraces).Result;

                // Braces are doubled because the indicators are passed to string.Format below,
                // which turns "{{" back into a single "{". An undoubled brace would be read as a
                // format item.
                startIndicator = startIndicator.Replace("{", "{{").Replace("}", "}}");
                endIndicator = endIndicator.Replace("{", "{{").Replace("}", "}}");

                // When no token is present, the untouched original is returned so that no
                // placeholder characters leak out.
                if (Shared.Common.IndexOfAny(value, variables, startIndicator, endIndicator) == -1)
                    return value_orig;

                if (replacements != null)
                {
                    // Tokens are searched again for every replacement because value changes after
                    // each substitution.
                    foreach (var replacement in replacements)
                    {
                        IEnumerable<IndexOfAnyResults> results = Shared.Common.IndexOfAny(value, startIndicator, endIndicator, variables);
                        // A result matches when its text, with the '@' or '#' prefix (Indicator)
                        // removed and upper-cased, equals the replacement's enum description. For
                        // example, Result "#Id" with Indicator "#" is compared as "ID".
                        foreach (var result in results.Where(r => (string.IsNullOrEmpty(r.Indicator) ? r.Result.ToUpper() : r.Result.Replace(r.Indicator, string.Empty).ToUpper()).Equals(replacement.Name.GetEnumDescription())))
                        {
                            var searchString = (string.IsNullOrEmpty(result.Indicator) ? result.Result.ToUpper() : result.Result.Replace(result.Indicator, string.Empty).ToUpper());
                            if (searchString.Equals(replacement.Name.GetEnumDescription()))
                            {
                                // Rebuilds the whole token so that the indicators are replaced
                                // along with the name. For example, "{{%" + "#ID" + "%}}" is
                                // formatted to "{%#ID%}".
                                string _var = string.Format(startIndicator + result.Result + endIndicator);
                                if (value.IndexOf(_var) == -1)
                                    break;
                                // Here searchString equals the description, so the recursive call
                                // returns only the substitute: "{%#ID%}" with Value " 42 " becomes
                                // "42". Only the first matching result is handled per replacement,
                                // but string.Replace swaps every copy of that exact token.
                                value = value.Replace(_var, ReplaceVariables(searchString, new[] { replacement }));
                                break;
                            }//else skip
                        }//Next result
                    }//Next replacement
                }//else do nothing

                // Restoration runs in reverse order. When an indicator was flipped, the braces
                // (the text's former square brackets) go back to the first placeholder pair before
                // the original braces return, which keeps the two bracket styles apart.
                if (hasFlipped)
                    value = Shared.Common.FlipSpecialChars(value, cCurlyBraces, originalReplacementsCurly).Result;

                value = Shared.Common.FlipSpecialChars(value, unusedReplacementsCurly, cCurlyBraces).Result;
                // Last, the first placeholder pair becomes square brackets again.
                value = Shared.Common.FlipSpecialChars(value, originalReplacementsCurly, aCurlyBraces).Result;

                return value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a value that has variables replaced usign startIndicator, endIndicator and the replacements object.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="replacements"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If variable value is null or empty</exception>
        public static string ReplaceVariables(this string value, IEnumerable<Replacement> replacements, string code = "")
        {
            // Produces the substitute for a single variable: value is expected to hold a
            // VariableTypes description, which is resolved back to the enum and then replaced in
            // place using the matching replacement's data.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            VariableTypes vType = value.GetEnumFromDescription<VariableTypes>();
            replacements.ToList();

            // Returns value unchanged when no replacement matches the resolved type, whether
            // compared by enum value or by description.
            if (replacements.Where(r => r.Name.Equals(vType)).Count() == 0 && replacements.Where(r => r.Name.GetEnumDescription().Equals(vType.GetEnumDescription())).Count() == 0)
                return value;

            if (vType == VariableTypes.None)
                return value;

            // A non-empty code overrides every case below, and it replaces the enum member name
            // rather than its description.
            if (!string.IsNullOrEmpty(code))
                return value.Replace(vType.ToString(), code);

            string valueToBeReplaced = string.Empty;
            switch (vType)
            {
                case VariableTypes.None:
                    return value;
                case VariableTypes.BatchNumber:
                case VariableTypes.DOCID:
                case VariableTypes.ID:
                    // SingleOrDefault throws InvalidOperationException if two replacements share
                    // this Name. With no match by Name, the substitute is an empty string.
                    valueToBeReplaced = replacements.Where(r => r.Name.Equals(vType)).Select(r => r.Value.Trim()).SingleOrDefault() ?? string.Empty;
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                case VariableTypes.Date:
                case VariableTypes.DateTime:
                    // Date kinds take Value, then OptionalValue, and otherwise the current local
                    // time formatted as MMddyyyyHHmmss.
                    valueToBeReplaced = replacements.Where(r => r.Name.Equals(vType)).Select(r => r.Value).SingleOrDefault() as string ??
                                                     (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("MMddyyyyHHmmss"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                case VariableTypes.Day:
                case VariableTypes.DD:
                    // Day, month and year kinds read only OptionalValue and ignore Value. Without
                    // it, they format the current local time.
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("dd"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                // The dash and slash variants here and below fall back to the same unseparated
                // text as their plain form.
                case VariableTypes.DDMMYYYY:
                case VariableTypes.DDMMYYYYDashSeparated:
                case VariableTypes.DDMMYYYYSlashSeparated:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("ddMMyyyy"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                // Guid uses the trimmed Value or, with no match, Guid.Empty as text.
                case VariableTypes.Guid:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.Value.Trim()).SingleOrDefault()) ??
                                                    Guid.Empty.ToString();
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                case VariableTypes.Month:
                case VariableTypes.MM:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("MM"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                case VariableTypes.MMDDYYYY:
                case VariableTypes.MMDDYYYYDashSeparated:
                case VariableTypes.MMDDYYYYSlashSeparated:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("MMddyyyy"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                case VariableTypes.Year:
                case VariableTypes.YYYY:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("yyyy"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);

                case VariableTypes.YY:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("yy"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);

                // The fallback here is in year, day, month order, unlike YYYYMMDD below.
                case VariableTypes.YYYYDDMM:
                case VariableTypes.YYYYDDMMDashSeparated:
                case VariableTypes.YYYYDDMMSlashSeparated:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("yyyyddMM"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                case VariableTypes.YYYYMMDD:
                case VariableTypes.YYYYMMDDDashSeparated:
                case VariableTypes.YYYYMMDDSlashSeparated:
                    valueToBeReplaced = (replacements.Where(r => r.Name.Equals(vType)).Select(r => r.OptionalValue).SingleOrDefault()) ??
                                                     string.Format(DateTime.Now.ToString("yyyyMMdd"));
                    return value.Replace(vType.GetEnumDescription(), valueToBeReplaced);
                // Any other type leaves value unchanged.
                default:
                    return value;
            }
        }

        /// <summary>
        /// Returns a value that has been replaced using multiple searches and replacements for replacement operations
        /// </summary>
        /// <param name="value">Text that includes variables to be replaced</param>
        /// <param name="replacements">Variables to be used in replacement operations</param>
        /// <param name="optionalValue"></param>
        /// <returns></returns>
        public static string ReplaceVariablesAll(this string value, IEnumerable<Replacement> replacements, string optionalValue = "")
        {
            SeriLogLogging.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            // Keyword variations of searchPatterns
            string[] searchPatterns = new string[] { "@", "#", string.Empty };

            try
            {
                // The caller's replacements go first, across "{%…%}", "[%…%]", "[…]", "{…}" and
                // names with no indicators. An empty value throws ArgumentException from this
                // first call, which is logged and rethrown.
                value = value.ReplaceVariables(searchPatterns, replacements: replacements);
                value = value.ReplaceVariables(searchPatterns, "[%", "%]", replacements);
                value = value.ReplaceVariables(searchPatterns, "[", "]", replacements);
                value = value.ReplaceVariables(searchPatterns, "{", "}", replacements);
                value = value.ReplaceVariables(searchPatterns, string.Empty, string.Empty, replacements);

                // A second round passes no replacements, so ReplaceVariables falls back to
                // ReplacementSuggestions. Remaining ID, Date and Guid tokens become their bare
                // description, while day, month and year tokens take the current clock. This round
                // has no "[%…%]" pass.
                value = value.ReplaceVariables(searchPatterns);
                value = value.ReplaceVariables(searchPatterns, "[", "]");
                value = value.ReplaceVariables(searchPatterns, "{", "}");
                value = value.ReplaceVariables(searchPatterns, string.Empty, string.Empty);

                return value;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, (nameof(ReplaceVariablesAll)));
                throw;
            }
        }
    }
}
