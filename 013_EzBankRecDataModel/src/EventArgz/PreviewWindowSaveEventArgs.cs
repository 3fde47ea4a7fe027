using System;
using System.ComponentModel;

namespace EzBankRec.DataModel.EventArgz
{
    /// <summary>
    /// Provides access to a row in the RecordSetPreviewWindow.  We want to send this object thru to
    /// EzBankRec Main, so the data can be saved downstream. 
    /// Constains all the rows for a save.
    /// </summary>
    public class PreviewWindowSaveEventArgs : System.EventArgs
    {
        /// <summary>
        /// Provides access to the sequence number. Used for identifying which row was edited.
        /// </summary>
        public Int32 Sequence { get; set; }

        /// <summary>
        /// Provides access to the source transaction date.
        /// </summary>
        public DateTime TrxDate { get; set; }

        /// <summary>
        /// Provides access to the check number.
        /// </summary>
        public String CheckNumber { get; set; }

        /// <summary>
        /// Provides access to the transaction type (Sales, Purchase, etc.).
        /// </summary>
        public string TrxType { get; set; }

        /// <summary>
        /// Provides access to the description.
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Provides access to the debit amount.
        /// </summary>
        public Decimal DebitAmount { get; set; }

        /// <summary>
        /// Provides access to the credit amount.
        /// </summary>
        public Decimal CreditAmount { get; set; }

        /// <summary>
        /// Indicates if the data has been modified by the user
        /// </summary>
        [Description("Indicates if the data has been modified by the user")]
        public Boolean Changed { get; set; }

        /// <summary>
        /// Container for other information to pass.
        /// </summary>
        [Description("Container for other information to pass.")]
        public Object Bundle { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public PreviewWindowSaveEventArgs(
            Int32 sequence,
            DateTime trxDate,
            String checkNumber,
            string trxType,
            String description,
            decimal debitAmount,
            decimal creditAmount,
            bool changed = false) : base()
        {
            // Check number, description and transaction type must be non-empty, and an empty
            // string also throws ArgumentNullException. Sequence, the date and the amounts are not
            // checked, so zero, negative or default values pass.
            if (String.IsNullOrEmpty(checkNumber))
                throw new ArgumentNullException("checkNumber");

            if (String.IsNullOrEmpty(description))
                throw new ArgumentNullException("description");

            if (String.IsNullOrEmpty(trxType))
                throw new ArgumentNullException("trxType");

            // Sequence is what identifies the edited row downstream. Changed defaults to false.
            // Bundle is not set here and stays null until it is assigned after construction.
            this.Sequence = sequence;
            this.TrxDate = trxDate;
            this.CheckNumber = checkNumber;
            this.TrxType = trxType;
            this.Description = description;
            this.DebitAmount = debitAmount;
            this.CreditAmount = creditAmount;
            this.Changed = changed;
        }
    }
}
