/*
 * Describes one list view column: its key, header text, width, alignment, format string and
 * display position. The helper builds and fills columns from these.
 */
using System;
using System.Windows.Forms;

namespace EvtaNex.ListViews.Models
{
	[Serializable]
	public class ListViewColumnProperties
	{
		public string ColumnName { get; set; }
		public string ColumnHeaderText { get; set; }
		public int WidthOverride { get; set; }
		public HorizontalAlignment TextAlignment { get; set; }
		public string Format { get; set; }
		public short ColumnSequence { get; set; }

		public ListViewColumnProperties()
		{
			TextAlignment = HorizontalAlignment.Left;
			WidthOverride = 50;
		}

		/// <summary>
		/// This constructor sets only the sequence, so WidthOverride stays 0 rather than the 50 the
		/// other constructor gives.
		/// </summary>
		public ListViewColumnProperties(short sequence)
		{
			ColumnSequence = sequence;
		}
	}
}
