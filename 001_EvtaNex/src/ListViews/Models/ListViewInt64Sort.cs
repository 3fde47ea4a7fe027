/*
 * Orders 64-bit whole-number text, allowing current-culture group separators, through CompareTo on
 * the parsed values.
 */
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewInt64Sort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			return long.Parse(lhs, NumberStyles.Number,
				CultureInfo.CurrentCulture).CompareTo(long.Parse(rhs, NumberStyles.Number,
				CultureInfo.CurrentCulture));
		}
	}
}
