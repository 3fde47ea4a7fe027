using System;
using System.Collections.Generic;

using EvtaNex.DataModel;

namespace EvtaNex.Descriptor.Interfaces
{
    /// <summary>
    /// Holds section sizes by path so sections under one scope can share a size.
    /// </summary>
    internal interface ISharedSectionSizeScope
    {
        /// <summary>
        /// Gets or sets a value indicating whether [shared section size scope].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [shared section size scope]; otherwise, <c>false</c>.
        /// </value>
        bool SharedSectionSizeScope { get; set; }
        /// <summary>
        /// Clears the shared section sizes.
        /// </summary>
        void ClearSharedSectionSizes();
        /// <summary>
        /// Gets the shared section paths.
        /// </summary>
        /// <param name="sort">if set to <c>true</c> [sort].</param>
        /// <returns></returns>
        List<String> GetSharedSectionPaths(Boolean sort);
        /// <summary>
        /// Gets the size of the shared section.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        SharedSectionSize GetSharedSectionSize(String path);
        /// <summary>
        /// Sets the size of the shared section.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="size">The size.</param>
        void SetSharedSectionSize(String path, SharedSectionSize size);
    }
}
