/*
 * Sorts a ListView on one or more sort keys. The four-argument constructor stores the list, the
 * comparer types, the columns and the orders, then sorts at once. Sort turns each column and order
 * into a signed one-based number and creates one comparer for every column of the list, using
 * ListViewTextSort where no type is set. It then installs both in a ListViewSorter as the list's
 * ListViewItemSorter. When no sort columns were given, Column and SortOrder form the single key.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using EvtaNex.InterFaces;
using EvtaNex.ListViews.Models;

namespace EvtaNex.Models
{
    /// <summary>
    /// Sorts a ListView on one or more columns, each compared by the IListViewSorter type set for
    /// its column (text comparison when none is set).
    /// </summary>
    public class ListViewSortManager : IListViewSortManager
    {
        private readonly ListView _listView;
        /// <summary>
        /// Indexed by zero-based column. A null entry, or an index past the end, means the column
        /// uses ListViewTextSort.
        /// </summary>
        private Type[] _comparerTypes = new Type[0];
        /// <summary>
        /// Parallel to _sortOrders: _sortColumns[i] is sorted in _sortOrders[i]. A missing order
        /// counts as Ascending.
        /// </summary>
        private int[] _sortColumns = new int[0];
        private SortOrder[] _sortOrders = new SortOrder[0];

        /// <summary>
        /// Leaves _listView null, so Sort returns at once; only the four-argument constructor gives
        /// it a list to sort.
        /// </summary>
        public ListViewSortManager()
        {
            SortEnabled = true;
        }

        /// <summary>
        /// Sorts listView at once on columns (zero-based), each in the order at the same position
        /// of orders.
        /// </summary>
        public ListViewSortManager(ListView listView, Type[] comparers, int[] columns, SortOrder[] orders) : this()
        {
            _listView = listView;
            SetComparerTypes(comparers);
            // Null arrays become empty, so Sort falls back to Column and SortOrder.
            _sortColumns = columns ?? new int[0];
            _sortOrders = orders ?? new SortOrder[0];

            // Column and SortOrder mirror the first sort key; columns given without any orders
            // make that key Ascending.
            if (_sortColumns.Length > 0)
            {
                Column = _sortColumns[0];
                SortOrder = _sortOrders.Length > 0 ? _sortOrders[0] : SortOrder.Ascending;
            }

            Sort();
        }

        public bool SortEnabled { get; set; }

        public int Column { get; set; }

        public SortOrder SortOrder { get; set; }

        public void Sort()
        {
            // When sorting is disabled or there is no list, the current order and sorter are left
            // untouched.
            if (!SortEnabled || _listView == null) return;

            // Explicit sort columns win. For example, with none given, Column 2 and Descending
            // make the single key -3.
            int[] columns = _sortColumns.Length > 0 ? _sortColumns : new[] { Column };
            SortOrder[] orders = _sortColumns.Length > 0 ? _sortOrders : new[] { SortOrder };

            // ListViewSorter takes one-based column numbers, negative for descending.
            var signedColumns = new ArrayList();
            for (int i = 0; i < columns.Length; i++)
            {
                SortOrder order = i < orders.Length ? orders[i] : SortOrder.Ascending;
                // A None column is dropped. Column 0 Ascending gives 1 and column 3 Descending
                // gives -4; adding one first lets column 0 carry a sign, which 0 could not.
                if (order == SortOrder.None) continue;
                signedColumns.Add((columns[i] + 1) * (order == SortOrder.Descending ? -1 : 1));
            }

            // If every key was None, the sorter is removed rather than sorting on nothing.
            if (signedColumns.Count == 0)
            {
                _listView.ListViewItemSorter = null;
                return;
            }

            var comparers = new ArrayList();
            // There is one comparer per list column, not per key, so a comparer's index is its
            // column index. Each type needs a public parameterless constructor for
            // Activator.CreateInstance.
            for (int c = 0; c < _listView.Columns.Count; c++)
            {
                comparers.Add(Activator.CreateInstance(GetColumnComparerType(c) ?? typeof(ListViewTextSort)));
            }

            _listView.ListViewItemSorter = new ListViewSorter(signedColumns, comparers);
            _listView.Sort();
        }

        public Type GetColumnComparerType(int column)
        {
            return column >= 0 && column < _comparerTypes.Length ? _comparerTypes[column] : null;
        }

        public void SetColumnComparerType(int column, Type comparerType)
        {
            if (column < 0) throw new ArgumentOutOfRangeException(nameof(column));
            // Growing the array fills the new slots with null, which Sort reads as the text
            // comparer. For example, setting column 4 on an empty array gives length 5.
            if (column >= _comparerTypes.Length) Array.Resize(ref _comparerTypes, column + 1);
            _comparerTypes[column] = comparerType;
        }

        public void SetComparerTypes(Type[] comparers)
        {
            // The array is copied, so later changes to the caller's array leave these types
            // unchanged.
            _comparerTypes = comparers == null ? new Type[0] : (Type[])comparers.Clone();
        }
    }
}
