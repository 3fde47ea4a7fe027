using System;
using System.Collections.Generic;

namespace EvtaNex.Econnect.Models
{
    /// <summary>
    /// One general ledger journal entry as EconnectGLTransactions sends it: the header values and
    /// its distribution lines. Nothing here checks that debits and credits balance.
    /// </summary>
    public class TransactionEntry
    {
        #region Properties

        public string BatchNumber { get; set; }
        public DateTime TrxDate { get; set; }
        public Econnect.GLTrxTypes TrxType { get; set; }
        public Econnect.SeriesTypes Series { get; set; } = Econnect.SeriesTypes.Financial;
        public string Reference { get; set; }
        public string Note { get; set; }
        public string UserID { get; set; }

        /// <summary>
        /// Set by EconnectGLTransactions when the entry takes its journal number.
        /// </summary>
        public int JournalEntryNumber { get; set; }

        public List<TransactionEntryDistribution> Distributions { get; set; } = new List<TransactionEntryDistribution>();

        #endregion

        #region Methods

        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);

        #endregion
    }

    /// <summary>
    /// One distribution line of a TransactionEntry.
    /// </summary>
    public class TransactionEntryDistribution
    {
        #region Properties

        public string AccountNumber { get; set; }
        public decimal CreditAmount { get; set; }
        public decimal DebitAmount { get; set; }
        public string DistributionDescription { get; set; }

        #endregion

        #region Methods

        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);

        #endregion
    }
}
