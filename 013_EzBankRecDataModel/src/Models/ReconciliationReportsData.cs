/*
 * Plain holder for reconciliation report figures: checkbook, account and cut-off dates, the
 * statement, checkbook and adjustment amounts, and outstanding and cleared totals. ToString
 * delegates to PropertiesToString. Reconum is a decimal here, unlike the int ReconNumber in
 * Reconciliation.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    public class ReconciliationReportsData
    {
        public string CheckbookID { get; set; }
        public DateTime CutOffDate { get; set; }
        public DateTime BankCutOffDate { get; set; }
        public decimal StatementEndingBalance { get; set; }
        public decimal DepositsInTransit { get; set; }
        public decimal CheckbookBalance { get; set; }
        public decimal Adjustments { get; set; }
        public decimal Reconum { get; set; }
        public decimal OutstandingChecks { get; set; }
        public decimal ClearedChecks { get; set; }
        public decimal ClearedDeposits { get; set; }
        public string AccountNumber { get; set; }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
