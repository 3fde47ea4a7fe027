/*
 * Plain holder for one reconciliation: the cut-off, statement and last reconciliation dates, the
 * reconciliation number, the checkbook ID, account number and description, and the checkbook and
 * bank balances, rendered by PropertiesToString.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    public class Reconciliation
    {
        public DateTime CutOffDate { get; set; }
        public DateTime StatementDate { get; set; }
        public DateTime LastReconDate { get; set; }
        public int ReconNumber { get; set; }
        public string CheckBookID { get; set; }
        public string AccountNumber { get; set; }
        public string CheckBookDescription { get; set; }
        public decimal CheckBookBalance { get; set; }
        public decimal BankBalance { get; set; }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
