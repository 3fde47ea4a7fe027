using System;
using System.Diagnostics;
using EzBankRec.Common.Interfaces;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// String object for providing a set of features we need for performing 
    /// string manipulation even after a commaned result.  Since all the constituient
    /// parts of the command result are rolled up into a single string, we provide
    /// a ToString method and an Explode method that will return the initial data to us. 
    /// 
    /// The ID is always the source string and has no relation to any actual command.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Value, nq}")]
    public class SourceString : ISourceString, IEquatable<SourceString>, ICloneable
    {
        /// <summary>
        /// Guid used with this string
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Value of the string
        /// </summary>
        public String Value { get; set; }
     
        /// <summary>
        /// Indicates if the source string ahs been run thru the preprecossing stage
        /// </summary>
        public Boolean Preprocessed { get; set; }

        /// <summary>
        /// Indicates if the source String has any commander entries attached to it.
        /// </summary>
        public Boolean HasCommanderResult { get; set; }

        /// <summary>Affinity rank of the string.</summary>
        public int Affinity { get; set; }

        /// <summary>Company name the string stands for.</summary>
        public string CompanyName { get; set; }

        /// <summary>Country the string stands for.</summary>
        public string Country { get; set; }

        /// <summary>Description type code of the string.</summary>
        public string DescTypeCode { get; set; }

        /// <summary>True when the string came from a commander.</summary>
        public bool IsCommander { get; set; }

        /// <summary>Numeric ID of the string.</summary>
        public int NumericID { get; set; }

        /// <summary>State the string stands for.</summary>
        public string State { get; set; }

        /// <summary>Kind of description string.</summary>
        public Common.Descriptor.DescriptionStringTypes Type { get; set; }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// Equals override to handle equality of this class type as a parameter.
        /// </summary>
        /// <param name="other">The source string object to compare against.</param>
        /// <returns>A true/false value indicating if the two object are equal or not.</returns>
        public bool Equals(SourceString other)
        {
            // Only ID and Value decide equality. Two strings that differ only in Preprocessed or
            // HasCommanderResult compare equal, and Value compares ordinally and case-sensitively.
            if (other == null)
                return false;
            if (other.ID == this.ID && other.Value == this.Value)
                return true;
            return false;
        }

        /// <summary>
        /// Hash code built from the same ID and Value that decide equality.
        /// </summary>
        /// <returns>A hash code for this source string object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                return (ID.GetHashCode() * 397) ^ (Value != null ? Value.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Clones the source string object to another object
        /// </summary>
        /// <returns>An object that is a clone of this source string object</returns>
        public object Clone()
        {
            if (this == null)
                return null;

            // The clone keeps the same ID and copies both flags, so it Equals the source until one
            // of their Values changes.
            return new SourceString
            {
                ID = this.ID,
                HasCommanderResult = this.HasCommanderResult,
                Preprocessed = this.Preprocessed,
                Value = this.Value
            };
        }
    }
}
