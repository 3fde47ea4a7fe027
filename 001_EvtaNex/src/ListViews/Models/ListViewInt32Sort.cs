/*
 * Orders whole numbers, allowing group separators, by returning their difference; "1,200" against
 * "300" gives 900.
 */
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewInt32Sort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			return int.Parse(lhs, NumberStyles.Number,
				CultureInfo.CurrentCulture) - int.Parse(rhs, NumberStyles.Number,
				CultureInfo.CurrentCulture);
		}
	}
}
