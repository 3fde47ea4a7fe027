using EvtaNex.Validations;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Provides a validator that access a 3rd party validation library.  This
    /// library provides features for validating a number of common data types
    /// that are to common to miss.
    /// </summary>
    public class Validator: EvtaNex.Validations.Validator
    {
        /// <summary>
        /// Adds no behavior, so all validation comes from the base class.
        /// </summary>
        public Validator()
        {
        }
    }
}
