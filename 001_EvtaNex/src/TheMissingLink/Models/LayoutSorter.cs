/*
 * Orders records by their key fields and then splits them into groups of consecutive records whose
 * key fields compare equal. SortRecords reorders the caller's list in place with repeated adjacent
 * swaps, and Reader walks a list lazily, yielding one group each time the keys change. Reader
 * compares each record only with the one before it, so records with equal keys land in one group
 * only when they already sit next to each other; that is why a list goes through SortRecords
 * first. Both methods read keys through SharedCommon.GetKeyFields rather than through SortItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace EvtaNex.TheMissingLink.Models
{
    // Local Using
    using EvtaNex.TheMissingLink.InterFaces;
    using CommonDescriptor = EvtaNex.Common.Descriptor;
    using Logging = EvtaNex.Logging.SeriLog.SeriLogLogging;
    using SharedCommon = EvtaNex.Shared.Common;

    public class LayoutSorter : IComparable<ILayoutSortItem>, IDisposable
    {
        #region Constructors
        public LayoutSorter() : base() { }

        /// <summary>
        /// Both lists are required; they are stored as given in a new LayoutSortItem, and this is
        /// the only place here that sets SortItem.
        /// </summary>
        public LayoutSorter(IList<IKeyField> keyfields, IList<IField> record) : this()
        {
            if (keyfields == null)
            { throw new ArgumentNullException("keyfields"); }

            if (record == null)
            { throw new ArgumentNullException("record"); }

            SortItem = new LayoutSortItem();
            SortItem.KeyFields = keyfields;
            SortItem.Record = record;
        }

        #endregion //Constructors

        #region Properties
        [Description("Flag: Has Dispose already been called?")]
        private bool _disposed;

        public ILayoutSortItem SortItem { get; set; }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Uses SortItem's key fields, so it needs an instance built with the two-argument
        /// constructor or given a SortItem afterwards; the record lists play no part.
        /// </summary>
        public int CompareTo(ILayoutSortItem other)
        { return SharedCommon.CompareTo(SortItem.KeyFields, other.KeyFields); }

        public virtual IEnumerable<IList<IList<IField>>>
        Reader(IList<IList<IField>> records)
        {
            // newLayouts is cleared and refilled after each yield, so every yield hands out the
            // result of CloneLayout rather than the working list.
            IList<IList<IField>> newLayouts = new List<IList<IField>>();
            IList<IKeyField> oldKeyFields = new List<IKeyField>();
            IList<IKeyField> newKeyFields = new List<IKeyField>();

            int counter = 0;
            foreach (var fields in records)
            {
                counter++;
                // On the first record the previous keys are still empty, so they are seeded with
                // that record's own keys and the record is compared with itself.
                if (oldKeyFields.Count == 0)
                { oldKeyFields = SharedCommon.GetKeyFields(fields).ToList(); }

                newKeyFields = SharedCommon.GetKeyFields(fields).ToList();
                
                //Last Record - possibly in the same layout - or new one
                if (counter == records.Count)
                {
                    if (SharedCommon.CompareTo(oldKeyFields, newKeyFields) == 0)
                    {//Write last record in the current layout
                        newLayouts.Add(fields);
                        yield return SharedCommon.CloneLayout(newLayouts);
                    }
                    else
                    {// new layout
                        yield return SharedCommon.CloneLayout(newLayouts);
                        newLayouts.Clear();
                        newLayouts.Add(fields);
                        yield return SharedCommon.CloneLayout(newLayouts);
                    }

                    continue;
                }
                if (SharedCommon.CompareTo(oldKeyFields, newKeyFields) == 0)
                {// Match
                    newLayouts.Add(fields);
                }
                else
                {// No match
                    yield return SharedCommon.CloneLayout(newLayouts);
                    newLayouts.Clear();
                    newLayouts.Add(fields);
                }
                
                // The previous keys follow the record just read, so a group continues as long as
                // each record matches its neighbour.
                oldKeyFields = SharedCommon.GetKeyFields(fields).ToList();
            }
        } //Reader

        /// <summary>
        /// Passes repeat until one makes no swap, and only a strictly greater key moves a record
        /// back, so records with equal keys keep their order. In the first pass, keys 3, 1, 2
        /// become 1, 3, 2 and then 1, 2, 3; a second pass finds nothing to swap. The caller's list
        /// itself is changed and returned.
        /// </summary>
        public virtual IList<IList<IField>> SortRecords(IList<IList<IField>> records)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                bool theFlag = true;

                while (theFlag)
                {
                    theFlag = false;
                    // Count - 1 keeps loop + 1 inside the list, so an empty or single-record list
                    // runs no comparison and comes back unchanged.
                    for (int loop = 0; loop < records.Count - 1; loop++)
                    {
                        var layout1 = records[loop];
                        var layout2 = records[loop + 1];
                        var keyFields1 = SharedCommon.GetKeyFields(records[loop]).ToList();
                        var keyFields2 = SharedCommon.GetKeyFields(records[loop + 1]).ToList();

                        if (SharedCommon.CompareTo(keyFields1, keyFields2) > 0)
                        {
                            records[loop] = layout2;
                            records[loop + 1] = layout1;
                            theFlag = true;
                        }
                    }
                }
                return records;
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name and rethrown unchanged.
                Logging.WriteLineException(ex, MethodBase
                   .GetCurrentMethod().Name);
                throw;
            }
        } //SortRecords

        public override string ToString()
        { return SharedCommon.PropertiesToString(this); }

        #endregion //Methods

        #region IDisposable Members
    
        public void Dispose()
        {// Implement IDisposable.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// No resources are held; the method only records that disposal ran, so repeated calls
        /// return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource.
            if (_disposed)
            { return; }
            
            _disposed = true;
        } //Dispose

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~LayoutSorter()
        {      // Do not re-create Dispose clean-up code here.
               // Calling Dispose(false) is optimal in terms of
               // readability and maintainability.
            Dispose(false);
        }

        #endregion //IDisposable
    }
}
