/*
 * Builds the choices for the bank and GP transaction filters. Each list holds an enum's member
 * names sorted alphabetically, followed by an "Unused" entry and an "All" entry whose keys
 * continue past the highest type key. The Populate methods load the trimmed texts into a
 * ToolStripComboBox and preselect Unused when an exact text match exists, and otherwise the first
 * item. Both properties rebuild their dictionary on every read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;


using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Common.Descriptor;

using EzBankRec.Common.Descriptor;
using Messages = EzBankRec.Common.Descriptor.Messages;


namespace EzBankRec.BAL
{
    public class FilterByManager : IDisposable
    {

        #region Fields

        private bool disposed;

        #endregion


        #region Public Properties


        /// <summary>
        /// No caching, so each read runs CreateBankFilterBy again and writes another log line.
        /// </summary>
        public Dictionary<Int16, string> BankFilterItems
        {
            get { return CreateBankFilterBy(); }
        }

        public Dictionary<Int16, string> GpFilterItems
        {
            get { return CreateGPFilterBy(); }
        }

        #endregion

        #region Ctor


        public FilterByManager()
        { }

        #endregion


        public ToolStripComboBox PopulateBankFilter(ToolStripComboBox ddl)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                ddl.Items.Clear();

                // Only the texts reach the combo box; the dictionary keys are dropped here.
                // Existing items are cleared first, so repeated calls do not stack entries.
                ddl.Items.AddRange(BankFilterItems.Select(r => r.Value.Trim()).ToArray());

                if (ddl.Items.Count > 0)
                {
                    // By default restricted to only unused bank transactions
                    if (ddl.FindStringExact(RestrictionBankTypes.Unused.ToString()) != -1)
                        ddl.SelectedIndex = ddl.FindStringExact(RestrictionBankTypes.Unused.ToString());

                    else
                        ddl.SelectedIndex = 0;

                }

                // Returns the same control it was given, now filled, to allow chained use.
                return ddl;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateBankFilter");
                throw;
            }
        }

        /// <summary>
        /// Same steps as PopulateBankFilter, using the GP list and the GP Unused value.
        /// </summary>
        public ToolStripComboBox PopulateGPFilter(ToolStripComboBox ddl)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                ddl.Items.Clear();
                ddl.Items.AddRange(GpFilterItems.Select(r => r.Value.Trim()).ToArray());

                if (ddl.Items.Count > 0)
                {
                    // By default restricted to only unused GL transactions
                    if (ddl.FindStringExact(RestrictionGPTypes.Unused.ToString()) != -1)
                        ddl.SelectedIndex = ddl.FindStringExact(RestrictionGPTypes.Unused.ToString());
                    else
                        ddl.SelectedIndex = 0;

                }

                return ddl;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateGPFilter");
                throw;
            }
        }


        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }



        /// <summary>
        /// For a hypothetical enum with Deposit = 1 and Check = 2, the result is {2: Check, 1:
        /// Deposit} after sorting by name. Unused then gets key 3 and All gets key 4.
        /// </summary>
        private Dictionary<Int16, string> CreateGPFilterBy()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                Dictionary<Int16, string> filter = new Dictionary<Int16, string>();
                // Enum members that share a value would make dict.Add throw on the duplicate key,
                // and the exception is logged and rethrown.
                Dictionary<Int16, string> dict = new Dictionary<short, string>();

                // GL TRX Types
                foreach (TrxTypesGPListViewTypes item in Enum.GetValues(typeof(TrxTypesGPListViewTypes)).Cast<TrxTypesGPListViewTypes>().OrderBy(r => r))
                    dict.Add((Int16)item, item.ToString());

                // Populate in order
                dict.OrderBy(s => s.Value).ForEach(s => filter.Add(s.Key, s.Value));

                // Add Default entry
                filter.Add((Int16)(filter.Max(r => r.Key) + 1), (RestrictionGPTypes.Unused).GetEnumDescription());
                // Max now includes the Unused key, so All always follows it by one. If the enum
                // had no members, the Max on the line above would throw on the empty dictionary.
                filter.Add((Int16)(filter.Max(r => r.Key) + 1), (RestrictionGPTypes.All).GetEnumDescription());

                // Return pack to caller in order
                return filter;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateGPFilterBy");
                throw;
            }
        }

        /// <summary>
        /// Builds the same shape of list as CreateGPFilterBy, from the bank transaction enum and
        /// the bank restriction values.
        /// </summary>
        private Dictionary<Int16, string> CreateBankFilterBy()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                Dictionary<Int16, string> filter = new Dictionary<Int16, string>();
                Dictionary<Int16, string> dict = new Dictionary<short, string>();


                // The enum values are not pre-sorted here, and they do not need to be: the name
                // sort below fixes the order.
                foreach (DravonixBankTrxTypes item in Enum.GetValues(typeof(DravonixBankTrxTypes)))
                    dict.Add((Int16)item, item.ToString());

                // Populate in order
                dict.OrderBy(s => s.Value).ForEach(s => filter.Add(s.Key, s.Value));

                // Add Default entry
                filter.Add((Int16)(filter.Max(r => r.Key) + 1), (RestrictionBankTypes.Unused).GetEnumDescription());
                // Same key rule as the GP list: All gets the Unused key plus one.
                filter.Add((Int16)(filter.Max(r => r.Key) + 1), (RestrictionBankTypes.All).GetEnumDescription());

                // Return pack to caller in order
                return filter;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CreateBankFilterBy");
                throw;
            }
        }


        #region Implement IDisposable

        /// <summary>
        /// Public implementation of Dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Holds no resources, so disposing only marks the instance.
            if (disposed)
                return;

            disposed = true;
        }

        ~FilterByManager()
        {
            Dispose(false);
        }

        #endregion
    }
}
