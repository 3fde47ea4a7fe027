using System;
using System.Collections.Generic;

using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// A source column paired with a list of values, where the list is never null after
    /// construction.
    /// </summary>
    public class ComplexType
    {
        /// <summary>
        /// Gets or sets the source column.
        /// </summary>
        public int SourceColumn { get; set; }

        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        public List<string> Values { get; set; }

        /// <summary>
        /// Initializes a new instance of the ComplexType class.
        /// </summary>
        public ComplexType()
        {
            this.Values = new List<string>();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
