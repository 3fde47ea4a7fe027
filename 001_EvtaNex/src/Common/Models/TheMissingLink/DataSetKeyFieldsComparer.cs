/*
 * Compares one list of key fields against several stored lists in turn. CompareTo walks
 * DataSetKeyFields in order and returns the first nonzero result of comparing a stored list with
 * the argument, or 0 when every comparison gives 0 or there are no stored lists.
 */
using System;
using System.Collections.Generic;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.Common.Models.TheMissingLink
{
    /// <summary>
    /// COMPARABLE LIST OF KEYFIELDS
    /// </summary>
    public class DataSetKeyFieldsComparer : IComparable<IList<IKeyField>>
    {
        public IList<IList<IKeyField>> DataSetKeyFields { get; set; }

        /// <summary>
        /// KEYFIELD COMPARER
        /// </summary>
        public DataSetKeyFieldsComparer() : base()
        {
        }

        /// <summary>
        /// Rejects a null outer list; the parameterless constructor leaves DataSetKeyFields null,
        /// so it must be set before CompareTo runs.
        /// </summary>
        public DataSetKeyFieldsComparer(IList<IList<IKeyField>> keyFields) : this()
        {
            this.DataSetKeyFields = keyFields ?? throw new ArgumentNullException(nameof(keyFields));
        }

        /// <summary>
        /// TO STRING
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// COMPARETO
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(IList<IKeyField> other)
        {
            KeyFieldsComparer otherKeyField = new KeyFieldsComparer(other);
            foreach (var keyField in this.DataSetKeyFields)
            {
                var res = keyField.CompareTo(other);
                // Example: results 0, -1 and 1 for three stored lists return -1, and the third
                // list is never compared.
                if (res != 0) return res;
            }
            return 0;
        }
    }
}
