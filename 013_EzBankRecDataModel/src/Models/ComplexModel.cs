using System;

using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Links the deposit and payment field values to a source column; both start out non-null.
    /// </summary>
    public class ComplexModel
    {
        /// <summary>
        /// Gets or sets the deposits complex field.
        /// </summary>
        public ComplexType Deposits { get; set; }

        /// <summary>
        /// Gets or sets the payments complex field.
        /// </summary>
        public ComplexType Payments { get; set; }

        /// <summary>
        /// Gets or sets the source column.
        /// </summary>
        public int SourceColumn { get; set; }

        /// <summary>
        /// Initializes a new instance of the ComplexModel class.
        /// </summary>
        public ComplexModel()
        {
            this.Deposits = new ComplexType();
            this.Payments = new ComplexType();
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
