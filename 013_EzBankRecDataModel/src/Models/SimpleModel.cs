using EzBankRec.Common.Interfaces;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Interface data modle for the bank simple type.
    /// </summary>
    public class SimpleModel
    {
        /// <summary>
        /// Provides access to the simple type.
        /// </summary>
        public SimpleType SimpleType { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public SimpleModel() : base()
        {
            // SimpleType starts non-null so callers can set its values without creating it first.
            // Its SourceColumn then defaults to 0 and Negatives to null.
            this.SimpleType = new SimpleType();
        }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
