/*
 * Compares two cell texts for ListViewSortManager's default column order, using the current
 * culture and case.
 */
using System;
using System.Globalization;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewTextSort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			// Culture-aware, case-sensitive text order.
			return String.Compare(lhs, rhs, false, CultureInfo.CurrentCulture);
		}
	}
}
