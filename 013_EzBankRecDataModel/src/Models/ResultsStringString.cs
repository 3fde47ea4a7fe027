/*
 * Value-like pair of a required description and an optional code, with equality and hashing based
 * on both strings.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    public class ResultsStringString
    {
        public string Description { get; set; }
        public string Code { get; set; }

        public ResultsStringString(string description, string code)
        {
            // Empty descriptions also throw ArgumentNullException, not only null ones.
            if (String.IsNullOrEmpty(description))
            {
                throw new ArgumentNullException(nameof(description));
            }

            this.Description = description;
            // A null code becomes empty, so Equals and GetHashCode can call Code without a null
            // check.
            this.Code = code ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            // Compares both strings ordinally and case-sensitively. A subclass instance passes the
            // type test.
            return obj is ResultsStringString resultsStringString
                && Description.Equals(resultsStringString.Description) && Code.Equals(resultsStringString.Code);
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Multiplication binds tighter than ^, so this computes ((299 ^ descriptionHash) *
                // 23) ^ codeHash.
                return (13 * 23 ^ this.Description.GetHashCode()) * 23 ^ this.Code.GetHashCode();
            }
        }
    }
}
