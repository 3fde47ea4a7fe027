/*
 * Sort state for one list-view column: header name, short sequence among sorted columns, the
 * WinForms SortOrder and column number, with Clone returning object.
 */
using System.Windows.Forms;

namespace EvtaNex.InterFaces
{
    public interface IColumnSort
    {
        // Properties
        string HeaderName
        {
            get; set;
        }

        short SortSequence
        {
            get; set;
        }

        SortOrder CurrentSortState
        {
            get; set;
        }

        int ColumnNumber
        {
            get; set;
        }

        // Functions
        object Clone();
    }
}
