/*
 * Pairs a field with its key value. It compares either to another key field or to a list of them.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    public interface IKeyField : ICloneable, IComparable<IKeyField>
    {
        IField Field { get; set; }
        
        object Value { get; set; }

        int CompareTo( IList<IKeyField> keyFields );
    }
}
