using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EzBankRec.Common.Exceptions
{
    /// <summary>
    /// Raised when a record navigation runs past the first or last record of a table.
    /// </summary>
    [Serializable]
    public class EndOfFileException : Exception
    {
        public EndOfFileException() { }
        public EndOfFileException(string message) : base(message) { }
    }

    /// <summary>
    /// Raised when automatch meets a pair it cannot match.
    /// </summary>
    [Serializable]
    public class AutomatchException : Exception
    {
        public AutomatchException(string message) : base(message) { }
    }

    /// <summary>
    /// Raised when a link between GP and bank items fails; carries both items and the link id.
    /// </summary>
    [Serializable]
    public class BiDirectionLinkException : Exception
    {
        public BiDirectionLinkException(string message, Exception inner, ListViewItem gpItem, ListViewItem bkItem, int linkId) : base(message, inner)
        {
            GPItem = gpItem;
            BKItem = bkItem;
            LinkID = linkId;
        }

        public ListViewItem GPItem { get; }
        public ListViewItem BKItem { get; }
        public int LinkID { get; }
    }

    /// <summary>
    /// Raised when a one sided link fails; carries the item and the link id.
    /// </summary>
    [Serializable]
    public class UniDirectionLinkException : Exception
    {
        public UniDirectionLinkException(string message, Exception inner, ListViewItem item, int linkId) : base(message, inner)
        {
            Item = item;
            LinkID = linkId;
        }

        public ListViewItem Item { get; }
        public int LinkID { get; }
    }

    /// <summary>
    /// Raised when the deposits and payments of a link do not total; carries the GP and bank keys and the link id.
    /// </summary>
    [Serializable]
    public class LinkingTotalException : Exception
    {
        public LinkingTotalException(string message, Exception inner, List<string> gpKeys, List<string> bkKeys, int linkId) : base(message, inner)
        {
            GPKeys = gpKeys;
            BKKeys = bkKeys;
            LinkID = linkId;
        }

        public List<string> GPKeys { get; }
        public List<string> BKKeys { get; }
        public int LinkID { get; }
    }

    /// <summary>
    /// Raised when the GP and bank totals of a link do not balance; carries the difference.
    /// </summary>
    [Serializable]
    public class MatchingException : Exception
    {
        public MatchingException(string message, decimal difference) : base(message)
        {
            Difference = difference;
        }

        public decimal Difference { get; }
    }
}
