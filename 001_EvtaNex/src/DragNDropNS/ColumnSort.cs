/*
 * Holds one column's sort state (column number, sort direction, sequence value and header text)
 * and copies all four into a new object on Clone.
 */
using System.Windows.Forms;
using EvtaNex.InterFaces;


namespace EvtaNex.Models
{
    
    public sealed class ColumnSort : IColumnSort
    {

        public int ColumnNumber { get; set; }
        public SortOrder CurrentSortState { get; set; }
        public short SortSequence { get; set; }

        public string HeaderName { get; set; }

        public object Clone()
        {
            // Each property is a value type or an immutable string, so the copy shares no
            // changeable state with the original; callers must cast the returned object back.
            return new ColumnSort
            {
                ColumnNumber = this.ColumnNumber,
                CurrentSortState = this.CurrentSortState,
                HeaderName = this.HeaderName,
                SortSequence = this.SortSequence
            };
        }
    }


}
