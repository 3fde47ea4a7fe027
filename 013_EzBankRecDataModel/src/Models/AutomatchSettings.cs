namespace EzBankRec.DataModel.Models
{
    using System;

    using EvtaNex.Shared;

    /// <summary>
    /// Holds the automatch option; ProcessSettings turns the generic match on by default.
    /// </summary>
    public class AutomatchSettings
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
