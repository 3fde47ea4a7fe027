/*
 * Orders two strings for list view sorting by case-insensitive comparison under the current
 * culture, returning negative, zero or positive.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using EvtaNex.InterFaces;

namespace EvtaNex.Common.InterFaces
{
    public class ListViewTextCaseInsensitiveSort : IListViewSorter
    {
        public int Compare(string lhs, string rhs)
        {
            return String.Compare(lhs, rhs, true, CultureInfo.CurrentCulture);
        }
    }
}
