using System.Collections.Generic;
using System.Windows.Forms;
using EvtaNex.InterFaces;
using EvtaNex.Models;

namespace EvtaNex.Abstracts
{
    /// <summary>
    /// Base of the add-in windows' list views: holds the list view and its column properties and
    /// builds the columns when constructed with them.
    /// </summary>
    public abstract class WindowListView : IWindowListView
    {
        #region Constructors

        protected WindowListView() { }

        protected WindowListView(ListView listView, IEnumerable<object> listViewColumnProperties)
        {
            ListView = listView;
            ListViewColumnProperties = listViewColumnProperties;
            ConstructListView(this, listViewColumnProperties);
        }

        #endregion

        #region Properties

        public IEnumerable<object> Arguments { get; set; }

        public ColumnSort ColumnSortStates { get; set; }

        public IConnection ConnClass { get; set; }

        public ListView ListView { get; set; }

        public IEnumerable<object> ListViewColumnProperties { get; set; }

        #endregion

        /// <summary>
        /// Builds the list view's columns.
        /// </summary>
        public abstract void ConstructListView(IWindowListView windowListView, IEnumerable<object> args);
    }
}
