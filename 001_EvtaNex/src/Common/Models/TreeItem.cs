using System.Collections.Generic;

namespace EvtaNex.Common.Models
{
    /// <summary>
    /// TREE ITEM
    /// </summary>
    public class TreeItem<T>
    {
        #region Properties

        /// <summary>
        /// ITEM
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// CHILDREN
        /// </summary>
        public IEnumerable<TreeItem<T>> Children { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// TREE ITEM
        /// </summary>
        public TreeItem()
        {
        }

        #endregion Constructor

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
