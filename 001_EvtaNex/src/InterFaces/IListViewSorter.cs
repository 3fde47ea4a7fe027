/*
 * Compare returns an int that orders two strings for list-view sorting.
 */
namespace EvtaNex.InterFaces
{
    public interface IListViewSorter
    {
        // Functions
        int Compare(string lhs, string rhs);
    }
}
