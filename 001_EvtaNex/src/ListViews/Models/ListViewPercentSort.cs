/*
 * Orders percentage text by its number after dropping one trailing percent sign, and returns -1, 0
 * or 1.
 */
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewPercentSort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			string stLHS = lhs.Trim();
			if (stLHS.EndsWith("%"))
			{
				// Cuts at the first "%", so " 12.5% " becomes "12.5" and compares above "9%".
				stLHS = stLHS.Substring(0, stLHS.IndexOf("%", 0));
			}
			string stRHS = rhs.Trim();
			if (stRHS.EndsWith("%"))
			{
				stRHS = stRHS.Substring(0, stRHS.IndexOf("%", 0));
			}
			decimal result = decimal.Parse(stLHS, CultureInfo.CurrentCulture) - decimal.Parse(stRHS, CultureInfo.CurrentCulture);
			if (result > 0)
			{
				return 1;
			}
			else
			{
				if (result < 0)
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
