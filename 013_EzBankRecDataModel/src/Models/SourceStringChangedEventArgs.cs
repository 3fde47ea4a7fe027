using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Contains a pair of source string objects.  One that represents the 
    /// original state of an object, and one that represents the object
    /// after a change has occured.
    /// </summary>
    public class SourceStringChangedEventArgs
    {
        /// <summary>
        /// Provides access to the new source string object.
        /// </summary>
        public SourceString NewSourceString { get; set; }

        /// <summary>
        /// Provides access to the old/original source string object.
        /// </summary>
        public SourceString OldSourceString { get; set; }

        /// <summary>
        /// If the object being tracked was also deleted, this property will
        /// get set accordingly
        /// </summary>
        public Boolean Deleted { get; set; }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            // Both source strings start null and Deleted starts false until the sender sets them.
            // A deletion must therefore be flagged explicitly, and readers should allow for either
            // string being missing.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
