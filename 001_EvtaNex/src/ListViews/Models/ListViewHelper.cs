/*
 * Extension methods that build a details-style checkbox list view from column properties, fill it
 * with rows, size its columns and track the per-column sort state behind multi-column sorting. A
 * column click goes to MangeSortStates. That method updates an IColumnSort array indexed by column
 * number through SetSortState, then passes the ordered sort columns to SortListView, which builds
 * a ListViewSortManager. ConstructListView has to run before the IListViewDataSet
 * PopulateListView, because rows are matched to columns by name. Each populate method hides and
 * suspends the control while items are replaced, and shows it again once widths are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Models;
using EvtaNex.Shared;

namespace EvtaNex.ListViews.Models
{
	public static class ListViewHelper
	{
		public static void ClearListViewData(this ListView lv)
		{
			lv.Items.Clear();
		}

		/// <summary>
		/// Array.Resize gives the parameter a new array sized to the column count, so the reset
		/// entries reach the caller only through the returned clones. Each entry has no sort order,
		/// sequence 0 and the trimmed header text.
		/// </summary>
		public static ColumnSort[] ClearSortStates(this ListView lv,
			IColumnSort[] columnSortState)
		{
			Array.Resize(ref columnSortState, lv.Columns.Count);
			ColumnSort[] arrSortState = new ColumnSort[columnSortState.Length];
			for (int c = 0; c < columnSortState.Length; c++)
			{
				columnSortState[c] = new ColumnSort()
				{
					ColumnNumber = c,
					CurrentSortState = SortOrder.None,
					SortSequence = 0,
					HeaderName = lv.Columns[c].Text.Trim()
				};
				arrSortState[c] = (ColumnSort)columnSortState[c].Clone();
			}
			return arrSortState;
		}

		public static void ConstructListView(this ListView lv,
			IEnumerable<ListViewColumnProperties> listViewColumns)
		{
			// Clear removes both items and columns, so the columns are rebuilt from scratch rather
			// than appended.
			if (lv.Columns.Count > 0)
			{
				lv.Clear();
			}
			CreateListViewColumns(lv, listViewColumns);
			SetListViewProperties(lv);
		}

		public static void CreateListViewColumns(this ListView lv,
			IEnumerable<ListViewColumnProperties> listViewColumns)
		{
			// Columns are added in ColumnSequence order, with ColumnName as the key that later
			// lookups by name rely on.
			foreach (ListViewColumnProperties column in
				listViewColumns.OrderBy(r => r.ColumnSequence))
			{
				lv.Columns.Add(column.ColumnName, column.ColumnHeaderText,
					column.WidthOverride, column.TextAlignment, 0);
			}
		}

		public static void MangeSortStates(this ListView lv, ColumnClickEventArgs e, IColumnSort[]
			columnSortState, ListViewSortManager sortManager, Type[] comparers) 
		{
			// Holding Shift adds the clicked column to the existing sort as the next key; a plain
			// click starts a single-column sort.
			if ((Control.ModifierKeys & Keys.Shift) > 0)
			{
				//Update sort states
				SetSortState(columnSortState, e);
			}
			else
			{
				#region Reset the state for multicolumn sorting

				//If previously multicolumn sorting, clear all states
				List<int> list = columnSortState
					.Where(c => c.SortSequence != 0
					&& c.ColumnNumber != e.Column).Select(c => c.ColumnNumber)
					.ToList();
				if (list.Count() >= 1)
				{
					IColumnSort[] arrSortState = lv.ClearSortStates(columnSortState);
					// When the lengths match, the fresh states are copied into the caller's array
					// so the caller sees the reset.
					if (arrSortState.Length == columnSortState.Length)
					{
						Array.Copy(arrSortState, columnSortState, arrSortState.Length);
					}
					else
					{
						columnSortState = arrSortState;
					}
				}

				#endregion Reset the state for multicolumn sorting
				
				//Update sort states
				SetSortState(columnSortState, e);
			}
			// Runs after either branch, so a new sort manager is built from the updated states on
			// every click.
			lv.SortListView(columnSortState, ref sortManager, comparers);
		}

		public static void MarkUnmarkAll(this ListView lv, CheckState checkState)
		{
			// Only Checked ticks the rows; Unchecked and Indeterminate both clear them.
			bool boolCheckState = checkState == CheckState.Checked ? true : false;
			foreach (ListViewItem lvi in lv.Items)
			{
				lvi.Checked = boolCheckState;
			}
		}

		[Obsolete("Consider using the PopulateListView(this ListView lv, " +
			"IEnumerable<IListViewDataSet> data, bool markAll, " +
			"IEnumerable<ListViewColumnProperties> listViewColumns)")]
		public static void PopulateListView(this ListView lv,
			Dictionary<string, string> data, bool markAll, IEnumerable<string> subItemNames)
		{
			ListViewItem lvi;
			//update the listview with the new data if required
			//prevents flicker of data upon refresh
			lv.Hide();
			lv.SuspendLayout();
			lv.Items.Clear();
			//populate the listview control
			foreach (KeyValuePair<string, string> item in data)
			{
				// Each key becomes a row's text, and every sub-item name receives the same
				// dictionary value, giving one sub-item per name.
				lvi = new ListViewItem(item.Key)
				{
					Checked = markAll
				};
				foreach (string name in subItemNames)
				{
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem()
					{
						Name = name,
						Text = item.Value
					});
				}
				lv.Items.Add(lvi);
			}
			//'set column widths to longest entry in the column
			lv.SetColumnWidths();
			//resume populating
			lv.ResumeLayout();
			lv.Show();
		}

		[Obsolete("Consider using the PopulateListView(this ListView lv, " +
			"IEnumerable<IListViewDataSet> data, bool markAll, " +
			"IEnumerable<ListViewColumnProperties> listViewColumns)")]
		public static void PopulateListView(this ListView lv,
			List<Tuple<string, string>> data, bool markAll, IEnumerable<string> subItemNames)
		{
			ListViewItem lvi;
			//update the listview with the new data if required
			//prevents flicker of data upon refresh
			lv.Hide();
			lv.SuspendLayout();
			lv.Items.Clear();
			//populate the listview control
			foreach (Tuple<string, string> item in data)
			{
				lvi = new ListViewItem(item.Item1);
				lvi.Checked = markAll;
				foreach (string name in subItemNames)
				{
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem()
					{
						Name = name,
						Text = item.Item2
					});
				}
				lv.Items.Add(lvi);
			}
			//'set column widths to longest entry in the column
			lv.SetColumnWidths();
			//resume populating
			lv.ResumeLayout();
			lv.Show();
		}

		public static void PopulateListView(this ListView lv, IEnumerable<IListViewDataSet> data,
			bool markAll, IEnumerable<ListViewColumnProperties> listViewColumns)
		{
			List<ListViewColumnProperties> lvColumnProperties = listViewColumns
				as List<ListViewColumnProperties>;
			//update the listview with the new data if required
			//prevents flicker of data upon refresh
			lv.Hide();
			lv.SuspendLayout();
			lv.BeginUpdate();
			lv.Items.Clear();
            //populate the listview control
            foreach (var item in data)
            {
                // The row's own text comes from the column whose name equals the item's
                // DataPropertyName, compared upper-cased and trimmed. SingleOrDefault throws if
                // more than one column matches.
                ListViewColumnProperties lvItemCP = lvColumnProperties
                    .Where(r => r.ColumnName.ToUpper().Trim() ==
                    item.DataPropertyName.ToUpper().Trim())
                    .IsEmpty(true,
					"The dataproperty name could not be found in the listview columns")
                    .SingleOrDefault();
                ListViewItem lvi = new ListViewItem();
                // With a Format such as "[{0}]" the value's text is placed inside it; without one,
                // the plain ToString text is used.
                if (!string.IsNullOrEmpty(lvItemCP.Format))
                {
                    lvi = new ListViewItem(string.Format(lvItemCP.Format, item.Value.ToString()));
                }
                else
                {
                    lvi = new ListViewItem(item.Value.ToString());
                }
                lvi.Checked = markAll;
                // The data item is kept in Tag so the source object can be recovered from the row.
                lvi.Tag = item;
                // Every other column is filled from the item's SubItems in the order of
                // listViewColumns, not ColumnSequence. That order must match the built columns for
                // each text to sit under the right header.
                foreach (ListViewColumnProperties lvSubColumnProperties in
                    lvColumnProperties.Where(r => r.ColumnName != item.DataPropertyName))
                {
                    IListViewDataSet subItem = item.SubItems
                        .Where(r => r.DataPropertyName.ToUpper().Trim() ==
                        lvSubColumnProperties.ColumnName.ToUpper().Trim()).SingleOrDefault();
                    // A column with no matching sub-item stops the whole fill with an exception.
                    if (subItem == null)
                    {
                        throw new Exception("The dataproperty name could not be found in " +
                            "the listview sub item columns");
                    }
                    if (!string.IsNullOrEmpty(lvSubColumnProperties.Format))
                    {
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem()
                        {
                            Name = subItem.DataPropertyName,
                            Text = string.Format(lvSubColumnProperties.Format, subItem.Value)
                        });
                    }
                    else
                    {
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem()
                        {
                            Name = subItem.DataPropertyName,
                            Text = subItem.Value.ToString()
                        });
                    }
                }
                lv.Items.Add(lvi);
            }
			//'set column widths to longest entry in the column
			lv.SetColumnWidths();
			//resume populating
			lv.EndUpdate();
			lv.ResumeLayout();
			lv.Show();
		}

		public static void SetColumnWidths(this ListView lv)
		{
			int intHeaderWidth = 0;
			int intWidestColumnEntry = 0;
			// Setting Width to -1 makes the control fit the column to its longest entry, and -2
			// fits it to its header text. Each is read back in pixels and the larger is kept, so a
			// 120-pixel entry under an 80-pixel header leaves 120.
			for (int c = 0; c < lv.Columns.Count; c++)
			{
				//get the width of the column header with no autoresizing
				lv.Columns[c].Width = -1;
				intHeaderWidth = lv.Columns[c].Width;
				//get width of column using autoresizing
				lv.Columns[c].Width = -2;
				intWidestColumnEntry = lv.Columns[c].Width;
				//'get the widest
				if (intHeaderWidth > intWidestColumnEntry)
				{
					lv.Columns[c].Width = intHeaderWidth;
				}
				else
				{
					lv.Columns[c].Width = intWidestColumnEntry;
				}
			}
		}

		public static void SetListViewColumnProperties(this ListView lv,
			IEnumerable<ListViewColumnProperties> listViewColumns)
		{
			SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
								MethodBase.GetCurrentMethod().Name,
								MethodBase.GetCurrentMethod().DeclaringType));
			try
			{
				foreach (ListViewColumnProperties columnProperty in listViewColumns)
				{
					// Indexing Columns by name returns null for an unknown key, so a name missing
					// from the built columns raises an exception that is logged and rethrown.
					lv.Columns[columnProperty.ColumnName].TextAlign = columnProperty
						.TextAlignment;
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex,
								nameof(SetListViewColumnProperties));
				throw;
			}
		}

		public static void SetListViewProperties(this ListView lv)
		{
			lv.CheckBoxes = true;
			lv.AllowDrop = false;
			lv.AllowColumnReorder = true;
			lv.FullRowSelect = true;
			lv.View = View.Details;
			lv.HideSelection = false;
			lv.OwnerDraw = false;
			// Sorting None keeps the control's own text sorting off, which leaves row order to the
			// sort manager.
			lv.Sorting = SortOrder.None;
			lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.None);
		}

		public static void SetSortState(this IColumnSort[] columnSortState, ColumnClickEventArgs e)
		{
			//Check to see if the sort sequence has already been set for the column being sorted,
			//if not set it.
			if (columnSortState
				.Where(ary => ary.ColumnNumber == e.Column && ary.SortSequence != 0)
				.Select(ary => ary.ColumnNumber).Count() == 0)
			{
				// Indexing by e.Column relies on slot n holding column n, as ClearSortStates
				// builds it.
				columnSortState[e.Column].SortSequence = (short)(columnSortState
					.Select(ary => ary.SortSequence).Max() + 1);
			}
			//Set the current sort state for the column
			if (columnSortState[e.Column].CurrentSortState == SortOrder.None)
			{
				columnSortState[e.Column].CurrentSortState = SortOrder.Ascending;
			}
			else
			{
				if (columnSortState[e.Column].CurrentSortState == SortOrder.Ascending)
				{
					columnSortState[e.Column].CurrentSortState = SortOrder.Descending;
				}
				else
				{
					columnSortState[e.Column].CurrentSortState = SortOrder.Ascending;
				}
			}
		}

		public static void SortListView(this ListView lv, IColumnSort[] columnSortState,
			ref ListViewSortManager sortManager, Type[] comparers)
		{
			// Only columns with a sequence take part, in sequence order; OrderBy is stable, so
			// equal sequences stay in column order. For example, column 3 at sequence 1 descending
			// and column 0 at sequence 2 ascending give [3, 0] and [Descending, Ascending].
			int[] sortColumnNumbers = columnSortState.OrderBy(c => c.ColumnNumber)
				.Where(c => c.SortSequence != 0)
				.OrderBy(c => c.SortSequence).Select(c => c.ColumnNumber).ToArray();
			SortOrder[] sortColumnOrder = columnSortState.OrderBy(c => c.ColumnNumber)
				.Where(c => c.SortSequence != 0).OrderBy(c => c.SortSequence)
				.Select(c => c.CurrentSortState).ToArray();
			//Sort the data based on the states in the columns
			sortManager = new ListViewSortManager(lv, comparers, sortColumnNumbers,
				sortColumnOrder);
		}
	}
}
