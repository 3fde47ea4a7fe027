/*
 * Orders currency text by the amount parsed in the current culture and returns only -1, 0 or 1;
 * under a US culture "$5.00" against "$12.50" gives -1.
 */
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewCurrencySort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			decimal l = decimal.Parse(lhs, NumberStyles.Currency,
				CultureInfo.CurrentCulture) - decimal.Parse(rhs, NumberStyles.Currency,
				CultureInfo.CurrentCulture);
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
