/*
 * Holds one record's fields together with the key fields that order it. Two items are ranked by
 * their key fields alone, so the contents of Record never affect ordering.
 */
using System.Collections.Generic;

namespace EvtaNex.TheMissingLink.Models
{
    // Local Using
    using CommonDescriptor = EvtaNex.Common.Descriptor;
    using TheMissingLink = EvtaNex.TheMissingLink.InterFaces;
    using SharedCommon = EvtaNex.Shared.Common;

    public class LayoutSortItem : TheMissingLink.ILayoutSortItem
    {
        #region Constructors
        public LayoutSortItem() : base() { }
        #endregion

        #region Properties
        public IList<TheMissingLink.IKeyField> KeyFields { get; set; }

        public IList<TheMissingLink.IField> Record { get; set; }
        #endregion //Properties

        #region Methods
        public override string ToString()
        { return SharedCommon.PropertiesToString(this); }
        #endregion //Methods

        #region IComparable
        /// <summary>
        /// other must not be null and both KeyFields lists must be set; nothing here checks them.
        /// </summary>
        public int CompareTo(TheMissingLink.ILayoutSortItem other)
        { return SharedCommon.CompareTo(KeyFields, other.KeyFields); }
        #endregion //IComparable
    }
}
