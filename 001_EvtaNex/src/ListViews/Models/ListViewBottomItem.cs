using System.Windows.Forms;

namespace EvtaNex.ListViews.Models
{
	/// <summary>
	/// A row (such as a totals line) that ListViewSorter always keeps at the bottom.
	/// </summary>
	public class ListViewBottomItem : ListViewItem
	{
		public ListViewBottomItem()
		{
		}

		public ListViewBottomItem(string text) : base(text)
		{
		}
	}
}
