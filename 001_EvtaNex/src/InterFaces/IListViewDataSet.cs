/*
 * A tree-shaped list-view entry: property name, value and its Type, with SubItems of the same
 * interface for nested entries.
 */
using System;
using System.Collections.Generic;
using EvtaNex.InterFaces;

namespace EvtaNex.InterFaces
{
    public interface IListViewDataSet
    {
        string DataPropertyName
        {
            get; set;
        }

        object Value
        {
            get; set;
        }

        Type DataType
        {
            get; set;
        }

        IList<IListViewDataSet> SubItems
        {
            get; set;
        }

    }
}
