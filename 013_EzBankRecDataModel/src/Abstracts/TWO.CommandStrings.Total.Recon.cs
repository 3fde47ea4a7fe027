/*
 * Abstract base that holds six decimal reconciliation totals, paired as outstanding, cleared and
 * adjustment amounts, and whose ToString delegates to the PropertiesToString extension.
 */
using System;

using EvtaNex.Shared;

namespace EzBankRec.DataModel.Abstracts
{
    public abstract class ReconTotals
    {
        public Decimal OutstandingDeposits { get; set; }

        public Decimal OutstandingPayments { get; set; }

        public Decimal ClearedDeposits { get; set; }

        public Decimal ClearedPayments { get; set; }

        public Decimal AdjustmentIncreases { get; set; }

        public Decimal AdjustmentDecreases { get; set; }

        public override string ToString()
        {
            return this.PropertiesToString();
        }
    }
}
