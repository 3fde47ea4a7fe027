/*
 * Holds the default list of CMTrxTypes treated as receipt types, filled with seven values by the
 * constructor, sales receipts and voids among them. The list is a settable property that callers
 * may replace, and ToString delegates to PropertiesToString.
 */
namespace EzBankRec.DataModel.Models
{
    using System.Collections.Generic;
    using EzBankRec.Common.Descriptor;
    

    public class ReceiptTypes
    {
        public List<CMTrxTypes> TrxTypes { get; set; }

        public ReceiptTypes()
        {
            this.TrxTypes = new List<CMTrxTypes>()
            {
                CMTrxTypes.SalesReceipt,
                CMTrxTypes.Receipt,
                CMTrxTypes.PositiveAdjustments,
                CMTrxTypes.SalesReceiptVoid,
                CMTrxTypes.ReceiptVoid,
                CMTrxTypes.Deposit,
                CMTrxTypes.Transfer
            };
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
