/*
 * Holds an ACTINDX, PRCNTAGE and DSTINDX triple with value equality: Equals, GetHashCode, == and
 * != all compare those three fields, so equal triples also hash alike.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
	public class AllocationDistributionResult : IEquatable<AllocationDistributionResult>
	{
		public int ACTINDX { get; set; }
		public decimal PRCNTAGE { get; set; }
		public int DSTINDX { get; set; }

        public override bool Equals ( object obj ) =>
            Equals( obj as AllocationDistributionResult );

        public override int GetHashCode ( )
        {
            // Seed 17 and multiplier 31 mix the fields in order, and unchecked lets the products
            // wrap instead of throwing on overflow.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + ACTINDX.GetHashCode( );
                hash = hash * 31 + PRCNTAGE.GetHashCode( );
                hash = hash * 31 + DSTINDX.GetHashCode( );
                return hash;
            }
        }

        public bool Equals( AllocationDistributionResult other ) =>
            other is object &&
            ACTINDX == other.ACTINDX  &&
            PRCNTAGE == other.PRCNTAGE &&
            DSTINDX == other.DSTINDX;

        /// <summary>
        /// EqualityComparer Default gives true for two nulls and false for one null before it calls
        /// Equals.
        /// </summary>
        public static bool operator == ( AllocationDistributionResult result1 , AllocationDistributionResult result2 ) =>
            EqualityComparer<AllocationDistributionResult>.Default.Equals( result1, result2 );

        public static bool operator != ( AllocationDistributionResult result1 , AllocationDistributionResult result2 ) =>
            !( result1 == result2 );
    }
}
