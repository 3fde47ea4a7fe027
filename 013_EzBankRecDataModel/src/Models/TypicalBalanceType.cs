using System;
using System.ComponentModel;
using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Container for the sell checking data.
    /// </summary>
    public class TypicalBalanceType
    {
        [Description("Used to indicate if the elements were found in the config file. It could just be the defaults of the class.")]
        public Boolean Active { get; set; }
        public ExpectedOperatorTypes ExpectedOperator {get;set;}
        public ModifyTransaction ModifyTransaction {get;set;}

        public TypicalBalanceType()
        {
            // The default instance is inactive with NoCheck. Active is what tells a configured
            // instance apart from these defaults.
            this.Active = false;
            this.ModifyTransaction = new ModifyTransaction();
            this.ExpectedOperator = ExpectedOperatorTypes.NoCheck;
        }
        public TypicalBalanceType(ModifyTransaction modifyTransaction, ExpectedOperatorTypes expectedOperator = ExpectedOperatorTypes.NoCheck) : this ()
        {
            // This constructor always marks the instance Active, even when expectedOperator is
            // NoCheck. modifyTransaction replaces the default object unchecked, so a null is kept.
            this.Active = true;
            this.ExpectedOperator = expectedOperator;
            this.ModifyTransaction = modifyTransaction;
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
