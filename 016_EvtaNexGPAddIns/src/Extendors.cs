#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace EvtaNex.GPAddIns
{
    /// <summary>
    /// Provides a type-safe mechanism for converting <see cref="SearchFieldNameTypes"/> enumeration
    /// values to the requested SQL field names.
    /// </summary>
    public static class Extendors
    {

        /// <summary>
        /// A shortcut for providing the field name required to query the database for results.
        /// </summary>
        /// <param name="searchFieldNameType">Reference value to use when looking up the appropriate field name</param>
        /// <param name="fieldSqlNames">Dictionary containing all available field names</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <returns>The SQL field name mapped to the search field</returns>
        public static string ToSqlName (
            this SearchFieldNameTypes searchFieldNameType,
            Dictionary<Enum, string> fieldSqlNames
        )
        {

            // Lookup is by boxed Enum key, and enum equality also checks the type. A FindByTypes
            // member with the same number therefore won't match. A missing key throws
            // ArgumentOutOfRangeException. A null dictionary throws before the lookup.
            if ( fieldSqlNames.TryGetValue(searchFieldNameType, out string sqlName) )
                return sqlName;
            else
                throw new ArgumentOutOfRangeException(nameof(searchFieldNameType), searchFieldNameType, "not found in fieldSqlNames dictionary.");

        }

    }

}
