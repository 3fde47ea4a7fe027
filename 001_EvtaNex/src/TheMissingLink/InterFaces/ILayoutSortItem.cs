/*
 * Pairs a record with its key fields so that records can be sorted by comparing items.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    public interface ILayoutSortItem : IComparable<ILayoutSortItem>
    {
        IList<IKeyField> KeyFields { get; set; }
        IList<IField> Record { get; set; }
    }
}
