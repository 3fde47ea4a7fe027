/*
 * Ties a WinForms ListView to its column definitions through the WindowListView base and has
 * ListViewHelper build the columns, logging the start of the call and any exception before
 * rethrowing it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Abstracts;
using EvtaNex.ListViews.Models;
using EvtaNex.Logging;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;

namespace EvtaNex.GPAddIns
{
    public class WindowListViewTemplates : WindowListView
    {
        #region Constructors and Fields

        public WindowListViewTemplates() : base() { }

        public WindowListViewTemplates(ListView listView, IEnumerable<object> listViewColumnProperties)
            : base(listView, listViewColumnProperties)
        {
        }
        #endregion

        public override void ConstructListView(IWindowListView windowListView, IEnumerable<object> args)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Builds from the instance's stored ListView and ListViewColumnProperties rather
                // than from windowListView or args. The cast throws InvalidCastException unless
                // the stored sequence implements IEnumerable<ListViewColumnProperties>.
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
