namespace EzBankRec.DataModel.Models
{
    using System;

    using EvtaNex.Shared;

    /// <summary>
    /// Settings for each checkbook, stored in ProcessSettings keyed by checkbook ID.
    /// </summary>
    public class CheckBookSettings
    {
        /// <summary>
        /// Gets or sets UseGenericAutomatch.
        /// </summary>
        public bool UseGenericAutomatch { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
