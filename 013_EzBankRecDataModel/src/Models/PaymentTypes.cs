/*
 * Holds the default list of CMTrxTypes treated as payment types, filled with seven values by the
 * constructor. The list is a settable property that callers may replace or edit, and ToString
 * delegates to PropertiesToString.
 */
namespace EzBankRec.DataModel.Models
{
    using System.Collections.Generic;
    
    using EzBankRec.Common.Descriptor;

    public class PaymentTypes
    {
        public List<CMTrxTypes> TrxTypes { get; set; }

        public PaymentTypes()
        {
            // Transfer appears here and also in ReceiptTypes, so a membership test against either
            // list accepts it.
            this.TrxTypes = new List<CMTrxTypes>()
            {
                CMTrxTypes.Payment,
                CMTrxTypes.NegativeAdjustments,
                CMTrxTypes.PaymentVoid,
                CMTrxTypes.ServiceChargeAdjustments,
                CMTrxTypes.Check,
                CMTrxTypes.ReturnedCheck,
                CMTrxTypes.Transfer
            };
        }
        
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
