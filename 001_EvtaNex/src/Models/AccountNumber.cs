using System.Linq;

namespace EvtaNex.Models
{
    /// <summary>
    /// One general ledger account: its index, the formatted number, its segments and description.
    /// </summary>
    public class AccountNumber
    {
        public int AccountIndex { get; set; }

        public string AccountNumberString { get; set; }

        public string AccountDescription { get; set; }

        public string[] AccountSegment { get; set; }

        public AccountNumber()
        {
            AccountNumberString = string.Empty;
            AccountDescription = string.Empty;
            AccountSegment = new string[0];
        }

        public override string ToString()
        {
            return AccountNumberString ?? string.Empty;
        }

        /// <summary>
        /// Two accounts are equal when index and trimmed number string match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AccountNumber other
                && other.AccountIndex == AccountIndex
                && (other.AccountNumberString ?? string.Empty).Trim() == (AccountNumberString ?? string.Empty).Trim();
        }

        public override int GetHashCode()
        {
            return AccountIndex.GetHashCode() ^ (AccountNumberString ?? string.Empty).Trim().GetHashCode();
        }
    }
}
