/*
 * An IComparer for list view items that compares sub-item text column by column, using a
 * per-column IListViewSorter for non-empty values. Sort columns are 1-based and signed. The
 * absolute value minus one picks the sub-item and its comparer, and a negative number reverses the
 * direction.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	internal class ListViewSorter : IComparer
	{
		private int[] sortColumns;

		private ArrayList comparers;

		public ListViewSorter(ArrayList sortColumns, ArrayList comparers)
		{
			this.sortColumns = (int[])sortColumns.ToArray(typeof(int));
			this.comparers = comparers;
		}

		#region IComparer Members

		public int Compare(object lhs, object rhs)
		{
			ListViewItem lv1 = lhs as ListViewItem;
			ListViewItem lv2 = rhs as ListViewItem;
			//Handle the bottom item
			if (lhs is ListViewBottomItem)
			{
				return 1;
			}
			if (rhs is ListViewBottomItem)
			{
				return -1;
			}
			if (lv1 == null | lv2 == null)
			{
				return 0;
			}
			ListViewItem.ListViewSubItemCollection listItem1 = lv1.SubItems;
			ListViewItem.ListViewSubItemCollection listItem2 = lv2.SubItems;
			foreach (int columnNumber in sortColumns)
			{
				int firstColumn = Math.Abs(columnNumber) - 1;
				string lhsValue = (listItem1.Count > firstColumn) ? listItem1[firstColumn].Text : string.Empty;
				string rhsValue = (listItem2.Count > firstColumn) ? listItem2[firstColumn].Text : string.Empty;
				int result = 0;
                //If the list item value is blank, do a direct compare
                if (lhsValue.Length == 0 || rhsValue.Length == 0)
                {
                    result = lhsValue.CompareTo(rhsValue);
                }
                else
                {
                    result = (((IListViewSorter)(comparers[firstColumn]))
						.Compare(lhsValue, rhsValue));
                }
                if (result != 0)
				{
					// The first column that differs decides the result. With [-2, 1], sub-item 1
					// is compared descending, and sub-item 0 is compared ascending only on a tie.
					return result * Math.Sign(columnNumber);
				}
            }
			return 0;
		}

		#endregion IComparer Members
	}
}
