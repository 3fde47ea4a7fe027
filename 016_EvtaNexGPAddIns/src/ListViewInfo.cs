/*
 * Builds the column definitions for two list views, one of databases and one of templates, and
 * keeps them in public fields for callers to pass on. Each Init method logs its start, replaces
 * its field with a fresh two-column list, and on any exception logs it and rethrows. Column keys
 * come from enum member names through ToString, and header text from GetEnumDescription on the
 * same value, so renaming an enum member changes the column key.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Common.Descriptor;
using EvtaNex.ListViews.Models;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EvtaNex.GPAddIns
{
    public class ListViewInfo
    {
        /// <summary>
        /// Null until InitDatabaseListViewColumns runs; the template list likewise stays null until
        /// InitTemplateListViewColumns runs.
        /// </summary>
        public List<ListViewColumnProperties> DatabaseListViewProperties;
        public List<ListViewColumnProperties> TemplateListViewProperties;

        #region Initializers
        public void InitDatabaseListViewColumns()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // DatabaseID gets a width override of 50 and CompanyName 300, both left aligned;
                // calling again discards the previous list.
                this.DatabaseListViewProperties = new List<ListViewColumnProperties>
                {
                    new ListViewColumnProperties{ColumnName = LVColumnNamesDatabase.DatabaseID.ToString(),
                        ColumnHeaderText = Shared.Common.GetEnumDescription(LVColumnNamesDatabase.DatabaseID),WidthOverride = 50,
                        TextAlignment = HorizontalAlignment.Left},
                   new ListViewColumnProperties{ColumnName = LVColumnNamesDatabase.CompanyName.ToString(),
                        ColumnHeaderText = Shared.Common.GetEnumDescription(LVColumnNamesDatabase.CompanyName),WidthOverride = 300,
                        TextAlignment = HorizontalAlignment.Left}
                };
            }
            catch (System.Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }

        }
        public void InitTemplateListViewColumns()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // No WidthOverride is set here, so both template columns keep whatever default
                // ListViewColumnProperties gives them.
                TemplateListViewProperties =
                new List<ListViewColumnProperties>
                    {
                    new ListViewColumnProperties{ColumnName = LVColumnNamesTemplates.TemplateID.ToString(),
                        ColumnHeaderText = Shared.Common.GetEnumDescription(LVColumnNamesTemplates.TemplateID),
                        TextAlignment = HorizontalAlignment.Left},
                    new ListViewColumnProperties{ColumnName = LVColumnNamesTemplates.Description.ToString(),
                        ColumnHeaderText = Shared.Common.GetEnumDescription(LVColumnNamesTemplates.Description),
                        TextAlignment = HorizontalAlignment.Left}
                    };
            }
            catch (System.Exception ex)
            {
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion
    }
}
