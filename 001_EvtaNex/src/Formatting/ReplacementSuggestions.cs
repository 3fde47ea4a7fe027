/*
 * Builds the default replacement list, with one entry for every VariableTypes member, each holding
 * its own enum description as Value. ReplaceVariables falls back to this list whenever no
 * replacements are passed.
 */
using System;
using System.Collections.Generic;
using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace EvtaNex.Formatting
{
    public class ReplacementSuggestions
    {
        // Defaults to; "{%" "%}" --> Replaces "{%VARIABLE from enumeration%}"
        // Can take in '[', ']' --> Replaces "[VARIABLE from enumeration]"

        public virtual IEnumerable<Replacement> Suggestions { get; set; }
        public ReplacementSuggestions()
        {
            // List all variables that need replacing
            List<Replacement> _suggestions = new List<Replacement>();
            string[] dictionaryKeys = Enum.GetNames(typeof(VariableTypes));
            foreach (string key in dictionaryKeys)
            {
                VariableTypes value = key.ToEnumValue<VariableTypes, string>();
                // Because Value is the description and OptionalValue stays null, these defaults
                // turn ID, Date and Guid tokens into their bare description, while day, month and
                // year kinds fall through to the current clock.
                _suggestions.Add(new Replacement() { Name = value, Value = value.GetEnumDescription() });
            }

            Suggestions = _suggestions;
        }
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
