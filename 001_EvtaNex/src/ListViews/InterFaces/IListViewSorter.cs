/*
 * Declares one comparison of two strings that returns an int, used for list-view sorting.
 */
namespace EvtaNex.ListViews.InterFaces
{
    public interface IListViewSorter
    {
        int Compare(string lhs, string rhs);
    }
}
