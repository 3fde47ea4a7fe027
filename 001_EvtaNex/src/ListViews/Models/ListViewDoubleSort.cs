/*
 * Orders text as doubles parsed in the current culture, using the sign of their difference, so
 * "2.5" against "10" gives -1 where plain text order would give 1.
 */
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewDoubleSort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			double l = double.Parse(lhs, CultureInfo.CurrentCulture) - double.Parse(rhs, CultureInfo.CurrentCulture);
			if (l > 0)
			{
				return 1;
			}
			else
			{
				if (l < 0)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
		}
	}
}
