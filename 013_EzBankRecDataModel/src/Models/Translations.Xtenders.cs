using System;
using System.Linq;
using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Turns a bank file's transaction type text into the bank-rec type its translations name.
    /// </summary>
    public static class TranslationsXtenders
    {
        /// <summary>
        /// The BankRecType of the first translation (in the Translations' order) whose Source holds
        /// trxType, compared trimmed and ignoring case; with none, the member the text names or
        /// codes (Deposit when it names none).
        /// </summary>
        public static BankRecTypes ToBankRecType(this string trxType, Translations translations)
        {
            var text = (trxType ?? string.Empty).Trim();
            var found = translations?.FirstOrDefault(t => t?.Source != null &&
                t.Source.Any(s => string.Equals((s ?? string.Empty).Trim(), text, StringComparison.OrdinalIgnoreCase)));

            return found != null ? found.BankRecType : text.GetEnumFromDescription<BankRecTypes>();
        }
    }
}
