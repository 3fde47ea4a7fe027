/*
 * Sorting contract for a list view. It holds an enable switch, the current column and SortOrder,
 * and a comparer Type per column, set one column at a time or for all columns from an array.
 */
using System.Windows.Forms;

namespace EvtaNex.InterFaces
{
    public interface IListViewSortManager
    {
        // Properties
        bool SortEnabled
        {
            get; set;
        }
        int Column
        {
            get; set;
        }

        SortOrder SortOrder
        {
            get; set;
        }

        // Functions
        void Sort();
        System.Type GetColumnComparerType(int column);
        void SetColumnComparerType(int column, System.Type comparerType);
        void SetComparerTypes(System.Type[] comparers);
    }
}
