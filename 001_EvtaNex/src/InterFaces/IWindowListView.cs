/*
 * Describes a list-view window: arguments, column sort states, connection, the WinForms ListView
 * and column properties. ConstructListView takes an IWindowListView plus args, so an
 * implementation can build the view for itself or for another window.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EvtaNex.Models;

namespace EvtaNex.InterFaces
{
    public interface IWindowListView
    {


        // Properties
        System.Collections.Generic.IEnumerable<object> Arguments
        {
            get; set;
        }

        ColumnSort ColumnSortStates
        {
            get; set;
        }

        IConnection ConnClass
        {
            get; set;
        }

        ListView ListView
        {
            get; set;
        }

        System.Collections.Generic.IEnumerable<object> ListViewColumnProperties
        {
            get; set;
        }

        // Functions
        void ConstructListView(IWindowListView windowListView, System.Collections.Generic.IEnumerable<object> args);
    }
}
