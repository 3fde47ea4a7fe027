/*
 * Pairs a key field name with its value for sorting layouts.
 */
namespace EvtaNex.InterFaces
{
    public interface ILayoutSortItem
    {
        string KeyField { get; set; }
        
        object Value { get; set; }
    }
}
