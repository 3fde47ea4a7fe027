/*
 * Pairs a description and a transaction type code, stored as the base class's Description and
 * Code, with a RuleApplied.
 */
namespace EzBankRec.DataModel.Models
{
    using System;
    
    using EvtaNex;

    public class ResultBankStringAppliedRule : ResultsStringString
    {
        public RuleApplied RuleApplied { get; set; }

        public ResultBankStringAppliedRule(string description, string trxType, RuleApplied ruleApplied) : base(description, trxType)
        {
            // The base constructor runs first, so an empty description throws before this null
            // check. Equals and GetHashCode are inherited and ignore RuleApplied.
            if (ruleApplied == null)
            {
                throw new ArgumentNullException(nameof(ruleApplied));
            }

            this.RuleApplied = ruleApplied;
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
