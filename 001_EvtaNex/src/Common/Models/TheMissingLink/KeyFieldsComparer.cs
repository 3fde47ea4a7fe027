/*
 * Wraps a list of key fields so two such lists can be ordered through IComparable. CompareTo hands
 * both lists to a CompareTo on IList<IKeyField> and returns its result unchanged.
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
    public class KeyFieldsComparer : IComparable<KeyFieldsComparer>
    {
        public IList<IKeyField> KeyFields { get; set; }

        /// <summary>
        /// KEYFIELD COMPARER
        /// </summary>
        public KeyFieldsComparer() : base()
        {
        }

        public KeyFieldsComparer(IList<IKeyField> keyFields) : this()
        {
            // A null list throws here, which is also how CompareTo rejects an argument whose
            // KeyFields is null.
            this.KeyFields = keyFields ?? throw new ArgumentNullException(nameof(keyFields));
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
        public int CompareTo(KeyFieldsComparer other)
        {
            // A null other throws NullReferenceException here, before any comparison runs.
            KeyFieldsComparer otherKeyField = new KeyFieldsComparer(other.KeyFields);
            return KeyFields.CompareTo(otherKeyField.KeyFields);
        }
    }
}
