using System;
using System.Collections.Generic;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Implements a date model used in the description conversion
    /// </summary>
    public class DescriptionType : IComparable<DescriptionType>, IComparer<DescriptionType>
    {
        /// <value>
        /// Property representing the key
        /// </value>
        public string Key { get; set; }

        /// <value>
        /// Property representing the value
        /// </value>
        public string Value { get; set; }

		/// <value>
		/// Property representing the UpdateType
		/// </value>
		/// <remarks>
		/// Field should always be updated correctly, day is the lowest and should be chosen unless the description is not for
		/// the current day or import is for a period in the past
		/// </remarks> 
		public UpdateTypes UpdateType { get; set; }

        /// <value>
        /// Property representing the display value
        /// </value>
        public string DisplayValue
        {
            get
            {
                // Throws NullReferenceException when Key is null.
                return $"{ Key.Trim() } | { TransactionType.ToString() }";
            }
        }

		/// <value>
		/// Property representing the AccountNumberMask
		/// </value>
		public string AccountNumberMask { get; set; }
		/// <value>
		/// Property representing the TransactionType
		/// </value>
		public RulesTrxTypes TransactionType { get; set; }

		/// <value>
		/// Property representing the SwapValues
		/// </value>
		/// <remarks>
		/// This property allows the user to mark the description to be SWAPPED
		/// </remarks>
		public bool SwapValues { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DescriptionType()
		{
            // Every construction writes a start-of-method log line, so creating many instances
            // adds one log entry each.
            EvtaNex.Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));

			try
			{
				// Day is the default update type; see the remarks on UpdateType for when another
				// value is needed.
				this.UpdateType = UpdateTypes.Day;
				this.TransactionType = RulesTrxTypes.Any;
			}
			catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, ".ctor");
				throw;
            }
        } // End of DescriptionType

		#region Overrides
		/// <summary>
		/// Override to string
		/// </summary>
		/// <returns>String representing this class</returns>
		public override string ToString()
        {
			// Throws NullReferenceException if Key or Value is null.
			return string.Format("{0} | {1}", this.Key.Trim(), this.Value.Trim());
        }

		/// <summary>
		/// Equality compares Key, Value, UpdateType, AccountNumberMask and TransactionType;
		/// SwapValues plays no part.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is DescriptionType seq))
			{
				return false;
			}

			if(seq.Key != Key || seq.Value != Value || seq.UpdateType != UpdateType ||
                seq.AccountNumberMask != AccountNumberMask || seq.TransactionType != TransactionType)
            {
                return false;
            }

			return true;
		}

		public override int GetHashCode()
		{
			// The hash combines the same fields used by Equals, so Equal instances hash alike.
			unchecked
			{
				int hash = 17;
				hash = hash * 23 + (Key?.GetHashCode() ?? 0);
				hash = hash * 23 + (Value?.GetHashCode() ?? 0);
				hash = hash * 23 + UpdateType.GetHashCode();
				hash = hash * 23 + (AccountNumberMask?.GetHashCode() ?? 0);
				hash = hash * 23 + TransactionType.GetHashCode();
				return hash;
			}
		}
		#endregion Overrides

		#region IComparers
		/// <summary>
		/// ICompareable Implementation
		/// </summary>
		/// <param name="other">DescriptionType object being compared to</param>
		/// <returns>-1, 0 or 1 based on the comparison of this object to the object passed</returns>
		public int CompareTo(DescriptionType other)
        {
            // With equal keys, entries sort by Value descending, e.g. "B" comes before "A";
            // otherwise by Key ascending. Null Key or Value on this object throws.
            if(this.Key == other.Key)
				return this.Value.CompareTo(other.Value) * -1; // Return sorted by value in REVERSE alphabetical order

			// Sort by key alphabetical order
			return this.Key.CompareTo(other.Key);
		}

		/// <summary>
		/// IComparer Implementation
		/// </summary>
		public int Compare(DescriptionType x, DescriptionType y)
        {
            // Compares Key only, so unlike CompareTo, entries with the same key compare as equal
            // whatever their Value.
            return x.Key.CompareTo(y.Key);
        }
        #endregion IComparers
    }
}
