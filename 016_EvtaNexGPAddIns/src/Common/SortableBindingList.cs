using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvtaNex.Common
{
    /// <summary>
    /// A binding list the lookup grids can sort by clicking a column header; the direction of the
    /// last sort is public so a search can scan in the same order.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        /// <summary>Direction of the last sort; ascending before any sort.</summary>
        public ListSortDirection SortDirection => _sortDirection;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => _isSorted;
        protected override ListSortDirection SortDirectionCore => _sortDirection;
        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        /// <summary>Sorts the items in place by the property's value.</summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var items = (List<T>)Items;
            var sorted = direction == ListSortDirection.Ascending
                ? items.OrderBy(r => prop.GetValue(r)).ToList()
                : items.OrderByDescending(r => prop.GetValue(r)).ToList();
            items.Clear();
            items.AddRange(sorted);
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
