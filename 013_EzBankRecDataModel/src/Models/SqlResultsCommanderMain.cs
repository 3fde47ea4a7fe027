using System;
using System.ComponentModel;
using System.Linq;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Interface data model for the bank command results
    /// </summary>
    public class SqlResultsCommanderMain
    {
        /// <summary>
        /// Provides access to the preprocessor GUID
        /// </summary>
        public Guid PreProcessorID { get; set; }

        /// <summary>
        /// Provides access to the source string guid
        /// </summary>
        public Guid SourceStringID { get; set; }

        /// <summary>
        /// Provides access to the new string GUID
        /// </summary>
        public Guid NewStringID { get; set; }

        /// <summary>
        /// Provides access to the new string
        /// </summary>
        public String NewString { get; set; }

        /// <summary>
        /// Indicates if the commander result was built from multiple sequence entries for the command Modules
        /// </summary>
        [Description("Indicates if the commander result was built from multiple sequence entries for the command Modules")]
        public int MultiModules { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public SqlResultsCommanderMain()
        {
        }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            // The constructor sets nothing. An unfilled row therefore prints Guid.Empty for all
            // three ids, null for NewString and 0 for MultiModules.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
