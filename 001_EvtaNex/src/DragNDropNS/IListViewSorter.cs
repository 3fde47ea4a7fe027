namespace EvtaNex.DragNDropNS
{
    /// <summary>
    /// Separate from EvtaNex.InterFaces.IListViewSorter; implementing one does not satisfy the
    /// other.
    /// </summary>
    public interface IListViewSorter
    {
        // Functions
        int Compare(string lhs, string rhs);
    }
}
