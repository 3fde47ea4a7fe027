/*
 * Holds the amount action and the CM transaction-type action to apply to a transaction; the
 * parameterless constructor sets both to DoNothing.
 */
using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class ModifyTransaction
    {
        public Common.Descriptor.TypicalBalanceAmountActionTypes Amount { get; set; }
        public Common.Descriptor.TypicalBalanceCMTrxTypeActionTypes Type { get; set; }

        public ModifyTransaction()
        {
            this.Amount = Common.Descriptor.TypicalBalanceAmountActionTypes.DoNothing;
            this.Type = Common.Descriptor.TypicalBalanceCMTrxTypeActionTypes.DoNothing;
        }

        /// <summary>
        /// A call written as new ModifyTransaction() binds to the parameterless constructor and
        /// gets DoNothing for both. Passing only a type lands here instead and sets Amount to
        /// FlipSign. Both values that the chained this() call sets are overwritten by the
        /// parameters.
        /// </summary>
        public ModifyTransaction(Common.Descriptor.TypicalBalanceCMTrxTypeActionTypes type = Common.Descriptor.TypicalBalanceCMTrxTypeActionTypes.DoNothing, Common.Descriptor.TypicalBalanceAmountActionTypes amount= Common.Descriptor.TypicalBalanceAmountActionTypes.FlipSign) : this()
        {
            this.Type = type;
            this.Amount = amount;
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
