namespace EzBankRec.Common.Extensions
{
    using System;
    using System.Linq;

    using EzBankRec.Common.Interfaces;
    using EzBankRec.DataModel.Controllers;
    using EzBankRec.DataModel.Models;

    using EvtaNex.Shared;

    /// <summary>
    /// xtender
    /// (a)  one who or that which extends or adds to.
    /// </summary>
    public static class Xtendors
    {
        /// <summary>
        /// This method with create a SourceString object from a value
        /// </summary>
        /// <exception cref="ArgumentNullException">value</exception>
        /// <param name="value">value</param>
        /// <returns>
        /// SourceString
        /// </returns>
        public static SourceString ToSourceString(this object value)
        {
            // A null value yields an empty SourceString with a fresh ID rather than an exception,
            // so callers always get an object back.
            if (value == null)
            {
                return (new SourceString
                {
                    ID = Guid.NewGuid(),
                    Value = null,
                });
            }

            // Only ISourceString values are accepted; any other non-null type throws, and the cast
            // below assumes the object is in fact a SourceString.
            if (!(value is ISourceString))
            {
                throw (new ArgumentNullException("value"));
            }
            else
            {
                return (SourceString)value;
            }
        }

        /// <summary>
        /// To source string.
        /// </summary>
        /// <param name="value">SelreRioViewStringsMaster</param>
        /// <returns>SourceString</returns>
        public static SourceString ToSourceString(this selreRioViewStringsMaster value)
        {
            // A null row gives an empty SourceString with a new ID, as the object overload does.
            if (value == null)
            {
                return (new SourceString
                {
                    ID = Guid.NewGuid(),
                    Value = null,
                });
            }

            // Flags come from the row through ToBool, and the ID is kept from the row so the
            // result still matches it.
            return (new SourceString
            {
                HasCommanderResult = value.HasCommanderResult.ToBool(),
                ID = value.SourceStringID,
                Preprocessed = value.PreProcessed.ToBool(),
                Value = value.SourceString,
            });
        }
    }
}
