/*
 * Binds a WinForms ListView to a set of column definitions through the WindowListView base, then
 * lays out the columns by passing both to ListViewHelper.ConstructListView, with start and
 * exception logging.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Abstracts;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.ListViews.Models;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EvtaNex.GPAddIns
{
    public class WindowListViewDatabase : WindowListView
    {
        #region Constructors and Fields

        public WindowListViewDatabase() : base() { }
        public WindowListViewDatabase(ListView listView, IEnumerable<object> listViewColumnProperties) 
            : base(listView, listViewColumnProperties)
        {
        }
        #endregion

        public override void ConstructListView(IWindowListView windowListView, IEnumerable<object> listViewColumnProperties)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The cast succeeds only if the stored sequence really is an
                // IEnumerable<ListViewColumnProperties>, such as the lists ListViewInfo builds;
                // otherwise it throws InvalidCastException, which is logged and rethrown. The
                // method's own arguments are not used.
                ListViewHelper.ConstructListView(
                    ListView, (IEnumerable<ListViewColumnProperties>)(IEnumerable<object>)this.ListViewColumnProperties);
            }
            catch (System.Exception e)
            {
                Logger.WriteLineException(e, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
    }
}
