/*
 * Orders date text by the DateTime parsed in the current culture, so an earlier date compares as
 * negative.
 */
using System;
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewDateSort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			DateTime dat1 = DateTime.Parse(lhs, CultureInfo.CurrentCulture);
			DateTime dat2 = DateTime.Parse(rhs, CultureInfo.CurrentCulture);
			return dat1.CompareTo(dat2);
		}
	}
}
