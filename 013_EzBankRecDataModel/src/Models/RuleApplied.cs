using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Contains the data that defines what rule was applied to a specific string
    /// </summary>
    public class RuleApplied
    {
        /// <summary>
        /// Provides access to the guid of the applied rule
        /// </summary>
        public Guid RuleID { get; set; }

        /// <summary>
        /// Provides access to the string that defines that result of applying 
        /// the commander the the source string object
        /// </summary>
        public String Result { get; set; }

        /// <summary>
        /// Provides access to the source string object that was created
        /// for the new result string
        /// </summary>
        public SourceString ResultString { get; set; }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            // The output lists every property through the shared helper, so adding a property here
            // changes the text without touching this method. Result and ResultString are set
            // independently, and nothing in this class keeps them in step.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
