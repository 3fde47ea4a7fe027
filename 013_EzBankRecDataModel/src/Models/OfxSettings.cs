/*
 * Groups the OFX type mappings keyed by string, the column mappings, and the deposit and payment
 * balance models. The constructor creates each one as an empty instance, so callers can add to
 * them straight away.
 */
using EzBankRec.Common.Descriptor;
using System.Collections.Generic;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class OfxSettings
    {
        /// <summary>
        /// The dictionary uses the default string comparer, so keys are matched case-sensitively.
        /// </summary>
        public Dictionary<string, OfxMappingType> OfxTypeMappings { get; set; }
        public IList<OfxColumnMapping> OfxColumnMappings { get; set; }
        public TypicalBalanceType TypicalBalanceDepositsModel { get; set; }

        public TypicalBalanceType TypicalBalancePaymentsModel { get; set; }

        public OfxSettings()
        {
            this.OfxTypeMappings = new Dictionary<string, OfxMappingType>();
            this.OfxColumnMappings = new List<OfxColumnMapping>();
            this.TypicalBalancePaymentsModel = new TypicalBalanceType();
            this.TypicalBalanceDepositsModel = new TypicalBalanceType();
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
