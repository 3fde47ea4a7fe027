using System;
using System.Windows.Forms;
using EzBankRec.DataModel.Models;

namespace EzBankRec.DataModel.EventArgz
{
    /// <summary>
    /// Provides access to the parms that are needed for AutoAdjust.
    /// </summary>
    public class AutoAdjustEventArgs : EventArgs
    {
        /// <summary>
        /// Provides access to the Checkbook ID shown at the top of ezBankRec UI.
        /// </summary>
        public String CheckbookID { get; set; }

        /// <summary>
        /// Provides access to the GP totalalances.
        /// </summary>
        public Decimal GPTotals { get; set; }

        /// <summary>
        /// Provides access to the bank totalances.
        /// </summary>
        public Decimal BKTotals { get; set; }

        /// <summary>
        /// The list view that holds the GP side data.
        /// </summary>
        public ListView GPListView { get; set; }

        /// <summary>
        /// The list view that holds the Bank Side data.
        /// </summary>
        public ListView BKListView { get; set; }

        /// <summary>
        /// Provides access to the reconciliation record information array in the UI.
        /// </summary>
        public Reconciliation ReconInfo { get; set; }

        /// <summary>
        /// Provides access to the account format being used in the UI.
        /// </summary>
        public String AccountFormat { get; set; }
    }
}
